/*
 * Validates Value and the current encodingOptions against per-encoding tables
 * (numericOnlyEncodings, maximumLengths, checkDigitEncodings, fixedLengths), reshapes
 * encodingOptions.Data by padding, prefixing, trimming or wrapping it, and then hands off to
 * EncodeQrCode for QrEncodingOptions or to EncodeBarcode for any other options. The order matters:
 * the raw Value is length-checked first, the check-digit and fixed-length steps then rewrite Data,
 * and a second length check runs on the rewritten Data before the later per-encoding tweaks.
 * Errors raised by the encoders are caught and rewrapped with a message naming the encoding.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Iron.BarCode.Extensions;
using DrabeRelCode.Exceptions;

namespace DrabeRelCode
{
    public partial class GeneratedBarcode
    {
        /// <summary>
        /// Runs the pre-encoding checks in a fixed order, then encodes. Every failure leaves as an
        /// DrabeRelCode encoding exception, and the lengths checked and padded are mostly of
        /// encodingOptions.Data, not Value.
        /// </summary>
        internal void ValidateAndEncode()
        {
            // This check must come first: later steps index into Value and call Last on it, and
            // both fail on an empty string.
            if (string.IsNullOrEmpty(Value))
            {
                throw new DrabeRelCodeEncodingException(EncodedStrings.Get(40674));
            }

            // The digit test runs on the trimmed Value, so surrounding whitespace passes here,
            // while the length checks below still count the untrimmed Value.
            if (numericOnlyEncodings.Contains(encodingOptions.BarcodeEncoding))
            {
                char[] charArray = Value.Trim().ToCharArray();
                // char.IsDigit accepts any Unicode decimal digit, so non-ASCII digits pass this
                // test as well as 0 to 9.
                if (!charArray.All<char>((Func<char, bool>)(character => char.IsDigit(character))))
                {
                    throw new DrabeRelCodeFormatOnlyAcceptsNumericValuesEncodingException(EncodedStrings.Get(40587) + encodingOptions.BarcodeEncoding.ToString() + EncodedStrings.Get(40602));
                }
            }

            // Only encodings with an entry in maximumLengths are limited here, and any other
            // encoding passes at any length. This check compares Value, and a second check after
            // the padding and prefix steps compares Data.
            if (maximumLengths.ContainsKey(encodingOptions.BarcodeEncoding) && Value.Length > maximumLengths[encodingOptions.BarcodeEncoding])
            {
                string message = EncodedStrings.Get(40820) + encodingOptions.BarcodeEncoding.ToString() + EncodedStrings.Get(40769)
                    + EncodedStrings.Get(40784) + encodingOptions.BarcodeEncoding.ToString() + EncodedStrings.Get(40736)
                    + maximumLengths[encodingOptions.BarcodeEncoding].ToString() + EncodedStrings.Get(40707)
                    + EncodedStrings.Get(40705) + Value.Length.ToString() + EncodedStrings.Get(40933) + Value + EncodedStrings.Get(40905);
                throw new DrabeRelCodeContentTooLongEncodingException(message);
            }

            // For check-digit encodings the expected payload length is the table maximum minus one
            // step. The leading-digit encoding loses a second step, so with maximum M and step k
            // it expects M−2k characters instead of M−k.
            if (checkDigitEncodings.Contains(encodingOptions.BarcodeEncoding))
            {
                // hasLeadingDigit is true for exactly one encoding, the one whose enum value
                // equals that table number.
                bool hasLeadingDigit = (int)encodingOptions.BarcodeEncoding == EncodedNumbers.Get(12);
                int expectedLength = maximumLengths[encodingOptions.BarcodeEncoding] - EncodedNumbers.Get(2);
                if (hasLeadingDigit)
                {
                    expectedLength -= EncodedNumbers.Get(2);
                }
                // specifiedLength keeps the expected length before a matching check digit can
                // raise it, so the error messages report the length without the check digit.
                int specifiedLength = expectedLength;
                // Padding starts from Value rather than Data, and the result replaces Data once
                // every check passes.
                string paddedValue = Value;
                if (paddedValue.Length < expectedLength)
                {
                    // Short input is padded to the fixedLengths entry, not to expectedLength, so
                    // every check-digit encoding needs an entry in fixedLengths whenever this
                    // branch runs.
                    paddedValue = paddedValue.PadLeft(fixedLengths[encodingOptions.BarcodeEncoding], (char)EncodedNumbers.Get(73));
                }
                // For the leading-digit encoding, an over-long value that begins with the pad
                // character has its leading characters cut off, so zero-padded input can still
                // fit.
                if (hasLeadingDigit && paddedValue.Length > expectedLength && paddedValue.First<char>() == EncodedNumbers.Get(73))
                {
                    paddedValue = paddedValue.Substring(EncodedNumbers.Get(2));
                }
                // When the value is still longer than expected, its last character is treated as a
                // possible check digit. The digit is computed over the substring taken from the
                // table offsets, and a match allows one extra step of length.
                if (paddedValue.Length > expectedLength)
                {
                    int? checkDigitResult = CalculateCheckDigit(paddedValue.Substring(EncodedNumbers.Get(1), paddedValue.Length - EncodedNumbers.Get(2)));
                    int checkDigit = checkDigitResult.Value;
                    if (paddedValue.Last<char>().ToString().ToString() == checkDigit.ToString())
                    {
                        expectedLength += EncodedNumbers.Get(2);
                    }
                }
                // Anything still too long here has either excess content or a wrong check digit.
                // Which message is built depends on whether Data is exactly the maximum length.
                if (paddedValue.Length > expectedLength)
                {
                    string versionNote = hasLeadingDigit ? EncodedStrings.Get(40909) : "";
                    string lengthNote = hasLeadingDigit ? EncodedStrings.Get(40895) : "";

                    // This compares encodingOptions.Data, not paddedValue. A Data length that
                    // differs from the maximum is reported as content that is too long.
                    if (encodingOptions.Data.Length != maximumLengths[encodingOptions.BarcodeEncoding])
                    {
                        string systemNote = hasLeadingDigit ? EncodedStrings.Get(39182) : "";
                        string digitNote = hasLeadingDigit ? EncodedStrings.Get(40909) : "";
                        string tooLongMessage = EncodedStrings.Get(40820)
                            + encodingOptions.BarcodeEncoding.ToString() + EncodedStrings.Get(40769)
                            + EncodedStrings.Get(39321) + maximumLengths[encodingOptions.BarcodeEncoding].ToString()
                            + EncodedStrings.Get(40707) + EncodedStrings.Get(39319)
                            + encodingOptions.Data.Length.ToString() + EncodedStrings.Get(40707)
                            + EncodedStrings.Get(39349) + encodingOptions.Data
                            + EncodedStrings.Get(39013) + EncodedStrings.Get(39539)
                            + EncodedStrings.Get(39027) + specifiedLength.ToString()
                            + encodingOptions.BarcodeEncoding.ToString() + EncodedStrings.Get(40707)
                            + EncodedStrings.Get(38940) + encodingOptions.BarcodeEncoding.ToString()
                            + systemNote + EncodedStrings.Get(39185)
                            + digitNote + EncodedStrings.Get(39374)
                            + EncodedStrings.Get(40905);
                        throw new DrabeRelCodeContentTooLongEncodingException(tooLongMessage);
                    }

                    // When Data has exactly the maximum length, the length is right, so the
                    // message goes on to explain the format, including the specifiedLength figure.
                    string str = EncodedStrings.Get(38924) + encodingOptions.BarcodeEncoding.ToString()
                        + EncodedStrings.Get(38978) + lengthNote
                        + EncodedStrings.Get(39008) + versionNote
                        + EncodedStrings.Get(39013) + specifiedLength.ToString()
                        + EncodedStrings.Get(39027) + encodingOptions.BarcodeEncoding.ToString()
                        + EncodedStrings.Get(38954) + EncodedStrings.Get(38940)
                        + EncodedStrings.Get(40820) + EncodedStrings.Get(40834);

                    // For the leading-digit encoding, a note is added when Data does not begin
                    // with the pad character.
                    if (hasLeadingDigit && encodingOptions.Data.First<char>() != EncodedNumbers.Get(73))
                    {
                        str = str + EncodedStrings.Get(39162) + encodingOptions.BarcodeEncoding.ToString() + EncodedStrings.Get(39118);
                    }

                    // The check digit is recomputed from Data itself, and when it differs from
                    // Data's last character the message states both the expected and the actual
                    // digit.
                    int expectedCheckDigit = CalculateCheckDigit(encodingOptions.Data.Substring(EncodedNumbers.Get(1), encodingOptions.Data.Length - EncodedNumbers.Get(2))).Value;
                    if (encodingOptions.Data.Last<char>().ToString() != expectedCheckDigit.ToString())
                    {
                        str = str + EncodedStrings.Get(39135) + encodingOptions.BarcodeEncoding.ToString() + EncodedStrings.Get(39074)
                            + EncodedStrings.Get(39051) + expectedCheckDigit.ToString() + EncodedStrings.Get(39063)
                            + encodingOptions.Data.Last<char>().ToString() + EncodedStrings.Get(39266) + EncodedStrings.Get(39271);
                    }
                    // This path throws the base encoding exception type, not the content-too-long
                    // type.
                    throw new DrabeRelCodeEncodingException(str);
                }
                // Data is overwritten with the padded or trimmed value, so any earlier content of
                // Data is discarded.
                encodingOptions.Data = paddedValue;
            }
            else if (fixedLengths.ContainsKey(encodingOptions.BarcodeEncoding))
            {
                // This branch covers fixed-length encodings that have no check digit. A short Data
                // is padded in place. When Data is null or already long enough, a short Value is
                // padded instead and only EncodedData is set, so Data stays as it was.
                if (encodingOptions.Data != null && encodingOptions.Data.Length < fixedLengths[encodingOptions.BarcodeEncoding])
                {
                    encodingOptions.Data = encodingOptions.Data.PadLeft(fixedLengths[encodingOptions.BarcodeEncoding], (char)EncodedNumbers.Get(73));
                }
                else if (Value != null && Value.Length < fixedLengths[encodingOptions.BarcodeEncoding])
                {
                    string paddedData = Value.PadLeft(fixedLengths[encodingOptions.BarcodeEncoding], (char)EncodedNumbers.Get(73));
                    encodingOptions.EncodedData = ConvertToEncodedData(paddedData);
                }
            }

            // For one encoding, Data gets a fixed prefix when Value's length modulo one table
            // number equals another. The test uses Value, so earlier changes to Data do not affect
            // it.
            if ((int)encodingOptions.BarcodeEncoding == EncodedNumbers.Get(57) && Value.Length % EncodedNumbers.Get(0) == EncodedNumbers.Get(2))
            {
                encodingOptions.Data = EncodedStrings.Get(39517) + encodingOptions.Data;
            }

            // This second maximum-length check catches growth from the padding and prefix steps
            // above, and it reports Data rather than Value.
            if (maximumLengths.ContainsKey(encodingOptions.BarcodeEncoding) && encodingOptions.Data.Length > maximumLengths[encodingOptions.BarcodeEncoding])
            {
                string message = EncodedStrings.Get(40820) + encodingOptions.BarcodeEncoding.ToString() + EncodedStrings.Get(40769)
                    + EncodedStrings.Get(40784) + encodingOptions.BarcodeEncoding.ToString() + EncodedStrings.Get(40736)
                    + maximumLengths[encodingOptions.BarcodeEncoding].ToString() + EncodedStrings.Get(40707)
                    + EncodedStrings.Get(39507) + encodingOptions.Data.Length.ToString() + EncodedStrings.Get(40933)
                    + encodingOptions.Data + EncodedStrings.Get(40905);
                throw new DrabeRelCodeContentTooLongEncodingException(message);
            }

            // For one encoding, when Value has one specific length, the trailing characters of
            // Data are removed. This runs after the length check, so the trimmed form is never the
            // one checked.
            if ((int)encodingOptions.BarcodeEncoding == EncodedNumbers.Get(15) && Value.Length == EncodedNumbers.Get(20))
            {
                encodingOptions.Data = encodingOptions.Data.Remove(encodingOptions.Data.Length - EncodedNumbers.Get(2));
            }

            // For this encoding, Data is wrapped in a fixed string at the front and at the end
            // unless the matching character of Value is already in the allowed set. Both tests
            // read Value, not the already-modified Data.
            if ((int)encodingOptions.BarcodeEncoding == EncodedNumbers.Get(0))
            {
                if (!EncodedStrings.Get(39436).Contains(Value[EncodedNumbers.Get(1)]))
                {
                    encodingOptions.Data = EncodedStrings.Get(39425) + encodingOptions.Data;
                }
                if (!EncodedStrings.Get(39436).Contains(Value.Last<char>()))
                {
                    encodingOptions.Data = encodingOptions.Data + EncodedStrings.Get(39425);
                }
            }

            if ((int)encodingOptions.BarcodeEncoding == EncodedNumbers.Get(79))
            {
                // PrepareFormatData runs after every Data adjustment above and just before
                // encoding.
                PrepareFormatData();
            }

            // The QR option checks below throw inside this try. Their exceptions leave unchanged
            // only if they are HandledEncodingException instances, and any other exception is
            // rewrapped by the catch.
            try
            {
                // Options that are not QrEncodingOptions skip all QR checks and go to
                // EncodeBarcode.
                QrEncodingOptions qrOptions = encodingOptions as QrEncodingOptions;
                if (qrOptions != null)
                {
                    if ((int)encodingOptions.BarcodeEncoding == EncodedNumbers.Get(7))
                    {
                        // Version is a nullable int, and a lifted comparison with null is false,
                        // so a null Version passes this range check.
                        if (qrOptions.Version < EncodedNumbers.Get(1) || qrOptions.Version > EncodedNumbers.Get(8))
                        {
                            string message = EncodedStrings.Get(39431) + qrOptions.Version + EncodedStrings.Get(39443);
                            throw new DrabeRelCodeEncodingException(message);
                        }
                    }
                    else if ((int)encodingOptions.BarcodeEncoding == EncodedNumbers.Get(50))
                    {
                        if (qrOptions.Version < EncodedNumbers.Get(1) || qrOptions.Version > EncodedNumbers.Get(4))
                        {
                            string message = EncodedStrings.Get(39431) + qrOptions.Version + EncodedStrings.Get(39678);
                            throw new DrabeRelCodeEncodingException(message);
                        }

                        char[] firstAllowedCharacters = EncodedStrings.Get(39642).ToCharArray();
                        char[] secondAllowedCharacters = EncodedStrings.Get(39633).ToCharArray();
                        // GetValueOrDefault turns a null Version into 0, so the two
                        // version-specific character-set rules apply only to the matching explicit
                        // versions.
                        if (qrOptions.Version.GetValueOrDefault() == EncodedNumbers.Get(2) && Value.Any<char>(character => !firstAllowedCharacters.Contains(character)))
                        {
                            throw new DrabeRelCodeEncodingException(EncodedStrings.Get(39555));
                        }
                        if (qrOptions.Version.GetValueOrDefault() == EncodedNumbers.Get(0) && Value.Any<char>(character => !secondAllowedCharacters.Contains(character)))
                        {
                            throw new DrabeRelCodeEncodingException(EncodedStrings.Get(39804));
                        }
                        // For this encoding one error-correction level is rejected whatever the
                        // version.
                        if ((int)qrOptions.ErrorCorrection == EncodedNumbers.Get(4))
                        {
                            throw new DrabeRelCodeEncodingException(Enum.GetName(typeof(QRCodeWriter.QrErrorCorrectionLevel), qrOptions.ErrorCorrection) + EncodedStrings.Get(39678));
                        }
                        // Some level and version pairs are rejected. In the second clause a null
                        // Version makes the less-than test false, so that clause cannot fire
                        // without a version.
                        if (((int)qrOptions.ErrorCorrection == EncodedNumbers.Get(0) && qrOptions.Version.GetValueOrDefault() == EncodedNumbers.Get(2))
                            || ((int)qrOptions.ErrorCorrection == EncodedNumbers.Get(3) && qrOptions.Version < EncodedNumbers.Get(4)))
                        {
                            string message = EncodedStrings.Get(40587) + Enum.GetName(typeof(QRCodeWriter.QrErrorCorrectionLevel), qrOptions.ErrorCorrection)
                                + EncodedStrings.Get(39684) + qrOptions.Version + EncodedStrings.Get(39930);
                            throw new DrabeRelCodeEncodingException(message);
                        }

                        string numeric = EncodedStrings.Get(39891);
                        string alphanumeric = EncodedStrings.Get(39851);
                        // The capacity table is rebuilt on each call and keyed by
                        // (error-correction level, version, data mode). A combination with no
                        // entry has no capacity limit. One entry reads its limit through the
                        // qrCapacityIndex field instead of a constant index.
                        var capacities = new Dictionary<(QRCodeWriter.QrErrorCorrectionLevel, int, string), int>
                        {
                            { ((QRCodeWriter.QrErrorCorrectionLevel)EncodedNumbers.Get(2), EncodedNumbers.Get(2), numeric), EncodedNumbers.Get(5) },
                            { ((QRCodeWriter.QrErrorCorrectionLevel)EncodedNumbers.Get(2), EncodedNumbers.Get(0), numeric), EncodedNumbers.Get(80) },
                            { ((QRCodeWriter.QrErrorCorrectionLevel)EncodedNumbers.Get(2), EncodedNumbers.Get(0), alphanumeric), EncodedNumbers.Get(81) },
                            { ((QRCodeWriter.QrErrorCorrectionLevel)EncodedNumbers.Get(0), EncodedNumbers.Get(0), numeric), EncodedNumbers.Get(20) },
                            { ((QRCodeWriter.QrErrorCorrectionLevel)EncodedNumbers.Get(0), EncodedNumbers.Get(0), alphanumeric), EncodedNumbers.Get(5) },
                            { ((QRCodeWriter.QrErrorCorrectionLevel)EncodedNumbers.Get(2), EncodedNumbers.Get(3), numeric), EncodedNumbers.Get(82) },
                            { ((QRCodeWriter.QrErrorCorrectionLevel)EncodedNumbers.Get(2), EncodedNumbers.Get(3), alphanumeric), EncodedNumbers.Get(77) },
                            { ((QRCodeWriter.QrErrorCorrectionLevel)EncodedNumbers.Get(0), EncodedNumbers.Get(3), numeric), EncodedNumbers.Get(83) },
                            { ((QRCodeWriter.QrErrorCorrectionLevel)EncodedNumbers.Get(0), EncodedNumbers.Get(3), alphanumeric), EncodedNumbers.Get(55) },
                            { ((QRCodeWriter.QrErrorCorrectionLevel)EncodedNumbers.Get(2), EncodedNumbers.Get(4), numeric), EncodedNumbers.Get(66) },
                            { ((QRCodeWriter.QrErrorCorrectionLevel)EncodedNumbers.Get(2), EncodedNumbers.Get(4), alphanumeric), EncodedNumbers.Get(84) },
                            { ((QRCodeWriter.QrErrorCorrectionLevel)EncodedNumbers.Get(0), EncodedNumbers.Get(4), numeric), EncodedNumbers.Get(qrCapacityIndex) },
                            { ((QRCodeWriter.QrErrorCorrectionLevel)EncodedNumbers.Get(0), EncodedNumbers.Get(4), alphanumeric), EncodedNumbers.Get(83) },
                            { ((QRCodeWriter.QrErrorCorrectionLevel)EncodedNumbers.Get(3), EncodedNumbers.Get(4), numeric), EncodedNumbers.Get(85) },
                            { ((QRCodeWriter.QrErrorCorrectionLevel)EncodedNumbers.Get(3), EncodedNumbers.Get(4), alphanumeric), EncodedNumbers.Get(77) }
                        };

                        // The capacity check runs only for explicit versions above the table
                        // threshold.
                        if (qrOptions.Version.HasValue && qrOptions.Version > EncodedNumbers.Get(1))
                        {
                            // Any non-digit character sends the whole Value to the alphanumeric
                            // column, so mixed input is measured against the alphanumeric limit.
                            string dataMode = Value.All<char>(char.IsDigit) ? numeric : alphanumeric;
                            var capacityKey = (qrOptions.ErrorCorrection, qrOptions.Version.Value, dataMode);
                            if (capacities.ContainsKey(capacityKey) && Value.Length > capacities[capacityKey])
                            {
                                string message = EncodedStrings.Get(39808) + dataMode + EncodedStrings.Get(37975)
                                    + capacities[capacityKey] + EncodedStrings.Get(37895)
                                    + Value.Length + EncodedStrings.Get(38113);
                                throw new DrabeRelCodeEncodingException(message);
                            }
                        }
                    }
                    else if ((int)encodingOptions.BarcodeEncoding == EncodedNumbers.Get(51))
                    {
                        // For this encoding two error-correction levels are rejected outright, and
                        // the version must fall inside its own wider range.
                        if ((int)qrOptions.ErrorCorrection == EncodedNumbers.Get(2) || (int)qrOptions.ErrorCorrection == EncodedNumbers.Get(3))
                        {
                            throw new DrabeRelCodeEncodingException(Enum.GetName(typeof(QRCodeWriter.QrErrorCorrectionLevel), qrOptions.ErrorCorrection) + EncodedStrings.Get(38142));
                        }
                        if (qrOptions.Version < EncodedNumbers.Get(1) || qrOptions.Version > EncodedNumbers.Get(31))
                        {
                            string message = EncodedStrings.Get(39431) + qrOptions.Version + EncodedStrings.Get(38142);
                            throw new DrabeRelCodeEncodingException(message);
                        }
                    }
                    // Every QrEncodingOptions instance reaches EncodeQrCode, including encodings
                    // outside the three checked above.
                    EncodeQrCode(qrOptions);
                }
                else
                {
                    EncodeBarcode(encodingOptions);
                }
            }
            catch (Exception ex)
            {
                if (ex is HandledEncodingException)
                {
                    // A bare throw rethrows the exception with its stack trace, so exceptions
                    // already shaped for callers pass through without a second wrapper.
                    throw;
                }
                string str1 = "";
                // For one encoding, a failure whose message contains a known fragment is replaced
                // by a message built around Data, and the encoder's own text is dropped.
                if (ex.Message.Contains(EncodedStrings.Get(38033)) && (int)encodingOptions.BarcodeEncoding == EncodedNumbers.Get(20))
                {
                    string message = EncodedStrings.Get(38253) + EncodedStrings.Get(38150) + encodingOptions.Data
                        + EncodedStrings.Get(38275) + EncodedStrings.Get(38276) + EncodedStrings.Get(38480);
                    throw new DrabeRelCodeEncodingException(message);
                }

                // The message prefix depends on whether the encoder's message contains a known
                // fragment.
                string output1 = ex.Message.Contains(EncodedStrings.Get(38606))
                    ? EncodedStrings.Get(40820) + encodingOptions.BarcodeEncoding.ToString() + EncodedStrings.Get(40707)
                    : EncodedStrings.Get(38593) + encodingOptions.BarcodeEncoding.ToString() + EncodedStrings.Get(38576);
                // When the message contains another fragment, a hint is appended. For encodings
                // with a maximum length, the hint adds OriginalData and its length rather than the
                // rewritten Data.
                if (ex.Message.Contains(EncodedStrings.Get(38552)))
                {
                    str1 = str1 + Environment.NewLine + Environment.NewLine;
                    str1 = str1 + EncodedStrings.Get(38775) + encodingOptions.BarcodeEncoding.ToString() + EncodedStrings.Get(38793);
                    if (maximumLengths.ContainsKey(encodingOptions.BarcodeEncoding))
                    {
                        str1 = str1 + Environment.NewLine + Environment.NewLine;
                        str1 = str1 + EncodedStrings.Get(38814) + encodingOptions.BarcodeEncoding.ToString() + EncodedStrings.Get(36974)
                            + maximumLengths[encodingOptions.BarcodeEncoding].ToString()
                            + EncodedStrings.Get(36963) + EncodedStrings.Get(36967)
                            + encodingOptions.OriginalData.Length + EncodedStrings.Get(36941)
                            + encodingOptions.OriginalData + EncodedStrings.Get(36953);
                    }
                }
                // Wraps the failure in DrabeRelCodeEncodingException. Only the message text is
                // kept, since the original exception is not passed as the inner exception.
                throw new DrabeRelCodeEncodingException(output1 + ex.Message + str1);
            }
        }
    }
}
