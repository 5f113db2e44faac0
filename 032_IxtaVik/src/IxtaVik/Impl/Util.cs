/*
 * Provides static helpers for the payment format: comma-decimal numbers, yyMMdd dates, fixed-width
 * fields filled through CONVERSION_TABLE, and check digits. calculateIBAN builds a "CH" IBAN from
 * an Account by feeding convertAlphaCharacters output into calculateIBANCheckDigit. The modulo 11
 * and table-driven routines take strings of decimal digits, and any other character makes
 * int.Parse throw FormatException.
 */
using System;
using System.Globalization;
using System.Text;
using Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DTA_LSV;
using Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DTA_LSV.Holder;
using Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DTA_LSV.Implementation.Parser;

namespace IxtaVik.Impl;

public class Util : Constants
{
    public static double parseDouble(String number)
    {
        NumberFormatInfo custNum = new NumberFormatInfo();
        // The comma is the decimal separator whatever the current culture, so "12,50" parses to
        // 12.5.
        custNum.NumberDecimalSeparator = ",";
        custNum.NumberGroupSeparator = "";

        return Double.Parse(number, custNum);
    }

    public static String formatDouble(double number, String pattern)
    {
        NumberFormatInfo custNum = new NumberFormatInfo();
        custNum.NumberDecimalSeparator = ",";
        custNum.NumberGroupSeparator = "";
        return number.ToString(pattern, custNum);
    }

    public static String formatDouble(double number)
    {
        // The pattern forces at least two integer digits and exactly two decimals, so 5.5 becomes
        // "05,50".
        return formatDouble(number, "#############00.00");
    }

    public static DateTime parseDate(String date)
    {
        CultureInfo df = new CultureInfo("en-US");
        return DateTime.ParseExact(date, "yyMMdd", df);
    }

    public static String formatDate(DateTime date)
    {
        return date.ToString("yyMMdd");
    }

    public static String getConvertedString(String source)
    {
        // A blank or empty source is returned unchanged, without going through the table.
        if (source.Trim().Equals(""))
        {
            return source;
        }

        String convertedString = "";

        // convert string
        char[] chArr = source.ToCharArray();
        for (int i = 0; i < chArr.Length; i++)
        {
            if (chArr[i] < 32 || chArr[i] > 255)
            {
                // Unlike StringWorker.next, out-of-range characters become spaces here instead of
                // raising an error.
                convertedString += " ";
            }
            else
            {
                convertedString += CONVERSION_TABLE[chArr[i] - 32];
            }
        }
        return convertedString;
    }

    public static String getFormattedField(String s, int fieldLength, char fillChar, bool leftalign = false)
    {
        String convertedString = s != null ? getConvertedString(s) : "";
        int len = convertedString.Length;
        StringBuilder intString = new StringBuilder();
        // Fill characters come first. The converted text is then appended for right alignment or
        // inserted in front for left alignment, so a converted length of 2 with fieldLength 5 gets
        // three fill characters.
        while (intString.Length < fieldLength - len)
        {
            intString.Append(fillChar);
        }

        if (leftalign)
        {
            intString.Insert(0, convertedString);
        }
        else
        {
            intString.Append(convertedString);
        }

        // Setting Length cuts an overlong result to fieldLength and keeps its first characters, so
        // an overlong right-aligned value loses its end.
        intString.Length = fieldLength;

        return intString.ToString();
    }

    public static String getSymbols(int length, char fillChar)
    {
        return getFormattedField("", length, fillChar, true);
    }

    public static bool isISOCountryCode(String code)
    {
        return true;
    }

    public static bool isISOCurrencyCode(String code)
    {
        return true;
    }

    public static bool isIBAN(String accountNumber)
    {
        // Only the trimmed length is tested: more than 16 characters counts as an IBAN.
        return (accountNumber.Trim().Length > 16) ? true : false;
    }

    public static String calculateIBAN(Account account)
    {
        StringBuilder bankAndAccountNumber = new StringBuilder();
        // The check input is the clearing number (5 digits), then the account number (12 digits),
        // then "CH00". Letters become 12 and 17, and the result is "CH", two check digits,
        // clearing and account: 21 characters in all.
        bankAndAccountNumber.Append(getFormattedField(account.ClearingNumber, 5, '0', false));
        bankAndAccountNumber.Append(getFormattedField(account.AccountNumber, 12, '0', false));
        bankAndAccountNumber.Append("CH");
        bankAndAccountNumber.Append("00");
        String IBANCheckDigit = calculateIBANCheckDigit(convertAlphaCharacters(bankAndAccountNumber.ToString()));
        StringBuilder IBAN = new StringBuilder();
        IBAN.Append("CH");
        IBAN.Append(getFormattedField(IBANCheckDigit, 2, '0', false));
        IBAN.Append(getFormattedField(account.ClearingNumber, 5, '0', false));
        IBAN.Append(getFormattedField(account.AccountNumber, 12, '0', false));

        return IBAN.ToString();
    }

