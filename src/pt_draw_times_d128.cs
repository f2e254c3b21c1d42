/*
 * The chest draw counters: half price, the purchase-limit switch and each chest type.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Carries two uint switches, half and draw_astrict, then a count-prefixed list of draw_times
/// records; decoding and encoding follow this same order.
/// </summary>
public class pt_draw_times_d128 : Pt
{
    public uint half;
    public uint draw_astrict;
    public List<draw_times> draw_times = new List<draw_times>();

    public pt_draw_times_d128()
    {
        Id = 53544;
    }

    public override Pt createNew()
    {
        return new pt_draw_times_d128();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        half = reader.Read_uint();
        // draw_astrict must follow half, and the list count starts right after it.
        draw_astrict = reader.Read_uint();
        {
            ushort num = reader.Read_ushort();
            // Each record reads its own fields from the shared reader, which moves it forward for
            // the next record.
            draw_times = new List<draw_times>();
            for (int index = 0; index < num; index++)
            {
                draw_times item = new draw_times();
                item.fromBinary(reader);
                draw_times.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(half);
        writer.write_int(draw_astrict);
        {
            // With 4 chest types, the stream is half, draw_astrict, count 4, then the four
            // records.
            ushort num = (ushort)draw_times.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                draw_times[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
