/*
 * Provides a stack of upnqkc items addressed from the bottom or from the top, two Encoding
 * subclasses that map one character to one byte, and static helpers that adjust upnquf colors to a
 * color space. The stack keeps a List and a separate size counter, changed only by emdtnv and
 * emdtnw, so every read can check against size. upnqmm encodes each character through xpstrp and
 * decodes each byte through charTable. upnqmo encodes through upnqmq.dvfhky and then remaps every
 * byte through byteMap. upnqmn picks the target space from a upnqja mode, either passed directly
 * or read from a upnqjw context.
 */
#pragma warning disable 1587, 1591

using System;
using System.Collections.Generic;
using System.Text;
using PdfSharp.Drawing;

namespace DrabeRelCode.Extensions
{
    sealed class upnqml
    {
        /// <summary>
        /// Items sit at indexes 0 to size-1, with the top of the stack at size-1.
        /// </summary>
        readonly List<upnqkc> stack;

        /// <summary>
        /// Kept equal to stack.Count, because emdtnv and emdtnw change the list and this counter
        /// together.
        /// </summary>
        int size;

        public upnqml()
        {
            stack = new List<upnqkc>();
        }

        /// <summary>
        /// Indexes from the bottom of the stack. An index at or above size throws here, and a
        /// negative index is rejected by the List indexer.
        /// </summary>
        public upnqkc this[int index]
        {
            get
            {
                if (index >= size)
                {
                    throw new ArgumentOutOfRangeException(upnrhr.qvqupl("Pòóôõöúùûú³£·¯³««±««²Æ", 60630), index, upnrhr.qvqupl("Äß×ÞÓäÎÙÌ·¯³««±««²Æ", 59962));
                }

                return stack[index];
            }
        }

        /// <summary>
        /// Offsets count back from the top, so -1 is the top item and -size is the bottom one. For
        /// example, with size 5 an offset of -2 reads stack[3]. Zero, positive offsets and offsets
        /// below -size throw. An item that is not a upnqka fails the cast.
        /// </summary>
        public int emdtnt(int offset)
        {
            if (offset >= 0 || -offset > size)
            {
                throw new ArgumentOutOfRangeException(upnrhr.qvqupl("ÑÀÙÄÙÅÙÇÔÐÔÀ°«ªÆ®¿é°Ý«°¤ª°´²ª¦²Æ", 58644), offset, upnrhr.qvqupl("ÑÀÙÄÙÅÙÇÔÐÔÀ°«ªÆ®¿´°Ý«°¤ª°´²ª¦²Æ", 59754));
            }

            return ((upnqka)stack[size + offset]).vqhbyy;
        }

        /// <summary>
        /// Uses the same negative-offset addressing and checks as emdtnt, but returns the item
        /// itself without casting it.
        /// </summary>
        public upnqkc emdtnu(int offset)
        {
            if (offset >= 0 || -offset > size)
            {
                throw new ArgumentOutOfRangeException(upnrhr.qvqupl("ÑÀÙÄÙÅÙÇÔÐÔÀ°«ªÆ®¿é°Ý«°¤ª°´²ª¦²Æ", 60096), offset, upnrhr.qvqupl("ÑÀÙÄÙÅÙÇÔÐÔÀ°«ªÆ®¿é°Ý«°¤ª°´²ª´°«Æ", 59553));
            }

            return stack[size + offset];
        }

        /// <summary>
        /// Removes amount items from the top. Zero removes nothing, more than size throws
        /// ArgumentException, and a negative amount is rejected by List.RemoveRange.
        /// </summary>
        public void emdtnv(int amount)
        {
            if (amount > size)
            {
                throw new ArgumentException(upnrhr.qvqupl("ÑÀÙÄÙÅÙÇÔÐÔÀ°«ªÆ¯´°´¤ª§§ª", 60199));
            }

            stack.RemoveRange(size - amount, amount);
            size -= amount;
        }

