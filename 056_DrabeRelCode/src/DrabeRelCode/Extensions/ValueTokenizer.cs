/*
 * Splits a string into tokens separated by whitespace and by at most one separator character,
 * optionally letting a token be wrapped in a quote character. Construction skips leading
 * whitespace. Each NextToken call reads one token at charIndex, then ScanToNextToken moves past
 * trailing whitespace and one separator, so charIndex rests on the next token's start or the end.
 * Callers read the result through GetCurrentToken and FoundSeparator, and can call
 * LastTokenRequired to insist that all input was consumed. Failures throw
 * InvalidOperationException with messages from wbbqea.ivdtrb.
 */
using System;
using System.Globalization;

namespace DrabeRelCode.Extensions
{
    sealed class ValueTokenizer
    {
        private char separator;
        private int charIndex;
        private int tokenIndex;
        private int tokenLength;
        private bool foundSeparator;
        private char quoteChar;
        private string text;
        private int textLength;
        /// <summary>
        /// The quote character comes from ConstantPool slot 132, and the separator depends on the
        /// format provider.
        /// </summary>
        public ValueTokenizer(string value, IFormatProvider formatProvider)
        {
            char listSeparator = GetListSeparator(formatProvider);
            Init(value, (char) ConstantPool.GetInt32(132), listSeparator);
        }

        public ValueTokenizer(string value, char quoteChar, char separator)
        {
            Init(value, quoteChar, separator);
        }

        /// <summary>
        /// A null value behaves as empty: textLength is 0, so NextToken returns false at once.
        /// charIndex starts at its default of 0, and a tokenIndex of -1 means there is no current
        /// token.
        /// </summary>
        private void Init(string value, char quoteChar, char separator)
        {
            text = value;
            textLength = value == null ? 0 : value.Length;
            this.quoteChar = quoteChar;
            this.separator = separator;
            tokenIndex = -1;
            while (charIndex < textLength)
            {
                if (Char.IsWhiteSpace(text, charIndex))
                {
                    charIndex += 1;
                }
                else
                {
                    break;
                }
            }
        }

        /// <summary>
        /// Runs right after a token ends. The character here must be the separator or whitespace,
        /// which only a closing quote followed directly by another character can break. A second
        /// separator before the next token throws, as in "a,,b", and so does a separator followed
        /// only by whitespace to the end, as in "a, ".
        /// </summary>
        private void ScanToNextToken(char tokenSeparator)
        {
            if (charIndex >= textLength)
            {
                return;
            }

            char c = text[charIndex];
            if (c != tokenSeparator && !Char.IsWhiteSpace(c))
            {
                throw new InvalidOperationException(wbbqea.ivdtrb("", 57492));
            }

            int separatorCount = 0;
            while (charIndex < textLength)
            {
                c = text[charIndex];
                if (c == tokenSeparator)
                {
                    foundSeparator = true;
                    separatorCount += 1;
                    charIndex += 1;
                    if (separatorCount > 1)
                    {
                        throw new InvalidOperationException(wbbqea.ivdtrb("", 59547));
                    }

                    continue;
                }

                if (!Char.IsWhiteSpace(c))
                {
                    break;
                }

                charIndex += 1;
            }

            if (separatorCount > 0 && charIndex >= textLength)
            {
                throw new InvalidOperationException(wbbqea.ivdtrb("", 59547));
            }
        }

        public string GetCurrentToken()
        {
            return tokenIndex >= 0 ? text.Substring(tokenIndex, tokenLength) : null;
        }

        /// <summary>
        /// Starts from slot 95 and switches to slot 163 only when slot 95 equals the first
        /// character of the provider's decimal separator.
        /// </summary>
        public static char GetListSeparator(IFormatProvider formatProvider)
        {
            char result = (char) ConstantPool.GetInt32(95);
            NumberFormatInfo instance = NumberFormatInfo.GetInstance(formatProvider);
            if (instance.NumberDecimalSeparator.Length > 0 && result == instance.NumberDecimalSeparator[0])
            {
                result = (char) ConstantPool.GetInt32(163);
            }

            return result;
        }

        /// <summary>
        /// Passes only when the last ScanToNextToken reached the end of the text.
        /// </summary>
        public void LastTokenRequired()
        {
            if (charIndex != textLength)
            {
                throw new InvalidOperationException(wbbqea.ivdtrb("", 61861));
            }
        }

        public bool NextToken()
        {
            return NextToken(false);
        }

        public bool NextToken(bool allowQuotedToken)
        {
            return NextToken(allowQuotedToken, separator);
        }

        /// <summary>
        /// Both tracking fields are reset first, so after a false return GetCurrentToken gives
        /// null. Tracing "ab, c": the token is index 0 with length 2, the loop stops at the comma
        /// and sets FoundSeparator, and the scan then consumes the comma and the space, leaving
        /// charIndex at 4.
        /// </summary>
        public bool NextToken(bool allowQuotedToken, char tokenSeparator)
        {
            tokenIndex = -1;
            foundSeparator = false;
            if (charIndex >= textLength)
            {
                return false;
            }

            char c = text[charIndex];
            int quoteCount = 0;
            if (allowQuotedToken && c == quoteChar)
            {
                quoteCount += 1;
                charIndex += 1;
            }

            int newTokenIndex = charIndex;
            int newTokenLength = 0;
            // For a quoted token the opening quote was already skipped. At the closing quote the
            // loop breaks before newTokenLength increments, so neither quote is part of the token.
            // Quotes never nest, because quoteCount only reaches 1.
            for (; charIndex < textLength; charIndex += 1, newTokenLength += 1)
            {
                c = text[charIndex];
                if (quoteCount > 0)
                {
                    if (c != quoteChar)
                    {
                        continue;
                    }

                    quoteCount -= 1;
                    if (quoteCount != 0)
                    {
                        continue;
                    }

                    charIndex += 1;
                    break;
                }

                if (Char.IsWhiteSpace(c) || c == tokenSeparator)
                {
                    if (c == tokenSeparator)
                    {
                        foundSeparator = true;
                    }

                    break;
                }
            }

            // An opening quote with no closing quote before the end throws.
            if (quoteCount > 0)
            {
                throw new InvalidOperationException(wbbqea.ivdtrb("", 62172));
            }

            ScanToNextToken(tokenSeparator);
            tokenIndex = newTokenIndex;
            tokenLength = newTokenLength;
            // This check runs after ScanToNextToken has already moved charIndex. An empty quoted
            // token throws here, and so does a leading separator such as ",a", because Init skips
            // only whitespace.
            if (tokenLength < 1)
            {
                throw new InvalidOperationException(wbbqea.ivdtrb("", 62932));
            }

            return true;
        }

        /// <summary>
        /// Throws when no token remains; otherwise it returns the token. The two overloads differ
        /// only in quote handling and message id.
        /// </summary>
        public string NextTokenRequired()
        {
            if (!NextToken(false))
            {
                throw new InvalidOperationException(wbbqea.ivdtrb("", 61961));
            }

            return GetCurrentToken();
        }

        public string NextTokenRequired(bool allowQuotedToken)
        {
            if (!NextToken(allowQuotedToken))
            {
                throw new InvalidOperationException(wbbqea.ivdtrb("", 58153));
            }

            return GetCurrentToken();
        }

        /// <summary>
        /// True when the last token ended at a separator, either directly or after whitespace found
        /// by ScanToNextToken.
        /// </summary>
        public bool FoundSeparator
        {
            get
            {
                return foundSeparator;
            }
        }
    }
}
