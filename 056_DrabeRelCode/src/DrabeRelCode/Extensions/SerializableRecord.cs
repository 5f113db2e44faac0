/*
 * Abstract base for records whose ToByteArray passes the record to a RecordWriter over an
 * in-memory stream and returns the bytes.
 */
using System.IO;

namespace DrabeRelCode.Extensions
{
    internal abstract class SerializableRecord
    {
        public virtual byte[] ToByteArray()
        {
            MemoryStream stream = new MemoryStream();
            RecordWriter writer = new RecordWriter(stream);
            writer.WriteRecord(this);
            // ToArray returns the stream's entire contents, whatever its current position.
            return stream.ToArray();
        }

        public abstract void WriteTo(RecordWriter writer);
    }
}
