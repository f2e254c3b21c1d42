/*
 * Writes a message body: little-endian numbers; a string is a ushort count of bytes followed by
 * its UTF-8 bytes (null is written as empty). ByteReader reads the same layout.
 */
using System.IO;
using System.Text;

namespace st.net.NetBase
{
    public class ByteWriter
    {
        protected MemoryStream ms = new MemoryStream();
        protected BinaryWriter bw;

        public ByteWriter()
        {
            bw = new BinaryWriter(ms);
        }

        public byte[] data
        {
            get { return ms.ToArray(); }
        }

        public void write_short(ushort v) { bw.Write(v); }

        public void write_int(int v) { bw.Write(v); }

        public void write_int(uint v) { bw.Write(v); }

        public void write_long(ulong v) { bw.Write(v); }

        public void write_str(string v)
        {
            byte[] bytes = Encoding.UTF8.GetBytes(v == null ? string.Empty : v);
            bw.Write((ushort)bytes.Length);
            bw.Write(bytes);
        }
    }
}
