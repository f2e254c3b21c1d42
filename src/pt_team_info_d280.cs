/*
 * The player's team: its id (0 = no team), its leader and its members.
 */
using System.Collections.Generic;
using st.net.NetBase;

public class pt_team_info_d280 : Pt
{
    public uint team_id;
    public uint leader_id;
    public List<team_member_list> team_member_list = new List<team_member_list>();

    public pt_team_info_d280()
    {
        // Id is 0xD280, the class name suffix.
        Id = 53888;
    }

    public override Pt createNew()
    {
        return new pt_team_info_d280();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // team_id and leader_id come before the member list, and toBinary writes them in the same
        // order; reordering one side would misread every later field.
        team_id = reader.Read_uint();
        leader_id = reader.Read_uint();
        {
            // The member count is 16 bits, and a team with no members is read as an empty list,
            // not null.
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

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(team_id);
        writer.write_int(leader_id);
        {
            // The count is truncated to 16 bits and the loop uses it, so a list past 65,535
            // members is sent short but self-consistent.
            ushort num = (ushort)team_member_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                team_member_list[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
