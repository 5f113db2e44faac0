using System;

namespace DrabeRelCode.Extensions
{
    using System;
    using System.Diagnostics.CodeAnalysis;
    using System.Drawing.Drawing2D;
    using System.Drawing.Imaging;
    using System.IO;
    using System.Linq;
    using System.Management;
    using System.Numerics;
    using System.Runtime.CompilerServices;
    using System.Security.Cryptography;
    using System.Web;
    using System.Windows;
    using System.Xml.Linq;
    using System.Xml.Serialization;
    using File = System.IO.File;
    using Path = System.IO.Path;

    /// <summary>
    /// A replacement for <see cref="T:System.Random"/> that takes its bytes from an inner generator.
    /// </summary>
    internal sealed class Random : System.Random
    {
        private NativeRandom _random = new NativeRandom();
        private byte[] _buffer = new byte[sizeof(int)];

        /// <summary>
        /// Gets next non-negative integer of the default range.
        /// </summary>
        /// <returns>
        /// The non-negative integer.
        /// </returns>
        public override int Next()
        {
            _random.NextBytes(_buffer);
            return BitConverter.ToInt32(_buffer, 0) & 0x7FFFFFFF;
        }

        /// <summary>
        /// Get's next non-negative integer of specified range.
        /// </summary>
        /// <param name="maxValue">The max value of the generated integer, it should be non-negative.</param>
        /// <returns>The non-negative integer.</returns>
        public override int Next(int maxValue)
        {
            if (maxValue < 0)
            {
                throw new ArgumentOutOfRangeException("maxValue");
            }

            return Next(0, maxValue);
        }

        /// <summary>
        /// Gets next random floating point number.
        /// </summary>
        /// <returns>The floating point number.</returns>
        public override double NextDouble()
        {
            _random.NextBytes(_buffer);
            return BitConverter.ToUInt32(_buffer, 0) / 4294967296.0;
        }

        /// <summary>
        /// Fills the byte array base on the specific buffer.
        /// </summary>
        /// <param name="buffer">The byte array buffer.</param>
        /// <exception cref="ArgumentNullException"></exception>
        public override void NextBytes(byte[] buffer)
        {
            if (buffer == null)
            {
                throw new ArgumentNullException("buffer");
            }

            _random.NextBytes(buffer);
        }
    }
}
