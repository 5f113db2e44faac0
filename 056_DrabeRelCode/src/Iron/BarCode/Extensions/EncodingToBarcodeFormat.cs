/*
 * Translates between this library's BarcodeEncoding flags and ZXing's BarcodeFormat values, and
 * separately decodes Code 39 full-ASCII shift pairs into plain text. GetComponents expands a flag
 * combination into a list of ZXing formats, drawing on two static format lists and a lazily built
 * union of them cached in a static field. TwoDimensional classifies a format, or the first format
 * an encoding expands to, by membership in the two-dimensional list, while BarcodeFormatOnIRenum
 * maps one ZXing format back to a flag. The static lists are shared state read by all of these,
 * and the cached union is filled by the first call that reaches GetComponents.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using BarcodeEncoding = DrabeRelCode.BarcodeEncoding;

namespace Iron.BarCode.Extensions
{
    /// <summary>
    /// Code 39 Extensions
    /// </summary>
    internal static class Code39Extensions
    {
        /// <summary>
        /// Scans the input once, copying ordinary characters and turning each shift character ('+',
        /// '$', '%', '/') plus the letter after it into one ASCII character. Returns null when a
        /// '+', '$' or '%' pair is invalid or any shift character ends the string; an empty input
        /// gives an empty string.
        /// </summary>
        internal static string DecodeFullAscii(string encoded)
        {
            int length = encoded.Length;
            // Every pair shrinks to one character, so the output is never longer than the input
            // and this capacity always suffices.
            StringBuilder decoded = new StringBuilder(length);
            for (int i = 0; i < length; i++)
            {
                char current = encoded[i];
                if (current != '+' && current != '$' && current != '%' && current != '/')
                {
                    decoded.Append(current);
                    continue;
                }

                // A shift character in the last position has no partner, so the whole decode fails
                // with null, a trailing '/' included.
                if (i + 1 >= length)
                {
                    return null;
                }

                char next = encoded[i + 1];
                char result;
                switch (current)
                {
                    case '+':
                        if (next < 'A' || next > 'Z')
                        {
                            return null;
                        }
                        // '+' shifts to lower case, for example 'A' (65) + 32 = 97, which is 'a'.
                        result = (char)(next + 32);
                        break;
                    case '$':
                        if (next < 'A' || next > 'Z')
                        {
                            return null;
                        }
                        // '$' yields control codes, for example 'A' (65) - 64 = 1 and 'Z' (90) -
                        // 64 = 26.
                        result = (char)(next - 64);
                        break;
                    case '%':
                        // '%' covers punctuation in five-letter bands, each with its own offset:
                        // 'A' (65) - 38 = 27, 'F' (70) - 11 = 59 (';'), 'K' (75) + 16 = 91 ('['),
                        // 'P' (80) + 43 = 123 ('{').
                        if (next >= 'A' && next <= 'E')
                        {
                            result = (char)(next - 38);
                        }
                        else if (next >= 'F' && next <= 'J')
                        {
                            result = (char)(next - 11);
                        }
                        else if (next >= 'K' && next <= 'O')
                        {
                            result = (char)(next + 16);
                        }
                        else if (next >= 'P' && next <= 'T')
                        {
                            result = (char)(next + 43);
                        }
                        else if (next == 'U')
                        {
                            // 'U' yields the NUL character (0), which is appended like any other.
                            result = '\0';
                        }
                        else if (next == 'V')
                        {
                            result = '@';
                        }
                        else if (next == 'W')
                        {
                            result = '`';
                        }
                        else if (next == 'X' || next == 'Y' || next == 'Z')
                        {
                            // All three letters 'X', 'Y' and 'Z' collapse to the same character,
                            // 127.
                            result = '\u007F';
                        }
                        else
                        {
                            return null;
                        }
                        break;
                    // Only '/' can reach this branch, because the guard above lets just the four
                    // shift characters through; for example 'A' (65) - 32 = 33 ('!') and 'O' (79)
                    // - 32 = 47 ('/').
                    default:
                        if (next >= 'A' && next <= 'O')
                        {
                            result = (char)(next - 32);
                        }
                        else if (next == 'Z')
                        {
                            result = ':';
                        }
                        else
                        {
                            // Any other letter after '/' leaves the '/' as a literal and does not
                            // consume that letter; continue skips the i++ below, so the letter is
                            // handled on its own by the next iteration.
                            decoded.Append(current);
                            continue;
                        }
                        break;
                }

                decoded.Append(result);
                // Skips the partner letter already consumed as the second half of the pair.
                i++;
            }
            return decoded.ToString();
        }
    }

    /// <summary>
    /// Barcode Format Extensions
    /// </summary>
    /// <remarks>
    /// All BarcodeEncoding on Extended to ZXing.BarcodeFormat List
    /// </remarks>
    internal static class BarcodeEncodingExtensions
    {
        

        /// <summary>
        /// Expands the encoding and tests only the first resulting format, so a combination is
        /// judged by whichever format comes first. For zero or AllOneDimensional the first entry is
        /// CODABAR, giving false; for AllTwoDimensional it is RSS_14, giving true. FirstOrDefault
        /// never sees an empty list, since GetComponents falls back to the non-empty union.
        /// </summary>
        internal static bool TwoDimensional(BarcodeEncoding encoding)
        {
            return  twoList.Contains(GetComponents(encoding).FirstOrDefault());
            
        }

        /// <summary>
        /// RSS_14, RSS_EXPANDED and PDF_417 sit in both static lists, so they count as
        /// two-dimensional here.
        /// </summary>
        internal static bool TwoDimensional(ZXing.BarcodeFormat format)
        {
            return twoList.Contains(format);

        }

        /// <summary>
        /// Maps one ZXing format back to a single BarcodeEncoding value; UPC_EAN_EXTENSION is
        /// folded into UPCE, and any format without its own case yields BarcodeEncoding.All.
        /// </summary>
        internal static BarcodeEncoding BarcodeFormatOnIRenum(ZXing.BarcodeFormat format)
        {
            switch (format)
            {
                case ZXing.BarcodeFormat.All_1D:
                    return BarcodeEncoding.AllOneDimensional;
                case ZXing.BarcodeFormat.AZTEC:
                    return BarcodeEncoding.Aztec;
                case ZXing.BarcodeFormat.CODABAR:
                    return BarcodeEncoding.Codabar;
                case ZXing.BarcodeFormat.CODE_128:
                    return BarcodeEncoding.Code128;
                case ZXing.BarcodeFormat.CODE_39:
                    return BarcodeEncoding.Code39;
                case ZXing.BarcodeFormat.CODE_93:
                    return BarcodeEncoding.Code93;
                case ZXing.BarcodeFormat.DATA_MATRIX:
                    return BarcodeEncoding.DataMatrix;
                case ZXing.BarcodeFormat.EAN_13:
                    return BarcodeEncoding.EAN13;
                case ZXing.BarcodeFormat.EAN_8:
                    return BarcodeEncoding.EAN8;
                case ZXing.BarcodeFormat.IMB:
                    return BarcodeEncoding.IntelligentMail;
                case ZXing.BarcodeFormat.ITF:
                    return BarcodeEncoding.ITF;
                case ZXing.BarcodeFormat.MAXICODE:
                    return BarcodeEncoding.MaxiCode;
                case ZXing.BarcodeFormat.MSI:
                    return BarcodeEncoding.MSI;
                case ZXing.BarcodeFormat.PDF_417:
                    return BarcodeEncoding.PDF417;
                case ZXing.BarcodeFormat.PHARMA_CODE:
                    return BarcodeEncoding.PharmaCode;
                case ZXing.BarcodeFormat.PLESSEY:
                    return BarcodeEncoding.Plessey;
                case ZXing.BarcodeFormat.QR_CODE:
                    return BarcodeEncoding.QRCode;
                case ZXing.BarcodeFormat.RSS_14:
                    return BarcodeEncoding.Rss14;
                case ZXing.BarcodeFormat.RSS_EXPANDED:
                    return BarcodeEncoding.Databar;
                case ZXing.BarcodeFormat.UPC_A:
                    return BarcodeEncoding.UPCA;
                case ZXing.BarcodeFormat.UPC_E:
                    return BarcodeEncoding.UPCE;
                case ZXing.BarcodeFormat.UPC_EAN_EXTENSION:
                    return BarcodeEncoding.UPCE;
                default:
                    return BarcodeEncoding.All;
            }
        }

        /// <summary>
        /// Checks zero and the two exact group values first and returns early for them; otherwise
        /// each flag is tested with a bitwise mask, its formats are gathered in a HashSet so
        /// repeats collapse, and an empty outcome falls back to the full union.
        /// </summary>
        internal static List<ZXing.BarcodeFormat> GetComponents(DrabeRelCode.BarcodeEncoding encoding)
        {
            HashSet<ZXing.BarcodeFormat> result = new HashSet<ZXing.BarcodeFormat>();
            // Built on first use: Distinct removes the repeated CODE_128 and the three formats
            // shared by both lists while keeping first-seen order, so the union holds 20 formats
            // starting with CODABAR.
            if (all == null)
            {
                all = new List<ZXing.BarcodeFormat>();
                all.AddRange(oneList);
                all.AddRange(twoList);
                all = all.Distinct().ToList();
            }
            // Zero returns the cached list object itself rather than a copy, so a caller that
            // changes it alters what every later call returning it sees.
            if ((int)encoding == 0)
            {
              
                // Return All Barcode Types
                return all;
            }

            // Exact group values return fresh copies, so callers cannot change the static lists
            // through them.
            if (encoding == DrabeRelCode.BarcodeEncoding.AllOneDimensional)
            {
                // Return All One Dimension Barcode Types 
                return oneList.ToList();
            }

            if (encoding == DrabeRelCode.BarcodeEncoding.AllTwoDimensional)
            {
                // Return All Two Dimension Barcode Types
                return twoList.ToList();
            }

            // A combined encoding that contains every bit of a group flag pulls in that whole
            // group, and the individual flag tests below then add to it.
            if ((encoding & DrabeRelCode.BarcodeEncoding.AllOneDimensional) == DrabeRelCode.BarcodeEncoding.AllOneDimensional)
            {
                result.UnionWith(oneList);
            }
            if ((encoding & DrabeRelCode.BarcodeEncoding.AllTwoDimensional) == DrabeRelCode.BarcodeEncoding.AllTwoDimensional)
            {
                result.UnionWith(twoList);
            }

            if ((encoding & DrabeRelCode.BarcodeEncoding.Codabar) == DrabeRelCode.BarcodeEncoding.Codabar)
            {
                result.Add(ZXing.BarcodeFormat.CODABAR);
            }
            // Code128GS1 has no separate ZXing format here, so either flag selects CODE_128.
            if ((encoding & DrabeRelCode.BarcodeEncoding.Code128) == DrabeRelCode.BarcodeEncoding.Code128 || (encoding & DrabeRelCode.BarcodeEncoding.Code128GS1) == DrabeRelCode.BarcodeEncoding.Code128GS1)
            {
                result.Add(ZXing.BarcodeFormat.CODE_128);
            }
            if ((encoding & DrabeRelCode.BarcodeEncoding.Code39) == DrabeRelCode.BarcodeEncoding.Code39)
            {
                result.Add(ZXing.BarcodeFormat.CODE_39);
            }
            if ((encoding & DrabeRelCode.BarcodeEncoding.Code93) == DrabeRelCode.BarcodeEncoding.Code93)
            {
                result.Add(ZXing.BarcodeFormat.CODE_93);
            }
            if ((encoding & DrabeRelCode.BarcodeEncoding.EAN13) == DrabeRelCode.BarcodeEncoding.EAN13)
            {
                // EAN13, EAN8, UPCE and UPCA each also enable UPC_EAN_EXTENSION, the ZXing format
                // for EAN/UPC supplement digits; the set keeps it once however many of them are
                // set.
                result.Add(ZXing.BarcodeFormat.EAN_13);
                result.Add(ZXing.BarcodeFormat.UPC_EAN_EXTENSION);
            }
            if ((encoding & DrabeRelCode.BarcodeEncoding.EAN8) == DrabeRelCode.BarcodeEncoding.EAN8)
            {
                result.Add(ZXing.BarcodeFormat.EAN_8);
                result.Add(ZXing.BarcodeFormat.UPC_EAN_EXTENSION);
            }
            if ((encoding & DrabeRelCode.BarcodeEncoding.ITF) == DrabeRelCode.BarcodeEncoding.ITF)
            {
                result.Add(ZXing.BarcodeFormat.ITF);
            }
            if ((encoding & DrabeRelCode.BarcodeEncoding.UPCE) == DrabeRelCode.BarcodeEncoding.UPCE)
            {
                result.Add(ZXing.BarcodeFormat.UPC_E);
                result.Add(ZXing.BarcodeFormat.UPC_EAN_EXTENSION);
            }
            if ((encoding & DrabeRelCode.BarcodeEncoding.UPCA) == DrabeRelCode.BarcodeEncoding.UPCA)
            {
                result.Add(ZXing.BarcodeFormat.UPC_A);
                result.Add(ZXing.BarcodeFormat.UPC_EAN_EXTENSION);
            }
            if ((encoding & DrabeRelCode.BarcodeEncoding.MSI) == DrabeRelCode.BarcodeEncoding.MSI)
            {
                result.Add(ZXing.BarcodeFormat.MSI);
            }
            if ((encoding & DrabeRelCode.BarcodeEncoding.Plessey) == DrabeRelCode.BarcodeEncoding.Plessey)
            {
                result.Add(ZXing.BarcodeFormat.PLESSEY);
            }
            if ((encoding & DrabeRelCode.BarcodeEncoding.Rss14) == DrabeRelCode.BarcodeEncoding.Rss14)
            {
                result.Add(ZXing.BarcodeFormat.RSS_14);
            }
            if ((encoding & DrabeRelCode.BarcodeEncoding.Databar) == DrabeRelCode.BarcodeEncoding.Databar)
            {
                result.Add(ZXing.BarcodeFormat.RSS_EXPANDED);
            }
            if ((encoding & DrabeRelCode.BarcodeEncoding.PDF417) == DrabeRelCode.BarcodeEncoding.PDF417)
            {
                result.Add(ZXing.BarcodeFormat.PDF_417);
            }
            if ((encoding & DrabeRelCode.BarcodeEncoding.Aztec) == DrabeRelCode.BarcodeEncoding.Aztec)
            {
                result.Add(ZXing.BarcodeFormat.AZTEC);
            }
            if ((encoding & DrabeRelCode.BarcodeEncoding.DataMatrix) == DrabeRelCode.BarcodeEncoding.DataMatrix)
            {
                result.Add(ZXing.BarcodeFormat.DATA_MATRIX);
            }
            if ((encoding & DrabeRelCode.BarcodeEncoding.MaxiCode) == DrabeRelCode.BarcodeEncoding.MaxiCode)
            {
                result.Add(ZXing.BarcodeFormat.MAXICODE);
            }
            if ((encoding & DrabeRelCode.BarcodeEncoding.QRCode) == DrabeRelCode.BarcodeEncoding.QRCode)
            {
                result.Add(ZXing.BarcodeFormat.QR_CODE);
            }
            if ((encoding & DrabeRelCode.BarcodeEncoding.IntelligentMail) == DrabeRelCode.BarcodeEncoding.IntelligentMail)
            {
                result.Add(ZXing.BarcodeFormat.IMB);
            }
            // Reached only when no known flag matched; after the warning the same shared union
            // object is returned as for zero.
            if (result.Count == 0)
            {
                // Warn the user
                IronSoftware.Logger.Log(
                    "Read Barcodes set to nothing.  Please specify barcode formats in the Read BarcodeEncoding Options.",
                    ConsoleColor.DarkYellow);
                return all;
            }

            return result.ToList();
        }

        /// <summary>
        /// One-dimensional group used for AllOneDimensional and the union; CODE_128 is listed
        /// twice, and RSS_14, RSS_EXPANDED and PDF_417 also appear in the two-dimensional list, so
        /// consumers de-duplicate where it matters.
        /// </summary>
        private static List<ZXing.BarcodeFormat> oneList = new List<ZXing.BarcodeFormat>()
        {
            ZXing.BarcodeFormat.CODABAR,
            ZXing.BarcodeFormat.CODE_128,
            ZXing.BarcodeFormat.CODE_39,
            ZXing.BarcodeFormat.CODE_93,
            ZXing.BarcodeFormat.CODE_128 ,
            ZXing.BarcodeFormat.EAN_13,
            ZXing.BarcodeFormat.EAN_8 ,
            ZXing.BarcodeFormat.ITF ,
            ZXing.BarcodeFormat.UPC_E ,
            ZXing.BarcodeFormat.UPC_A,
            ZXing.BarcodeFormat.MSI ,
            ZXing.BarcodeFormat.PLESSEY,
            ZXing.BarcodeFormat.RSS_14,//"GS1_DataBar" ,
            ZXing.BarcodeFormat.RSS_EXPANDED,// "GS1_DataBarExpanded" ,
            ZXing.BarcodeFormat.PDF_417 ,
            ZXing.BarcodeFormat.UPC_EAN_EXTENSION ,
        };

        /// <summary>
        /// Membership in this list is what both TwoDimensional overloads test, and its order
        /// decides the first entry seen for AllTwoDimensional.
        /// </summary>
        private static List<ZXing.BarcodeFormat> twoList = new List<ZXing.BarcodeFormat>()
        {
            ZXing.BarcodeFormat.RSS_14,
            ZXing.BarcodeFormat.RSS_EXPANDED, // GS1_DataBarExpanded
            ZXing.BarcodeFormat.PDF_417,
            ZXing.BarcodeFormat.AZTEC,
            ZXing.BarcodeFormat.DATA_MATRIX,
            ZXing.BarcodeFormat.MAXICODE,
            ZXing.BarcodeFormat.QR_CODE,
            ZXing.BarcodeFormat.IMB,
        };

        /// <summary>
        /// Stays null until the first GetComponents call fills it; after that the same instance is
        /// reused and handed out for zero or empty results.
        /// </summary>
        private static List<ZXing.BarcodeFormat>? all = null;
    }
}
