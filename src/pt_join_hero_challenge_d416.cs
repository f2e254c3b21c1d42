/*
 * Joins the hero challenge with the chosen heroes.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Message with a counted list of uint values followed by a uint seq; because seq trails the list,
/// the list must be read in full first.
/// </summary>
public class pt_join_hero_challenge_d416 : Pt
{
    public List<uint> hero_challenge_id_list = new List<uint>();
    public uint seq = 0;

    public pt_join_hero_challenge_d416()
    {
        // 54294 is 0xD416, the class name's suffix.
        Id = 54294;
    }

    public override Pt createNew()
    {
        return new pt_join_hero_challenge_d416();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            hero_challenge_id_list = new List<uint>();
            for (int index = 0; index < num; index++)
            {
                hero_challenge_id_list.Add(reader.Read_uint());
            }
        }
        // seq follows the last id, so it is read only after the loop has consumed all num ids.
        seq = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            ushort num = (ushort)hero_challenge_id_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                writer.write_int(hero_challenge_id_list[index]);
            }
        }
        // Written after the list, matching where fromBinary reads it.
        writer.write_int(seq);
        return writer.data;
    }
}
