/*
 * Reads successive tokens from a string. Tokens end at whitespace or a separator char, and may
 * optionally be wrapped in a quote char. Construction stores the text and skips leading
 * whitespace. Each MatchNumber call then reads one token from _pos, records its start and length
 * for GetNumber, and calls MatchChar to consume the trailing whitespace and at most one separator.
 * Callers loop until MatchNumber returns false, then call CheckEnd to require that the whole text
 * was consumed.
 */
using System;
using System.Globalization;
namespace DrabeRelCode.Extensions
{
internal sealed class ValueTokenizer
{
private char _separator;
private int _pos;
private int _valuePos;
private int _valueLen;
private bool _foundSeparator;
private char _quoteChar;
private string _text;
private int _textLength;

public ValueTokenizer(string text, IFormatProvider provider)
{
    // The culture-based constructor picks a separator that cannot clash with the culture's decimal
    // separator.
    char separator = DecimalChar(provider);
    Initialize(text, (char)wcrmye.sqfrgc(155), separator);
}

public ValueTokenizer(string text, char quoteChar, char separator)
{
    Initialize(text, quoteChar, separator);
}

private void Initialize(string text, char quoteChar, char separator) 
{
    
    _text = text;
    _textLength = text == null ? 0 : text.Length;
    _separator = separator;
    _quoteChar = quoteChar;
    // A value of -1 means no token has been matched yet, so GetNumber returns null.
    _valuePos = -1;

    // For null text the length is 0, so this loop is skipped and the first MatchNumber returns
    // false.
    while (_pos < _textLength)
    {
        
        if (!char.IsWhiteSpace(_text, _pos)) return;
        _pos += 1;
    }
}





 private void MatchChar(char ch)
        {
            if (_pos >= _textLength) return;

            char curCh = _text[_pos];
            // A token must be followed by the separator or by whitespace; any other char throws.
            if (curCh != ch && !char.IsWhiteSpace(curCh)) throw new InvalidOperationException(wcrmyh.sqfrgm("", 61253));

            int separatorCount = 0;
            while (_pos < _textLength)
            {
                curCh = _text[_pos];
                if (curCh == ch)
                {
                    _foundSeparator = true;
                    _pos += 1;
                    separatorCount += 1;
                    // A second separator between two tokens throws, so for text "1,,2" with ',' as
                    // separator the call after "1" fails.
                    if (separatorCount > 1) throw new InvalidOperationException(wcrmyh.sqfrgm("", 63386));
                    continue;
                }
                if (!char.IsWhiteSpace(curCh)) break;
                _pos += 1;
            }

            // A separator that is followed only by whitespace or the end of text throws, so "1,"
            // and "1, " are rejected.
            if (separatorCount > 0 && _pos >= _textLength) throw new InvalidOperationException(wcrmyh.sqfrgm("", 63386));
        }

 public string GetNumber()
        {
            if (_valuePos < 0) return null;
            return _text.Substring(_valuePos, _valueLen);
        }
 public static char DecimalChar(IFormatProvider str1)
        {
            char decimalChar1 = (char)wcrmye.sqfrgc(181);
            var numberFormat = NumberFormatInfo.GetInstance(str1);
            // If the default char equals the first char of the culture's decimal separator, a
            // different char is used instead.
            if (numberFormat.NumberDecimalSeparator.Length > 0 && decimalChar1 == numberFormat.NumberDecimalSeparator[0])
            {
                decimalChar1 = (char)wcrmye.sqfrgc(153);
            }

            return decimalChar1;
        }
 public void CheckEnd()
        {
            if (_pos != _textLength) throw new InvalidOperationException(wcrmyh.sqfrgm("", 61136));
        }
 public bool MatchNumber()
        {
            return MatchNumber(false);
        }
 public bool MatchNumber(bool str1)
        {
            return MatchNumber(str1, _separator);
        }
 public bool MatchNumber(bool str1,char str2)
        {
            _valuePos = -1;
            _foundSeparator = false;

            if (_pos >= _textLength) return false;

            char ch = _text[_pos];
            int quoteCount = 0;

            // An opening quote is recognised only when quoting is requested; it is skipped, so the
            // token starts after it.
            if (str1 && ch == _quoteChar)
            {
                quoteCount ++;
                _pos += 1;
            }

            int startPos = _pos;
            int length = 0;
            for (; _pos < _textLength; _pos += 1, length += 1)
            {
                ch = _text[_pos];

                if (quoteCount > 0)
                {
                    // Inside quotes, separators and whitespace are part of the token. The closing
                    // quote advances _pos but breaks before length grows, so with quote ' the text
                    // "'a b',c" yields "a b".
                    if (ch != _quoteChar) continue;
                    quoteCount --;
                    if (quoteCount == 0)
                    {
                        _pos += 1;
                        break;
                    }
                }
                else if (char.IsWhiteSpace(ch) || ch == str2)
                {
                    if (ch == str2)
                    {
                        _foundSeparator = true;
                    }
                    break;
                }
            }

            // If the text ends while still inside quotes, this throws.
            if (quoteCount > 0) throw new InvalidOperationException(wcrmyh.sqfrgm("", 59356));

            MatchChar(str2);
            _valuePos = startPos;
            _valueLen = length;
            // A zero-length token, such as an empty quoted pair, throws.
            if (_valueLen < 1) throw new InvalidOperationException(wcrmyh.sqfrgm("", 62422));
            return true;
        }
 public string MatchNumberString()
        {
            // Unlike MatchNumber, this throws instead of returning false when no token is left.
            if (!MatchNumber(false)) throw new InvalidOperationException(wcrmyh.sqfrgm("", 60038));
            return GetNumber();
        }

 public string MatchNumberString(bool str1)
        {
            if (!MatchNumber(str1)) throw new InvalidOperationException(wcrmyh.sqfrgm("", 61241));
            return GetNumber();
        }


 /// <summary>
 /// True when a separator ended or followed the last matched token; it is reset at the start of
 /// each MatchNumber call.
 /// </summary>
 public bool FoundSeparator {
            get
            {
                return _foundSeparator;
            }
        }
}
}
