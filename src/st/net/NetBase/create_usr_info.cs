/*
 * One character of the account in the login list: id, name, levels, class, camp, times (seconds),
 * outfit, stars and worn equipment ids.
 */
using System.Collections.Generic;

namespace st.net.NetBase
{
    /// <summary>
    /// Bytes: an 8-byte id, the name as a 2-byte count plus UTF-8 bytes, eight 4-byte values from
    /// level to sum_star, a 2-byte equip count, then 4 bytes per equip id; an empty name with 3
    /// equips is 44 + 12 = 56 bytes.
    /// </summary>
    public class create_usr_info
    {
        public ulong id;
        public string name;
        public uint level;
        public uint paragon_level;
        public uint prof;
        public uint camp;
        public uint create_time;
        public uint model_clothes;
        public uint last_login_time;
        public uint sum_star;
        /// <summary>
        /// The field has the same name as its element type; C# takes `new equip_id_list()` as the
        /// type and `equip_id_list.Add` as this field.
        /// </summary>
        public List<equip_id_list> equip_id_list = new List<equip_id_list>();

        /// <summary>
        /// Reads follow toBinary's order exactly; moving one field in either method shifts every
        /// value after it.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            id = reader.Read_ulong();
            name = reader.Read_str();
            level = reader.Read_uint();
            paragon_level = reader.Read_uint();
            prof = reader.Read_uint();
            camp = reader.Read_uint();
            create_time = reader.Read_uint();
            model_clothes = reader.Read_uint();
            last_login_time = reader.Read_uint();
            sum_star = reader.Read_uint();
            ushort num = reader.Read_ushort();
            // A fresh list is made here, so a reused object keeps no equip ids from an earlier
            // read.
            equip_id_list = new List<equip_id_list>();
            for (int index = 0; index < num; index++)
            {
                equip_id_list item = new equip_id_list();
                item.fromBinary(reader);
                equip_id_list.Add(item);
            }
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_long(id);
            writer.write_str(name);
            writer.write_int(level);
            writer.write_int(paragon_level);
            writer.write_int(prof);
            writer.write_int(camp);
            writer.write_int(create_time);
            writer.write_int(model_clothes);
            writer.write_int(last_login_time);
            writer.write_int(sum_star);
            // The count goes out before the ids; fromBinary uses it to know how many 4-byte ids
            // follow.
            writer.write_short((ushort)equip_id_list.Count);
            for (int index = 0; index < equip_id_list.Count; index++)
            {
                equip_id_list[index].toBinary(writer);
            }
        }
    }
}
