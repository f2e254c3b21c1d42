/*
 * An object leaving the main player's sight: its kind (ObjectType) and id.
 */
using st.net.NetBase;

/// <summary>
/// A fixed layout of a uint kind and then a ulong id, with no list.
/// </summary>
public class pt_scene_del_obj_b107 : Pt
{
    public uint type = 0;
    public ulong id = 0;

    public pt_scene_del_obj_b107()
    {
        Id = 45319;
    }

    public override Pt createNew()
    {
        return new pt_scene_del_obj_b107();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        type = reader.Read_uint();
        // The id is read as a ulong and written with write_long, so its width must stay in step on
        // both sides.
        id = reader.Read_ulong();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(type);
        writer.write_long(id);
        return writer.data;
    }

}
