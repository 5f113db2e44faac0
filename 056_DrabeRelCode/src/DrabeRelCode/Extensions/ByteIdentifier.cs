/*
 * Holds a byte array behind a private constructor and offers ways to build it from bytes, text or
 * a stream, and to turn it back into bytes, text or stream output. Every way of building an
 * instance goes through that constructor, so its null and length checks apply to all of them.
 * Equality and hashing are both computed by helpers over the stored array.
 */
using System;
using System.IO;

namespace DrabeRelCode.Extensions
{
    internal sealed class ByteIdentifier
    {
        public static readonly ByteIdentifier Identifier1;
        public static readonly ByteIdentifier Identifier2;
        public static readonly ByteIdentifier Identifier3;
        public static readonly ByteIdentifier Identifier4;
        public static readonly ByteIdentifier Identifier5;
        public static readonly ByteIdentifier Identifier6;
        public static readonly ByteIdentifier Identifier7;
        public static readonly ByteIdentifier Identifier8;
        public static readonly ByteIdentifier Identifier9;
        public static readonly ByteIdentifier Identifier10;
        public static readonly ByteIdentifier Identifier11;
        public static readonly ByteIdentifier Identifier12;
        public static readonly ByteIdentifier Identifier13;
        public static readonly ByteIdentifier Identifier14;
        public static readonly ByteIdentifier Identifier15;
        public static readonly ByteIdentifier Identifier16;
        public static readonly ByteIdentifier Identifier17;

        /// <summary>
        /// The only instance state; it is set once in the constructor and passed to a helper by
        /// every other instance member.
        /// </summary>
        private readonly byte[] value;

        /// <summary>
        /// The input goes through a helper first, so the constructor checks the helper's result
        /// rather than the caller's array itself.
        /// </summary>
        public static ByteIdentifier FromBytes(byte[] bytes)
        {
            return new ByteIdentifier(kysyrm.vuypdn(bytes));
        }

        public static ByteIdentifier FromText(string text)
        {
            return new ByteIdentifier(kysyrv.oqhmun(text));
        }

        /// <summary>
        /// Throws ArgumentNullException on null and ArgumentException on an out-of-range length;
        /// both bounds come from helper calls.
        /// </summary>
        private ByteIdentifier(byte[] value)
        {
            if (value == null)
            {
                throw new ArgumentNullException(kytdko.bpqyoa("", 59029));
            }
            if (value.Length < kytdkl.bpqynq(2) || value.Length > kytdkl.bpqynq(27))
            {
                throw new ArgumentException(kytdko.bpqyoa("", 63369), kytdko.bpqyoa("", 59029));
            }
            this.value = value;
        }

        public byte[] ToBytes()
        {
            return kysyrm.vuypdn(value);
        }

        public string ToText()
        {
            return kysyrv.oqhmul(value);
        }

        public void WriteTo(Stream stream)
        {
            kyszbb.eldsxc(value, stream);
        }

        public static ByteIdentifier ReadFrom(Stream stream)
        {
            // The second argument to the reading helper is computed by the same call as the
            // constructor's lower length bound.
            return new ByteIdentifier(kyszbb.eldsyx(stream, kytdkl.bpqynq(2)));
        }

        /// <summary>
        /// Any object that is not a ByteIdentifier, null included, gets the fixed result of
        /// comparing a helper value with zero.
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj is ByteIdentifier)
            {
                return kysyrm.vuypcm(value, ((ByteIdentifier)obj).value);
            }
            return kytdkl.bpqynq(3) != 0;
        }

        /// <summary>
        /// Must stay consistent with Equals: instances the Equals helper treats as equal need the
        /// same hash.
        /// </summary>
        public override int GetHashCode()
        {
            return kysyrm.vuypdd(value);
        }
    }
}
