/*
 * A team near the player: its id, its leader and its members.
 */
using System.Collections.Generic;

namespace st.net.NetBase
{
    /// <summary>
    /// The member list field has the same name as its element type. C# resolves team_member_list to
    /// the type in declarations and after new, and to the field in Add and in indexing.
    /// </summary>
    public class near_team_list
    {
        public uint team_id;
        public uint leader_id;
        public List<team_member_list> team_member_list = new List<team_member_list>();

        public void fromBinary(ByteReader reader)
        {
            team_id = reader.Read_uint();
            leader_id = reader.Read_uint();
            {
                // After team id and leader id come a ushort count and that many members. The list
                // is replaced, so a count of 0 gives an empty team and old members are dropped.
                ushort num = reader.Read_ushort();
                team_member_list = new List<team_member_list>();
                for (int index = 0; index < num; index++)
                {
                    team_member_list item = new team_member_list();
                    item.fromBinary(reader);
                    team_member_list.Add(item);
                }
            }
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(team_id);
            writer.write_int(leader_id);
            {
                ushort num = (ushort)team_member_list.Count;
                writer.write_short(num);
                for (int index = 0; index < num; index++)
                {
                    team_member_list[index].toBinary(writer);
                }
            }
        }
    }
}
