/*
 * Wraps an existing upnorw sequence and pulls an upnoxa part and an upnoti part out of two of its
 * elements, keeping the sequence itself for re-encoding. GetInstance passes an EncodedPair
 * through, converts an upnorw and throws for anything else. The constructor runs a step-driven
 * loop whose branches depend on values from upnoxw.ctosmp, upnrho.qvqupb and upnmvr.tpuqkp. The
 * two parts are read in separate steps and returned as they are by the PrimaryPart and
 * SecondaryPart getters.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class EncodedPair
        : upnorn
    {
        /// <summary>
        /// Null is neither type, so it reaches the throw, and the message includes the text
        /// upnnar.fbjmwd produces for the rejected object.
        /// </summary>
        public static EncodedPair GetInstance(object obj)
        {
            if (!(obj is EncodedPair))
            {
                if (obj is upnorw)
                {
                   {
                        return new EncodedPair((upnorw)obj);
                    }
                }

                throw new ArgumentException(upnrhr.qvqupl("", 63057) + upnnar.fbjmwd(obj) + upnrhr.qvqupl("", 57460));
            }
            return (EncodedPair)obj;
        }

        /// <summary>
        /// Kept as given so that yuvahd can return it without rebuilding it from the parts.
        /// </summary>
        private upnorw source;

        private upnoxa primaryPart;

        private upnoti secondaryPart;

        public EncodedPair(upnorw seq)
        {
            // Assigned before the loop, so source is set whichever steps the loop takes.
            source = seq;
            int outerState = 0;
            int innerState = 0;
            int selector = 0;
            // step selects the case run on each pass, and outerState, innerState and selector are
            // the values the branches test.
            int step = 0;
            for (;;)
            {
                // Steps 0 through 10 each set the next step and loop again; any other value ends
                // the constructor, and only step 6 ever sets step to 11.
                switch (step)
                {
                    case 0:
                        outerState = upnoxw.ctosmp(84);
                        innerState = -32;
                        step = 1;
                        break;
                    case 1:
                        innerState ^= upnrho.qvqupb(172);
                        step = 2;
                        break;
                    case 2:
                        selector = upnoxw.ctosmp(81);
                        step = 3;
                        break;
                    case 3:
                        selector ^= upnrho.qvqupb(173);
                        // The offset of 117 means selector values -117, -116, -115 and -114 lead
                        // to steps 5, 6, 7 and 1, and any other value sends control back to step
                        // 2.
                        switch (selector + 117)
                        {
                            case 0:
                                step = 5;
                                break;
                            case 1:
                                step = 6;
                                break;
                            case 2:
                                step = 7;
                                break;
                            case 3:
                                step = 1;
                                break;
                            default:
                                step = 2;
                                break;
                        }
                        break;
                    case 4:
                        outerState ^= upnrho.qvqupb(219);
                        step = 5;
                        break;
                    case 5:
                        innerState = upnmvr.tpuqkp(56);
                        selector = -2;
                        step = 3;
                        break;
                    case 6:
                        // Step 6 is the only route to the extraction steps: with innerState -114,
                        // an outerState of -113 goes to step 8, -111 to step 10, and -110 to step
                        // 11, which ends the loop.
                        switch (innerState)
                        {
                            case -114:
                                switch (outerState)
                                {
                                    case -113:
                                        step = 8;
                                        break;
                                    case -112:
                                        step = 9;
                                        break;
                                    case -111:
                                        step = 10;
                                        break;
                                    case -110:
                                        step = 11;
                                        break;
                                    default:
                                        innerState = -31;
                                        step = 1;
                                        break;
                                }
                                break;
                            case -113:
                                innerState = upnmvr.tpuqkp(59);
                                step = 1;
                                break;
                            case -112:
                                step = 0;
                                break;
                            case -111:
                                step = 4;
                                break;
                            default:
                                selector = -5;
                                step = 3;
                                break;
                        }
                        break;
                    case 7:
                        selector = upnmvr.tpuqkp(51);
                        step = 3;
                        break;
                    case 8:
                        // Converts the element at position upnrho.qvqupb(3) with upnoxa.xjrjho;
                        // step 4 then changes outerState again before control moves on.
                        primaryPart = upnoxa.xjrjho(seq[upnrho.qvqupb(3)]);
                        outerState = -1;
                        step = 4;
                        break;
                    case 9:
                        outerState = upnmvr.tpuqkp(59);
                        step = 4;
                        break;
                    case 10:
                        // The second part comes from the element at position upnrho.qvqupb(2),
                        // converted with upnoti.yroxmy.
                        secondaryPart = upnoti.yroxmy(seq[upnrho.qvqupb(2)]);
                        outerState = -4;
                        step = 4;
                        break;
                    default:
                        return;
                }
            }
        }

        public override upnors yuvahd()
        {
            // Returns the sequence passed to the constructor rather than one rebuilt from
            // PrimaryPart and SecondaryPart.
            return source;
        }

        public upnoxa PrimaryPart
        {
           get
            {
                return primaryPart;
            }
        }

        public upnoti SecondaryPart
        {
           get
            {
                return secondaryPart;
            }
        }
    }
}
