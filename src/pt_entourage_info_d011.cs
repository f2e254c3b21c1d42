/*
 * One hero of the player in full: its kind (Entourage id), fight state (FightType), fighting power,
 * souls held, stars, badge time left, level, exp, equipment, skills, properties and fetters.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Carries one hero's full state: eight uints followed by four count-prefixed lists of equipment,
/// skills, properties and fetters. fromBinary and toBinary walk exactly the same order, and every
/// list entry serializes itself through the one reader or writer, so the stream has no separators.
/// Any change to a field or list needs the same change in both methods, at the same position.
/// </summary>
public class pt_entourage_info_d011 : Pt
{
    public uint eType = 0;
    public uint fightType = 0;
    public uint fighting = 0;
    public uint itemVal = 0;
    public uint eStar = 0;
    public uint played = 0;
    public uint lev = 0;
    public uint exp = 0;
    public List<equip_list> equip_list = new List<equip_list>();
    public List<skill_list> skill_list = new List<skill_list>();
    public List<property_list> property_list = new List<property_list>();
    public List<entourage_fetter_info> entourage_fetter_info = new List<entourage_fetter_info>();

    public pt_entourage_info_d011()
    {
        Id = 53265;
    }

    public override Pt createNew()
    {
        return new pt_entourage_info_d011();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // The eight scalar uints come first, in this fixed order; the first list's count begins
        // right after exp.
        eType = reader.Read_uint();
        fightType = reader.Read_uint();
        fighting = reader.Read_uint();
        itemVal = reader.Read_uint();
        eStar = reader.Read_uint();
        played = reader.Read_uint();
        lev = reader.Read_uint();
        exp = reader.Read_uint();
        {
            // Each list starts with its own ushort count; with 2 equipment entries and 3 skills,
            // the stream has count 2, two equip_list records, count 3, three skill_list records,
            // and so on.
            ushort num = reader.Read_ushort();
            // Every list is rebuilt here, so decoding into a reused instance drops its old
            // entries.
            equip_list = new List<equip_list>();
            for (int index = 0; index < num; index++)
            {
                equip_list item = new equip_list();
                item.fromBinary(reader);
                equip_list.Add(item);
            }
        }
        {
            ushort num = reader.Read_ushort();
            skill_list = new List<skill_list>();
            for (int index = 0; index < num; index++)
            {
                skill_list item = new skill_list();
                item.fromBinary(reader);
                skill_list.Add(item);
            }
        }
        {
            ushort num = reader.Read_ushort();
            property_list = new List<property_list>();
            for (int index = 0; index < num; index++)
            {
                property_list item = new property_list();
                item.fromBinary(reader);
                property_list.Add(item);
            }
        }
        {
            // The fetter list is read last, and fromBinary reads nothing after it.
            ushort num = reader.Read_ushort();
            entourage_fetter_info = new List<entourage_fetter_info>();
            for (int index = 0; index < num; index++)
            {
                entourage_fetter_info item = new entourage_fetter_info();
                item.fromBinary(reader);
                entourage_fetter_info.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        // The write order mirrors the reads above, field for field.
        writer.write_int(eType);
        writer.write_int(fightType);
        writer.write_int(fighting);
        writer.write_int(itemVal);
        writer.write_int(eStar);
        writer.write_int(played);
        writer.write_int(lev);
        writer.write_int(exp);
        {
            // Each count is narrowed to ushort, so every list must stay at or under 65535 entries.
            ushort num = (ushort)equip_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                equip_list[index].toBinary(writer);
            }
        }
        {
            ushort num = (ushort)skill_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                skill_list[index].toBinary(writer);
            }
        }
        {
            ushort num = (ushort)property_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                property_list[index].toBinary(writer);
            }
        }
        {
            // Fetters go out last, matching their place in fromBinary.
            ushort num = (ushort)entourage_fetter_info.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                entourage_fetter_info[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
