/*
 * A match was started: its kind (1 dungeon, 2 battlefield, 3 ranked arena) and id.
 */
using st.net.NetBase;

public class pt_start_match_d217 : Pt
{
    public uint sort;
    public uint id;

    public pt_start_match_d217()
    {
        // Id is 0xD217, matching the class name suffix.
        Id = 53783;
    }

    /// <summary>
    /// Gives a blank instance whose constructor has already set Id.
    /// </summary>
    public override Pt createNew()
    {
        return new pt_start_match_d217();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // sort comes before id, and toBinary writes them in the same order; swapping either side
        // would mix up the two values.
        sort = reader.Read_uint();
        id = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(sort);
        writer.write_int(id);
        return writer.data;
    }
}
