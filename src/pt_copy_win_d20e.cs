/*
 * The result of an instance: win or lose, coin, exp, damage, the totals and the items got.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Carries a result as six signed ints in a fixed order, then a count-prefixed item_list.
/// fromBinary and toBinary walk the same order, so moving or adding a field means changing both.
/// </summary>
public class pt_copy_win_d20e : Pt
{
    public int winorlose;
    public int coin;
    public int exp;
    public int damage;
    public int totalcoin;
    public int totalexp;
    public List<item_list> items = new List<item_list>();

    public pt_copy_win_d20e()
    {
        Id = 53774;
    }

    public override Pt createNew()
    {
        return new pt_copy_win_d20e();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // The six ints are read in exactly the sequence toBinary writes them; swapping two lines
        // would, for example, put coin into exp.
        winorlose = reader.Read_int();
        coin = reader.Read_int();
        exp = reader.Read_int();
        damage = reader.Read_int();
        totalcoin = reader.Read_int();
        totalexp = reader.Read_int();
        {
            // The items count follows the six ints, and each item_list reads its own fields from
            // the same reader.
            ushort num = reader.Read_ushort();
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
        writer.write_int(winorlose);
        writer.write_int(coin);
        writer.write_int(exp);
        writer.write_int(damage);
        writer.write_int(totalcoin);
        writer.write_int(totalexp);
        {
            // The count is narrowed to ushort, so at most 65535 items can be described.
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
