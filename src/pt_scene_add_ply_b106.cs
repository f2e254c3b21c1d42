/*
 * Other players coming into the main player's sight.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Players entering sight arrive as a ushort count followed by each player's bytes in list order.
/// </summary>
public class pt_scene_add_ply_b106 : Pt
{
    public List<scene_ply> ply_list = new List<scene_ply>();

    public pt_scene_add_ply_b106()
    {
        // 45318 is hexadecimal B106, the class name's suffix.
        Id = 45318;
    }

    public override Pt createNew()
    {
        return new pt_scene_add_ply_b106();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            ushort num = reader.Read_ushort();
            // The list is replaced on each decode, so only the players from this message are held.
            ply_list = new List<scene_ply>();
            for (int index = 0; index < num; index++)
            {
                scene_ply item = new scene_ply();
                item.fromBinary(reader);
                ply_list.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            ushort num = (ushort)ply_list.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                // Taking the entry into a local first writes the same bytes as calling toBinary on
                // the indexed element directly.
                scene_ply item = ply_list[index];
                item.toBinary(writer);
            }
        }
        return writer.data;
    }

}
