/*
 * The buff of a finished carry and the scene item to touch for another try.
 */
using st.net.NetBase;

/// <summary>
/// Three uints in fixed order form the body: move_sand_id, buff_id, then scene_item_id. Both
/// methods must keep that order.
/// </summary>
public class pt_move_sand_buff_id_d162 : Pt
{
    public uint move_sand_id;
    public uint buff_id;
    public uint scene_item_id;

    public pt_move_sand_buff_id_d162()
    {
        // 53602 is 0xD162, one above the id of pt_move_sand_buff_d161.
        Id = 53602;
    }

    public override Pt createNew()
    {
        return new pt_move_sand_buff_id_d162();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        move_sand_id = reader.Read_uint();
        buff_id = reader.Read_uint();
        scene_item_id = reader.Read_uint();
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(move_sand_id);
        writer.write_int(buff_id);
        writer.write_int(scene_item_id);
        return writer.data;
    }
}
