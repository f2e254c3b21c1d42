/*
 * A turning-wheel result: sort 1 is a spin, with the slots hit and the diamonds taken from the pool.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Carries a turning-wheel result: the unsigned sort, the slots hit as id_list entries, and the
/// diamonds taken as a signed int. Unlike the other list packets here, the list sits between two
/// fixed fields, so diamo is read only after every entry has consumed its bytes.
/// </summary>
public class pt_ret_gamble_price_e125 : Pt
{
    public uint sort;
    public List<id_list> ids = new List<id_list>();
    public int diamo;

    public pt_ret_gamble_price_e125()
    {
        Id = 57637;
    }

    public override Pt createNew()
    {
        return new pt_ret_gamble_price_e125();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        sort = reader.Read_uint();
        {
            ushort num = reader.Read_ushort();
            ids = new List<id_list>();
            for (int index = 0; index < num; index++)
            {
                id_list item = new id_list();
                item.fromBinary(reader);
                ids.Add(item);
            }
        }
        // Read last, after the list; reading it before the loop would take the first entry's bytes
        // instead.
        diamo = reader.Read_int();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(sort);
        {
            ushort num = (ushort)ids.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                ids[index].toBinary(writer);
            }
        }
        writer.write_int(diamo);
        return writer.data;
    }
}
