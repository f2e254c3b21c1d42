/*
 * The player's mount: the skin in use, the skins owned and the mount's values (level, exp,
 * equipment levels, riding; by MountPropChangeType).
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// One uint, then two count-prefixed lists with skins before props; both methods keep that order.
/// </summary>
public class pt_ret_ride_info_e111 : Pt
{
    public uint currskin = 0;
    public List<skin_list> skin = new List<skin_list>();
    public List<ride_prop_list> props = new List<ride_prop_list>();

    public pt_ret_ride_info_e111()
    {
        Id = 57617;
    }

    public override Pt createNew()
    {
        return new pt_ret_ride_info_e111();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // currskin comes before either count, so it must be read first for the skin count to line
        // up.
        currskin = reader.Read_uint();
        {
            // Each block has its own scoped num. With 2 skins and 3 props the layout is currskin,
            // 2, two skins, 3, three props.
            ushort num = reader.Read_ushort();
            skin = new List<skin_list>();
            for (int index = 0; index < num; index++)
            {
                skin_list item = new skin_list();
                item.fromBinary(reader);
                skin.Add(item);
            }
        }
        {
            ushort num = reader.Read_ushort();
            // The props count is read only after every skin entry has consumed its bytes.
            props = new List<ride_prop_list>();
            for (int index = 0; index < num; index++)
            {
                ride_prop_list item = new ride_prop_list();
                item.fromBinary(reader);
                props.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(currskin);
        {
            ushort num = (ushort)skin.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                skin[index].toBinary(writer);
            }
        }
        {
            // This count is written after all skins, mirroring the reader, which expects the
            // second count right after the last skin.
            ushort num = (ushort)props.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                props[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
