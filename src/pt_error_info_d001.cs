/*
 * Carries an error notice: an int error code followed by a counted list of normal_info entries in
 * msg. Both methods handle the int before the list, so that order is part of the byte layout.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_error_info_d001 : Pt
{
    public int error = 0;
    public List<normal_info> msg = new List<normal_info>();

    public pt_error_info_d001()
    {
        Id = 53249;
    }

    public override Pt createNew()
    {
        return new pt_error_info_d001();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // Read before the list count; reading them the other way round would take the leading
        // bytes as the count.
        error = reader.Read_int();
        {
            ushort num = reader.Read_ushort();
            msg = new List<normal_info>();
            for (int index = 0; index < num; index++)
            {
                normal_info item = new normal_info();
                item.fromBinary(reader);
                msg.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(error);
        {
            ushort num = (ushort)msg.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                normal_info item = msg[index];
                item.toBinary(writer);
            }
        }
        return writer.data;
    }

}
