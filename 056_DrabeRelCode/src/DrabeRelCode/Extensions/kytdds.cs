/*
 * Maps each distinct character passed to bxngry, once, to a glyph id through the owner's ubaxww
 * and records that id in auolwt, while auolwv and auolwu track the lowest and highest character
 * seen. bxngrz adds ids to auolwt directly, bxngsa returns them sorted, and bxngrw feeds a
 * generated byte range through the same path.
 */
using System;
using System.Collections.Generic;

namespace DrabeRelCode.Extensions
{
    internal sealed class kytdds
    {
        public Dictionary<char, int> auolws = new Dictionary<char, int>();

        /// <summary>
        /// The code here writes only null values, so the keys act as a set, and the indexer lets a
        /// repeated id through without throwing.
        /// </summary>
        public Dictionary<int, object> auolwt = new Dictionary<int, object>();

        public char auolwu;

        /// <summary>
        /// The minimum only moves down from this start value, while auolwu starts at the char
        /// default and only moves up.
        /// </summary>
        public char auolwv = (char)kytdkl.bpqynq(256);

        internal kytdej auolwr;

        public kytdds(kytdej owner)
        {
            this.auolwr = owner;
        }

        internal void bxngrw()
        {
            byte[] array = new byte[kytdkl.bpqynq(1760)];
            for (int i = kytdkl.bpqynq(3); i < kytdkl.bpqynq(1760); i += kytdkl.bpqynq(2))
            {
                array[i] = (byte)(i + kytdkl.bpqynq(57));
            }
            string text = kytczs.oyghcm.GetString(array, kytdkl.bpqynq(3), array.Length);
            this.bxngry(text);
        }

        internal bool bxngrx(char ch)
        {
            return this.auolws.ContainsKey(ch);
        }

        public void bxngry(string text)
        {
            if (text == null)
            {
                return;
            }
            // Read once before the loop, so every character in one call gets the same treatment.
            bool flag = this.auolwr.gauuco.usjand.euxajp;
            int length = text.Length;
            for (int i = kytdkl.bpqynq(3); i < length; i += kytdkl.bpqynq(2))
            {
                char c = text[i];
                if (this.auolws.ContainsKey(c))
                {
                    continue;
                }
                char c2 = c;
                if (flag)
                {
                    // Because & binds tighter than |, only the masked bits of euxana are ORed in,
                    // and the unmodified c stays the key in auolws.
                    c2 = (char)(c | this.auolwr.gauuco.usjanm.euxana & kytdkl.bpqynq(1688));
                }
                int glyph = this.auolwr.ubaxww(c2);
                this.auolws.Add(c, glyph);
                this.auolwt[glyph] = null;
                this.auolwv = (char)Math.Min(this.auolwv, c);
                this.auolwu = (char)Math.Max(this.auolwu, c);
            }
        }

        public void bxngrz(string text)
        {
            if (text == null)
            {
                return;
            }
            int length = text.Length;
            for (int i = kytdkl.bpqynq(3); i < length; i += kytdkl.bpqynq(2))
            {
                int key = text[i];
                this.auolwt[key] = null;
            }
        }

        /// <summary>
        /// The result is a new array, so later additions to auolwt don't alter it.
        /// </summary>
        public int[] bxngsa()
        {
            int[] array = new int[this.auolwt.Count];
            this.auolwt.Keys.CopyTo(array, kytdkl.bpqynq(3));
            Array.Sort<int>(array);
            return array;
        }
    }
}
