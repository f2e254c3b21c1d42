/*
 * One skill of the main player: its id, level, the rune in use and the runes owned.
 */
using System.Collections.Generic;

namespace st.net.NetBase
{
    /// <summary>
    /// Three fixed values are followed by a rune list with its count in front, so the list can be
    /// empty and needs no end marker.
    /// </summary>
    public class skill_info_list
    {
        public uint skill_id;
        public uint skill_lev;
        public uint cur_rune;
        public List<id_list> rune_list = new List<id_list>();

        public void fromBinary(ByteReader reader)
        {
            skill_id = reader.Read_uint();
            skill_lev = reader.Read_uint();
            cur_rune = reader.Read_uint();
            // The count is a ushort, so at most 65535 runes are read; the list is then rebuilt,
            // dropping any runes held before instead of appending to them.
            ushort num = reader.Read_ushort();
            rune_list = new List<id_list>();
            for (int index = 0; index < num; index++)
            {
                id_list item = new id_list();
                item.fromBinary(reader);
                rune_list.Add(item);
            }
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(skill_id);
            writer.write_int(skill_lev);
            writer.write_int(cur_rune);
            // The count goes first, then each rune writes itself; with no runes, only the count 0
            // is written.
            writer.write_short((ushort)rune_list.Count);
            for (int index = 0; index < rune_list.Count; index++)
            {
                rune_list[index].toBinary(writer);
            }
        }
    }
}
