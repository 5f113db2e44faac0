using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Text.RegularExpressions;
using TelbeNix;

namespace IxtaVik
{
    /// <summary>
    /// A value a text may name: its name and other spellings, what it is, and where it is read
    /// from. The alias dialog lists them; the DMS settings check field values against them.
    /// </summary>
    public sealed class TzDSStringAlias
    {
        public TzDSStringAlias(string locName, IEnumerable<string> aliases, string description, string tableName, string columnName, string format)
        {
            LocName = locName;
            Aliases = aliases.Where(a => !string.IsNullOrEmpty(a)).Distinct(StringComparer.OrdinalIgnoreCase).ToArray();
            Description = description ?? string.Empty;
            TableName = tableName;
            ColumnName = columnName;
            Format = format;
        }

        public string LocName { get; }
        public string[] Aliases { get; }
        public string Description { get; }
        public string TableName { get; }
        public string ColumnName { get; }
        public string Format { get; }

        public bool IsNamed(string name) => string.Equals(LocName, name, StringComparison.OrdinalIgnoreCase) || Aliases.Any(a => string.Equals(a, name, StringComparison.OrdinalIgnoreCase));
    }

    /// <summary>
    /// Fills texts with data: a text names values in square brackets ("[DocNum] of [DocDate]"),
    /// and each name is read from the builder's data set (DS). A name is an alias of the
    /// builder's alias enum (its TzAliasLocName text or one of the texts of its TzDSStringAlias,
    /// read from the alias's table and column), or the name of a column of a table of DS (the
    /// first row). A name that is neither stays as written. Reports keep their strings (the
    /// ReportString rows: stringName, stringValue) in the builder and get them filled as one row.
    /// </summary>
    public class TzDSStringBuilder
    {
        private static readonly Regex Token = new Regex(@"\[([^\[\]]+)\]");
        private DataTable strings;

        public DataSet DS { get; set; } = new DataSet();

        /// <summary>The enum whose members are the builder's aliases (none for a builder of plain columns).</summary>
        protected virtual Type AliasType => null;

        /// <summary>The aliases of the builder, from the members of its alias enum.</summary>
        public List<TzDSStringAlias> GetPublicAliases()
        {
            var result = new List<TzDSStringAlias>();
            if (AliasType == null)
                return result;
            foreach (Enum member in TzAttributProvider.GetEnums(AliasType))
            {
                var alias = TzAttributProvider.GetAttribute<TzDSStringAliasAttribute>(member);
                if (alias == null)
                    continue;
                var locName = TzAttributProvider.GetAttribute<TzAliasLocName>(member);
                string name = locName == null ? member.ToString() : locName.LocalizationID > 0 ? TzLocalization.CreateText(locName.LocalizationID, locName.Name) : locName.Name;
                // What the alias stands for: the member's own text.
                string description = TzLocalization.GetEnumText(member);
                if (alias.Field != null)
                {
                    // The alias reads a field of a table: its texts are other names of it.
                    TzTable? table = TzAttributProvider.GetSetupTable(alias.Field.GetType());
                    result.Add(new TzDSStringAlias(name, new[] { alias.Text, alias.Format, alias.Group, locName?.Name }, description,
                        table == null ? null : TzTableProvider.Instance.GetTableName(table.Value), TzAttributProvider.GetName(alias.Field), null));
                }
                else
                {
                    // The alias names its table and column as text: (table, column, name).
                    result.Add(new TzDSStringAlias(name, new[] { alias.Format, alias.Group, locName?.Name }, description, alias.FieldName, alias.Text, null));
                }
            }
            return result;
        }

        /// <summary>The text with each bracketed name that the builder knows replaced by its value.</summary>
        public string ParseLocalizedText(string text)
        {
            if (string.IsNullOrEmpty(text))
                return text ?? string.Empty;
            List<TzDSStringAlias> aliases = GetPublicAliases();
            return Token.Replace(text, match => TryGetValue(aliases, match.Groups[1].Value.Trim(), out string value) ? value : match.Value);
        }

