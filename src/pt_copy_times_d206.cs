/*
 * The times each dungeon group was entered today and the dungeons passed.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// Carries two lists back to back: copy_times records, each serialized by itself, and a plain list
/// of passed dungeon ids. Each list has its own ushort count in front, so decoding must read them
/// in this order.
/// </summary>
public class pt_copy_times_d206 : Pt
{
    public List<copy_times> copys = new List<copy_times>();
    public List<uint> passed = new List<uint>();

    public pt_copy_times_d206()
    {
        Id = 53766;
    }

    public override Pt createNew()
    {
        return new pt_copy_times_d206();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        {
            // First block: the copys count and its records; the reader's position after the last
            // record is where the passed count begins.
            ushort num = reader.Read_ushort();
            copys = new List<copy_times>();
            for (int index = 0; index < num; index++)
            {
                copy_times item = new copy_times();
                item.fromBinary(reader);
                copys.Add(item);
            }
        }
        {
            // Second count; with 2 records and 3 passed ids, the stream holds count 2, the two
            // records, count 3, then three uints.
            ushort num = reader.Read_ushort();
            passed = new List<uint>();
            for (int index = 0; index < num; index++)
            {
                passed.Add(reader.Read_uint());
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        {
            ushort num = (ushort)copys.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                copys[index].toBinary(writer);
            }
        }
        {
            // Written after all copys records, mirroring the read order.
            ushort num = (ushort)passed.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                writer.write_int(passed[index]);
            }
        }
        return writer.data;
    }
}
