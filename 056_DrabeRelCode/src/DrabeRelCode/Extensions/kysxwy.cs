using System.IO;
using System.Linq;

namespace DrabeRelCode.Extensions
{
	internal static class  kysxwy
    {
        /// <summary>
        /// Converts a Stream into a byte[] array
        /// </summary>
        /// <param name="input">This stream instance will be read and returned as a byte[] array</param>
        /// <returns></returns>
        internal static byte[] ToByteArray(this Stream input)
        {
            byte[] buffer = new byte[16 * 1024];
            using (MemoryStream ms = new MemoryStream())
            {
                int read;
                while ((read = input.Read(buffer, 0, buffer.Length)) > 0)
                {
                    ms.Write(buffer, 0, read);
                }
                return ms.ToArray();
            }
        }
	}
}
