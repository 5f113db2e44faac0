/*
 * Splits a string into tokens separated by a separator character, with optional quoting, for
 * callers that read one field after another. A constructor sets the text, quote and separator and
 * skips leading whitespace. Each MoveNext then scans one token, records its start and length, and
 * calls SkipSeparator to step over whitespace and separators so position rests on the next token.
 * GetToken or ReadToken returns the recorded span, and EnsureEnd checks that the whole text was
 * consumed. Counts and steps come from ConstantTable entries rather than literals.
 */
using System;
using System.Globalization;

namespace DrabeRelCode.Extensions;

internal sealed class FieldReader
{
    private char separator;

    private int position;

    private int tokenStart;

    private int tokenLength;

    private bool separatorFound;

    private char quote;

    private string text;

    private int length;

    public bool SeparatorFound => separatorFound;

    public FieldReader(string value, IFormatProvider provider)
    {
        char listSeparator = GetListSeparator(provider);
        // The quote character is table entry 155; the separator comes from the format provider.
        Initialize(value, (char)ConstantTable.GetInt32(155), listSeparator);
    }

    public FieldReader(string value, char quoteChar, char separatorChar)
    {
        Initialize(value, quoteChar, separatorChar);
    }

    private void Initialize(string value, char quoteChar, char separatorChar)
    {
        text = value;
        // A null value takes its length from table entry 3 rather than throwing.
        length = value?.Length ?? ConstantTable.GetInt32(3);
        separator = separatorChar;
        quote = quoteChar;
        tokenStart = -1;
        // position still holds its default of 0 here, so this only skips whitespace at the start
        // of the text.
        while (position < length && char.IsWhiteSpace(text, position))
        {
            position += ConstantTable.GetInt32(2);
        }
    }

    private void SkipSeparator(char separatorChar)
    {
        if (position >= length)
        {
            return;
        }

        char c = text[position];
        // Anything other than the separator or whitespace directly after a token is rejected.
        if (c != separatorChar && !char.IsWhiteSpace(c))
        {
            throw new InvalidOperationException(kytdko.bpqyoa("뮩뙉뼐뾂룽뵨뤬뜸뾼뵘뱠뀚눌뎡눑뺮뀵뎝눛뤏", 62840));
        }

        // num counts separators crossed; once it exceeds table entry 2, the input has repeated
        // separators and an exception is thrown.
        int num = ConstantTable.GetInt32(3);
        while (position < length)
        {
            char c2 = text[position];
            if (c2 == separatorChar)
            {
                separatorFound = ConstantTable.GetInt32(2) != 0;
                num += ConstantTable.GetInt32(2);
                position += ConstantTable.GetInt32(2);
                if (num > ConstantTable.GetInt32(2))
                {
                    throw new InvalidOperationException(kytdko.bpqyoa("뮩뙉뼐뾂룽뵨뤬뜸뾼뵘뱠뀚눌뎡눑뺮뀵뎝눛뤏", 61830));
                }

                continue;
            }

            if (!char.IsWhiteSpace(c2))
            {
                break;
            }

            position += ConstantTable.GetInt32(2);
        }

        // A separator followed only by whitespace up to the end of the text is also rejected.
        if (num > ConstantTable.GetInt32(3) && position >= length)
        {
            throw new InvalidOperationException(kytdko.bpqyoa("뮩뙉뼐뾂룽뵨뤬뜸뾼뵘뱠뀚눌뎡눑뺮뀵뎝눛뤏", 61830));
        }
    }

    public string GetToken()
    {
        // MoveNext sets tokenStart to -1 before scanning, so this compares it with table entry 3
        // to decide whether a token is current.
        return (tokenStart >= ConstantTable.GetInt32(3)) ? text.Substring(tokenStart, tokenLength) : null;
    }

