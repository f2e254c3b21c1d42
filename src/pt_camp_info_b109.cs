/*
 * The main player's camp in the country war: the defending camp and the war's fight state.
 */
using st.net.NetBase;

public class pt_camp_info_b109 : Pt
{
    public uint def_camp = 0;
    public uint fight_state = 0;

    public pt_camp_info_b109()
    {
        Id = 45321;
    }

    public override Pt createNew()
    {
        return new pt_camp_info_b109();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        def_camp = reader.Read_uint();
        fight_state = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(def_camp);
        writer.write_int(fight_state);
        return writer.data;
    }

}
