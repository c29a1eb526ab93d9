// Stand-in for the Android platform (Mono.Android): java.io.ObjectInputStream: reads what
// ObjectOutputStream wrote.
using System.IO;

namespace Java.IO
{
    public partial class ObjectInputStream : Java.Lang.Object
    {
        readonly BinaryReader m_reader;

        public ObjectInputStream(Stream stream) { m_reader = new BinaryReader(stream); }

        public bool ReadBoolean() { return m_reader.ReadBoolean(); }

        public Java.Lang.Object ReadObject()
        {
            switch (m_reader.ReadByte())
            {
                case 0: return null;
                case 1: return new Java.Lang.String(m_reader.ReadString());
                case 2: return (Java.Lang.Object)m_reader.ReadBytes(m_reader.ReadInt32());
                default: throw new IOException("java.io.StreamCorruptedException");
            }
        }
    }
}
