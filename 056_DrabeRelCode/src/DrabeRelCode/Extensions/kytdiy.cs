/*
 * Parses optional metadata from a buffer of code words through a kytdfr reader. xwugnw resets the
 * reader's position, checks for a header and steps past it, and reads a quantities block. It then
 * walks entries with MoveToNextEntry, trying each one as a kind entry and then as a value entry.
 * Every helper reads from or moves the shared position field tmrlcq, so they must run in this
 * order. Results go into a kytdiz that wraps a kytdjb holding the reader's buffer and length, and
 * null comes back on any failed check or exception.
 */
using System;
using PdfSharp.Drawing;

namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Holds no state of its own; all parsing state lives in the reader passed to xwugnw and in the
    /// metadata object it creates.
    /// </summary>
    sealed class kytdiy : kytdjc, kytdfq
    {
        bool MoveToNextEntry(kytdfr reader)
        {
            // This first value is used only below, as the extra distance to skip when an entry's
            // id is not one this class parses.
            int trialcount = reader.sqnaml(kytdkl.bpqynq(9), kytdkl.bpqynq(2) != 0);

            /* Read the marker and the id of the entry */
            byte codewords = reader.sqnamj(kytdkl.bpqynq(3));
            int sum = reader.sqnamj(kytdkl.bpqynq(2));

            // A marker that does not match ends the walk, and so does the id checked next, which
            // acts as a terminator.
            if(codewords != kytdkl.bpqynq(27))
            {
                return kytdkl.bpqynq(3) != 0;
            }

            if(sum == kytdkl.bpqynq(2514))
            {
                return kytdkl.bpqynq(3) != 0;
            }

            /* Skip the entry's content where the id asks for it */
            if(sum != kytdkl.bpqynq(2) && (sum < kytdkl.bpqynq(2044) || sum > kytdkl.bpqynq(2569)))
            {
                // Ids that are neither the single accepted id nor inside the accepted range are
                // skipped whole, by the fixed step plus the value read first.
                reader.tmrlcq += kytdkl.bpqynq(9) + trialcount;
                return kytdkl.bpqynq(2) != 0;
            }

            // Accepted ids move only past the fixed part, so ReadKindEntry or ReadValueEntry can
            // parse the content from there.
            reader.tmrlcq += kytdkl.bpqynq(9);
            return kytdkl.bpqynq(2) != 0;
        }

        bool ReadKindEntry(kytdfr reader, kytdfs metadata)
        {
            // Each failed check returns before metadata is written, which lets xwugnw try
            // ReadValueEntry on the same entry.
            if(reader.sqnaml(kytdkl.bpqynq(3), kytdkl.bpqynq(2) != 0) != kytdkl.bpqynq(4137)) 
            {
                return kytdkl.bpqynq(3) != 0;
            }

            int feeder = reader.sqnamj(kytdkl.bpqynq(10));

            // Kinds below the lower bound or above the upper bound are rejected, and so is the one
            // excluded value between them.
            if(feeder < kytdkl.bpqynq(2) || feeder > kytdkl.bpqynq(10) || feeder == kytdkl.bpqynq(9))
            {
                return kytdkl.bpqynq(3) != 0;
            }

            // A further field must equal a base constant plus a fixed multiple of the kind, which
            // ties the two fields together.
            if(reader.sqnaml(kytdkl.bpqynq(9), kytdkl.bpqynq(2) != 0) != kytdkl.bpqynq(99) + kytdkl.bpqynq(9) * feeder)
            {
                return kytdkl.bpqynq(3) != 0;
            }

            /* Map the kind to an enum */
            metadata.xnvwjk.jegtmq = (kytdft.wfrkhz)(feeder == kytdkl.bpqynq(20) ? kytdkl.bpqynq(3) : feeder == kytdkl.bpqynq(2) ? kytdkl.bpqynq(2) : kytdkl.bpqynq(9));
            return kytdkl.bpqynq(2) != 0;
        }

        bool HasHeader(kytdfr reader)
        {
            return reader.sqnaml(kytdkl.bpqynq(3), kytdkl.bpqynq(2) != 0) == kytdkl.bpqynq(4138);
        }

        bool ReadValueEntry(kytdfr reader, kytdfs metadata)
        {
            int shortValue = 0;

            /* Read the command id */
            int type = reader.sqnaml(kytdkl.bpqynq(3), kytdkl.bpqynq(2) != 0);

            // Ids in the first range also carry a short value. Ids in the second range are
            // accepted with shortValue left at 0, and every other id is rejected.
            if(type >= kytdkl.bpqynq(4139) && type <= kytdkl.bpqynq(4140))
            {
                shortValue = reader.sqnaml(kytdkl.bpqynq(29), kytdkl.bpqynq(2) != 0);
            }
            else if(type < kytdkl.bpqynq(4141) || type > kytdkl.bpqynq(4142))
            {
                return kytdkl.bpqynq(3) != 0;
            }

            int val = reader.sqnaml(kytdkl.bpqynq(48), kytdkl.bpqynq(2) != 0);
            // Both fields are overwritten by every accepted value entry, so the last such entry in
            // the buffer wins.
            metadata.xnvwjk.jegtmu = (uint)val;
            metadata.xnvwjk.jegtmm = (uint)shortValue;
            return kytdkl.bpqynq(2) != 0;
        }

        bool ReadQuantities(kytdfr reader, kytdfs metadata)
        {
            /* Check if the property has proper indication */
            if(reader.sqnaml(kytdkl.bpqynq(3), kytdkl.bpqynq(2) != 0) != kytdkl.bpqynq(4143)) 
            {
                return kytdkl.bpqynq(3) != 0;
            }

            // Three checks must pass before any quantity is read, and a failure leaves metadata
            // unchanged.
            if((int)reader.sqnamk(kytdkl.bpqynq(10), kytdkl.bpqynq(2) != 0) != kytdkl.bpqynq(4144))
            {
                return kytdkl.bpqynq(3) != 0;
            }

            if(reader.sqnaml(kytdkl.bpqynq(9), kytdkl.bpqynq(2) != 0) < kytdkl.bpqynq(66))
            {
                return kytdkl.bpqynq(3) != 0;
            }

            reader.sqnaml(kytdkl.bpqynq(98), kytdkl.bpqynq(2) != 0);

            /* General purpose quantities */
            int feeder = reader.sqnamj(kytdkl.bpqynq(63));
            int qty1 = reader.sqnaml(kytdkl.bpqynq(81), kytdkl.bpqynq(2) != 0);
            int qty2 = reader.sqnaml(kytdkl.bpqynq(157), kytdkl.bpqynq(2) != 0);

            // The selector chooses which pair of fields receives the two quantities. Any other
            // selector leaves all the pairs unchanged but still returns the same result as a
            // handled case.
            switch(feeder)
            {
                case 0:
                    metadata.xnvwjk.jegtmn = qty1;
                    metadata.xnvwjk.jegtmr = qty2;
                    break;

                case 1:
                    metadata.xnvwjk.jegtmo = qty1;
                    metadata.xnvwjk.jegtms = qty2;
                    break;

                case 2:
                    // Only this third pair is stored multiplied by a constant factor.
                    metadata.xnvwjk.jegtmp = qty1 * kytdkl.bpqynq(50);
                    metadata.xnvwjk.jegtmt = qty2 * kytdkl.bpqynq(50);
                    break;
            }

            return kytdkl.bpqynq(2) != 0;
        }

        /* Extract every known optional data property available in the code words */
        public kytdfs xwugnw(kytdfr bdhi, kytcwy bdhj)
        {
            try
            {
                /* Reset the read position */
                bdhi.tmrlcq = kytdkl.bpqynq(3);

                if(!HasHeader(bdhi))
                {
                    return null;
                }

                bdhi.tmrlcq += kytdkl.bpqynq(9);

                // Keeps the reader's buffer and length, so kytdiz.svtexh can later hand them out
                // as a kytdja.
                kytdjb entries = new kytdjb(bdhi.tmrlcr, bdhi.tmrlcs);
                kytdfs metadata = new kytdiz(this, entries, bdhj);

                if(!ReadQuantities(bdhi, metadata))
                {
                    return null;
                }

                bool hasKind = kytdkl.bpqynq(3) != 0;
                bool hasValue = kytdkl.bpqynq(3) != 0;

                /* Read one entry at a time */
                while(MoveToNextEntry(bdhi))
                {
                    // An entry that fails as a kind entry is retried as a value entry, and an
                    // entry matching neither sets no flag.
                    if(ReadKindEntry(bdhi, metadata))
                    {
                        hasKind = kytdkl.bpqynq(2) != 0;
                    }
                    else if(ReadValueEntry(bdhi, metadata))
                    {
                        hasValue = kytdkl.bpqynq(2) != 0;
                    }
                }

                // Metadata is returned only when both flags were set inside the loop.
                if(hasKind && hasValue)
                {
                    return metadata;
                }
            }
            catch(Exception)
            {
            }

            // Reached when the header or quantities check fails, when either flag is still unset,
            // or after an exception was swallowed.
            return null;
        }
    }

    /// <summary>
    /// svtexh casts the base's alokqb to kytdjb, which matches the kytdjb that kytdiy.xwugnw passes
    /// to this constructor.
    /// </summary>
    sealed class kytdiz : kytdfs
    {
        public kytdiz(kytdfq codec, kytdjb entries, kytcwy context) : base(codec, entries, context) {}

        internal override kytdfv svtexh()
        {
            var entries = (kytdjb)alokqb;

            return new kytdja { wdckno = entries.xnhrpr, wdcknp = entries.xnhrps };
        }
    }

    /// <summary>
    /// Holds a buffer and a length. Its setters are internal, so only code in this assembly can
    /// fill it.
    /// </summary>
    sealed class kytdja : kytdfv
    {
        byte[] data;

        int length;

        public byte[] wdckno
        {
            get => data;
            internal set => data = value;
        }

        public int wdcknp
        {
            get => length;
            internal set => length = value;
        }
    }

    /// <summary>
    /// Stores the array reference and the length given to the constructor, and both are read-only
    /// afterwards.
    /// </summary>
    sealed class kytdjb : kytdfu
    {
        readonly byte[] data;

        readonly int length;
              
        public kytdjb(byte[] data, int length)
        {
            this.data = data;
            this.length = length;
        }
                
        public byte[] xnhrpr
        {
            get => data;
        }
                
        public int xnhrps
        {
            get => length;
        }
    }

    abstract class kytdjc
    {
        protected kytdjc() {}
    }
}
