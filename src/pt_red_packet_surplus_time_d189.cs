/*
 * Red packet countdown (seconds) and the states of red packet, wages and guild rank reward (CAN =
 * done).
 */
using st.net.NetBase;

/// <summary>
/// Gives the red packet countdown in seconds and four more unsigned values: the red packet state,
/// the wages state, the guild rank and the guild rank reward state. All five are single fields, and
/// fromBinary reads them in the exact order toBinary writes them.
/// </summary>
public class pt_red_packet_surplus_time_d189 : Pt
{
    public uint surplus_time;
    public uint red_packet_state;
    public uint guild_payoff_state;
    public uint guild_rank;
    public uint guild_ranklist_state;

    public pt_red_packet_surplus_time_d189()
    {
        Id = 53641;
    }

    public override Pt createNew()
    {
        return new pt_red_packet_surplus_time_d189();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        surplus_time = reader.Read_uint();
        red_packet_state = reader.Read_uint();
        guild_payoff_state = reader.Read_uint();
        // guild_rank sits between the wages state and the guild rank reward state; reading it in
        // another place would shift every later value.
        guild_rank = reader.Read_uint();
        guild_ranklist_state = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(surplus_time);
        writer.write_int(red_packet_state);
        writer.write_int(guild_payoff_state);
        writer.write_int(guild_rank);
        writer.write_int(guild_ranklist_state);
        return writer.data;
    }
}
