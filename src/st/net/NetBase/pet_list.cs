/*
 * One pet of the player: its kind (petConfig id), state (0 not got, 1 got, 2 out), fighting power,
 * fullness (100 = full) and skill slots.
 */
using System.Collections.Generic;

namespace st.net.NetBase
{
    public class pet_list
    {
        public uint type;
        public uint state;
        public uint fighting;
        public uint fullness;
        public List<pet_skill_list> skill_list = new List<pet_skill_list>();

        /// <summary>
        /// For example, a pet with two skill slots is read as type, state, fighting, fullness, the
        /// count 2, then slot id and book for the first slot and again for the second.
        /// </summary>
        public void fromBinary(ByteReader reader)
        {
            type = reader.Read_uint();
            state = reader.Read_uint();
            fighting = reader.Read_uint();
            fullness = reader.Read_uint();
            {
                ushort num = reader.Read_ushort();
                // The list is rebuilt rather than added to, so reading into a reused pet_list
                // leaves only the slots of this message.
                skill_list = new List<pet_skill_list>();
                for (int index = 0; index < num; index++)
                {
                    pet_skill_list item = new pet_skill_list();
                    item.fromBinary(reader);
                    skill_list.Add(item);
                }
            }
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(type);
            writer.write_int(state);
            writer.write_int(fighting);
            writer.write_int(fullness);
            {
                // The count goes out as a ushort, so callers keep the slot list at or below 65535
                // entries, the most that count can state.
                ushort num = (ushort)skill_list.Count;
                writer.write_short(num);
                for (int index = 0; index < num; index++)
                {
                    skill_list[index].toBinary(writer);
                }
            }
        }
    }
}
