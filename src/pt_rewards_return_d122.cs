/*
 * The welfare rewards of one RewardSystemType: the player's value (login days, level or seconds
 * online) and the rewards already received.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Two fixed fields, a uint and then a signed int, come before the count-prefixed list of received
/// rewards.
/// </summary>
public class pt_rewards_return_d122 : Pt
{
    public uint rewards_type;
    /// <summary>
    /// This field is signed, unlike rewards_type, and is read with Read_int; the read and write
    /// calls for the two must stay matched.
    /// </summary>
    public int rewards_state;
    public List<rewards_receive_list> rewards_receive_list = new List<rewards_receive_list>();

    public pt_rewards_return_d122()
    {
        Id = 53538;
    }

    public override Pt createNew()
    {
        return new pt_rewards_return_d122();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        rewards_type = reader.Read_uint();
        // The order matters: rewards_type, then rewards_state, then the count. Swapping two reads
        // without the same swap in toBinary misreads every later value.
        rewards_state = reader.Read_int();
        {
            ushort num = reader.Read_ushort();
            // A fresh list is made on each decode, so received rewards from an earlier message
            // don't carry over.
            rewards_receive_list = new List<rewards_receive_list>();
            for (int index = 0; index < num; index++)
            {
                rewards_receive_list item = new rewards_receive_list();
                item.fromBinary(reader);
                rewards_receive_list.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(rewards_type);
        writer.write_int(rewards_state);
        {
            ushort num = (ushort)rewards_receive_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                rewards_receive_list[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
