/*
 * A ranking list (type: RankingDataType): the player's own place on it (0: not on it) and its rows.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Carries one ranking list: its type, the player's own rank, then the rows as ranklist entries.
/// The two fixed fields come first, then a 16-bit row count, and each row decodes its own fields
/// from the same reader, so the field order in fromBinary and toBinary must stay matched.
/// </summary>
public class pt_rank_list_d1b9 : Pt
{
    public uint type;
    public uint my_rank;
    public List<ranklist> ranklist = new List<ranklist>();

    public pt_rank_list_d1b9()
    {
        Id = 53689;
    }

    public override Pt createNew()
    {
        return new pt_rank_list_d1b9();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        type = reader.Read_uint();
        my_rank = reader.Read_uint();
        {
            ushort num = reader.Read_ushort();
            // Replaced before filling, so rows from an earlier decode are dropped; with two rows
            // the body reads type, my_rank, 2, row 0, row 1.
            ranklist = new List<ranklist>();
            for (int index = 0; index < num; index++)
            {
                ranklist item = new ranklist();
                item.fromBinary(reader);
                ranklist.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(type);
        writer.write_int(my_rank);
        {
            ushort num = (ushort)ranklist.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                ranklist[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
