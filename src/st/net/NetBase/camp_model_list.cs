/*
 * A camp statue player: id, name, class, position and facing, camp, outfit, whether it is the camp model, and its equipment ids.
 */
using System.Collections.Generic;

namespace st.net.NetBase
{
    /// <summary>
    /// Bytes: an 8-byte pid, the name as a 2-byte count plus UTF-8 bytes, eight 4-byte values from
    /// prof to is_camp_model, then a 2-byte equip count and the entries; an empty name and no
    /// equips come to 8 + 2 + 32 + 2 = 44 bytes.
    /// </summary>
    public class camp_model_list
    {
        public ulong pid;
        public string name = string.Empty;
        public uint prof;
        /// <summary>
        /// Unlike the other numbers, x, y and z are signed, so negative coordinates keep their sign
        /// on both reads and writes.
        /// </summary>
        public int x;
        public int y;
        public int z;
        public uint dir;
        public uint camp;
        public uint model_clothes;
        public uint is_camp_model;
        /// <summary>
        /// Starts as an empty list so toBinary works on a new object; fromBinary replaces it rather
        /// than appending.
        /// </summary>
        public List<id_list> equips = new List<id_list>();

        public void fromBinary(ByteReader reader)
        {
            pid = reader.Read_ulong();
            name = reader.Read_str();
            prof = reader.Read_uint();
            x = reader.Read_int();
            y = reader.Read_int();
            z = reader.Read_int();
            dir = reader.Read_uint();
            camp = reader.Read_uint();
            model_clothes = reader.Read_uint();
            is_camp_model = reader.Read_uint();
            {
                // The count is read right after is_camp_model, and each id_list entry then reads
                // its own bytes from the same reader.
                ushort num = reader.Read_ushort();
                equips = new List<id_list>();
                for (int index = 0; index < num; index++)
                {
                    id_list item = new id_list();
                    item.fromBinary(reader);
                    equips.Add(item);
                }
            }
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_long(pid);
            writer.write_str(name);
            writer.write_int(prof);
            writer.write_int(x);
            writer.write_int(y);
            writer.write_int(z);
            writer.write_int(dir);
            writer.write_int(camp);
            writer.write_int(model_clothes);
            writer.write_int(is_camp_model);
            {
                // The ushort cast keeps only the low 16 bits, and the loop runs to num, so the
                // count and the entries written always agree: 65537 entries give num 1 and only
                // the first entry is sent.
                ushort num = (ushort)equips.Count;
                writer.write_short(num);
                for (int index = 0; index < num; index++)
                {
                    id_list item = equips[index];
                    item.toBinary(writer);
                }
            }
        }
    }
}
