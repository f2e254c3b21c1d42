/*
 * A trial sweep: the trial, its runs left, the coin, exp and items got.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Reports a trial sweep with four signed fields: the trial (copy), the runs left, the coin and the
/// exp, followed by the items got. The items are a 16-bit count, then each item_list entry reading
/// or writing its own fields through the shared reader or writer, so the fixed fields must keep
/// their place before the list in both methods.
/// </summary>
public class pt_ret_fast_trials_e119 : Pt
{
    public int copy;
    public int times;
    public int coin;
    public int exp;
    public List<item_list> items = new List<item_list>();

    public pt_ret_fast_trials_e119()
    {
        Id = 57625;
    }

    public override Pt createNew()
    {
        return new pt_ret_fast_trials_e119();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        copy = reader.Read_int();
        times = reader.Read_int();
        coin = reader.Read_int();
        exp = reader.Read_int();
        {
            ushort num = reader.Read_ushort();
            // A new list is made on each decode, so a reused instance keeps no old items, and zero
            // items still give an empty list.
            items = new List<item_list>();
            for (int index = 0; index < num; index++)
            {
                item_list item = new item_list();
                item.fromBinary(reader);
                items.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(copy);
        writer.write_int(times);
        writer.write_int(coin);
        writer.write_int(exp);
        {
            ushort num = (ushort)items.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                items[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
