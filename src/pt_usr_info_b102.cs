/*
 * The main player on entering the game: id, name, class, camp, levels, experience, HP/MP, money, stamina, honour, emblems, VIP, fight value, rank, creation time (s), outfit, stars, newbie-guide step and the server's time (s).
 */
using st.net.NetBase;

public class pt_usr_info_b102 : Pt
{
    /// <summary>
    /// All fields start at 0 or an empty string, so toBinary on a fresh instance writes a full
    /// zeroed record without a null name.
    /// </summary>
    public ulong uid = 0;
    public string name = string.Empty;
    public uint prof = 0;
    public uint camp = 0;
    public uint level = 0;
    public uint paragon_level = 0;
    public uint exp = 0;
    public uint hp = 0;
    public uint mp = 0;
    public uint coin = 0;
    public uint diamond = 0;
    public uint bind_diamond = 0;
    public uint physical = 0;
    public uint tird = 0;
    public uint honor = 0;
    public uint emblem = 0;
    public uint vip_lev = 0;
    public uint vip_exp = 0;
    public uint fighting = 0;
    public uint military = 0;
    public uint create_time = 0;
    public uint model_clothes = 0;
    public uint sum_star = 0;
    public uint guide = 0;
    public uint server_time = 0;

    public pt_usr_info_b102()
    {
        // Id is 0xB102, the class name suffix.
        Id = 45314;
    }

    public override Pt createNew()
    {
        return new pt_usr_info_b102();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        // Fields are read in a fixed order: the 64-bit uid, the name string, then 23 unsigned
        // numbers ending with server_time. toBinary writes the same sequence, and inserting,
        // removing or swapping a field on one side shifts every later value.
        uid = reader.Read_ulong();
        // name is the only variable-length field, so the position of every value after it depends
        // on where the string ends.
        name = reader.Read_str();
        prof = reader.Read_uint();
        camp = reader.Read_uint();
        level = reader.Read_uint();
        paragon_level = reader.Read_uint();
        exp = reader.Read_uint();
        hp = reader.Read_uint();
        mp = reader.Read_uint();
        coin = reader.Read_uint();
        diamond = reader.Read_uint();
        bind_diamond = reader.Read_uint();
        physical = reader.Read_uint();
        tird = reader.Read_uint();
        honor = reader.Read_uint();
        emblem = reader.Read_uint();
        vip_lev = reader.Read_uint();
        vip_exp = reader.Read_uint();
        fighting = reader.Read_uint();
        military = reader.Read_uint();
        create_time = reader.Read_uint();
        model_clothes = reader.Read_uint();
        sum_star = reader.Read_uint();
        guide = reader.Read_uint();
        // server_time is the last field; nothing is read after it, so any further bytes are left
        // unread.
        server_time = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        // uid is written first with write_long, matching Read_ulong as the first read.
        writer.write_long(uid);
        writer.write_str(name);
        writer.write_int(prof);
        writer.write_int(camp);
        writer.write_int(level);
        writer.write_int(paragon_level);
        writer.write_int(exp);
        writer.write_int(hp);
        writer.write_int(mp);
        writer.write_int(coin);
        writer.write_int(diamond);
        writer.write_int(bind_diamond);
        writer.write_int(physical);
        writer.write_int(tird);
        writer.write_int(honor);
        writer.write_int(emblem);
        writer.write_int(vip_lev);
        writer.write_int(vip_exp);
        writer.write_int(fighting);
        writer.write_int(military);
        writer.write_int(create_time);
        writer.write_int(model_clothes);
        writer.write_int(sum_star);
        writer.write_int(guide);
        // The last write mirrors the last read, and writer.data is returned as the whole payload.
        writer.write_int(server_time);
        return writer.data;
    }

}
