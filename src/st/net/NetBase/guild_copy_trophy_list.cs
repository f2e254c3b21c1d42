/*
 * The trophies of one guild dungeon scene.
 */
using System.Collections.Generic;

namespace st.net.NetBase
{
    /// <summary>
    /// The field shares its element type's name. C# reads guild_trophy_list as the type in
    /// declarations and after new, and as the field in Add and in indexing.
    /// </summary>
    public class guild_copy_trophy_list
    {
        public uint scene_id;
        public List<guild_trophy_list> guild_trophy_list = new List<guild_trophy_list>();

        public void fromBinary(ByteReader reader)
        {
            scene_id = reader.Read_uint();
            {
                // A ushort count follows the scene id, then that many trophies. The list is
                // replaced, not added to, so a count of 0 leaves it empty.
                ushort num = reader.Read_ushort();
                guild_trophy_list = new List<guild_trophy_list>();
                for (int index = 0; index < num; index++)
                {
                    guild_trophy_list item = new guild_trophy_list();
                    item.fromBinary(reader);
                    guild_trophy_list.Add(item);
                }
            }
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(scene_id);
            {
                ushort num = (ushort)guild_trophy_list.Count;
                writer.write_short(num);
                for (int index = 0; index < num; index++)
                {
                    guild_trophy_list[index].toBinary(writer);
                }
            }
        }
    }
}
