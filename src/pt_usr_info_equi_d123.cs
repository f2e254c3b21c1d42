/*
 * Another player's details for the preview: id, name, class, title, outfit, achievement level, camp, rank, fight value, worn items and gems.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_usr_info_equi_d123 : Pt
{
    /// <summary>
    /// Fields default to 0, an empty string and empty lists, so toBinary on a fresh instance never
    /// meets a null name or list.
    /// </summary>
    public ulong pid = 0;
    public string name = string.Empty;
    public uint prof = 0;
    public uint title = 0;
    public uint model_clothes = 0;
    public uint achieve_lev = 0;
    public uint camp = 0;
    public uint military = 0;
    public uint fighting = 0;
    public List<item_des> item_list = new List<item_des>();
    public List<other_gem_list> other_gem_list = new List<other_gem_list>();

    public pt_usr_info_equi_d123()
    {
        // Id is 0xD123, the class name suffix.
        Id = 53539;
    }

    public override Pt createNew()
    {
        return new pt_usr_info_equi_d123();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // The order is pid, name, seven unsigned numbers, then two counted lists, and toBinary
        // mirrors it exactly.
        pid = reader.Read_ulong();
        name = reader.Read_str();
        prof = reader.Read_uint();
        title = reader.Read_uint();
        model_clothes = reader.Read_uint();
        achieve_lev = reader.Read_uint();
        camp = reader.Read_uint();
        military = reader.Read_uint();
        fighting = reader.Read_uint();
        {
            // Worn items come first as a 16-bit count and that many item_des entries. The gem list
            // can only be read after all of them are consumed.
            ushort num = reader.Read_ushort();
            item_list = new List<item_des>();
            for (int index = 0; index < num; index++)
            {
                item_des item = new item_des();
                item.fromBinary(reader);
                item_list.Add(item);
            }
        }
        {
            // The gem list has its own 16-bit count, held in a separate num scoped to this block;
            // a count of 0 gives an empty list.
            ushort num = reader.Read_ushort();
            other_gem_list = new List<other_gem_list>();
            for (int index = 0; index < num; index++)
            {
                other_gem_list item = new other_gem_list();
                item.fromBinary(reader);
                other_gem_list.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_long(pid);
        writer.write_str(name);
        writer.write_int(prof);
        writer.write_int(title);
        writer.write_int(model_clothes);
        writer.write_int(achieve_lev);
        writer.write_int(camp);
        writer.write_int(military);
        writer.write_int(fighting);
        {
            // Each list count is cut to 16 bits and its loop uses the cut value, so the prefix and
            // the entries always agree.
            ushort num = (ushort)item_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                item_des item = item_list[index];
                item.toBinary(writer);
            }
        }
        {
            // The gem list must follow the item list, because fromBinary reads it second.
            ushort num = (ushort)other_gem_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                other_gem_list item = other_gem_list[index];
                item.toBinary(writer);
            }
        }
        return writer.data;
    }

}
