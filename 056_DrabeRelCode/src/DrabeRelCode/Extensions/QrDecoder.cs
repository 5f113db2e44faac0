/*
 * Two internal classes work over a shared decoder object. kysymj keeps a byte buffer, a read
 * position and a count of unread bytes; its read and skip methods call the abstract ymfspf
 * whenever the buffer runs dry and treat a false result as no more input. Derived classes are
 * expected to supply ymfspf and load each new buffer through eisarg. kysyml drives output passes
 * on the decoder: ekbely runs before a pass and ekbelz after it, and isDummyPass and passNumber
 * carry state between them.
 */
namespace DrabeRelCode.Extensions
{
    internal abstract class kysymj
    {

        private byte[] buffer;
        private int bytesInBuffer;
        private int nextInputByte;

        /// <summary>
        /// Resets the buffer state, so the read position goes back to the start of the new data.
        /// </summary>
        protected void eisarg(byte[] data, int length)
        {
            this.bytesInBuffer = length;
            this.buffer = data;
            this.nextInputByte = 0;
        }

        public abstract void ymfspe();

        public abstract bool ymfspf();

        /// <summary>
        /// Skips count bytes. Whenever the skip is longer than what remains, the remainder is
        /// written off and ymfspf is called for a new buffer. For example, with 3 bytes left and
        /// count 10, count becomes 7 after the refill, and then 7 bytes of the new buffer are
        /// consumed.
        /// </summary>
        public virtual void qaxbff(int count)
        {
            if (count > 0)
            {
                while (count > this.bytesInBuffer)
                {
                    count -= this.bytesInBuffer;
                    this.ymfspf();
                }
                this.nextInputByte += count;
                this.bytesInBuffer -= count;
            }
        }

        public virtual bool qaxbfg(kysylk decoder, int desired)
        {
            int action = 0;
            // Hands the current ufggrj and desired to decoder.hkpczd before any classification is
            // done.
            decoder.hkpczd((kysylm)kytdkl.bpqynq(222), new object[] { decoder.ufggrj, desired });
            while (true)
            {
                // Each loop chooses one action. Action 1 clears ufggrj and reports success. Action
                // 2 calls decoder.ufggrp.lqtjnk and then re-tests ufggrj. Action 3 returns true
                // and leaves ufggrj unchanged.
                if (decoder.ufggrj < kytdkl.bpqynq(208))
                {
                    action = 2;
                }
                else if (decoder.ufggrj < kytdkl.bpqynq(2044) || decoder.ufggrj > kytdkl.bpqynq(2569))
                {
                    action = 3;
                }
                else if (decoder.ufggrj == kytdkl.bpqynq(2044) + ((desired + 1) & kytdkl.bpqynq(48))
                    || decoder.ufggrj == kytdkl.bpqynq(2044) + ((desired + 2) & kytdkl.bpqynq(48)))
                {
                    action = 3;
                }
                else if (decoder.ufggrj == kytdkl.bpqynq(2044) + ((desired - 1) & kytdkl.bpqynq(48))
                    || decoder.ufggrj == kytdkl.bpqynq(2044) + ((desired - 2) & kytdkl.bpqynq(48)))
                {
                    action = 2;
                }
                else
                {
                    action = 1;
                }
                decoder.hkpczg(kytdkl.bpqynq(10), (kysylm)kytdkl.bpqynq(67), new object[] { decoder.ufggrj, action });
                switch (action)
                {
                    case 1:
                        decoder.ufggrj = 0;
                        return true;
                    case 2:
                        // A false result from lqtjnk ends the method with false. A true result
                        // starts the classification again.
                        if (!decoder.ufggrp.lqtjnk())
                            return false;
                        break;
                    case 3:
                        return true;
                }
            }
        }

        public virtual void qaxbfh()
        {
        }

        /// <summary>
        /// Reads two bytes, refilling as needed, and combines them with the first byte in the high
        /// position. If the second read fails, the method returns false and value holds only the
        /// shifted first byte.
        /// </summary>
        public virtual bool eisarm(out int value)
        {
            if (!this.eisarp())
            {
                value = 0;
                return false;
            }
            this.bytesInBuffer--;
            value = buffer[this.nextInputByte] << kytdkl.bpqynq(4);
            this.nextInputByte++;
            if (!this.eisarp())
                return false;
            this.bytesInBuffer--;
            value += buffer[this.nextInputByte];
            this.nextInputByte++;
            return true;
        }

