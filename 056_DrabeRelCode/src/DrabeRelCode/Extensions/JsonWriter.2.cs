/*
 * Builds JSON text in one StringBuilder, so a writer keeps adding to its output across calls and
 * ToString returns everything written so far. Objects, dictionaries and lists follow one pattern.
 * Each writes an opening character and raises indentLevel. It puts a separator before every entry
 * after the first, and a line break plus indent before each entry when Indented is set. It then
 * lowers indentLevel and writes a closing character. Values and list items go to rdwqjk. Names and
 * strings go through rdwqjp between two identical delimiter characters.
 */
using System;
using System.Collections;
using System.Text;
namespace DrabeRelCode.Extensions
{
  internal sealed partial class JsonWriter
  {
    /// <summary>
    /// Current nesting depth. WriteIndent multiplies it by IndentSize to get the padding count, so
    /// every increment must be matched by a decrement.
    /// </summary>
    private int indentLevel;
    private StringBuilder builder;
    private string newLine;
    private bool indented;
    private int indentSize;

    public string NewLine
    {
      get
      {
        return this.newLine;
      }
      set
      {
        this.newLine = value;
      }
    }

    public bool Indented
    {
      get
      {
        return this.indented;
      }
      set
      {
        this.indented = value;
      }
    }

    public int IndentSize
    {
      get
      {
        return this.indentSize;
      }
      set
      {
        this.indentSize = value;
      }
    }

    public JsonWriter()
    {
      this.builder = new StringBuilder();
      this.IndentSize = shyhmb.dpdmfl(10);
      // Indented output uses the platform line ending unless a caller sets NewLine.
      this.NewLine = Environment.NewLine;
    }

    public override string ToString()
    {
      return this.builder.ToString();
    }

    public void WriteObject(shycms jsonObject)
    {
      // An object with no properties gets a short fixed string and returns early, without a line
      // break or any change to indentLevel.
      if (jsonObject.mkhems.Count == 0)
      {
        this.builder.Append(shycxr.jhdhry(shyhme.dpdmfv("͆̀", 58323), shyhmb.dpdmfl(1110)));
        return;
      }
      this.builder.Append((char) shyhmb.dpdmfl(253));
      this.indentLevel++;
      for (int index = 0; index < jsonObject.mkhems.Count; index++)
      {
        // The separator goes before every entry except the first, so three properties get two
        // separators and none trails.
        if (index != 0)
          this.builder.Append((char) shyhmb.dpdmfl(95));
        JsonProperty property = jsonObject.mkhems[index];
        if (this.Indented)
          this.WriteLineIndent();
        this.WriteProperty(property);
      }
      // The level is lowered before the final line break, so the closing character lines up with
      // the parent's indentation.
      this.indentLevel--;
      if (this.Indented)
        this.WriteLineIndent();
      this.builder.Append(shycxr.jhdhry(shyhme.dpdmfv("ႍ", 62859), shyhmb.dpdmfl(1111)));
    }

    public void WriteArray(JsonArray array)
    {
      this.WriteList(array.Items);
    }

    public void WriteProperty(JsonProperty property)
    {
      this.WriteProperty(property.Name, property.Value);
    }

    public void WriteProperty(string name, object value)
    {
      if (name == null)
        throw new ArgumentNullException(shycxr.jhdhry(shyhme.dpdmfv("·Έ΄Ό", 57856), shyhmb.dpdmfl(1112)));
      this.WriteName(name);
      this.builder.Append((char) shyhmb.dpdmfl(156));
      // When indented, one padding character, the same one WriteIndent uses, follows the
      // name-value separator.
      if (this.Indented)
        this.builder.Append((char) shyhmb.dpdmfl(75));
      this.rdwqjk(value);
    }

    private void WriteDictionary(IDictionary dictionary)
    {
      if (dictionary.Count == 0)
      {
        this.builder.Append(shycxr.jhdhry(shyhme.dpdmfv("ᴵᴳ", 62725), shyhmb.dpdmfl(1117)));
        return;
      }
      this.builder.Append((char) shyhmb.dpdmfl(253));
      this.indentLevel++;
      int count = 0;
      foreach (DictionaryEntry entry in dictionary)
      {
        // Entries with non-string keys are skipped and do not advance count, so separators fall
        // only between entries that are written.
        if (entry.Key is string)
        {
          if (count++ != 0)
            this.builder.Append((char) shyhmb.dpdmfl(95));
          if (this.Indented)
            this.WriteLineIndent();
          this.WriteProperty((string) entry.Key, entry.Value);
        }
      }
      this.indentLevel--;
      if (this.Indented)
        this.WriteLineIndent();
      this.builder.Append((char) shyhmb.dpdmfl(164));
    }

    private void WriteList(IEnumerable items)
    {
      this.builder.Append((char) shyhmb.dpdmfl(204));
      this.indentLevel++;
      int count = 0;
      foreach (object item in items)
      {
        if (count++ != 0)
          this.builder.Append((char) shyhmb.dpdmfl(95));
        if (this.Indented)
          this.WriteLineIndent();
        this.rdwqjk(item);
      }
      this.indentLevel--;
      // An empty list gets no line break before its closing character because count is still zero.
      if (this.Indented && count != 0)
        this.WriteLineIndent();
      this.builder.Append((char) shyhmb.dpdmfl(207));
    }

    private void WriteName(string name)
    {
      this.builder.Append((char) shyhmb.dpdmfl(127));
      // The name passes through rdwqjp, as string values do.
      this.rdwqjp(name);
      this.builder.Append((char) shyhmb.dpdmfl(127));
    }

    private void WriteString(string text)
    {
      this.builder.Append((char) shyhmb.dpdmfl(127));
      this.rdwqjp(text);
      this.builder.Append((char) shyhmb.dpdmfl(127));
    }

    private void WriteLineIndent()
    {
      this.WriteNewLine();
      this.WriteIndent();
    }

    private void WriteIndent()
    {
      // Example: at depth 2 with IndentSize 4, eight padding characters follow the line break.
      this.builder.Append((char) shyhmb.dpdmfl(75), this.indentLevel * this.IndentSize);
    }

    private void WriteNewLine()
    {
      this.builder.Append(this.NewLine);
    }

    public static string FormatDateTime(DateTime value)
    {
      // The value is converted to UTC first, so local and UTC values for the same instant format
      // the same way.
      return value.ToUniversalTime().ToString(shycxr.jhdhry(shyhme.dpdmfv("ᜮ", 59385), shyhmb.dpdmfl(1125)));
    }

    internal static string FormatTimeSpan(TimeSpan value)
    {
      return value.ToString();
    }
  }
}
