using System;
using System.Collections;
using System.Text;
using System.Globalization;
namespace DrabeRelCode.Extensions
{
    /// <summary>
    /// Writes JSON respresentations of common .NET library objects to a String buffer.
    /// </summary>
    internal sealed partial class JsonWriter
    {
        private int _indentLevel;
        private StringBuilder _jsonBuilder;
        private string _newline;
        private Boolean _prettyPrint;
        private int _spacesPerIndent;

        //
        // Summary:
        //     Line break written before each element when pretty printing.
        public string NewLine
        {
            get { return _newline; }
            set { _newline = value; }
        }

        //
        // Summary:
        //     Whether line breaks, indentation and spaces after colons are written.
        public bool PrettyPrint
        {
            get { return _prettyPrint; }
            set { _prettyPrint = value; }
        }

        //
        // Summary:
        //     Spaces to indent each level by.
        //
        // Returns:
        //     The number of spaces to indent by.
        public int SpacesPerIndent
        {
            get { return _spacesPerIndent; }
            set { _spacesPerIndent = value; }
        }

        //
        // Summary:
        //     Construct a new JsonWriter with default values.
        public JsonWriter()
        {
            _jsonBuilder = new StringBuilder();
            NewLine = Environment.NewLine;
            SpacesPerIndent = 2;
        }

        //
        // Summary:
        //     Returns the JSON written so far.
        //
        // Returns:
        //     A JSON representation of this JsonWriter.
        public override String ToString()
        {
            return _jsonBuilder.ToString();
        }

        //
        // Summary:
        //     Serializes an object as a JSON object made of its name-value pairs.
        public void WriteObject(JsonObject obj)
        {
            if (obj.Pairs.Count == 0)
            {
                _jsonBuilder.Append("{}");
                return;
            }

            _jsonBuilder.Append('{');
            _indentLevel++;

            for (int i = 0; i < obj.Pairs.Count; i++)
            {
                if (i != 0)
                    _jsonBuilder.Append(',');
                if (PrettyPrint)
                    WriteLineBreak();

                WritePair(obj.Pairs[i]);
            }

            _indentLevel--;
            if (PrettyPrint)
                WriteLineBreak();
            _jsonBuilder.Append("}");
        }

        //
        // Summary:
        //     Serializes the items of an array to a JSON array (e.g. `[object, object, ...]`).
        public void WriteArray(JsonArray array)
        {
            WriteArray(array.Items);
        }

        //
        // Summary:
        //     Serializes a single name-value pair.
        public void WritePair(JsonPair pair)
        {
            WritePair(pair.Name, pair.Value);
        }

        //
        // Summary:
        //     Buffers `"name": value`, where `name` is surrounded in quotes.
        //
        // Exceptions:
        //   System.ArgumentNullException:
        //     If `name` is `null`.
        public void WritePair(String name, Object value)
        {
            if (name == null)
                throw new ArgumentNullException("name");

            WriteName(name);
            _jsonBuilder.Append(':');
            if (PrettyPrint)
                _jsonBuilder.Append(' ');
            WriteValue(value);
        }

        //
        // Summary:
        //     Serializes the entries of an `IDictionary` whose keys are Strings; entries
        //     with other keys are skipped.
        //
        // Parameters:
        //   kvps:
        //     Key-value pairs to serialize
        private void WritePairs(IDictionary kvps)
        {
            if (kvps.Count == 0)
            {
                _jsonBuilder.Append("{}");
                return;
            }

            _jsonBuilder.Append('{');
            _indentLevel++;
            var count = 0;

            foreach (DictionaryEntry entry in kvps)
            {
                if (entry.Key is String)
                {
                    if (count++ != 0)
                        _jsonBuilder.Append(',');
                    if (PrettyPrint)
                        WriteLineBreak();

                    WritePair((String)entry.Key, entry.Value);
                }
            }

            _indentLevel--;
            if (PrettyPrint)
                WriteLineBreak();
            _jsonBuilder.Append('}');
        }

        //
        // Summary:
        //     Serializes a `IEnumerable` to a JSON array (e.g. `[object, object, ...]`).
        //
        // Parameters:
        //   items:
        //     List of items to serialize
        private void WriteArray(IEnumerable items)
        {
            _jsonBuilder.Append('[');
            _indentLevel++;
            var count = 0;

            foreach (var item in items)
            {
                if (count++ != 0)
                    _jsonBuilder.Append(',');
                if (PrettyPrint)
                    WriteLineBreak();

                WriteValue(item);
            }

            _indentLevel--;
            if (PrettyPrint && count != 0)
                WriteLineBreak();
            _jsonBuilder.Append(']');
        }

        //
        // Summary:
        //     Buffers a name surrounded in quotes, escaped like a string value.
        private void WriteName(String name)
        {
            _jsonBuilder.Append('"');
            WriteEscaped(name);
            _jsonBuilder.Append('"');
        }

        //
        // Summary:
        //     Buffers a `String` surrounded in quotes, encoded with JSON.org standards.
        private void WriteString(String value)
        {
            _jsonBuilder.Append('"');
            WriteEscaped(value);
            _jsonBuilder.Append('"');
        }

        //
        // Summary:
        //     Buffers the characters of a `String`, escaped with JSON.org standards
        //
        // Parameters:
        //   value:
        //     `String` to serialize
        private void WriteEscaped(String value)
        {
            for (int i = 0; i < value.Length; ++i)
            {
                //Grab the next character to be written
                var c = value[i];
                //If it's an escapable character, escape it
                if (c == '"' || c == '\\' || c == '/')
                    _jsonBuilder.Append(@"\" + c);
                else if (c == '\b')
                    _jsonBuilder.Append(@"\b");
                else if (c == '\f')
                    _jsonBuilder.Append(@"\f");
                else if (c == '\n')
                    _jsonBuilder.Append(@"\n");
                else if (c == '\r')
                    _jsonBuilder.Append(@"\r");
                else if (c == '\t')
                    _jsonBuilder.Append(@"\t");
                //Other control characters (below 32) are written as unicode escapes
                else if (c < 32)
                    _jsonBuilder.Append(@"\u" + ((int)c).ToString("X4", CultureInfo.InvariantCulture));
                else
                    _jsonBuilder.Append(c);
            }
        }

        //
        // Summary:
        //     Buffers a line break followed by the indentation of the current level
        private void WriteLineBreak()
        {
            WriteLine();
            WriteSpaces();
        }

        //
        // Summary:
        //     Buffers spaces based on `JsonWriter.SpacesPerIndent` and the current level
        private void WriteSpaces()
        {
            _jsonBuilder.Append(new string(' ', _indentLevel * SpacesPerIndent));
        }

        //
        // Summary:
        //     Buffers `JsonWriter.NewLine`
        private void WriteLine()
        {
            _jsonBuilder.Append(NewLine);
        }

        //
        // Summary:
        //     Serializes a `DateTime` in universal time.
        //
        // Parameters:
        //   value:
        //     Value to serialize
        public static string SerializeDateTime(DateTime value)
        {
            return value.ToUniversalTime().ToString("ddd MMM dd HH:mm:ss UTC yyyy");
        }

        //
        // Summary:
        //     Serializes a `TimeSpan` by calling `TimeSpan.ToString()`.
        //
        // Parameters:
        //   value:
        //     Value to serialize
        internal static string SerializeTimeSpan(TimeSpan value)
        {
            return value.ToString();
        }
    }
}
