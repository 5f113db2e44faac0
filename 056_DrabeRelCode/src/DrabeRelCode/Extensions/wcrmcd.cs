/*
 * Produces a message by generating a fresh vector, running the vector and then the payload through
 * a new output cipher, and appending the cipher's final output. Reading works the other way round:
 * the leading bytes of incoming data are collected into `ivBuffer`, and once `ivCount` reaches its
 * length, an input cipher is built from `key` and that vector and handles the remaining bytes.
 * `ready`, `ivCount`, `ivBuffer` and `inputCipher` carry this reading progress from one `tfeprl`
 * call to the next. After a finish, `Reset` clears them so the next message starts by collecting
 * its own vector.
 */
#pragma warning disable CS1591
namespace DrabeRelCode.Extensions
{
    using System.Security.Cryptography;

    using System.IO;

    using System;
    using global::System.Collections.Generic;

    internal sealed class wcrmcd : wcrmcg
    {
        /// <summary>
        /// Null until a complete vector has been collected; `Reset` can set it back to null, and
        /// `Finish` then yields nothing.
        /// </summary>
        private wcrmcc inputCipher;
        /// <summary>
        /// Replaced on every `pjmiqp` call, so each produced message uses its own cipher and
        /// vector.
        /// </summary>
        private wcrmcc outputCipher;

        /// <summary>
        /// Once set, `Process` passes data straight to `inputCipher` and skips vector collection,
        /// and `tfeprl` resets the state after finishing.
        /// </summary>
        private bool ready = false;
        /// <summary>
        /// Counts the vector bytes gathered so far. The count survives between `tfeprl` calls, so a
        /// vector can arrive split across several inputs.
        /// </summary>
        private int ivCount = 0;
        /// <summary>
        /// `pjmiqp` copies this key before use, while `Process` hands it directly to the input
        /// cipher.
        /// </summary>
        private byte[] key = null;

        private byte[] Finish()
        {
            wcrmcc cipher = inputCipher;
            // Returns null while no input cipher exists, for example when the input has not yet
            // supplied a whole vector.
            if ((cipher == null ? 0 : 1) == 0) return null;
            return cipher.xqssnm();
        }

        /// <summary>
        /// Writes the output cipher's remaining bytes to `stream`, reporting an I/O failure as
        /// `wcrmcz` carrying the same message.
        /// </summary>
        private void WriteFinal(Stream stream)
        {
            byte[] data = outputCipher.xqssnm();
            try
            {
                stream.Write(data, wcrmye.sqfrgc(3), data.Length);
            }
            catch (IOException ex)
            {
                throw new wcrmcz(ex.Message);
            }
        }

