// Stand-in for the Android platform (Mono.Android): java.io.OutputStream, bytes written to a .NET
// stream.
using System.IO;

namespace Java.IO
{
    public abstract partial class OutputStream : Java.Lang.Object
    {
        internal Stream BaseStream { get; private set; }

        protected OutputStream() { }
        internal OutputStream(Stream stream) { BaseStream = stream; }

        public virtual void Write(byte[] buffer) { BaseStream.Write(buffer, 0, buffer.Length); }
        public virtual void Flush() { BaseStream.Flush(); }
        public virtual void Close() { BaseStream.Dispose(); }
    }
}
