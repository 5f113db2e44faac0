/*
 * Serializes documents, members, dictionaries and sequences into JSON-style text held in one
 * StringBuilder, and checks class names through the format registry. WriteDocument and
 * WriteArrayDocument are the entry points: each member goes through WriteProperty, which writes
 * the quoted name and passes the value to WriteValue, and dictionaries and sequences recurse back
 * through WriteProperty and WriteValue. The shared indentLevel rises and falls around each nested
 * block, so every opening step has a matching decrement. ToString returns everything appended so
 * far, because the builder is never cleared.
 */
using System;
using System.CodeDom;
using System.CodeDom.Compiler;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Globalization;
using System.IO.Compression;
using System.IO.IsolatedStorage;
using System.Linq;
using System.Linq.Expressions;
using System.Management;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using System.Numerics;
using System.Reflection.Emit;
using System.Resources;
using System.Runtime.CompilerServices;
using System.Runtime.ConstrainedExecution;
using System.Runtime.Serialization.Formatters.Binary;
using System.Runtime.Versioning;
using System.Security;
using System.Security.Cryptography;
using System.Text;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Windows;
using System.Windows.Input;
using System.Xml.Linq;

namespace DrabeRelCode.Extensions
{
    internal sealed class IBarcodeWriterFormatClassValidatorFilter
    {
        private IBarcodeWriterFormatClass formatClass;

        public IBarcodeWriterFormatClassValidatorFilter(IBarcodeWriterFormatClass formatClass)
        {
            // A null format class is rejected here, so the field is never null after construction.
            if (formatClass == null)
                throw new ArgumentNullException("formatClass");
            this.formatClass = formatClass;
        }

        public bool IsValid(string className)
        {
            // Any exception from the registry lookup is swallowed, so a failing lookup reports the
            // name as invalid instead of propagating.
            try
            {
                return BarcodeWriterFormatRegistry.IsValidClassName(className);
            }
            catch (Exception)
            {
            }
            return false;
        }
    }

    internal sealed partial class HtmlBarcodeWriterBuilder
    {
        /// <summary>
        /// This is the nesting depth of the block being written; WriteIndent multiplies it by
        /// IndentSize.
        /// </summary>
        private int indentLevel;
        private System.Text.StringBuilder builder;
        private string newLine;
        private bool indented;
        private int indentSize;

        public string NewLineText { get { return newLine; } set { newLine = value; } }

        public bool Indented { get { return indented; } set { indented = value; } }

        public int IndentSize { get { return indentSize; } set { indentSize = value; } }


        public HtmlBarcodeWriterBuilder()
        {
            builder = new StringBuilder();
            // With these defaults a member two levels deep is preceded by a line break and 2 * 2 =
            // 4 spaces, once Indented is turned on.
            IndentSize = 2;
            NewLineText = Environment.NewLine;
        }


        public override string ToString()
        {
            return builder.ToString();
        }

        public void WriteDocument(BarcodeWriterSerializedDocument stylesheet)
        {
            // A document with no members produces only the empty marker comment, with no braces.
            if (stylesheet.Members.Count <= 0)
            {
                builder.Append("/* Empty Style Sheet */");
                return;
            }

            builder.Append('{');
            indentLevel++;
            for (int index = 0; index < stylesheet.Members.Count; index++)
            {
                // The separator goes before every member except the first, so the output never
                // ends with a trailing comma.
                if (index != 0)
                    builder.Append(',');
                BarcodeWriterSerializedValue rule = stylesheet.Members[index];
                if (Indented) NewLine();
                WriteMember(rule);
            }

            // The level drops before the final line break, so the closing marker lines up with the
            // opening brace.
            indentLevel--;
            if (Indented) NewLine();
            builder.Append("/* End Style Sheet */");
        }

        public void WriteArrayDocument(BarcodeWriterSerializedArray array)
        {
            WriteArray(array.Items);
        }

        public void WriteMember(BarcodeWriterSerializedValue rule)
        {
            WriteProperty(rule.Name, rule.Value);
        }

