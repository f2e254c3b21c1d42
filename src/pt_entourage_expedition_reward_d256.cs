/*
 * Carries an entourage expedition reward as two counted lists, each followed by an int: en_list of
 * id_list entries, then en_exp, then items of item_list entries, then item_ex. fromBinary and
 * toBinary walk these four parts in exactly this order over one shared reader or writer, so adding
 * or moving a field means changing both methods together.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_entourage_expedition_reward_d256 : Pt
{
    public List<id_list> en_list = new List<id_list>();
    public int en_exp;
    public List<item_list> items = new List<item_list>();
    public int item_ex;

    public pt_entourage_expedition_reward_d256()
    {
        Id = 53846;
    }

    public override Pt createNew()
    {
        return new pt_entourage_expedition_reward_d256();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            en_list = new List<id_list>();
            for (int index = 0; index < num; index++)
            {
                id_list item = new id_list();
                item.fromBinary(reader);
                en_list.Add(item);
            }
        }
        // Read only after every en_list entry has consumed its bytes; with 2 entries and 0 items
        // the stream is count 2, two id_list records, en_exp, count 0, then item_ex.
        en_exp = reader.Read_int();
        {
            ushort num = reader.Read_ushort();
            items = new List<item_list>();
            for (int index = 0; index < num; index++)
            {
                item_list item = new item_list();
                item.fromBinary(reader);
                items.Add(item);
            }
        }
        item_ex = reader.Read_int();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            ushort num = (ushort)en_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                id_list item = en_list[index];
                item.toBinary(writer);
            }
        }
        writer.write_int(en_exp);
        {
            ushort num = (ushort)items.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                item_list item = items[index];
                item.toBinary(writer);
            }
        }
        writer.write_int(item_ex);
        return writer.data;
    }

}
