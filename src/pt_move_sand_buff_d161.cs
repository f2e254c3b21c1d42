/*
 * The sand-carrying tasks of the player.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// A ushort count and that many move_sand_list entries form the whole body. Each entry reads its
/// fields from the shared reader, so its layout decides where the next entry begins.
/// </summary>
public class pt_move_sand_buff_d161 : Pt
{
    public List<move_sand_list> move_sand_list = new List<move_sand_list>();

    public pt_move_sand_buff_d161()
    {
        // 53601 is 0xD161.
        Id = 53601;
    }

    public override Pt createNew()
    {
        return new pt_move_sand_buff_d161();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            // Old entries are discarded here, not merged.
            move_sand_list = new List<move_sand_list>();
            for (int index = 0; index < num; index++)
            {
                move_sand_list item = new move_sand_list();
                item.fromBinary(reader);
                move_sand_list.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            // A count above 65535 would not fit the ushort prefix.
            ushort num = (ushort)move_sand_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                move_sand_list[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