    public static String convertAlphaCharacters(String source)
    {
        int AFormat = 10;
        StringBuilder returnString = new StringBuilder();
        char[] chArr = source.ToCharArray();
        for (int i = 0; i < chArr.Length; i++)
        {
            int isAlpha = "ABCDEFGHIJKLMNOPQRSTUVWXYZ".IndexOf(chArr[i]);
            // Letters A to Z become 10 to 35. Every other character, lowercase included, is kept
            // as it is.
            returnString.Append((isAlpha != -1) ? ((isAlpha + AFormat) + "") : chArr[i] + "");
        }
        return returnString.ToString();
    }

    public static String calculateIBANCheckDigit(String accountString)
    {
        int accountLen = accountString.Length;
        int beginIndex = 0, calcLength = 0;
        String teiler = "", tempVar = "";
        String retVal = null;
        while (retVal == null)
        {
            // The number is reduced modulo 97 in pieces of at most nine digits, with each
            // remainder prefixed to the next digits. For "123456789012", 123456789 mod 97 is 39,
            // then "39012" mod 97 is 18, and 98 - 18 gives "80".
            calcLength = 9 - tempVar.Length;
            if (beginIndex + calcLength < accountLen)
            {
                teiler = tempVar + accountString.Substring(beginIndex, ((beginIndex + calcLength) - (beginIndex)));
            }
            else
            {
                calcLength = accountLen - beginIndex;
                teiler = tempVar + accountString.Substring(beginIndex, (accountLen - (beginIndex)));
            }
            decimal quotient = decimal.Parse(teiler), teiler2 = decimal.Parse("97");
            tempVar = (quotient % teiler2) + "";
            beginIndex += calcLength;
            if (beginIndex == accountLen)
            {
                // The result is not padded, so a remainder above 88 gives a single digit, which
                // calculateIBAN pads to two.
                retVal = decimal.Subtract(decimal.Parse("98"), decimal.Parse(tempVar)) + "";
            }
        }
        return retVal;
    }

    public static String calculateCheckDigitModulo11(String source)
    {
        char[] source_arr = source.ToCharArray();
        int[] asTemp = new int[source_arr.Length];
        for (int i = 0; i < source_arr.Length; i++)
        {
            asTemp[i] = int.Parse(source_arr[i] + "");
        }

        int iLengthDigitBlock = 4;
        int iSumDigitBlock = 0;
        for (int i = 0; i < asTemp.Length; i++)
        {
            // Weights run 4, 3, 2, 7, 6, 5, 4, 3, 2, 7 and onward from the leftmost digit.
            iSumDigitBlock += (asTemp[i] * iLengthDigitBlock);
            iLengthDigitBlock--;
            if (iLengthDigitBlock < 2)
            {
                iLengthDigitBlock = 7;
            }
        }

        decimal iRest = decimal.Parse(iSumDigitBlock + ""), iModulo = decimal.Parse("11"), iCheckDigit = iRest % iModulo;

        // Returns 11 minus the weighted sum mod 11, so the text ranges from "1" to "11". For "12",
        // 1*4 + 2*3 = 10, which gives "1".
        return decimal.Subtract(iModulo, iCheckDigit) + "";
    }

    public static String calculateCheckDigitModulo10Recursive(String source)
    {
        char[] sourceArr = source.ToCharArray();
        int[] workArr = new int[sourceArr.Length];
        for (int i = 0; i < sourceArr.Length; i++)
        {
            workArr[i] = int.Parse(sourceArr[i] + "");
        }

        int[][] VZA =
        {
            new int[]{0,9,4,6,8,2,7,1,3,5},
            new int[]{9,4,6,8,2,7,1,3,5,0},
            new int[]{4,6,8,2,7,1,3,5,0,9},
            new int[]{6,8,2,7,1,3,5,0,9,4},
            new int[]{8,2,7,1,3,5,0,9,4,6},
            new int[]{2,7,1,3,5,0,9,4,6,8},
            new int[]{7,1,3,5,0,9,4,6,8,2},
            new int[]{1,3,5,0,9,4,6,8,2,7},
            new int[]{3,5,0,9,4,6,8,2,7,1},
            new int[]{5,0,9,4,6,8,2,7,1,3}
        };
        int[] korArr =
        {
            0,9,8,7,6,5,4,3,2,1
        };
        int k = 0;
        for (int i = 0; i < workArr.Length; i++)
        {
            // Each digit moves the state k to VZA[k][digit], starting from 0, and the result is
            // korArr[k]. For "1", k becomes 9 and "1" is returned.
            k = VZA[k][workArr[i]];
        }
        return new StringBuilder(korArr[k] + "").ToString();
    }
}