        public void WriteProperty(string selectors, object properties)
        {
            // Only the name is checked; a null value is passed on to WriteValue unchanged.
            if (selectors == null)
                throw new ArgumentNullException("selectors");
            WriteName(selectors);
            builder.Append(':');
            if (Indented)
            {
                // The space after the colon appears only in indented output, so compact output
                // reads "name":value.
                builder.Append(' ');
            }

            WriteValue(properties);
        }

        private void WriteDictionary(System.Collections.IDictionary properties)
        {
            // An empty dictionary writes a marker comment instead of "{}".
            if (properties.Count <= 0)
            {
                builder.Append("/* empty */");
                return;
            }

            builder.Append('{');
            indentLevel++;
            int count = 0;
            foreach (System.Collections.DictionaryEntry de in properties)
            {
                // Entries whose key is not a string are skipped, and because count rises only for
                // written entries the commas stay correct.
                if (!(de.Key is string))
                    continue;
                if (count++ > 0)
                {
                    builder.Append(',');
                }

                if (Indented)
                {
                    NewLine();
                }

                WriteProperty((string) de.Key, de.Value);
            }

            indentLevel--;
            if (Indented)
            {
                NewLine();
            }

            builder.Append('}');
        }

        private void WriteArray(System.Collections.IEnumerable selectors)
        {
            builder.Append('[');
            indentLevel++;
            int count = 0;
            foreach (object o in selectors)
            {
                if (count++ > 0)
                {
                    builder.Append(',');
                }

                if (Indented)
                {
                    NewLine();
                }

                WriteValue(o);
            }

            indentLevel--;
            // The closing line break is skipped for an empty sequence, so it is written as "[]"
            // even when indenting.
            if (Indented && count > 0)
            {
                NewLine();
            }

            builder.Append(']');
        }

        private void WriteName(string value)
        {
            builder.Append('"');
            // The name is appended as given, with no call to WriteEscaped.
            builder.Append(value);
            builder.Append('"');
        }

        private void WriteString(string value)
        {
            builder.Append('"');
            WriteEscaped(value);
            builder.Append('"');
        }

        private void WriteEscaped(string value)
        {
            for (int counter = 0; counter < value.Length; counter++)
            {
                char ch = value[counter];
                // Characters above '"' (0x22) are copied as they are, except '/' and '\\', which
                // get a backslash first, so "a/b" becomes a\/b.
                if (ch > '"')
                {
                    if (ch == '/' || ch == '\\')
                    {
                        builder.Append('\\');
                    }

                    builder.Append(ch);
                }
                else if (ch == '"')
                {
                    builder.Append('\\');
                    builder.Append(ch);
                }
                else
                {
                    // Only characters below '"' reach this switch: the named control characters
                    // get their short escapes, and space and '!' are copied unchanged.
                    switch (ch)
                    {
                        case '\b':
                            builder.Append(@"\b");
                            break;
                        case '\t':
                            builder.Append(@"\t");
                            break;
                        case '\n':
                            builder.Append(@"\n");
                            break;
                        case '\f':
                            builder.Append(@"\f");
                            break;
                        case '\r':
                            builder.Append(@"\r");
                            break;
                        default:
                            if (ch < ' ')
                            {
                                builder.Append(@"\u");
                                builder.Append(((int) ch).ToString(@"X4", CultureInfo.InvariantCulture));
                            }
                            else
                            {
                                builder.Append(ch);
                            }

                            break;
                    }
                }
            }
        }

        private void NewLine()
        {
            // The line break comes first, so the indent applies to the text that follows on the
            // new line.
            WriteLineBreak();
            WriteIndent();
        }

        private void WriteIndent()
        {
            builder.Append(new string(' ', indentLevel * IndentSize));
        }

        private void WriteLineBreak()
        {
            builder.Append(NewLineText);
        }

        public static string FormatDate(DateTime value)
        {
            // The value is converted to UTC before formatting, and the pattern uses the hh hour
            // specifier with no separators between date parts.
            return value.ToUniversalTime().ToString("yyyyMMdd hhmmss");
        }

        internal static string FormatTimeSpan(TimeSpan value)
        {
            return value.ToString();
        }
    }
}
