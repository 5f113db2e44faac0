namespace Iron.BarCode.Extensions
{
    using System.IO;


    /// <summary>
    /// Helper extension methods for <see cref="Stream"/> objects.
    /// </summary>
    internal static class StreamExtensions
    {
        /// <summary>
        /// Gets the content of a stream in byte form.
        /// </summary>
        /// <param name="input">The input stream to read from.</param>
        /// <returns>A byte array of the content.</returns>
        internal static byte[] ReadAllBytes(this Stream input)
        {
            // The buffer size only sets how much is read per call. The result is the same for any
            // positive size.
            byte[] buffer = new byte[dobuln.cqlxap(10)];
            using (MemoryStream ms = new MemoryStream())
            {
                int read;

                // Read returns 0 only at end of stream, so the loop reads until the stream is used
                // up, starting from its current position.
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }

                return ms.ToArray();
            }
        }

        
    }
}
