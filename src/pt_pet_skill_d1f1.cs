/*
 * A pet's skill slots after learning a book: the pet's kind, the slot the book went to (1 up;
 * -1 = failed) and its slots.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// type (uint) and skill_index (int) lead, then a ushort count and that many pet_skill_list slots.
/// Each slot serializes itself on the shared reader or writer.
/// </summary>
public class pt_pet_skill_d1f1 : Pt
{
    public uint type = 0;
    /// <summary>
    /// This field is read with Read_int and written with write_int, so a value of -1 passes through
    /// unchanged.
    /// </summary>
    public int skill_index = 0;
    public List<pet_skill_list> skill_list = new List<pet_skill_list>();

    public pt_pet_skill_d1f1()
    {
        // 53745 is 0xD1F1, one above the id of pt_pet_list_d1f0.
        Id = 53745;
    }

    public override Pt createNew()
    {
        return new pt_pet_skill_d1f1();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        type = reader.Read_uint();
        skill_index = reader.Read_int();
        {
            ushort num = reader.Read_ushort();
            // This replaces the previous slots. A count of 0 leaves none.
            skill_list = new List<pet_skill_list>();
            for (int index = 0; index < num; index++)
            {
                pet_skill_list item = new pet_skill_list();
                item.fromBinary(reader);
                skill_list.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(type);
        writer.write_int(skill_index);
        {
            // At most 65535 slots fit the ushort count, and the loop writes exactly num of them.
            ushort num = (ushort)skill_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                skill_list[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
