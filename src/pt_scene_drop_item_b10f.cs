/*
 * An item dropped in the scene: its id, the player it belongs to, the item (ItemConfig id) and where it lies.
 */
using st.net.NetBase;

public class pt_scene_drop_item_b10f : Pt
{
    public ulong id = 0;
    public ulong owner = 0;
    public uint type = 0;
    public int x = 0;
    public int z = 0;

    public pt_scene_drop_item_b10f()
    {
        Id = 45327;
    }

    public override Pt createNew()
    {
        return new pt_scene_drop_item_b10f();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        id = reader.Read_ulong();
        owner = reader.Read_ulong();
        type = reader.Read_uint();
        x = reader.Read_int();
        z = reader.Read_int();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_long(id);
        writer.write_long(owner);
        writer.write_int(type);
        writer.write_int(x);
        writer.write_int(z);
        return writer.data;
    }

}
