/*
 * Abstract base class for objects that serialize themselves: ToBytes wraps an in-memory stream in
 * a writer, hands this object to it, and returns the bytes written.
 */
using System.IO;
namespace DrabeRelCode.Extensions
{
    internal abstract class BinaryWritable
    {
        public abstract void WriteTo(wcrkny writer);
        public virtual byte[] ToBytes()
        {
            MemoryStream stream = new MemoryStream();
            wcrkny writer = new wcrkny((Stream)stream);
            writer.ohkfqj(this);
            // ToArray returns the stream's full contents no matter where its position ends.
            return stream.ToArray();
        }
    }
}
