using System;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
    internal sealed class EncoderCache : wcrmgd
    {
        private readonly Dictionary<EncoderKey, wcrmfo> encoders = new Dictionary<EncoderKey, wcrmfo>();

        public EncoderCache(wcrmam definition) : base(definition)
        {
        }

        /// <summary>
        ///     Gets or creates a <see cref="wcrmfo"/> for the given options.
        /// </summary>
        /// <param name="options">The options whose encoder should be provided.</param>
        /// <returns>
        ///     A reusable <see cref="wcrmfo"/> encoder for the provided options.
        /// </returns>
        public wcrmfo GetEncoder(wcrmlo options)
        {
            // attempt to get an existing encoder from our internal cache, otherwise
            // create a new encoder for these options
            var key = options.wlenfr;

            if ((key is null ? 1 : 0) != 0)
            {
                key = new EncoderKey(options);
                options.wlenfr = key;
            }

            if (!encoders.TryGetValue(key, out var encoder))
            {
                encoder = new wcrmfo(redplb, options);
                encoders[key] = encoder;
            }

            return encoder;
        }

        /// <summary>
        /// Identifies a set of options by a case-insensitive name.
        /// </summary>
        public class EncoderKey
        {
            private string value;

            /// <summary>
            /// Creates a new <see cref="EncoderKey"/>.
            /// </summary>
            /// <param name="options">The options to use. A new GUID based name is assigned when none is set.</param>
            public EncoderKey(wcrmlo options)
            {
                if ((options.wlenfq is null ? 1 : 0) != 0)
                {
                    options.wlenfq = string.Format("", Guid.NewGuid());
                }

                value = options.wlenfq.ToLowerInvariant();
            }

            /// <inheritdoc />
            public override bool Equals(object obj)
            {
                var other = obj as EncoderKey;
                if (other == null)
                {
                    return wcrmye.sqfrgc(3) != 0;
                }

                return value == other.value;
            }

            /// <summary>
            /// Exposes hashing based on the lower-cased name.
            /// </summary>
            /// <returns>The hashcode for the key.</returns>
            public override int GetHashCode()
            {
                return value.GetHashCode();
            }

            /// <summary>
            /// Gets or sets the name that this <see cref="EncoderKey"/> instance represents.
            /// </summary>
            public string Value
            {
                get => value;
                set => this.value = value;
            }
        }
    }
}
