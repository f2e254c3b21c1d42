/*
 * The story chapter the player is in, how many of its tasks are done, and the last chapter whose reward was taken (0 none).
 */
using st.net.NetBase;

public class pt_chapter_info_d019 : Pt
{
    public uint chapter_id = 0;
    public uint finish_num = 0;
    public uint reward_id = 0;

    public pt_chapter_info_d019()
    {
        Id = 53273;
    }

    public override Pt createNew()
    {
        return new pt_chapter_info_d019();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        chapter_id = reader.Read_uint();
        finish_num = reader.Read_uint();
        reward_id = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(chapter_id);
        writer.write_int(finish_num);
        writer.write_int(reward_id);
        return writer.data;
    }
}
