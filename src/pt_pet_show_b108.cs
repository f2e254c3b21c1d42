/*
 * A pet coming out in the scene: its id, its kind (PetConfig id) and its owner.
 */
using st.net.NetBase;

public class pt_pet_show_b108 : Pt
{
    public ulong pid = 0;
    public uint type = 0;
    public ulong owner = 0;

    public pt_pet_show_b108()
    {
        Id = 45320;
    }

    public override Pt createNew()
    {
        return new pt_pet_show_b108();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        pid = reader.Read_ulong();
        type = reader.Read_uint();
        owner = reader.Read_ulong();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_long(pid);
        writer.write_int(type);
        writer.write_long(owner);
        return writer.data;
    }

}
