/*
 * Packs image samples into a caller's byte buffer and sets up the sampling factors that this
 * packing uses. PrintProcess runs first: it reads the current settings, lets iteuih adjust vadkio
 * and vadkip, and logs any change. WriteSampledRows then builds each row from three jagged sample
 * arrays, reloading them through iteujm whenever the row counter vadkkp is zero.
 * WritePreparedChunks copies rows that iteujl has already produced. Both writers return false if
 * length is not a whole multiple of vadkkq or if a read fails.
 */
using System;

namespace DrabeRelCode.Extensions
{
    internal sealed partial class PDF417Writer
    {
        private bool WriteSampledRows(byte[] target, int outOffset, int length)
        {
            // A partial row is rejected before anything is written; a length of zero passes this
            // check, so the do-while below still runs once.
            if (length % (long)vadkkq != 0)
            {
                wbbltm.aakmkw(vadkfg, vadkfg.djchgv, wbbqea.ivdtrb("", 62285), wbbqea.ivdtrb("", 63635), new object[0]);
                return false;
            }

            int rowOffset = outOffset;
            int remaining = length;
            do
            {
                // At zero the arrays are reloaded through iteujm before any index is read; a zero
                // result stops the write, leaving earlier rows in target.
                if (vadkkp == 0 && iteujm(vadkip * wbbqdx.ivdtqr(4)) == 0)
                {
                    return false;
                }

                // Flat indices treat each jagged array as one run of samples, split into row and
                // column by dividing by vadkkg or vadkki; left starts at line vadkkp*vadkip of the
                // first array.
                uint left = vadkkp * vadkip * vadkkg;
                uint blueIndex = vadkkp * vadkki;
                uint redIndex = vadkkp * vadkki;
                int targetIndex = rowOffset;

                for (uint block = 0; block < vadkko; block++)
                {
                    uint lumaIndex = left;
                    // Each block copies a vadkio by vadkip tile, then skips vadkkg - vadkio to the
                    // same column of the next line. With vadkio=2, vadkip=2 and vadkkg=8, block 0
                    // reads 0,1,8,9, and after left += 2, block 1 reads 2,3,10,11.
                    for (byte yy = 0; yy < vadkip; yy++)
                    {
                        for (byte xx = 0; xx < vadkio; xx++)
                        {
                            var targetRow = (int)(lumaIndex / vadkkg);
                            var targetColumn = (int)(lumaIndex % vadkkg);
                            lumaIndex++;
                            target[targetIndex++] = vadkkk[targetRow][targetColumn];
                        }

                        lumaIndex += vadkkg - vadkio;
                    }

                    left += vadkio;

                    // After each tile come one sample from vadkkl and one from vadkkm, and each
                    // index moves forward by one per block.
                    var l = (int)(blueIndex / vadkki);
                    var i = (int)(blueIndex % vadkki);
                    blueIndex++;
                    target[targetIndex++] = vadkkl[l][i];

                    l = (int)(redIndex / vadkki);
                    i = (int)(redIndex % vadkki);
                    redIndex++;
                    target[targetIndex++] = vadkkm[l][i];
                }

                vadkkp++;
                // Wrapping at vadkkj makes the next row reload the arrays.
                if (vadkkp == vadkkj) vadkkp = 0;

                rowOffset += (int)vadkkq;
                remaining -= (int)vadkkq;
            } while (remaining > 0);

            return true;
        }

        private bool WritePreparedChunks(byte[] target, int outOffset, int length)
        {
            if (length % (long)vadkkq != 0)
            {
                wbbltm.aakmkw(vadkfg, vadkfg.djchgv, wbbqea.ivdtrb("", 60314), wbbqea.ivdtrb("", 59670), new object[0]);
                return false;
            }

            int chunkOffset = outOffset;
            // One buffer is reused for every row, and each iteujl call fills it before it is
            // copied out.
            byte[] chunk = new byte[(int)vadkkq];
            int remaining = length;
            do
            {
                if (iteujl(chunk, 1) == 0)
                {
                    return false;
                }

                Buffer.BlockCopy(chunk, 0, target, chunkOffset, chunk.Length);
                chunkOffset += (int)vadkkq;
                remaining -= (int)vadkkq;
            } while (remaining > 0);

            return true;
        }

        public void PrintProcess()
        {
            var settings = vadkfg.djchgk;
            // Only a pnhklk of 3 together with one of two pnhklg values takes the sampled path;
            // every other setting forces 1 by 1 factors.
            bool isColour = settings.pnhklk == 3
                && ((int)settings.pnhklg == wbbqdx.ivdtqr(77) || (int)settings.pnhklg == wbbqdx.ivdtqr(15));

            if (!isColour)
            {
                if (!vadkin)
                {
                    wbbltm.aakmla(vadkfg, vadkfg.djchgv, wbbqea.ivdtrb("", 60351), wbbqea.ivdtrb("", 61150), new object[0]);
                }

                vadkio = 1;
                vadkip = 1;
                vadkji = false;
                vadkim = true;
                return;
            }

            vadkim = true;

            // The old factors are kept so that a change made by iteuih can be found and reported;
            // vadkjh is true only while iteuih runs.
            byte previousHorizontal = vadkio;
            byte previousVertical = vadkip;
            vadkjh = true;
            iteuih();

            // When iteuih sets vadkji, the factors fall back to 1 by 1 and the vadkji message
            // replaces the change report.
            if (vadkji)
            {
                vadkio = 1;
                vadkip = 1;
            }

            vadkjh = false;

            if ((vadkio != previousHorizontal || vadkip != previousVertical) && !vadkji)
            {
                if (!vadkin)
                {
                    wbbltm.aakmla(vadkfg, vadkfg.djchgv, wbbqea.ivdtrb("", 60351), wbbqea.ivdtrb("", 62949),
                        new object[] { vadkio, vadkip });
                }
                else
                {
                    wbbltm.aakmla(vadkfg, vadkfg.djchgv, wbbqea.ivdtrb("", 60351), wbbqea.ivdtrb("", 58896),
                        new object[] { vadkio, vadkip, previousHorizontal, previousVertical });
                }
            }

            if (vadkji)
            {
                if (!vadkin)
                {
                    wbbltm.aakmla(vadkfg, vadkfg.djchgv, wbbqea.ivdtrb("", 60351), wbbqea.ivdtrb("", 60329), new object[0]);
                }
                else
                {
                    wbbltm.aakmla(vadkfg, vadkfg.djchgv, wbbqea.ivdtrb("", 60351), wbbqea.ivdtrb("", 59300),
                        new object[] { previousHorizontal, previousVertical });
                }
            }
            else if (vadkio < vadkip)
            {
                // Reached only when vadkji is clear and the horizontal factor is smaller than the
                // vertical one.
                wbbltm.aakmla(vadkfg, vadkfg.djchgv, wbbqea.ivdtrb("", 60351), wbbqea.ivdtrb("", 59002),
                    new object[] { vadkio, vadkip });
            }

            vadkim = true;
        }
    }
}
