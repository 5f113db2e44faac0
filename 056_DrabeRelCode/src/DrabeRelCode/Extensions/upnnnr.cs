/*
 * Builds upnobg objects from an algorithm identifier and a key size. The size is either given by
 * the caller or looked up in a static table filled once by the static constructor. The
 * one-argument constructor reaches the two-argument one through GetDefaultKeySize, and uhowle
 * passes the stored pair plus a null third argument to upnobg.
 */
using DrabeRelCode.Extensions;
using System;
using System.Collections;

namespace DrabeRelCode.Extensions
{
    internal sealed class upnnnr
    {
        private static readonly IDictionary keySizes;
        private readonly upnotm algorithm;
        private readonly int keySize;

        static upnnnr()
        {
            keySizes = upnnar.fbjmvs();
            // The dictionary indexer replaces an existing entry instead of throwing, so if two of
            // these identifiers are equal the later size wins.
            keySizes[upnpbg.ijnnxj] = upnrho.qvqupb(194);
            keySizes[upnpbc.sbusav] = upnrho.qvqupb(51);
            keySizes[upnpbg.ijnnxq] = upnrho.qvqupb(17);
            keySizes[upnpbc.sbusax] = upnrho.qvqupb(17);
            keySizes[upnpbc.sbusaw] = upnrho.qvqupb(194);
            keySizes[upnpbg.ijnnxc] = upnrho.qvqupb(51);
        }

        /// <summary>
        /// An identifier missing from the table yields -1, which is stored and later handed to
        /// upnobg unchanged.
        /// </summary>
        private static int GetDefaultKeySize(upnotm identifier)
        {
            if (keySizes.Contains(identifier))
            {
                return (int)keySizes[identifier];
            }

            return -1;
        }

        public upnnnr(upnotm identifier) : this(identifier, GetDefaultKeySize(identifier))
        {
        }

        private readonly upnomc helper = new upnomc();

        public upnnnr(upnotm identifier, int size)
        {
            algorithm = identifier;
            keySize = size;
        }

        public upnnom uhowle()
        {
            return new upnobg(algorithm, keySize, null);
        }
    }
}
