using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text;
using Obbenix.Core.Common.DTO.Accounting.Syncronization;

namespace Obbenix.Core.Application.Services.Accounting.Synchronization.PostingParsing
{
    /// <summary>A posting read from one row of a bank file.</summary>
    public interface IPosting
    {
        DateTime Date { get; }
        DateTime? ValueDate { get; }
        string Text { get; }
        bool IsDebit { get; }
        decimal Amount { get; }
        string CurrencyCode { get; }
        string ReferenceNumber { get; }
        decimal? Balance { get; }
        bool IsValid { get; }
    }

    public class Posting : IPosting
    {
        public DateTime Date { get; set; }
        public DateTime? ValueDate { get; set; }
        public string Text { get; set; }
        public bool IsDebit { get; set; }
        public decimal Amount { get; set; }
        public string CurrencyCode { get; set; }
        public string ReferenceNumber { get; set; }
        public decimal? Balance { get; set; }
        public bool IsValid { get; set; }
    }

    /// <summary>Reads a bank file into a DataSet, one table with a column per field.</summary>
    public interface IFileDataReader
    {
        DataSet ReadData(Stream stream);
    }

    /// <summary>Picks the reader for a file by its name.</summary>
    public interface IDataReaderSelector
    {
        IFileDataReader GetFileDataReader(string fileName);
    }

    public interface IPostingParser
    {
        IEnumerable<IPosting> Parse(string fileName, Template template, Stream stream);
    }

    /// <summary>
    /// Comma-, semicolon- or tab-separated text (the separator most used in the first line); the first
    /// line names the columns, double quotes enclose values.
    /// </summary>
    public class CsvDataReader : IFileDataReader
    {
        public DataSet ReadData(Stream stream)
        {
            // leaveOpen keeps the caller's stream open after the reader is disposed. A byte order
            // mark, if present, overrides UTF-8.
            using var reader = new StreamReader(stream, Encoding.UTF8, detectEncodingFromByteOrderMarks: true, leaveOpen: true);
            var lines = new List<string>();
            for (var line = reader.ReadLine(); line != null; line = reader.ReadLine())
            {
                // Blank lines are dropped first, so the first non-blank line is always taken as
                // the header.
                if (line.Trim().Length > 0)
                    lines.Add(line);
            }

            var ds = new DataSet();
            var table = ds.Tables.Add("Postings");
            if (lines.Count == 0)
                return ds;

            // Ties keep the listed order, so ';' wins over ',' and ',' over tab. A header with no
            // separator at all yields ';' and a single column.
            var separator = new[] { ';', ',', '\t' }.OrderByDescending(c => lines[0].Count(x => x == c)).First();
            // A repeated header name gets the current column count appended. For example,
            // "Amount;Amount" gives the columns Amount and Amount1.
            foreach (var name in Split(lines[0], separator))
                table.Columns.Add(table.Columns.Contains(name) ? name + table.Columns.Count : name, typeof(string));

            foreach (var line in lines.Skip(1))
            {
                var values = Split(line, separator);
                var row = table.NewRow();
                // Surplus values are dropped, and missing ones leave the cell DBNull.
                for (var i = 0; i < Math.Min(values.Count, table.Columns.Count); i++)
                    row[i] = values[i];
                table.Rows.Add(row);
            }

            return ds;
        }

        private static List<string> Split(string line, char separator)
        {
            var values = new List<string>();
            var current = new StringBuilder();
            var quoted = false;
            for (var i = 0; i < line.Length; i++)
            {
                var c = line[i];
                // Inside quotes, a doubled quote is a literal quote. For example, "a""b" reads as
                // a"b.
                if (c == '"' && quoted && i + 1 < line.Length && line[i + 1] == '"')
                {
                    current.Append('"');
                    i++;
                }
                else if (c == '"')
                    quoted = !quoted;
                else if (c == separator && !quoted)
                {
                    // Values are trimmed after unquoting, so spaces inside quotes at either end
                    // are lost too.
                    values.Add(current.ToString().Trim());
                    current.Clear();
                }
                else
                    current.Append(c);
            }

            values.Add(current.ToString().Trim());
            return values;
        }
    }

    /// <summary>Text files (.csv, .txt) are read as separated values; other kinds are not supported.</summary>
    public class DataReaderSelector : IDataReaderSelector
    {
        public IFileDataReader GetFileDataReader(string fileName)
        {
            // A null name counts as having no extension and is rejected. ".CSV" and ".csv" are
            // treated alike.
            var extension = Path.GetExtension(fileName ?? string.Empty).ToLowerInvariant();
            return extension is ".csv" or ".txt"
                ? new CsvDataReader()
                : throw new NotSupportedException($"Files of type '{extension}' can't be read");
        }
    }

