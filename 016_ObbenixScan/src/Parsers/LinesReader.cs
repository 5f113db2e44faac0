/*
 * Reads a text line by line, splitting on CRLF, CR or LF and keeping empty lines; ReadLine returns
 * null after the last line.
 */
namespace Obbenix.Scan.Parsers;


public class LinesReader
{
    private readonly string[] _lines;
    private int _currentLine;

    public LinesReader(string input)
    {
        this._lines = input.Split(new[] {"\r\n", "\r", "\n"}, System.StringSplitOptions.None);
    }

    public int Length => this._lines.Length;

    public string? ReadLine()
    {
        if (this.Length == this._currentLine)
            return null;

        return this._lines[this._currentLine++];
    }
}
