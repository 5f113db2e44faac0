/*
 * Holds a pair of kytavs values as one kytato, built from two strings or converted from an object
 * through kytatx, and yyiuve writes them back into a kytavt. The private constructor and yyiuve
 * share one length and the same slot indices, so changing either one breaks the round trip.
 */
using System;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using kytotq = System.Numerics.BigInteger;
using kytosk = System.Array;
using kytott = System.InvalidCastException;
namespace DrabeRelCode.Extensions
{
    internal sealed class kytbej
      : kytato
    {
        private kytavs first;
        private kytavs second;

        public kytbej(string firstValue, string secondValue)
        {
            first = new kytavs(firstValue);
            second = new kytavs(secondValue);
        }

        private kytbej(kytatx sequence)
        {
            // Any sequence whose ukfaiv is not that length is rejected before a slot is read.
            if (sequence.ukfaiv != kytdkl.bpqynq(9))
                throw new ArgumentException(kytdko.bpqyoa("", 57387), kytdko.bpqyoa("", 58149));
            first = kytavs.qewaqp(sequence[kytdkl.bpqynq(3)]);
            second = kytavs.qewaqp(sequence[kytdkl.bpqynq(2)]);
        }

        public static kytbej bapugb(
          object value)
        {
            // An existing instance returns itself unchanged, and null yields null rather than an
            // exception.
            kytbej existing = value as kytbej;
            if (existing != null)
                return existing;
            if (value != null)
                return new kytbej(kytatx.gyjxds(value));
            return null;
        }

        public string bapugd() => first.xwqgns();

        public string bapuge() => second.xwqgns();

        public override kytatt yyiuve()
        {
            kytato[] items = new kytato[kytdkl.bpqynq(9)];
            items[kytdkl.bpqynq(3)] = first;
            items[kytdkl.bpqynq(2)] = second;
            return new kytavt(items);
        }
    }
}