        /// <summary>
        /// Pops first and pushes afterwards, so the new item can never be among the removed ones.
        /// For example, size 4 with popCount 2 ends at size 3, with item on top.
        /// </summary>
        public void emdtnw(upnqkc item, int popCount)
        {
            emdtnv(popCount);
            stack.Add(item);
            size++;
        }

        public void emdtnx(upnqkc item)
        {
            emdtnw(item, 0);
        }

        /// <summary>
        /// start is a bottom-based index, not a top offset. Reading past the last item throws from
        /// the List indexer.
        /// </summary>
        public upnqkc[] emdtny(int start, int length)
        {
            upnqkc[] array = new upnqkc[length];

            for (int i = 0, j = start; i < length; i++, j++)
            {
                array[i] = stack[j];
            }

            return array;
        }

        /// <summary>
        /// The current number of items on the stack.
        /// </summary>
        public int ifarlt { get { return size; } }
    }

    sealed partial class upnqmm : Encoding
    {
        /// <summary>
        /// Lookup from a byte value to a character, indexed directly by each byte in GetChars.
        /// </summary>
        static readonly char[] charTable;

        /// <summary>
        /// Each character becomes exactly one byte, so the byte count equals the character count.
        /// </summary>
        public override int GetByteCount(char[] chars, int index, int count)
        {
            return count;
        }

        public override int GetBytes(char[] chars, int charIndex, int charCount, byte[] bytes, int byteIndex)
        {
            int numEncodedChars = charCount;

            while (charCount > 0)
            {
                // The xpstrp result is truncated to its low byte by the cast.
                bytes[byteIndex] = (byte)xpstrp(chars[charIndex]);
                charIndex++;
                charCount--;
                byteIndex++;
            }
            return numEncodedChars;
        }

        public override int GetCharCount(byte[] bytes, int index, int count)
        {
            return count;
        }

        public override int GetChars(byte[] bytes, int byteIndex, int byteCount, char[] chars, int charIndex)
        {
            int numDecodedBytes = byteCount;

            while (byteCount > 0)
            {
                // Decoding is a pure table lookup, one character per byte.
                chars[charIndex] = charTable[bytes[byteIndex]];
                charIndex++;
                byteCount--;
                byteIndex++;
            }
            return numDecodedBytes;
        }

        public override int GetMaxByteCount(int charCount)
        {
            return charCount;
        }

        public override int GetMaxCharCount(int byteCount)
        {
            return byteCount;
        }

        /// <summary>
        /// Returns true when ch is below one threshold, lies within a bounded range, or equals one
        /// of a fixed set of characters. Part of that set is expressed as distances from two base
        /// characters through lowOffset and punctuationOffset.
        /// </summary>
        public static bool xpstro(char ch)
        {
            if (ch < upnrho.qvqupb(51))
            {
                return true;
            }
            if (ch <= upnrho.qvqupb(27) && ch >= upnrho.qvqupb(736))
            {
                return true;
            }

            int lowOffset = ch - upnrho.qvqupb(285);
            int punctuationOffset = ch - upnrho.qvqupb(3718);

            if (ch == upnrho.qvqupb(281) || lowOffset == 0 || lowOffset == 2 || lowOffset == 3
                || ch == upnrho.qvqupb(2720) || ch == upnrho.qvqupb(2637) || ch == upnrho.qvqupb(2666) || ch == upnrho.qvqupb(372)
                || ch == upnrho.qvqupb(3710) || ch == upnrho.qvqupb(3711) || ch == upnrho.qvqupb(3712)
                || ch == upnrho.qvqupb(3714) || ch == upnrho.qvqupb(3715) || ch == upnrho.qvqupb(3716) || ch == upnrho.qvqupb(3717)
                || punctuationOffset == 0 || punctuationOffset == 1 || punctuationOffset == 5 || punctuationOffset == 6
                || punctuationOffset == 7 || punctuationOffset == 9 || punctuationOffset == 10 || punctuationOffset == 11
                || punctuationOffset == 13 || punctuationOffset == 14 || punctuationOffset == 15 || punctuationOffset == 19
                || ch == upnrho.qvqupb(3719) || ch == upnrho.qvqupb(3720) || ch == upnrho.qvqupb(3721)
                || ch == upnrho.qvqupb(3722) || ch == upnrho.qvqupb(3723))
            {
                return true;
            }
            return false;
        }

    }

