/*
 * The teams near the player.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// The body is a ushort count followed by that many near_team_list entries, each decoded in order
/// from the shared reader.
/// </summary>
public class pt_near_team_d281 : Pt
{
    public List<near_team_list> near_team_list = new List<near_team_list>();

    public pt_near_team_d281()
    {
        // 53889 is 0xD281.
        Id = 53889;
    }

    public override Pt createNew()
    {
        return new pt_near_team_d281();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            // A fresh list per decode means no entry from an earlier message lingers. A count of 0
            // gives an empty list.
            near_team_list = new List<near_team_list>();
            for (int index = 0; index < num; index++)
            {
                near_team_list item = new near_team_list();
                item.fromBinary(reader);
                near_team_list.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            // At most 65535 teams fit the ushort count.
            ushort num = (ushort)near_team_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                near_team_list[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
