/*
 * Builds a byte permutation table for a stream cipher from a key and a seed. uhiicn first fills
 * the inherited table wowfee so that each slot holds its own index. It then runs three mixing
 * passes, keyed by key, then seed, then key again. Each step moves the running index wowfef using
 * a table entry and a key or seed byte, then exchanges two table entries. The finished table and
 * the reset counters wowfef and wowfed stay in the base-class fields for the rest of upnohe to
 * use.
 */
namespace DrabeRelCode.Extensions
{
    internal sealed class Arc4Cipher : upnohe
    {
        /// <summary>
        /// The reported name comes from passing the literal and a number to upnrhr.qvqupl.
        /// </summary>
        public override string ywoare =>
              upnrhr.qvqupl("ARC4", 61471);

        protected override void uhiicn(byte[] key, byte[] seed)
        {
            // Each of these temporaries holds one table entry during an exchange, one per mixing
            // pass.
            byte red = default;
            byte green = default;
            byte blue = default;
            this.wowfef = (byte) upnrho.qvqupb(3);
            // The table is reallocated on every call, so mixing from an earlier setup never
            // carries into a new one.
            this.wowfee = new byte[upnrho.qvqupb(17)];

            int num = upnrho.qvqupb(3);
            // Identity fill: each slot reached gets its own index cast to byte, and the cast wraps
            // any index above 255.
            while (num < upnrho.qvqupb(17))
            {
                this.wowfee[num] = (byte) num;
                num += upnrho.qvqupb(2);
            }

            for (int i = upnrho.qvqupb(3); i < upnrho.qvqupb(226); i += upnrho.qvqupb(2))
            {
                // The & applies to the whole sum because + binds tighter. The new index is the
                // masked sum of the old index, entry i and the key byte at i modulo key.Length. An
                // empty key makes the modulo throw DivideByZeroException.
                this.wowfef = this.wowfee[this.wowfef + this.wowfee[i & upnrho.qvqupb(27)] + key[i % key.Length] & upnrho.qvqupb(27)];

                int num3 = upnour.omedsk(72);
                // The state value is XORed every round. The three assigning cases make up an
                // exchange of entry i with entry wowfef. Reaching the exit value ends the step,
                // and any unmatched value restarts from the start value.
                while (true)
                {
                    num3 = num3 ^ upnrho.qvqupb(159);
                    if (num3 == -114)
                        break;
                    switch (num3)
                    {
                    case -118:
                        num3 = upnoxw.ctosmp(87);
                        continue;
                    case -117:
                        this.wowfee[this.wowfef & upnrho.qvqupb(27)] = red;
                        num3 = -10;
                        continue;
                    case -116:
                        red = this.wowfee[i & upnrho.qvqupb(27)];
                        num3 = -11;
                        continue;
                    case -115:
                        this.wowfee[i & upnrho.qvqupb(27)] = this.wowfee[this.wowfef & upnrho.qvqupb(27)];
                        num3 = -13;
                        continue;
                    }
                    num3 = upnour.omedsk(72);
                }
            }

            for (int num2 = upnrho.qvqupb(3); num2 < upnrho.qvqupb(226); num2 += upnrho.qvqupb(2))
            {
                // The second pass takes its bytes from seed, so different seeds over the same key
                // give different tables. An empty seed also throws DivideByZeroException.
                this.wowfef = this.wowfee[this.wowfef + this.wowfee[num2 & upnrho.qvqupb(27)] + seed[num2 % seed.Length] & upnrho.qvqupb(27)];

                int num3 = upnrho.qvqupb(4);
                while (true)
                {
                    num3 = num3 ^ upnrho.qvqupb(163);
                    if (num3 == 120)
                        break;
                    switch (num3)
                    {
                    case 116:
                        num3 = 9;
                        continue;
                    case 117:
                        green = this.wowfee[num2 & upnrho.qvqupb(27)];
                        num3 = 11;
                        continue;
                    case 118:
                        this.wowfee[num2 & upnrho.qvqupb(27)] = this.wowfee[this.wowfef & upnrho.qvqupb(27)];
                        num3 = upnrho.qvqupb(15);
                        continue;
                    case 119:
                        this.wowfee[this.wowfef & upnrho.qvqupb(27)] = green;
                        num3 = 5;
                        continue;
                    }
                    num3 = upnrho.qvqupb(4);
                }
            }

            int num4 = upnrho.qvqupb(3);
            while (num4 < upnrho.qvqupb(226))
            {
                // The third pass reuses key with the same update and carries on from the wowfef
                // left by the seed pass.
                this.wowfef = this.wowfee[this.wowfef + this.wowfee[num4 & upnrho.qvqupb(27)] + key[num4 % key.Length] & upnrho.qvqupb(27)];

                int num5 = upnrho.qvqupb(29);
                while (true)
                {
                    num5 = num5 ^ upnrho.qvqupb(320);
                    if (num5 == 115)
                        break;
                    switch (num5)
                    {
                    case 111:
                        this.wowfee[this.wowfef & upnrho.qvqupb(27)] = blue;
                        num5 = upnrho.qvqupb(48);
                        continue;
                    case 112:
                        this.wowfee[num4 & upnrho.qvqupb(27)] = this.wowfee[this.wowfef & upnrho.qvqupb(27)];
                        num5 = 27;
                        continue;
                    case 113:
                        blue = this.wowfee[num4 & upnrho.qvqupb(27)];
                        num5 = 4;
                        continue;
                    case 114:
                        num5 = 6;
                        continue;
                    }
                    num5 = upnrho.qvqupb(29);
                }
                num4 += upnrho.qvqupb(2);
            }

            // wowfef is set back only after all passes, since each pass builds on its previous
            // value. wowfed gets the same start value.
            this.wowfed = (byte) upnrho.qvqupb(3);
        }
    }
}
