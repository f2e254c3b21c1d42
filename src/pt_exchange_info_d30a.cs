/*
 * Carries an exchange event: three uint fields, startTime, endTime and type, followed by a
 * ushort-counted list of exchange_des entries. fromBinary and toBinary handle these in the same
 * fixed order, and each exchange_des reads and writes its own part of the stream.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_exchange_info_d30a : Pt
{
    public uint startTime = 0;
    public uint endTime = 0;
    public uint type = 0;
    public List<exchange_des> exchanges = new List<exchange_des>();

    public pt_exchange_info_d30a()
    {
        Id = 54026;
    }

    public override Pt createNew()
    {
        return new pt_exchange_info_d30a();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // The three uints take fixed positions at the front, so the list count is only reached
        // after all of them are read.
        startTime = reader.Read_uint();
        endTime = reader.Read_uint();
        type = reader.Read_uint();
        {
            ushort num = reader.Read_ushort();
            exchanges = new List<exchange_des>();
            for (int index = 0; index < num; index++)
            {
                exchange_des item = new exchange_des();
                item.fromBinary(reader);
                exchanges.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(startTime);
        writer.write_int(endTime);
        writer.write_int(type);
        {
            ushort num = (ushort)exchanges.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                exchange_des item = exchanges[index];
                item.toBinary(writer);
            }
        }
        return writer.data;
    }

}
