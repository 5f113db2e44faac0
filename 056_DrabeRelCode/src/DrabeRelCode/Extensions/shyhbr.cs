/*
 * Splits a string into tokens divided by one separator character, whitespace or both, and rejects
 * malformed layouts by throwing InvalidOperationException. Tokens may optionally be quoted.
 * Initialize skips leading whitespace. Each ugjfee call reads one token and records its start and
 * length, then SkipToNextToken moves past whitespace and at most one separator so the cursor rests
 * on the next token. ugjfdz returns the current token, hribmn reports whether a separator followed
 * it, and ugjfeb confirms the whole text was consumed.
 */
using System;

namespace DrabeRelCode.Extensions;

internal sealed partial class shyhbr
{
    private char separator;

    private int charIndex;

    private int tokenIndex;

    private int tokenLength;

    /// <summary>
    /// Set when a separator follows the current token, whether the scan stopped on it or
    /// SkipToNextToken passed it; cleared on every read.
    /// </summary>
    private bool foundSeparator;

    private char quoteChar;

    private string text;

    private int textLength;

    public bool hribmn => foundSeparator;

    public shyhbr(string source, IFormatProvider formatProvider)
    {
        char listSeparator = ugjfea(formatProvider);
        // Uses the separator derived from the provider, with '[' as the quote character.
        Initialize(source, '[', listSeparator);
    }

    public shyhbr(string source, char quote, char separatorChar)
    {
        Initialize(source, quote, separatorChar);
    }

    private void Initialize(string source, char quote, char separatorChar)
    {
        text = source;
        // A null source counts as empty, so the first read returns false.
        textLength = ((source == null) ? 0 : source.Length);
        tokenIndex = -1;
        separator = separatorChar;
        quoteChar = quote;
        while (charIndex < textLength && char.IsWhiteSpace(text[charIndex]))
        {
            charIndex++;
        }
    }

    private void SkipToNextToken(char separatorChar)
    {
        if (charIndex >= textLength)
        {
            return;
        }
        char c = text[charIndex];
        // The cursor must stand on a separator or whitespace here, otherwise two tokens touch, as
        // when a closing quote is directly followed by text.
        if (c != separatorChar && !char.IsWhiteSpace(c))
        {
            throw new InvalidOperationException(SR.InvalidFormatString);
        }
        int num = 0;
        while (charIndex < textLength)
        {
            c = text[charIndex];
            if (c == separatorChar)
            {
                foundSeparator = true;
                num++;
                charIndex++;
                // A second separator before the next token, as in "1,,2", is an empty token and is
                // rejected.
                if (num > 1)
                {
                    throw new InvalidOperationException(SR.InvalidFormatString);
                }
            }
            else if (char.IsWhiteSpace(c))
            {
                charIndex++;
            }
            else
            {
                break;
            }
        }
        // A separator with nothing after it, as in "1, ", throws.
        if (num > 0 && charIndex >= textLength)
        {
            throw new InvalidOperationException(SR.InvalidFormatString);
        }
    }

    public string ugjfdz()
    {
        if (tokenIndex < 0)
        {
            // tokenIndex is reset to -1 at the start of every read, so this is null before the
            // first token and after a failed or exhausted read.
            return null;
        }
        return text.Substring(tokenIndex, tokenLength);
    }

    public void ugjfeb()
    {
        if (charIndex != textLength)
        {
            throw new InvalidOperationException(SR.InvalidFormatString);
        }
    }

    public bool ugjfec()
    {
        return ugjfed(false);
    }

    public bool ugjfed(bool quoteHint)
    {
        return ugjfee(quoteHint, separator);
    }

    public bool ugjfee(bool quoteHint, char separatorChar)
    {
        tokenIndex = -1;
        foundSeparator = false;
        if (charIndex >= textLength)
        {
            return false;
        }
        char c = text[charIndex];
        int num = 0;
        if (quoteHint && c == quoteChar)
        {
            num++;
            charIndex++;
        }
        // For "1, 2" with ',', the first call scans '1' (length 1) and stops at ','.
        // SkipToNextToken then moves past ", " to '2'. The second call reads "2" and stops at the
        // end of the text.
        int num2 = charIndex;
        int num3 = 0;
        while (charIndex < textLength)
        {
            c = text[charIndex];
            if (num > 0)
            {
                // The quotes are excluded from the token: num2 is taken after the opening quote,
                // and the closing quote is consumed without being counted in num3.
                if (c == quoteChar)
                {
                    num--;
                    if (num == 0)
                    {
                        charIndex++;
                        break;
                    }
                }
            }
            else if (char.IsWhiteSpace(c) || (c == separatorChar))
            {
                if (c == separatorChar)
                {
                    foundSeparator = true;
                }
                break;
            }
            charIndex++;
            num3++;
        }
        if (num > 0)
        {
            // A quoted token with no closing quote character throws.
            throw new InvalidOperationException(SR.InvalidFormatString);
        }
        SkipToNextToken(separatorChar);
        tokenIndex = num2;
        tokenLength = num3;
        // A zero-length token, such as "[]" or text beginning with a separator, throws.
        if (tokenLength < 1)
        {
            throw new InvalidOperationException(SR.InvalidFormatString);
        }
        return true;
    }

    public string ugjfef()
    {
        // Unlike ugjfec, these wrappers throw instead of returning false when no token remains.
        if (!ugjfed(false))
        {
            throw new InvalidOperationException(SR.InvalidFormatString);
        }
        return ugjfdz();
    }

    public string ugjfeg(bool quoteHint)
    {
        if (!ugjfed(quoteHint))
        {
            throw new InvalidOperationException(SR.InvalidFormatString);
        }
        return ugjfdz();
    }
}