    static class upnqmn
    {
        /// <summary>
        /// A vygdcs mode rebuilds any non-Rgb color through wcwoyy, with odcilb scaled by a factor.
        /// An xeatgm mode rebuilds any non-Cmyk color through wcwoza. Any other mode, or a color
        /// already in the required space, is returned unchanged.
        /// </summary>
        public static upnquf srdfwy(upnqja mode, upnquf color)
        {
            switch (mode)
            {
                case upnqja.vygdcs:
                    if (color.odcile != XColorSpace.Rgb)
                    {
                        return upnquf.wcwoyy((int)(color.odcilb * upnrho.qvqupe(94)), color.odcill, color.odcilf, color.odcilc);
                    }
                    break;
                case upnqja.xeatgm:
                    if (color.odcile != XColorSpace.Cmyk)
                    {
                        return upnquf.wcwoza(color.odcilb, color.odcild, color.odcilk, color.odciln, color.odcilj);
                    }
                    break;
            }
            return color;
        }

        /// <summary>
        /// Throws on a null context. Otherwise it takes the mode from context.txqrpd.xhrvgk and
        /// delegates to srdfwy.
        /// </summary>
        public static upnquf srdfwz(upnqjw context, upnquf color)
        {
            if (context == null)
            {
                throw new ArgumentNullException(upnrhr.qvqupl("Ùòõ¯¯¨·ª¶»³¹¯¨¸¯µ±¯¨´µ§¨¶", 59578));
            }

            return srdfwy(context.txqrpd.xhrvgk, color);
        }

        public static bool srdfxa(upnquf first, upnquf second)
        {
            // True only when both colors are Cmyk and odcild, odcilk, odciln and odcilj all match.
            // odcilb is not compared, and two identical non-Cmyk colors give false.
            if (first.odcile == XColorSpace.Cmyk && second.odcile == XColorSpace.Cmyk && first.odcild == second.odcild && first.odcilk == second.odcilk && first.odciln == second.odciln && first.odcilj == second.odcilj)
            {
                return true;
            }
            return false;
        }

    }

    sealed class upnqmo : Encoding
    {
        static readonly byte[] byteMap;
        static readonly char[] charMap;

        public upnqmo()
        {
        }

        /// <summary>
        /// Delegating to dvfhky keeps this count equal to the length GetBytes writes.
        /// </summary>
        public override int GetByteCount(char[] chars, int index, int count)
        {
            return upnqmq.dvfhky.GetByteCount(chars, index, count);
        }

        public override int GetBytes(char[] chars, int charIndex, int charCount, byte[] bytes, int byteIndex)
        {
            // The intermediate encoding runs first. Each of its bytes is then replaced by byteMap
            // and written from byteIndex onward, and the intermediate length is returned.
            byte[] bytes2 = upnqmq.dvfhky.GetBytes(chars, charIndex, charCount);
            int sourceIndex = 0;
            int num = bytes2.Length;
            while (num > 0)
            {
                bytes[byteIndex] = byteMap[bytes2[sourceIndex]];
                sourceIndex++;
                num--;
                byteIndex++;
            }
            return bytes2.Length;
        }

        public override int GetCharCount(byte[] bytes, int index, int count)
        {
            return count;
        }

        public override int GetChars(byte[] bytes, int byteIndex, int byteCount, char[] chars, int charIndex)
        {
            charMap.GetType();
            throw new NotImplementedException(upnrhr.qvqupl("Ðæãïæâ¸¶º¸¶«¤¢²£§«¥¢³¦£ª°º¦ª¦¢¨", 58304));
        }

        public override int GetMaxByteCount(int charCount)
        {
            return charCount;
        }

        public override int GetMaxCharCount(int byteCount)
        {
            return byteCount;
        }
    }
}
