/*
 * The climbing tower (boxing club): the floor reached (floors done), the best floor, the player's rank, the resets left and the first-pass rewards.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Holds the climbing tower state: four uints for current floor, best floor, rank and resets left,
/// then a ushort-counted list of first-pass rewards, each reading or writing itself through the
/// shared reader or writer. Both methods keep that order, with the fixed fields before the list.
/// </summary>
public class pt_climb_tower_data_d252 : Pt
{
    public uint curr_tower = 0;
    public uint max_tower = 0;
    public uint rank = 0;
    public uint times = 0;
    public List<climb_tower_first_reward> rewards = new List<climb_tower_first_reward>();

    public pt_climb_tower_data_d252()
    {
        Id = 53842;
    }

    public override Pt createNew()
    {
        return new pt_climb_tower_data_d252();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        curr_tower = reader.Read_uint();
        max_tower = reader.Read_uint();
        rank = reader.Read_uint();
        times = reader.Read_uint();
        {
            ushort num = reader.Read_ushort();
            // The rewards list is rebuilt on each decode, so rewards from an earlier message are
            // dropped; a count of 0 leaves it empty.
            rewards = new List<climb_tower_first_reward>();
            for (int index = 0; index < num; index++)
            {
                climb_tower_first_reward item = new climb_tower_first_reward();
                item.fromBinary(reader);
                rewards.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(curr_tower);
        writer.write_int(max_tower);
        writer.write_int(rank);
        writer.write_int(times);
        {
            // The loop runs to the cast count, so the count written always matches the rewards
            // written.
            ushort num = (ushort)rewards.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                rewards[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
