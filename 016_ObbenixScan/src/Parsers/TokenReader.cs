/*
 * Splits slash-delimited tag text into key/value tokens. Each Read takes a digit-only key tag and
 * a value tag, then keeps appending further slash-separated parts to the value until the next part
 * would itself read as a key. In values a backslash escapes the next character; in keys a
 * backslash is rejected.
 */
namespace Obbenix.Scan.Parsers;

using System;
using System.Text;

public class TokenReader
{
    private readonly string _input;
    private readonly char _separator = '/';
    private readonly char _escapeSeparator = '\\';
    private int _currentIndex;

    public TokenReader(string input)
    {
        this._input = input ?? throw new ArgumentNullException(nameof(input));
    }

    public Token? Read()
    {
        if (this._input.Length == this._currentIndex)
            return null;

        // For "//S1/10/123" the first Read gives key "" and value "S1", and the second gives key
        // "10" and value "123".
        var key = this.ReadTag(isKey: true);
        var value = this.ReadTag(isKey: false);

        while (this._currentIndex < this._input.Length)
        {
            var currentIndex = this._currentIndex;

            // Probe for a key and rewind either way, so "/20/a/b/30/x" gives key 20 with value
            // "a/b", because "b" is not numeric.
            try
            {
                this.ReadTag(isKey: true);
                this._currentIndex = currentIndex;
                break;
            }
            catch (TokenReaderException)
            {
            }

            this._currentIndex = currentIndex;
            var part = this.ReadTag(isKey: false);
            value += $"{this._separator}{part}";
        }

        return new Token(key, value);
    }

    private string ReadTag(bool isKey)
    {
        // Each tag must start at a slash; the loop below moves the index past it.
        if (this._input[this._currentIndex] != this._separator)
            throw new TokenReaderException($"Invalid input expected {this._separator} but found {this._input[this._currentIndex]}");

        var isEscaped = false;
        var sb = new StringBuilder();

        while (++this._currentIndex < this._input.Length)
        {
            var ch = this._input[this._currentIndex];

            if (ch == this._escapeSeparator)
            {
                if (isKey)
                    throw new TokenReaderException($"Invalid key symbol: '{this._escapeSeparator}' Input string: {this._input.Substring(this._currentIndex)}");

                // The escape flag toggles, so "\/" yields a literal slash and "\\" yields a single
                // backslash.
                isEscaped = !isEscaped;

                if (isEscaped)
                    continue;
            }
            else if (ch == this._separator)
            {
                if (!isEscaped)
                    break;
            }
            else
            {
                if (isKey && !char.IsDigit(ch))
                    throw new TokenReaderException($"Invalid key symbol: '{ch}' Input string: {this._input.Substring(this._currentIndex)}");
            }

            isEscaped = false;
            sb.Append(ch);
        }

        return sb.ToString();
    }
}

public class TokenReaderException : Exception
{
    public TokenReaderException(string message) : base(message)
    {
    }
}

public class Token
{
    public Token(string key, string value)
    {
        this.Key = key;
        this.Value = value;
    }

    public string Key { get; }

    public string Value { get; }
}
