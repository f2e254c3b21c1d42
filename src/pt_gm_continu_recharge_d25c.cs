/*
 * The steps of the continuous-recharge event.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Message holding a counted list of continu_recharge_des entries; fromBinary reads the fields in
/// the order toBinary writes them.
/// </summary>
public class pt_gm_continu_recharge_d25c : Pt
{
    public List<continu_recharge_des> data = new List<continu_recharge_des>();

    public pt_gm_continu_recharge_d25c()
    {
        // 53852 is 0xD25C, the suffix of the class name.
        Id = 53852;
    }

    public override Pt createNew()
    {
        return new pt_gm_continu_recharge_d25c();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            // The list is replaced, not appended to, so a count of 0 leaves it empty.
            data = new List<continu_recharge_des>();
            for (int index = 0; index < num; index++)
            {
                continu_recharge_des item = new continu_recharge_des();
                item.fromBinary(reader);
                data.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            // The loop stops at the cast count, so the number of entries written always matches
            // the count written before them.
            ushort num = (ushort)data.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                data[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
