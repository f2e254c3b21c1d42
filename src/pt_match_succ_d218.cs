/*
 * A match was made: its kind, id and the players in it.
 */
using System.Collections.Generic;
using st.net.NetBase;

/// <summary>
/// The body is two uint header fields, sort then id, followed by a ushort count and that many
/// match_succ_list entries. Each entry serializes itself on the shared reader or writer.
/// </summary>
public class pt_match_succ_d218 : Pt
{
    public uint sort;
    public uint id;
    /// <summary>
    /// The field is spelled memebers as it stands.
    /// </summary>
    public List<match_succ_list> memebers = new List<match_succ_list>();

    public pt_match_succ_d218()
    {
        // 53784 is 0xD218.
        Id = 53784;
    }

    public override Pt createNew()
    {
        return new pt_match_succ_d218();
    }

    public override void fromBinary(byte[] binary)
    {
        reader = new ByteReader(binary);
        sort = reader.Read_uint();
        id = reader.Read_uint();
        {
            // The count comes right after id. With a count of 0 the list ends empty.
            ushort num = reader.Read_ushort();
            // A new list is built on every decode, so entries from an earlier message are dropped.
            memebers = new List<match_succ_list>();
            for (int index = 0; index < num; index++)
            {
                match_succ_list item = new match_succ_list();
                item.fromBinary(reader);
                memebers.Add(item);
            }
        }
    }

    public override byte[] toBinary()
    {
        writer = new ByteWriter();
        writer.write_int(sort);
        writer.write_int(id);
        {
            // The ushort count holds at most 65535 members. The loop writes exactly num entries.
            ushort num = (ushort)memebers.Count;
            writer.write_short(num);
            for (int index = 0; index < num; index++)
            {
                memebers[index].toBinary(writer);
            }
        }
        return writer.data;
    }
}
