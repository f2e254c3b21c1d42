/*
 * The hero challenge the player stands at: its wave (checkpoint) and difficulty.
 */
using st.net.NetBase;

/// <summary>
/// Message of two uints, wave then difficulty, both 0 until they are set or decoded.
/// </summary>
public class pt_hero_challenge_info_d415 : Pt
{
    public uint hero_challenge_wave = 0;
    public uint hero_challenge_difficulty = 0;

    public pt_hero_challenge_info_d415()
    {
        // 54293 is 0xD415, the class name's suffix.
        Id = 54293;
    }

    public override Pt createNew()
    {
        return new pt_hero_challenge_info_d415();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // The two reads must stay in this order to match the two writes in toBinary.
        hero_challenge_wave = reader.Read_uint();
        hero_challenge_difficulty = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(hero_challenge_wave);
        writer.write_int(hero_challenge_difficulty);
        return writer.data;
    }
}
