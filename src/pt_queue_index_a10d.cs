/*
 * The place in the login queue.
 */
using st.net.NetBase;

/// <summary>
/// Holds the player's place in the login queue as one unsigned number. It is the body's only field,
/// and both methods read and write it in that single position.
/// </summary>
public class pt_queue_index_a10d : Pt
{
    public uint index = 0;

    public pt_queue_index_a10d()
    {
        Id = 41229;
    }

    public override Pt createNew()
    {
        return new pt_queue_index_a10d();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        index = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(index);
        return writer.data;
    }

}