        /// <summary>
        /// Clears reading progress. The step-driven loop can clear `inputCipher`, replace
        /// `ivBuffer` with a new array of the same `sqfrgc(74)` length as the field initializer,
        /// and zero `ivCount`. It leaves only through `return`.
        /// </summary>
        private void Reset()
        {
            ready = wcrmye.sqfrgc(3) != 0;

            int action = 0, branch = 0, selector = 0;
            int step = 0;
            while (true)
            {
                switch (step)
                {
                    case 0:
                        action = wcrmye.sqfrgc(9);
                        branch = 5;
                        step = 1;
                        break;

                    case 1:
                        branch ^= wcrmye.sqfrgc(2272);
                        step = 2;
                        break;

                    case 2:
                        selector = wcrlxp.wygyiu(150);
                        step = 3;
                        break;

                    case 3:
                        selector ^= wcrmye.sqfrgc(2335);
                        switch (selector + 200)
                        {
                            case 0:
                                step = 5;
                                break;

                            case 1:
                                step = 6;
                                break;

                            case 2:
                                selector = -19;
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
                        action ^= wcrmye.sqfrgc(2270);
                        step = 5;
                        break;

                    case 5:
                        branch = wcrmye.sqfrgc(20);
                        selector = wcrhxi.nyjgxp(114);
                        step = 3;
                        break;

                    case 6:
                        switch (branch)
                        {
                            case 209:
                                branch = 0;
                                step = 1;
                                break;

                            case 210:
                                switch (action)
                                {
                                    case 207:
                                        inputCipher = null;
                                        action = 28;
                                        step = 4;
                                        break;

                                    case 208:
                                        // The new array means a later message's vector is written
                                        // into storage that no previous cipher holds a reference
                                        // to.
                                        ivBuffer = new byte[wcrmye.sqfrgc(74)];
                                        action = 30;
                                        step = 4;
                                        break;

                                    case 209:
                                        ivCount = wcrmye.sqfrgc(3);
                                        action = 29;
                                        step = 4;
                                        break;

                                    case 210:
                                        action = 31;
                                        step = 4;
                                        break;

                                    case 211:
                                        return;

                                    default:
                                        branch = wcrmye.sqfrgc(9);
                                        step = 1;
                                        break;
                                }
                                break;

                            case 211:
                                step = 0;
                                break;

                            case 212:
                                step = 4;
                                break;

                            default:
                                selector = -17;
                                step = 3;
                                break;
                        }
                        break;
                }
            }
        }

        /// <summary>
        /// Returns the output for one chunk. Until `ready` is set, bytes first fill `ivBuffer`; any
        /// bytes left after that go to the input cipher. A null result means the chunk produced no
        /// cipher output yet.
        /// </summary>
        private byte[] Process(byte[] input, int offset, int length, bool forEncryption)
        {
            if (ready) return inputCipher.xqssnn(input, offset, length);

            // The number of vector bytes this chunk can still supply. For example, a 16-byte
            // buffer with 10 already filled and a 20-byte chunk gives `count` = 6, leaving 14
            // bytes for the cipher.
            int count = Math.Min(ivBuffer.Length - ivCount, length);

            // `action` selects the operation; `branch` and `selector` steer the loop between
            // stages using values from lookup calls. Exits happen only through the `return`
            // statements.
            int action = 0, branch = 0, selector = 0;
            int step = 0;
            while (true)
            {
                switch (step)
                {
                    case 0:
                        action = wcrmye.sqfrgc(29);
                        branch = wcrlfq.lhpauk(107);
                        step = 1;
                        break;

                    case 1:
                        branch ^= wcrmye.sqfrgc(118);
                        step = 2;
                        break;

                    case 2:
                        selector = wcrjnk.lfyylj(102);
                        step = 3;
                        break;

                    case 3:
                        selector ^= wcrmye.sqfrgc(2270);
                        switch (selector + 206)
                        {
                            case 0:
                                step = 4;
                                break;

                            case 1:
                                selector = -2;
                                step = 3;
                                break;

                            case 2:
                                branch = wcrmgg.ysckcj.tehujm(136);
                                selector = -8;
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
                        switch (branch)
                        {
                            case -213:
                                branch = -27;
                                step = 1;
                                break;

                            case -212:
                                step = 0;
                                break;

                            case -211:
                                switch (action)
                                {
                                    case 205:
                                        // Length, offset and count are advanced by the same
                                        // `count`, so the cipher later starts exactly after the
                                        // last vector byte.
                                        length -= count;
                                        action = 31;
                                        step = 5;
                                        break;

                                    case 206:
                                        // Built from the collected vector and the stored key;
                                        // `forEncryption` sets the direction for the whole rest of
                                        // the message.
                                        inputCipher = new wcrmcc(forEncryption, key, ivBuffer);
                                        action = wcrmye.sqfrgc(9);
                                        step = 5;
                                        break;

                                    case 207:
                                        ivCount += count;
                                        action = 1;
                                        step = 5;
                                        break;

                                    case 208:
                                        offset += count;
                                        action = 29;
                                        step = 5;
                                        break;

                                    case 209:
                                        // With the vector still incomplete, nothing can be
                                        // deciphered yet; a later call continues filling from
                                        // `ivCount`.
                                        if (ivCount != ivBuffer.Length) return null;
                                        action = 30;
                                        step = 5;
                                        break;

                                    case 210:
                                        ready = wcrmye.sqfrgc(2) != 0;
                                        action = 3;
                                        step = 5;
                                        break;

                                    case 211:
                                        // The chunk held only vector bytes, so there is nothing
                                        // left for the cipher.
                                        if (length <= wcrmye.sqfrgc(3)) return null;
                                        action = 6;
                                        step = 5;
                                        break;

                                    case 212:
                                        action = 4;
                                        step = 5;
                                        break;

                                    case 213:
                                        // Appends this chunk's vector bytes at position `ivCount`,
                                        // after those gathered by earlier calls.
                                        System.Array.Copy(input, offset, ivBuffer, ivCount, count);
                                        action = 0;
                                        step = 5;
                                        break;

                                    case 214:
                                        return inputCipher.xqssnn(input, offset, length);

                                    default:
                                        branch = -30;
                                        step = 1;
                                        break;
                                }
                                break;

                            case -210:
                                step = 5;
                                break;

                            default:
                                selector = -7;
                                step = 3;
                                break;
                        }
                        break;

                    case 5:
                        action ^= wcrmye.sqfrgc(1827);
                        branch = wcrmgg.ysckcj.tehujm(136);
                        selector = -8;
                        step = 3;
                        break;
                }
            }
        }

        /// <summary>
        /// Runs a slice of `data` through the output cipher and appends the result to `stream`.
        /// </summary>
        private void WriteProcessed(Stream stream, byte[] data, int offset, int length)
        {
            byte[] processed = outputCipher.xqssnn(data, offset, length);

            // Skips the write when the cipher returned nothing for this slice.
            if (processed != null && processed.Length != 0) stream.Write(processed, wcrmye.sqfrgc(3), processed.Length);
        }

        /// <summary>
        /// Builds one complete message from `ahbf` in memory: the vector's cipher output first,
        /// then the payload's, then the final bytes.
        /// </summary>
        public byte[] pjmiqp(byte[] ahbf)
        {
            byte[] keyCopy = null;
            MemoryStream output = null;

            // The vector is generated with the same `sqfrgc(74)` length that sizes `ivBuffer`, so
            // the reading side collects exactly this many leading bytes.
            var iv = wcrmch.hiomcr(wcrmye.sqfrgc(74));

            // Step-driven loop: `action` chooses the operation, and `branch` and `selector`,
            // recomputed from lookup calls, steer between stages. The method returns only from the
            // -205 case.
            int action = 0, branch = 0, selector = 0;
            int step = 0;
            while (true)
            {
                switch (step)
                {
                    case 0:
                        action = wcrjnk.lfyylj(104);
                        branch = wcrmgg.ysckcj.tehujm(121);
                        step = 1;
                        break;

                    case 1:
                        branch ^= wcrmye.sqfrgc(2661);
                        step = 2;
                        break;

                    case 2:
                        selector = wcrlfq.lhpauk(126);
                        step = 3;
                        break;

                    case 3:
                        selector ^= wcrmye.sqfrgc(2915);
                        switch (selector + 203)
                        {
                            case 0:
                                step = 4;
                                break;

                            case 1:
                                step = 5;
                                break;

                            case 2:
                                selector = wcrmgg.ysckcj.tehujm(136);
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
                        switch (branch + 206)
                        {
                            case 0:
                                branch = -31;
                                step = 1;
                                break;

                            case 1:
                                step = 0;
                                break;

                            case 2:
                                step = 6;
                                break;

                            case 3:
                                step = 7;
                                break;

                            default:
                                selector = -30;
                                step = 3;
                                break;
                        }
                        break;

                    case 5:
                        branch = wcrlfq.lhpauk(120);
                        selector = -20;
                        step = 3;
                        break;

                    case 6:
                        switch (action)
                        {
                            case -209:
                                output = new MemoryStream();
                                action = -2;
                                step = 7;
                                break;

                            case -208:
                                action = -3;
                                step = 7;
                                break;

                            case -207:
                                // The cipher is given its own copy of `key`, so that array is the
                                // one handed to the cipher, not the field itself.
                                keyCopy = new byte[key.Length];
                                action = wcrjnk.lfyylj(102);
                                step = 7;
                                break;

                            case -206:
                                System.Array.Copy(key, wcrmye.sqfrgc(3), keyCopy, wcrmye.sqfrgc(3), key.Length);
                                action = -30;
                                step = 7;
                                break;

                            case -205:
                                // The direction comes from `sqfrgc(2) != 0`; the same vector
                                // passed here is also written into the output below.
                                outputCipher = new wcrmcc(wcrmye.sqfrgc(2) != 0, keyCopy, iv);
                                try
                                {
                                    // The vector goes through the cipher before the payload, so
                                    // its output leads the message.
                                    WriteProcessed(output, iv, wcrmye.sqfrgc(3), iv.Length);
                                    WriteProcessed(output, ahbf, wcrmye.sqfrgc(3), ahbf.Length);
                                }
                                catch (IOException ex)
                                {
                                    throw new wcrmcz(ex.Message);
                                }

                                // Must come after both `WriteProcessed` calls, since it drains
                                // what the cipher still holds from them.
                                WriteFinal(output);
                                return output.ToArray();

                            default:
                                branch = -32;
                                step = 1;
                                break;
                        }
                        break;

                    case 7:
                        action ^= wcrmye.sqfrgc(2270);
                        step = 5;
                        break;
                }
            }
        }

        /// <summary>
        /// Handles one incoming message, `awym`, in the direction given by `awyn`: the vector part
        /// is absorbed, the rest is ciphered, then the cipher is finished and, if a vector was
        /// completed, the state is reset.
        /// </summary>
        public byte[] tfeprl(byte[] awym, bool awyn)
        {
            MemoryStream output = new MemoryStream();
            // Null when the input only supplied vector bytes or had nothing left to cipher.
            byte[] processed = Process(awym, wcrmye.sqfrgc(3), awym.Length, awyn);

            if (processed != null)
            {
                output.Write(processed, wcrmye.sqfrgc(3), processed.Length);
            }

            byte[] remainder;
            try
            {
                // Returns null when no input cipher exists yet; in that case the partial vector
                // stays in place for the next call.
                remainder = Finish();
            }
            finally
            {
                // The next message starts with its own vector, also after a failed finish.
                if (ready) Reset();
            }

            if (remainder != null)
            {
                output.Write(remainder, wcrmye.sqfrgc(3), remainder.Length);
            }

            return output.ToArray();
        }

        /// <summary>
        /// Returns a fixed `wcrmce` value taken from the lookup call `sqfrgc(20)`.
        /// </summary>
        public wcrmce vogvag => (wcrmce)wcrmye.sqfrgc(20);

        /// <summary>
        /// Collects the leading vector bytes of incoming data; its length matches the vector that
        /// `pjmiqp` generates.
        /// </summary>
        private byte[] ivBuffer = new byte[wcrmye.sqfrgc(74)];
    }
}
