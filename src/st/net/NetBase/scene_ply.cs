/*
 * A player seen in the scene: id, name, camp office, guild, outfit, looks, level, class, position and facing, camp, team, title, HP, ranks and VIP level.
 */
namespace st.net.NetBase
{
    /// <summary>
    /// The layout is the field order: fromBinary and toBinary handle the same 22 values in the same
    /// sequence, two of them strings, so adding or moving a field means changing both methods at
    /// the same place.
    /// </summary>
    public class scene_ply
    {
        public ulong pid;
        /// <summary>
        /// Both strings start empty rather than null, so an instance that was never read still
        /// holds text for its name and guild.
        /// </summary>
        public string name = string.Empty;
        public uint camp_leader;
        public string guildName = string.Empty;
        public uint model_clothes;
        public uint belle_approve;
        public uint level;
        public uint prof;
        /// <summary>
        /// The position is held as signed ints and read with Read_int, so coordinates may be
        /// negative, unlike the unsigned fields around them.
        /// </summary>
        public int x;
        public int y;
        public int z;
        public uint dir;
        public uint camp;
        public uint team_id;
        public uint title;
        public uint team_leader;
        public uint max_hp;
        public uint hp;
        public uint military;
        public uint paragon_level;
        public uint fighting;
        public uint vip_lev;

        public void fromBinary(ByteReader reader)
        {
            // pid comes first as a ulong, the only 64-bit value here; the two strings sit at the
            // second and fourth places, between unsigned values.
            pid = reader.Read_ulong();
            name = reader.Read_str();
            camp_leader = reader.Read_uint();
            guildName = reader.Read_str();
            model_clothes = reader.Read_uint();
            belle_approve = reader.Read_uint();
            level = reader.Read_uint();
            prof = reader.Read_uint();
            x = reader.Read_int();
            y = reader.Read_int();
            z = reader.Read_int();
            dir = reader.Read_uint();
            camp = reader.Read_uint();
            team_id = reader.Read_uint();
            title = reader.Read_uint();
            team_leader = reader.Read_uint();
            max_hp = reader.Read_uint();
            hp = reader.Read_uint();
            military = reader.Read_uint();
            paragon_level = reader.Read_uint();
            fighting = reader.Read_uint();
            vip_lev = reader.Read_uint();
        }

        public void toBinary(ByteWriter writer)
        {
            // pid goes through write_long and the other numbers through write_int, matching the
            // reads in fromBinary one for one.
            writer.write_long(pid);
            writer.write_str(name);
            writer.write_int(camp_leader);
            writer.write_str(guildName);
            writer.write_int(model_clothes);
            writer.write_int(belle_approve);
            writer.write_int(level);
            writer.write_int(prof);
            writer.write_int(x);
            writer.write_int(y);
            writer.write_int(z);
            writer.write_int(dir);
            writer.write_int(camp);
            writer.write_int(team_id);
            writer.write_int(title);
            writer.write_int(team_leader);
            writer.write_int(max_hp);
            writer.write_int(hp);
            writer.write_int(military);
            writer.write_int(paragon_level);
            writer.write_int(fighting);
            writer.write_int(vip_lev);
        }
    }
}
