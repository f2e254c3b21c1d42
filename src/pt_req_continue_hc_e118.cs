/*
 * A hero challenge monster is killed: its drops, and the server asks whether to go on.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Carries the drops of a killed hero challenge monster as hero_challenge_drop entries after a
/// 16-bit count. The packet holds no other field. Each entry decodes and encodes itself through the
/// shared reader or writer, so the entries follow one another in list order.
/// </summary>
public class pt_req_continue_hc_e118 : Pt
{
    public List<hero_challenge_drop> drops = new List<hero_challenge_drop>();

    public pt_req_continue_hc_e118()
    {
        Id = 57624;
    }

    public override Pt createNew()
    {
        return new pt_req_continue_hc_e118();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            // Rebuilt on each decode; a count of 0 leaves an empty list.
            drops = new List<hero_challenge_drop>();
            for (int index = 0; index < num; index++)
            {
                hero_challenge_drop item = new hero_challenge_drop();
                item.fromBinary(reader);
                drops.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            ushort num = (ushort)drops.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                drops[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
