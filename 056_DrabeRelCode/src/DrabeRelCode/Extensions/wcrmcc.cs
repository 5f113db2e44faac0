/*
 * Wraps one cipher object built from nested components and exposes three operations on it: setup
 * for a chosen direction with a key and vector, processing of a chunk, and finishing. The
 * constructor has to run first, because it is the only place the cipher gets its key and vector;
 * `xqssnn` can then be called any number of times before `xqssnm` flushes the remaining output.
 */
#pragma warning disable CS1591
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed class wcrmcc
    {
        /// <summary>
        /// Shared by all three members: the constructor initializes it, and the other two methods
        /// feed data through it or drain it.
        /// </summary>
        private wcrkbv cipher;

        public wcrmcc(bool forEncryption, byte[] key, byte[] iv)
        {
            wcrkax parameters = default;
            cipher = new wcrkbv(new wcrkcq(new wcrkfq()));

            // `state` picks which setup operation runs, `branch` gates entry to that choice, and
            // `selector` steers between the loop's stages. All three are recomputed from lookup
            // calls, so the path depends on what those calls return.
            int state = 0, branch = 0, selector = 0;
            int step = 0;
            // Loops until a `return` is reached; the constructor has no other exit.
            while (true)
            {
                switch (step)
                {
                    case 0:
                        state = wcrlfq.lhpauk(123);
                        branch = 25;
                        step = 1;
                        break;

                    case 1:
                        branch ^= wcrmye.sqfrgc(2266);
                        step = 2;
                        break;

                    case 2:
                        selector = wcrmye.sqfrgc(72);
                        step = 3;
                        break;

                    case 3:
                        selector ^= wcrmye.sqfrgc(43);
                        switch (selector - 205)
                        {
                            case 0:
                                step = 5;
                                break;

                            case 1:
                                step = 6;
                                break;

                            case 2:
                                selector = 7;
                                step = 3;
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
                        state ^= wcrmye.sqfrgc(2268);
                        step = 5;
                        break;

                    case 5:
                        branch = wcrmye.sqfrgc(104);
                        selector = 24;
                        step = 3;
                        break;

                    case 6:
                        switch (branch)
                        {
                            case 208:
                                switch (state)
                                {
                                    case -200:
                                        state = -13;
                                        step = 4;
                                        break;

                                    case -199:
                                        // `parameters` is assigned only in the -198 case. This
                                        // call therefore initializes the cipher with the given key
                                        // and vector only if that case has run earlier; otherwise
                                        // the default value is passed.
                                        cipher.udsnas(forEncryption, parameters);
                                        state = -16;
                                        step = 4;
                                        break;

                                    case -198:
                                        // Pairs the raw key with the vector so that both reach the
                                        // cipher in a single initialization argument.
                                        parameters = new wcrkax(new wcrkap(key), iv);
                                        state = -14;
                                        step = 4;
                                        break;

                                    case -197:
                                        return;

                                    default:
                                        branch = 27;
                                        step = 1;
                                        break;
                                }
                                break;

                            case 209:
                                step = 0;
                                break;

                            case 210:
                                branch = 24;
                                step = 1;
                                break;

                            case 211:
                                step = 4;
                                break;

                            default:
                                selector = wcrmye.sqfrgc(29);
                                step = 3;
                                break;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Flushes whatever output the cipher still holds, sized by the cipher's own estimate and
        /// then trimmed to the number of bytes actually written.
        /// </summary>
        public byte[] xqssnm()
        {
            byte[] buffer = new byte[cipher.udsnav(wcrmye.sqfrgc(3))];
            int length;

            try
            {
                length = cipher.udsnbh(buffer, wcrmye.sqfrgc(3));
            }
            catch (System.Exception)
            {
                throw;
            }

            // The estimate can exceed the real output. For example, with a 32-byte estimate and 16
            // bytes written, a 16-byte copy is returned; when the two match, the buffer is
            // returned unchanged.
            if (length != buffer.Length)
            {
                byte[] result = new byte[length];
                System.Array.Copy(buffer, wcrmye.sqfrgc(3), result, wcrmye.sqfrgc(3), length);
                return result;
            }

            return buffer;
        }

        /// <summary>
        /// Runs one chunk of `input` through the cipher and returns the output array, whose size
        /// comes from the cipher's size estimate for that length.
        /// </summary>
        public byte[] xqssnn(byte[] input, int offset, int length)
        {
            int size = cipher.udsnau(length);
            // When the estimate is at or below the value from `sqfrgc(3)`, the array gets that
            // value as its length instead of the estimate.
            byte[] output = size <= wcrmye.sqfrgc(3) ? new byte[wcrmye.sqfrgc(3)] : new byte[size];

            cipher.udsnbb(input, offset, length, output, wcrmye.sqfrgc(3));
            return output;
        }
    }
}