    /// <summary>
    /// Reads the rows of the file's first table from the template's first row on. The amount comes
    /// from the signed Amount column (positive: money received) or from separate Debit and Credit
    /// columns; a row without a readable date or amount is kept as not valid.
    /// </summary>
    public class PostingParser : IPostingParser
    {
        private readonly IDataReaderSelector _dataReaderSelector;

        public PostingParser(IDataReaderSelector dataReaderSelector)
        {
            _dataReaderSelector = dataReaderSelector ?? throw new ArgumentNullException(nameof(dataReaderSelector));
        }

        public IEnumerable<IPosting> Parse(string fileName, Template template, Stream stream)
        {
            using var ds = _dataReaderSelector.GetFileDataReader(fileName).ReadData(stream);
            var result = new List<IPosting>();
            if (ds.Tables.Count == 0)
                return result;

            // FirstRow skips data rows; the header line was already consumed by the reader.
            foreach (var row in ds.Tables[0].Rows.Cast<DataRow>().Skip(template.FirstRow))
            {
                // Yields null when the template does not map the field or the file lacks the
                // mapped column. An empty cell gives "".
                string Value(string field) => template.Columns.TryGetValue(field, out var column) && row.Table.Columns.Contains(column)
                    ? row[column]?.ToString()?.Trim() : null;

                var date = ParseDate(Value("Date"), template.DateFormat);
                var amount = ParseDecimal(Value("Amount"));
                var debit = ParseDecimal(Value("Debit"));
                var credit = ParseDecimal(Value("Credit"));

                // A positive amount is money received (a debit on the money account).
                var signed = amount ?? (debit.HasValue || credit.HasValue ? (debit ?? 0M) - (credit ?? 0M) : null);
                // The Amount column wins over Debit/Credit. For example, debit 100 with credit 40
                // gives +60 (IsDebit), and only credit 40 gives -40. If no amount is readable, the
                // lifted comparison is false, so IsDebit is false, Amount is 0 and the date falls
                // back to DateTime.MinValue.
                result.Add(new Posting
                {
                    Date = date ?? default,
                    ValueDate = ParseDate(Value("ValueDate"), template.DateFormat),
                    Text = Value("Text"),
                    CurrencyCode = Value("CurrencyCode"),
                    ReferenceNumber = Value("ReferenceNumber"),
                    Balance = ParseDecimal(Value("Balance")),
                    IsDebit = signed >= 0,
                    Amount = Math.Abs(signed ?? 0M),
                    IsValid = date.HasValue && signed.HasValue,
                });
            }

            return result;
        }

        private static DateTime? ParseDate(string value, string format)
        {
            if (string.IsNullOrWhiteSpace(value))
                return null;
            // The template's format is tried first, then the fixed list. The list has no
            // month-first format, so "03/05/2024" is read as 3 May.
            if (!string.IsNullOrEmpty(format) && DateTime.TryParseExact(value, format, CultureInfo.InvariantCulture, DateTimeStyles.None, out var exact))
                return exact;
            string[] formats = ["dd.MM.yyyy", "d.M.yyyy", "yyyy-MM-dd", "dd/MM/yyyy", "dd.MM.yy"];
            return DateTime.TryParseExact(value, formats, CultureInfo.InvariantCulture, DateTimeStyles.None, out var date) ? date : null;
        }

        /// <summary>Accepts "1'234.50", "1234,50" and "-12.00".</summary>
        private static decimal? ParseDecimal(string value)
        {
            if (string.IsNullOrWhiteSpace(value))
                return null;
            // Apostrophes and spaces are removed. A comma without a dot is taken as the decimal
            // mark, otherwise commas are dropped. For example, "1'234.50" becomes 1234.50,
            // "1234,50" becomes 1234.50, "1,234.50" becomes 1234.50, but "1,234" becomes 1.234.
            var text = value.Replace("'", string.Empty).Replace(" ", string.Empty);
            if (text.Contains(',') && !text.Contains('.'))
                text = text.Replace(',', '.');
            else
                text = text.Replace(",", string.Empty);
            // Unparsable text gives null, which makes the row not valid.
            return decimal.TryParse(text, NumberStyles.Number, CultureInfo.InvariantCulture, out var number) ? number : null;
        }
    }
}
