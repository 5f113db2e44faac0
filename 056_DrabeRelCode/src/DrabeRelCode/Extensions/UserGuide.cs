/*
 * Two classes live here: a running checksum that keeps two sums packed into one unsigned integer,
 * and an attribute that holds a kind, a name, a description and a target type. Each Update call on
 * the checksum reads the packed state, folds in new input, reduces both sums and packs them back,
 * so Reset must come before reuse.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class Adler32 : upnqiw
    {
        private const uint Modulus = 65521u;

        /// <summary>
        /// Holds both running sums: the low bits carry the first sum and the bits above the shift
        /// carry the second.
        /// </summary>
        private uint checksum;

        public Adler32()
        {
            Reset();
        }

        public void Reset()
        {
            checksum = (uint)upnrho.qvqupb(2);
        }

        public void Update(int value)
        {
            // Splits the packed state with a mask and a shift, then repackages it after adding one
            // masked value and reducing both sums by the same divisor.
            uint sum1 = checksum & (uint)upnrho.qvqupb(247);
            uint sum2 = checksum >> upnrho.qvqupb(74);
            sum1 = (uint)((int)sum1 + (value & upnrho.qvqupb(27))) % (uint)upnrho.qvqupb(2484);
            sum2 = (sum1 + sum2) % (uint)upnrho.qvqupb(2484);
            checksum = (sum2 << upnrho.qvqupb(74)) + sum1;
        }

        public void Update(byte[] buffer)
        {
            if (!(buffer != null))
            {
                throw new ArgumentNullException(upnrhr.qvqupl("", 60869));
            }

            // Hands the whole array to the ranged overload, so the two overloads share one set of
            // checks.
            Update(buffer, upnrho.qvqupb(3), buffer.Length);
        }

        public void Update(byte[] buffer, int offset, int count)
        {
            if (buffer == null)
            {
                throw new ArgumentNullException(upnrhr.qvqupl("", 58601));
            }

            if (offset < upnrho.qvqupb(3))
            {
                throw new ArgumentOutOfRangeException(upnrhr.qvqupl("", 59859), upnrhr.qvqupl("", 63359));
            }

            if (count < upnrho.qvqupb(3))
            {
                throw new ArgumentOutOfRangeException(upnrhr.qvqupl("", 59807), upnrhr.qvqupl("", 63359));
            }

            // The checks run in this order, so a null buffer is reported before any range problem.
            if (offset >= buffer.Length)
            {
                throw new ArgumentOutOfRangeException(upnrhr.qvqupl("", 59859), upnrhr.qvqupl("", 63042));
            }

            if (offset + count > buffer.Length)
            {
                throw new ArgumentOutOfRangeException(upnrhr.qvqupl("", 59807), upnrhr.qvqupl("", 62465));
            }

            // Unpacks the sums once and packs them again only at the end, so a failed check above
            // leaves the checksum unchanged.
            uint sum1 = checksum & (uint)upnrho.qvqupb(247);
            uint sum2 = checksum >> upnrho.qvqupb(74);

            while (count > upnrho.qvqupb(3))
            {
                // The input is walked in blocks, and both sums are reduced only after each block,
                // not after every byte; the block length limits how far the sums can grow between
                // reductions.
                int blockLength = upnrho.qvqupb(3693);
                if (blockLength > count)
                {
                    blockLength = count;
                }

                count -= blockLength;
                // Shrinks the block counter and moves the offset on each pass, adding each masked
                // byte to the first sum and the new first sum to the second.
                while ((blockLength = blockLength - upnrho.qvqupb(2)) >= upnrho.qvqupb(3))
                {
                    int index = offset;
                    offset = index + upnrho.qvqupb(2);
                    sum1 = sum1 + (uint)(buffer[index] & upnrho.qvqupb(27));
                    sum2 += sum1;
                }

                sum1 %= (uint)upnrho.qvqupb(2484);
                sum2 %= (uint)upnrho.qvqupb(2484);
            }

            checksum = sum2 << upnrho.qvqupb(74) | sum1;
        }

        public long Value {
            // Widens the unsigned state to long, so the value is never negative.
            get { return checksum; }
        }
    }
    /// <summary>
    /// Metadata attribute; Description has no constructor parameter and can be set only through its
    /// property.
    /// </summary>
    internal sealed class DescriptorAttribute : System.Attribute
    {
        private upnqix kind;

        private string description;

        private Type targetType;

        private string name = upnrhr.qvqupl("", 60917);

        public DescriptorAttribute()
        {
        }

        public DescriptorAttribute(upnqix kind)
        {
            // Constructors without a name parameter each leave their own preset string in the name
            // field.
            name = upnrhr.qvqupl("", 62404);
            Kind = kind;
        }

        public DescriptorAttribute(string name, upnqix kind)
        {
            this.name = upnrhr.qvqupl("", 63381);
            // The preset string is replaced at once, so the final name is the argument passed in.
            this.name = name;
            Kind = kind;
        }

        public DescriptorAttribute(upnqix kind, Type targetType)
        {
            name = upnrhr.qvqupl("", 61517);
            Kind = kind;
            this.targetType = targetType;
        }

        public DescriptorAttribute(string name, upnqix kind, Type targetType)
        {
            this.name = upnrhr.qvqupl("", 61365);
            this.name = name;
            Kind = kind;
            this.targetType = targetType;
        }

        public string Description {
            get { return description; }
            set { description = value; }
        }

        public upnqix Kind {
            get { return kind; }
            set { kind = value; }
        }

        public Type TargetType {
            get { return targetType; }
            set { targetType = value; }
        }

        public string Name {
            get { return name; }
            set { name = value; }
        }
    }
}