        private bool TryGetValue(List<TzDSStringAlias> aliases, string name, out string value)
        {
            value = null;
            TzDSStringAlias alias = aliases.FirstOrDefault(a => a.IsNamed(name));
            if (alias != null)
            {
                DataTable table = alias.TableName == null ? null : DS.Tables[alias.TableName];
                if (table != null && table.Rows.Count > 0 && table.Columns.Contains(alias.ColumnName))
                {
                    value = Format(table.Rows[0][alias.ColumnName], alias.Format);
                    return true;
                }
                name = alias.ColumnName;
            }
            foreach (DataTable table in DS.Tables)
            {
                if (table.Rows.Count > 0 && table.Columns.Contains(name))
                {
                    value = Format(table.Rows[0][name], null);
                    return true;
                }
            }
            return false;
        }

        private static string Format(object value, string format)
        {
            switch (value)
            {
                case null:
                case DBNull _: return string.Empty;
                case DateTime date: return date.ToString(string.IsNullOrEmpty(format) ? "d" : format, CultureInfo.CurrentCulture);
                case IFormattable formattable when !string.IsNullOrEmpty(format): return formattable.ToString(format, CultureInfo.CurrentCulture);
                default: return Convert.ToString(value, CultureInfo.CurrentCulture);
            }
        }

        /// <summary>The strings (ReportString rows) the builder holds; an empty table of their columns when it holds none.</summary>
        public DataTable GetStringDataTable()
        {
            if (strings != null)
                return strings;
            var table = new DataTable("ReportString");
            table.Columns.Add("stringName", typeof(string));
            table.Columns.Add("stringValue", typeof(string));
            table.Columns.Add("clientFID", typeof(int));
            return table;
        }

        public void SetStringDataTable(DataTable table)
        {
            strings = table?.Copy();
        }

        /// <summary>The strings as one row: a column per string name, holding the string filled with data.</summary>
        public DataTable GetParsedStringDataTable()
        {
            DataTable source = GetStringDataTable();
            var parsed = new DataTable("ReportStrings");
            DataRow row = parsed.NewRow();
            parsed.Rows.Add(row);
            foreach (DataRow item in source.Rows)
            {
                string name = Convert.ToString(item["stringName"]);
                if (string.IsNullOrEmpty(name) || parsed.Columns.Contains(name))
                    continue;
                parsed.Columns.Add(name, typeof(string));
                row[name] = ParseLocalizedText(Convert.ToString(item["stringValue"]));
            }
            return parsed;
        }

        /// <summary>A DMS field whose value names data of the builder is filled by the server: known, and not to be changed by hand.</summary>
        public void SetReadOnlyAndKnownProperties(FieldValue field)
        {
            List<TzDSStringAlias> aliases = GetPublicAliases();
            bool known = Token.Matches(field.Value ?? string.Empty).Cast<Match>().Any(m => TryGetValue(aliases, m.Groups[1].Value.Trim(), out _));
            field.KnownField = known;
            field.ReadOnly = known;
        }
    }

    public class TzReportDSStringBuilder : TzDSStringBuilder
    {
        protected override Type AliasType => typeof(TzReportStringAliases);
    }

    public class TzClientDSStringBuilder : TzDSStringBuilder
    {
    }

    public class TzInvoiceDSStringBuilder : TzDSStringBuilder
    {
        protected override Type AliasType => typeof(TzInvoiceStringAliases);
    }

    public class TzTransactionDSStringBuilder : TzDSStringBuilder
    {
        protected override Type AliasType => typeof(TzTransactionStringAliases);
    }

    /// <summary>The texts of the columns of the COA amount grid: they name the client's data and the columns' dates.</summary>
    public class TzCOAAmountDSStringBuilder : TzDSStringBuilder
    {
    }
}