    public static char GetListSeparator(IFormatProvider provider)
    {
        char c = (char)ConstantTable.GetInt32(120);
        NumberFormatInfo instance = NumberFormatInfo.GetInstance(provider);
        // Uses table entry 120 as the separator unless the culture's decimal separator starts with
        // that same character. In that case table entry 183 is used, so the two cannot clash.
        if (instance.NumberDecimalSeparator.Length > ConstantTable.GetInt32(3) && c == instance.NumberDecimalSeparator[ConstantTable.GetInt32(3)])
        {
            c = (char)ConstantTable.GetInt32(183);
        }

        return c;
    }

    public void EnsureEnd()
    {
        if (position != length)
        {
            throw new InvalidOperationException(kytdko.bpqyoa("뮩뙉뼐뾂룽뵨뤬뜸뾼뵘뱠뀚눌뎡눑뺮뀵뎝눛뤏", 61856));
        }
    }

    public bool MoveNext()
    {
        return MoveNext(ConstantTable.GetInt32(3) != 0);
    }

    public bool MoveNext(bool ignoreQuotes)
    {
        return MoveNext(ignoreQuotes, separator);
    }

    public bool MoveNext(bool ignoreQuotes, char separatorChar)
    {
        tokenStart = -1;
        // Both flags are reset first, so a call that finds no token leaves GetToken and
        // SeparatorFound describing nothing stale.
        separatorFound = ConstantTable.GetInt32(3) != 0;
        if (position >= length)
        {
            return ConstantTable.GetInt32(3) != 0;
        }

        char c = text[position];
        int num = ConstantTable.GetInt32(3);
        // With quotes honoured, an opening quote raises the quote count and is skipped, so the
        // token starts after it.
        if (!ignoreQuotes && c == quote)
        {
            num += ConstantTable.GetInt32(2);
            position += ConstantTable.GetInt32(2);
        }

        int num2 = position;
        int num3 = ConstantTable.GetInt32(3);
        for (; position < length; position += ConstantTable.GetInt32(2), num3 += ConstantTable.GetInt32(2))
        {
            c = text[position];
            // Outside quotes, whitespace or the separator ends the token; separatorFound records
            // which one it was.
            if (num <= ConstantTable.GetInt32(3))
            {
                if (char.IsWhiteSpace(c) || c == separatorChar)
                {
                    if (c == separatorChar)
                    {
                        separatorFound = ConstantTable.GetInt32(2) != 0;
                    }

                    break;
                }

                continue;
            }

            if (c != quote)
            {
                continue;
            }

            num -= ConstantTable.GetInt32(2);
            // The closing quote is stepped over but not counted in num3, because break skips the
            // loop's increment.
            if (num == 0)
            {
                position += ConstantTable.GetInt32(2);
                break;
            }
        }

        // Reaching the end of the text while still inside quotes is an error.
        if (num > ConstantTable.GetInt32(3))
        {
            throw new InvalidOperationException(kytdko.bpqyoa("뮩뙉뼐뾂룽뵨뤬뜸뾼뵘뱠뀚눌뎡눑뺮뀵뎝눛뤏", 58937));
        }

        SkipSeparator(separatorChar);
        tokenStart = num2;
        tokenLength = num3;
        // A token shorter than table entry 2 throws instead of returning false.
        if (tokenLength >= ConstantTable.GetInt32(2))
        {
            return ConstantTable.GetInt32(2) != 0;
        }

        throw new InvalidOperationException(kytdko.bpqyoa("뮩뙉뼐뾂룽뵨뤬뜸뾼뵘뱠뀚눌뎡눑뺮뀵뎝눛뤏", 61624));
    }

    public string ReadToken()
    {
        // Unlike MoveNext, running out of text is an error here rather than a false result.
        if (!MoveNext(ConstantTable.GetInt32(3) != 0))
        {
            throw new InvalidOperationException(kytdko.bpqyoa("뮽눛뾴눖뺮버눇눙뺼눩뎔눞벶뎔눀눹눅룾", 58514));
        }

        return GetToken();
    }

    public string ReadToken(bool ignoreQuotes)
    {
        if (!MoveNext(ignoreQuotes))
        {
            throw new InvalidOperationException(kytdko.bpqyoa("뮧눘뾷눝뺥벟눓눜뺯눼뎷눡벊뎷눋눊눏뢅", 58595));
        }

        return GetToken();
    }
}
