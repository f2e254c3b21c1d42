/*
 * One recharge rebate of the player: its sort (ChargeRewardType), how far it is reached and the
 * last claimed step.
 */
namespace st.net.NetBase
{
    public class charge_active
    {
        public int sort;
        public int schedule;
        public int reward;

        public void fromBinary(ByteReader reader)
        {
            sort = reader.Read_int();
            schedule = reader.Read_int();
            reward = reader.Read_int();
        }

        public void toBinary(ByteWriter writer)
        {
            writer.write_int(sort);
            writer.write_int(schedule);
            writer.write_int(reward);
        }
    }
}
