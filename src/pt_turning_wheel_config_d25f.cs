/*
 * The slots of the turning wheel.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_turning_wheel_config_d25f : Pt
{
    public List<turning_wheel_list> data = new List<turning_wheel_list>();

    public pt_turning_wheel_config_d25f()
    {
        // Id is 0xD25F, matching the class name suffix.
        Id = 53855;
    }

    public override Pt createNew()
    {
        return new pt_turning_wheel_config_d25f();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            // A 16-bit count of turning_wheel_list entries comes first. data is replaced by a new
            // list, so a count of 0 leaves it empty.
            ushort num = reader.Read_ushort();
            data = new List<turning_wheel_list>();
            for (int index = 0; index < num; index++)
            {
                turning_wheel_list item = new turning_wheel_list();
                item.fromBinary(reader);
                data.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            // Count is cast to 16 bits and the loop uses the cast value, so 65,537 slots would be
            // sent as one.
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
