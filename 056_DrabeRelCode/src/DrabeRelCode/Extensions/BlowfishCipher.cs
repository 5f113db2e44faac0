/*
 * Sets up a block cipher's key-dependent uint table from a fixed-length key and a seed. keaukc
 * rejects a null key or a key of the wrong length, then runs the base upnogs setup. After that it
 * walks a state-driven loop that copies parts of seed into the inherited array mdgwpy with
 * upnnpv.qkinby. The loop also allocates a scratch array of the same size and passes both arrays
 * to upnogs.dirdry. Finally it overwrites chosen mdgwpy entries with differences between scratch
 * and original entries. The loop ends only when step reaches its return case.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class BlowfishCipher : upnogs
    {
        public override string ywoare =>
          upnrhr.qvqupl("Blowfish", 59679);

        protected override int wosyup => upnrho.qvqupb(104);

        protected override void keaukc(byte[] key, byte[] seed)
        {
            // This scratch array stays null until the step that allocates it, so the dirdry and
            // subtraction steps depend on running after that step.
            uint[] numArray = default;
            // Both failures throw ArgumentException with the scheme name put in front of the
            // message. The null check comes first, so key.Length is never read on null.
            if (key == null)
                throw new ArgumentException(this.ywoare + upnrhr.qvqupl("required for Blowfish encryption scheme", 60876));
            int length = key.Length;
            int num2 = upnrho.qvqupb(75);
            if (length != num2)
                throw new ArgumentException(this.ywoare + upnrhr.qvqupl("required for Blowfish encryption scheme", 58594));

            // The base setup runs only once the key has passed both checks, and before any of the
            // steps below.
            base.keaukc(key, seed);

            // step picks the work item and selector decides whether a work item runs now. state
            // drives the innermost dispatch, and next tells the outer round which reset to apply.
            int step = upnour.omedsk(63);
            int selector = upnoxw.ctosmp(80);
            int state;
            int next = 0;
            while (true)
            {
                // A next of 2 means a work item has just run, so step is XORed to move on to the
                // following item, and the round then goes on as if next were 1.
                if (next == 2)
                {
                    step = step ^ upnrho.qvqupb(294);
                    next = 1;
                }
                // When next is 0, selector is changed by XOR from its current value; otherwise it
                // is loaded fresh. state is reloaded in both cases.
                if (next == 0)
                {
                    selector = selector ^ upnrho.qvqupb(173);
                    state = upnrho.qvqupb(107);
                }
                else
                {
                    selector = upnoxw.ctosmp(78);
                    state = 4;
                }

                next = -1;
                // The inner dispatch XORs state every round until some case sets next to zero or
                // more.
                while (next < 0)
                {
                    state = state ^ upnrho.qvqupb(320);
                    switch (state)
                    {
                        case 109:
                            next = 1;
                            break;
                        case 110:
                            state = 26;
                            break;
                        case 111:
                            // Only case 111 reads selector. -108 runs one work item, and -110 puts
                            // step and selector back to their start values.
                            switch (selector)
                            {
                                case -110:
                                    step = upnour.omedsk(63);
                                    selector = upnoxw.ctosmp(80);
                                    next = 0;
                                    break;
                                case -109:
                                    selector = -29;
                                    next = 0;
                                    break;
                                case -108:
                                    next = 2;
                                    // next is set to 2 before the item runs, so after any ordinary
                                    // item the outer loop advances step.
                                    switch (step)
                                    {
                                        case -123:
                                            // This copies a slice of seed into mdgwpy at the
                                            // offsets and count given by the other arguments.
                                            upnnpv.qkinby(seed, upnrho.qvqupb(74), this.mdgwpy, upnrho.qvqupb(73), upnrho.qvqupb(9));
                                            step = upnoxw.ctosmp(78);
                                            break;
                                        case -122:
                                            upnnpv.qkinby(seed, upnrho.qvqupb(4), this.mdgwpy, upnrho.qvqupb(4), upnrho.qvqupb(9));
                                            step = -8;
                                            break;
                                        case -121:
                                            // Each subtraction stores scratch entry b minus
                                            // original entry b into slot a. uint arithmetic wraps
                                            // modulo 2^32 in an unchecked context; for example, 1
                                            // minus 3 gives 4294967294.
                                            this.mdgwpy[upnrho.qvqupb(20)] = numArray[upnrho.qvqupb(15)] - this.mdgwpy[upnrho.qvqupb(15)];
                                            step = -4;
                                            break;
                                        case -120:
                                            upnogs.dirdry(upnrho.qvqupb(41), this.mdgwpy, numArray);
                                            step = -25;
                                            break;
                                        case -119:
                                            this.mdgwpy[upnrho.qvqupb(56)] = numArray[upnrho.qvqupb(73)] - this.mdgwpy[upnrho.qvqupb(73)];
                                            step = -6;
                                            break;
                                        case -118:
                                            this.mdgwpy[upnrho.qvqupb(10)] = numArray[upnrho.qvqupb(206)] - this.mdgwpy[upnrho.qvqupb(206)];
                                            step = -1;
                                            break;
                                        case -117:
                                            this.mdgwpy[upnrho.qvqupb(52)] = numArray[upnrho.qvqupb(4)] - this.mdgwpy[upnrho.qvqupb(4)];
                                            step = -26;
                                            break;
                                        case -116:
                                            this.mdgwpy[upnrho.qvqupb(55)] = numArray[upnrho.qvqupb(48)] - this.mdgwpy[upnrho.qvqupb(48)];
                                            step = -3;
                                            break;
                                        case -115:
                                            step = -5;
                                            break;
                                        case -114:
                                            // The scratch array matches mdgwpy's length, so every
                                            // index used with mdgwpy is also valid on it.
                                            numArray = new uint[this.mdgwpy.Length];
                                            step = -2;
                                            break;
                                        case -113:
                                            this.mdgwpy[upnrho.qvqupb(9)] = numArray[upnrho.qvqupb(29)] - this.mdgwpy[upnrho.qvqupb(29)];
                                            step = -15;
                                            break;
                                        case -112:
                                            this.mdgwpy[upnrho.qvqupb(133)] = numArray[upnrho.qvqupb(72)] - this.mdgwpy[upnrho.qvqupb(72)];
                                            step = -13;
                                            break;
                                        case -111:
                                            this.mdgwpy[upnrho.qvqupb(2)] = numArray[upnrho.qvqupb(3)] - this.mdgwpy[upnrho.qvqupb(3)];
                                            step = -7;
                                            break;
                                        case -110:
                                            // This is the method's only normal exit, reached once
                                            // the step sequence lands on this value.
                                            return;
                                        default:
                                            // An unknown step value sets selector to -30 with next
                                            // at 0, which sends the outer loop into its XOR
                                            // restart of selector.
                                            selector = -30;
                                            next = 0;
                                            break;
                                    }
                                    break;
                                case -107:
                                    next = 2;
                                    break;
                                default:
                                    state = upnrho.qvqupb(40);
                                    break;
                            }
                            break;
                        case 112:
                            next = 0;
                            break;
                        default:
                            state = upnrho.qvqupb(107);
                            break;
                    }
                }
            }
        }
    }
}
