/*
 * The field bosses and their states.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Holds the field bosses as one list, sent as a ushort count followed by each boss entry, which
/// reads or writes its own fields through the shared reader or writer.
/// </summary>
public class pt_boss_ex_info_d247 : Pt
{
    public List<boss_ex_info> boss_ex_info = new List<boss_ex_info>();

    public pt_boss_ex_info_d247()
    {
        // 53831 is 0xD247, the code in the class name.
        Id = 53831;
    }

    public override Pt createNew()
    {
        return new pt_boss_ex_info_d247();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            // Each decode replaces the list, so a boss absent from the message is not kept here.
            boss_ex_info = new List<boss_ex_info>();
            for (int index = 0; index < num; index++)
            {
                boss_ex_info item = new boss_ex_info();
                item.fromBinary(reader);
                boss_ex_info.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            ushort num = (ushort)boss_ex_info.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                boss_ex_info[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
