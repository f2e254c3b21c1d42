/*
 * A player's mount as the scene sees it: the player, the skin in use and whether riding (1).
 */
using st.net.NetBase;

public class pt_broadcast_ride_info_e114 : Pt
{
    public ulong uid = 0;
    public uint currskin = 0;
    public uint ride_state = 0;

    public pt_broadcast_ride_info_e114()
    {
        Id = 57620;
    }

    public override Pt createNew()
    {
        return new pt_broadcast_ride_info_e114();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        uid = reader.Read_ulong();
        currskin = reader.Read_uint();
        ride_state = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_long(uid);
        writer.write_int(currskin);
        writer.write_int(ride_state);
        return writer.data;
    }
}
