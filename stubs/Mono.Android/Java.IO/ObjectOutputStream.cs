// Stand-in for the Android platform (Mono.Android): java.io.ObjectOutputStream: writes booleans and
// Java objects (texts and arrays of bytes) to a stream, for ObjectInputStream to read back.
using System.IO;

namespace Java.IO
{
    public partial class ObjectOutputStream : OutputStream
    {
        readonly BinaryWriter m_writer;

        public ObjectOutputStream(Stream stream) : base(stream) { m_writer = new BinaryWriter(stream); }

        public void WriteBoolean(bool value) { m_writer.Write(value); }

        public void WriteObject(Java.Lang.Object obj)
        {
            var bytes = obj == null ? null : obj.ToArray<byte>();
            if (obj == null) m_writer.Write((byte)0);
            else if (obj is Java.Lang.String) { m_writer.Write((byte)1); m_writer.Write(obj.ToString()); }
            else if (bytes != null) { m_writer.Write((byte)2); m_writer.Write(bytes.Length); m_writer.Write(bytes); }
            else throw new IOException("java.io.NotSerializableException: " + obj.GetType().FullName);
            m_writer.Flush();
        }
    }
}
