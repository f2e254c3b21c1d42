/*
 * The player's enemies.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Carries a single count-prefixed list of enemy_info records; each record is read from or written
/// to the shared reader or writer by the record itself.
/// </summary>
public class pt_enemy_list_d292 : Pt
{
    public List<enemy_info> enemy_info = new List<enemy_info>();

    public pt_enemy_list_d292()
    {
        Id = 53906;
    }

    public override Pt createNew()
    {
        return new pt_enemy_list_d292();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            // A count of 0 yields an empty list and ends the read.
            enemy_info = new List<enemy_info>();
            for (int index = 0; index < num; index++)
            {
                enemy_info item = new enemy_info();
                item.fromBinary(reader);
                enemy_info.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            // The ushort cast limits the list to 65535 records for the count to stay correct.
            ushort num = (ushort)enemy_info.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                enemy_info[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
