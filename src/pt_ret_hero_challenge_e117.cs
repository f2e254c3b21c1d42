/*
 * The hero challenge's progress: monsters killed, challenges used, the player's HP and each mercenary's.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Four uint fields come first on the wire, then a ushort count and the mercenary entries, and
/// toBinary writes them in the order fromBinary reads them.
/// </summary>
public class pt_ret_hero_challenge_e117 : Pt
{
    public uint mission = 0;
    public uint times = 0;
    public uint hp = 0;
    public uint maxhp = 0;
    public List<hero_challenge_entourage> entourages = new List<hero_challenge_entourage>();

    public pt_ret_hero_challenge_e117()
    {
        Id = 57623;
    }

    public override Pt createNew()
    {
        return new pt_ret_hero_challenge_e117();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // The order is fixed: mission, times, hp, maxhp. Moving one read without the matching
        // write in toBinary shifts every later value.
        mission = reader.Read_uint();
        times = reader.Read_uint();
        hp = reader.Read_uint();
        maxhp = reader.Read_uint();
        {
            ushort num = reader.Read_ushort();
            // The list is replaced rather than cleared, so no mercenaries from an earlier decode
            // remain.
            entourages = new List<hero_challenge_entourage>();
            for (int index = 0; index < num; index++)
            {
                hero_challenge_entourage item = new hero_challenge_entourage();
                // Each entry reads from the shared reader and must consume exactly its own bytes
                // for the next entry to start in place.
                item.fromBinary(reader);
                entourages.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(mission);
        writer.write_int(times);
        writer.write_int(hp);
        writer.write_int(maxhp);
        {
            ushort num = (ushort)entourages.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                entourages[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
