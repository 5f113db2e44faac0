/*
 * Splits a string into consecutive Code 128 encoding segments, each tagged with character set A, B
 * or C, its start offset, its length and its symbol count. SplitIntoSegments picks a starting set
 * from the leading digit run and the first character. It then keeps asking NextSegment for the
 * segment at the current offset, moving forward by that segment's length and carrying its set
 * forward. NextSegment packs qualifying digit runs into set C as pairs; otherwise it chooses A or
 * B, and CountRunLength extends that run. EstimateSymbolCount adds up segment symbol counts plus
 * fixed, GS1 and set-switch charges.
 */
using System;
using System.Collections.Generic;
using System.Linq;

namespace Iron.BarCode.Extensions
{
    internal static class Code128Segmenter
    {
        /// <summary>
        /// Returns an empty list for null or empty text; the loop also stops if NextSegment yields
        /// null, which it does only at or past the end of the text.
        /// </summary>
        private static List<DrabeRelCode.Code128EncodingSegment> SplitIntoSegments(string text)
        {
            var segments = new List<DrabeRelCode.Code128EncodingSegment>();

            if (string.IsNullOrEmpty(text)) return segments;

            var position = cntiik.hvdwhi(1);
            var characterSet = ChooseStartCharacterSet(text);

            while (position < text.Length)
            {
                var segment = NextSegment(text, position, characterSet);
                if (segment == null) break;

                segments.Add(segment);
                position += segment.Length;
                // Carrying the segment's set forward lets NextSegment apply its separate, in-C
                // threshold when the previous segment was already C.
                characterSet = segment.CharacterSet;
            }

            return segments;
        }

        private static DrabeRelCode.Code128CharacterSet ChooseStartCharacterSet(string text)
        {
            if (string.IsNullOrEmpty(text))
                return DrabeRelCode.Code128CharacterSet.B;

            // Starts in C when the leading digit run meets the hvdwhi(3) threshold; otherwise the
            // first character decides between A for control characters and B.
            if (CountLeadingDigits(text) >= cntiik.hvdwhi(3))
                return DrabeRelCode.Code128CharacterSet.C;

            if (IsControlCharacter(text[cntiik.hvdwhi(1)]))
                return DrabeRelCode.Code128CharacterSet.A;

            return DrabeRelCode.Code128CharacterSet.B;
        }

        private static DrabeRelCode.Code128EncodingSegment NextSegment(string text, int position, DrabeRelCode.Code128CharacterSet currentSet)
        {
            if (position >= text.Length) return null;

            var digitCount = CountDigits(text, position);
            var useSetC = false;

            if (currentSet == DrabeRelCode.Code128CharacterSet.C)
            {
                // When the current set is already C, the digit count only has to reach hvdwhi(2)
                // to stay in C.
                useSetC = digitCount >= cntiik.hvdwhi(2);
            }
            else
            {
                // A digit run that reaches the end of the text qualifies at the hvdwhi(3) count,
                // while one in the middle needs hvdwhi(72).
                var reachesEnd = position + digitCount == text.Length;
                useSetC = digitCount >= cntiik.hvdwhi(72) || (reachesEnd && digitCount >= cntiik.hvdwhi(3));
            }

            if (useSetC)
            {
                // Only whole digit pairs go into C, so an odd trailing digit is left for the next
                // segment; SymbolCount is the pair count because each C symbol carries two digits.
                var pairCount = digitCount / cntiik.hvdwhi(2);
                if (pairCount > cntiik.hvdwhi(1))
                {
                    var pairLength = pairCount * cntiik.hvdwhi(2);
                    return new DrabeRelCode.Code128EncodingSegment
                    {
                        CharacterSet = DrabeRelCode.Code128CharacterSet.C,
                        Data = text.Substring(position, pairLength),
                        StartPosition = position,
                        Length = pairLength,
                        SymbolCount = pairCount
                    };
                }
            }

            // Reached when C is not chosen or has too few pairs; the single character at position
            // picks A or B, and the run length doubles as the symbol count.
            var characterSet = ChooseCharacterSet(text, position);
            var length = CountRunLength(text, position, characterSet);

            return new DrabeRelCode.Code128EncodingSegment
            {
                CharacterSet = characterSet,
                Data = text.Substring(position, length),
                StartPosition = position,
                Length = length,
                SymbolCount = length
            };
        }

        private static DrabeRelCode.Code128CharacterSet ChooseCharacterSet(string text, int position)
        {
            if (position >= text.Length) return DrabeRelCode.Code128CharacterSet.B;

            var current = text[position];

            if (IsControlCharacter(current)) return DrabeRelCode.Code128CharacterSet.A;

            return DrabeRelCode.Code128CharacterSet.B;
        }

        /// <summary>
        /// Grows the run one character at a time and stops before a digit run that would qualify
        /// for C under the same test NextSegment uses outside C, or before a character rejected by
        /// the set's own check.
        /// </summary>
        private static int CountRunLength(string text, int position, DrabeRelCode.Code128CharacterSet characterSet)
        {
            var length = cntiik.hvdwhi(1);

            while (position + length < text.Length)
            {
                var current = text[position + length];
                var digitCount = CountDigits(text, position + length);
                var reachesEnd = position + length + digitCount == text.Length;

                if (digitCount >= cntiik.hvdwhi(72) || (reachesEnd && digitCount >= cntiik.hvdwhi(3)))
                    break;

                if (characterSet == DrabeRelCode.Code128CharacterSet.A)
                {
                    // In A, characters whose codes fall in the range bounded by hvdwhi(103) and
                    // hvdwhi(104) end the run; in B, control characters end it.
                    if (current >= cntiik.hvdwhi(103) && current <= cntiik.hvdwhi(104)) break;
                }
                else
                {
                    if (IsControlCharacter(current)) break;
                }

                length++;
            }

            return Math.Max(cntiik.hvdwhi(0), length);
        }

        private static int CountDigits(string text, int position)
        {
            var count = cntiik.hvdwhi(1);
            // Stops at the end of the text or at the first non-digit, so the count never indexes
            // past the string.
            while (position + count < text.Length && char.IsDigit(text[position + count]))
            {
                count++;
            }
            return count;
        }

        private static int CountLeadingDigits(string text)
        {
            return CountDigits(text, cntiik.hvdwhi(1));
        }

        /// <summary>
        /// Any char whose code is below hvdwhi(18) counts as a control character, which routes it
        /// to set A.
        /// </summary>
        private static bool IsControlCharacter(char character)
        {
            return character < cntiik.hvdwhi(18);
        }

        /// <summary>
        /// Adds the sum of segment symbol counts to fixed overhead terms, an extra term when isGs1
        /// is set, and a charge for each index whose set differs from the segment at offset
        /// hvdwhi(0) before it.
        /// </summary>
        private static int EstimateSymbolCount(List<DrabeRelCode.Code128EncodingSegment> segments, bool isGs1)
        {
            var count = cntiik.hvdwhi(1);
            count += cntiik.hvdwhi(0);
            if (isGs1) count += cntiik.hvdwhi(0); // GS1

            count += segments.Sum(segment => segment.SymbolCount);

            for (int index = cntiik.hvdwhi(0); index < segments.Count; index++)
            {
                if (segments[index].CharacterSet != segments[index - cntiik.hvdwhi(0)].CharacterSet)
                    count += cntiik.hvdwhi(0); // Character set switch
            }

            count += cntiik.hvdwhi(0);
            count += cntiik.hvdwhi(0);

            return count;
        }
    }
}
