/*
 * Reads a message body. Byte order and strings are fixed here and in ByteWriter: little-endian
 * numbers; a string is a ushort count of bytes followed by its UTF-8 bytes.
 */
using System.IO;
using System.Text;

namespace st.net.NetBase
{
    public class ByteReader
    {
        protected BinaryReader br;

        public ByteReader(byte[] data)
        {
            br = new BinaryReader(new MemoryStream(data));
        }

        public ushort Read_ushort() { return br.ReadUInt16(); }

        public int Read_int() { return br.ReadInt32(); }

        public uint Read_uint() { return br.ReadUInt32(); }

        public ulong Read_ulong() { return br.ReadUInt64(); }

        public string Read_str()
        {
            return Encoding.UTF8.GetString(br.ReadBytes(br.ReadUInt16()));
        }
    }
}
