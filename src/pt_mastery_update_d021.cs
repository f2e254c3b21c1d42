/*
 * A mastery of the player reached a new level: its id and level.
 */
using st.net.NetBase;

namespace st.net.NetPacket
{
    /// <summary>
    /// Two uints make up the body, id first and level second. Both methods keep that order, so
    /// reversing one would swap the values on decode.
    /// </summary>
    public class pt_mastery_update_d021 : Pt
    {
        public uint mastery_id = 0;
        public uint mastery_lev = 0;

        public pt_mastery_update_d021()
        {
            // 53281 is 0xD021.
            Id = 53281;
        }

        public override Pt createNew()
        {
            return new pt_mastery_update_d021();
        }

        public override void fromBinary(byte[] binary)
        {
            reader = new ByteReader(binary);
            mastery_id = reader.Read_uint();
            mastery_lev = reader.Read_uint();
        }

        public override byte[] toBinary()
        {
            writer = new ByteWriter();
            writer.write_int(mastery_id);
            writer.write_int(mastery_lev);
            return writer.data;
        }
    }
}
