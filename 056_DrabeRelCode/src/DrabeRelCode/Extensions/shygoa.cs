using System.Diagnostics;
using System.Linq;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Represents an ASN.1 (Ason) boolean value (or 'bool') that owns its data (copies it).
    /// </summary>
    [DebuggerDisplay("({Value})")]
    internal sealed class shygoa : shygox
    {
        private readonly bool rgqjjz;
        /// <summary>
        /// Initializes a new instance of the <see cref="shygoa"/> class.
        /// </summary>
        public shygoa()
        {
        }

        /// <summary>
        /// Creates a new allocated <see cref="shygoa"/> instance.
        /// </summary>
        /// <param name="airl">
        /// The <see cref="bool"/> value.
        /// </param>
        public shygoa(bool airl)
        {
            rgqjjz = airl;
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="shygoa"/> class from a given source element.
        /// </summary>
        /// <param name="airm">The source ason element.</param>
        /// <param name="airn">The value.</param>
        public shygoa(shygog airm, bool airn)
            : base(airm)
        {
            rgqjjz = airn;
        }

        internal override void xmhaml(shygqu azeo)
        {
            azeo.cowdet(this);
            azeo.cowdef(rgqjjz);
            azeo.cowdex();
        }
        public override string ToString()
        {
            if (!rgqjjz)
            {
                return bool.FalseString;
            }

            return bool.TrueString;
        }
        /// <summary>
        /// Gets the underlying boolean value.
        /// </summary>
        public bool fwnoyw
        {
            get
            {
                return rgqjjz;
            }
        }
    }
}
