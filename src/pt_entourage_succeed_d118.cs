/*
 * Converts the get_success_list records of one message between bytes and a list, prefixing them
 * with a ushort count.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_entourage_succeed_d118 : Pt
{
    /// <summary>
    /// The field shares its name with its element type, so in this class the bare name is the list
    /// in expressions and the record class in type positions.
    /// </summary>
    public List<get_success_list> get_success_list = new List<get_success_list>();

    public pt_entourage_succeed_d118()
    {
        Id = 53528;
    }

    public override Pt createNew()
    {
        return new pt_entourage_succeed_d118();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            get_success_list = new List<get_success_list>();
            for (int index = 0; index < num; index++)
            {
                get_success_list item = new get_success_list();
                item.fromBinary(reader);
                get_success_list.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            // Counts above 65535 do not fit this cast.
            ushort num = (ushort)get_success_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                get_success_list item = get_success_list[index];
                item.toBinary(writer);
            }
        }
        return writer.data;
    }

}
