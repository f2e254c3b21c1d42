/*
 * Base of every protocol message: its id (the hex suffix of its class name), a prototype's
 * createNew, and the body to and from bytes. MySocketNet frames the body.
 */
namespace st.net.NetBase
{
    public abstract class Pt
    {
        public int Id;
        protected ByteReader reader;
        protected ByteWriter writer;

        public abstract Pt createNew();

        public abstract void fromBinary(byte[] binary);

        public abstract byte[] toBinary();
    }
}
