using System.Collections.Concurrent;
using System.Dynamic;
using System.IO.Compression;
using System.Security.Cryptography;
using System.Timers;
using System.Web;

namespace DrabeRelCode.Extensions
{
    internal sealed class RandomBytes
    {

        static readonly upnqlw generator;


        /// <summary>
        /// Private, so the type is used only through its static members.
        /// </summary>
        private RandomBytes()
        {

        }
        /// <summary>
        /// Returns a new buffer of the given length filled with random bytes.
        /// </summary>
        /// <param name="count">Number of bytes to produce.</param>
        /// <returns>The filled buffer.</returns>
        public static byte[] GetBytes(int count)
        {

            // A negative count throws OverflowException here; zero gives an empty array, which is
            // still passed to the generator.
            byte[] buffer = new byte[count];
            while (true)
            {
                if (generator != null)
                {
                    generator.hvdbvq(buffer);
                }
                else
                {
                    using (var rng = RandomNumberGenerator.Create())
                    {
                        rng.GetBytes(buffer);
                    }
                }
                return buffer;
            }

        }

    }


}