        public virtual bool eisarn(out int value)
        {
            if (this.bytesInBuffer == 0)
            {
                if (!this.ymfspf())
                {
                    value = 0;
                    return false;
                }
            }
            this.bytesInBuffer--;
            value = buffer[this.nextInputByte];
            this.nextInputByte++;
            return true;
        }

        /// <summary>
        /// Copies at most what is already buffered into destination, starting at index 0. It never
        /// refills, so on an empty buffer it returns 0.
        /// </summary>
        public virtual int eisaro(byte[] destination, int count)
        {
            int num = count;
            if (num > this.bytesInBuffer)
            {
                num = this.bytesInBuffer;
            }
            for (int i = 0; i < num; i++)
            {
                destination[i] = buffer[nextInputByte];
                this.nextInputByte++;
                this.bytesInBuffer--;
            }
            return num;
        }

        public virtual bool eisarp()
        {
            if (this.bytesInBuffer == 0)
            {
                if (!this.ymfspf())
                    return false;
            }
            return true;
        }

    }

    internal sealed partial class kysyml
    {

        private kysylk decoder;
        private int passNumber;
        private bool isDummyPass;
        private bool usingMergedUpsample;
        private kysymv quantizerOnePass;
        private kysymv quantizerTwoPass;

        public kysyml(kysylk decoder)
        {
            this.decoder = decoder;
            this.ekbemb();
        }

        public void ekbely()
        {
            // The pass after a dummy pass takes this branch. It clears the flag and switches the
            // quantizer and both stages to kysyne.qgnamy.
            if (this.isDummyPass)
            {
                this.isDummyPass = false;
                decoder.ufggru.yrumxl(false);
                decoder.ufggrn.mpnxhb(kysyne.qgnamy);
                decoder.ufggrl.jbldex(kysyne.qgnamy);
            }
            else
            {
                if (decoder.ufggoy && decoder.ufggpl == null)
                {
                    // Two-pass quantizing takes priority over one-pass and marks this pass as a
                    // dummy pass. If neither mode applies, decoder.hkpcyz is called with a code.
                    if (decoder.ufggpa && decoder.ufggpe)
                    {
                        decoder.ufggru = quantizerTwoPass;
                        this.isDummyPass = true;
                    }
                    else if (decoder.ufggpc)
                    {
                        decoder.ufggru = quantizerOnePass;
                    }
                    else
                    {
                        decoder.hkpcyz((kysylm)kytdkl.bpqynq(155));
                    }
                }
                decoder.ufggrr.xjqpxt();
                decoder.ufggrm.teiauh();
                if (!decoder.ufggou)
                {
                    decoder.ufggrs.lwpqez();
                    if (decoder.ufggoy)
                        decoder.ufggru.yrumxl(this.isDummyPass);
                    decoder.ufggrn.mpnxhb((this.isDummyPass ? kysyne.qgnamz : kysyne.qgnana));
                    decoder.ufggrl.jbldex(kysyne.qgnana);
                }
            }
            // Sets the progress range. For example, on passNumber 0 with a dummy pass, daejkp is
            // 2. If ufggot is set, grynrj returns false and ufggpe is true, daejkp becomes 4.
            if (decoder.ufggoj != null)
            {
                decoder.ufggoj.daejko = this.passNumber;
                decoder.ufggoj.daejkp = this.passNumber + (this.isDummyPass ? 2 : 1);
                if (decoder.ufggot && !decoder.ufggro.grynrj())
                {
                    decoder.ufggoj.daejkp += (decoder.ufggpe ? 2 : 1);
                }
            }
        }

        public void ekbelz()
        {
            if (decoder.ufggoy)
            {
                decoder.ufggru.yrumxn();
            }
            // Counts finished passes. The count feeds daejko and daejkp in the next ekbely call.
            passNumber += 1;
        }

        public bool ekbema()
        {
            return this.isDummyPass;
        }

        /// <summary>
        /// Builds a byte table and publishes it with its base offset b through ufggqu and ufggqv.
        /// Entries at b+i hold i for i up to kytdkl.bpqynq(27). Beyond that, up to
        /// kytdkl.bpqynq(238), they saturate at kytdkl.bpqynq(27).
        /// </summary>
        private void ekbemc()
        {
            byte[] array = new byte[kytdkl.bpqynq(2522)];
            int b = kytdkl.bpqynq(79);
            decoder.ufggqu = array;
            decoder.ufggqv = b;
            int i = 0;
            while (i <= kytdkl.bpqynq(27))
            {
                array[b + i] = (byte)i;
                i += 1;
            }
            while (i < kytdkl.bpqynq(238))
            {
                array[b + i] = (byte)kytdkl.bpqynq(27);
                i += 1;
            }
        }

    }
}
