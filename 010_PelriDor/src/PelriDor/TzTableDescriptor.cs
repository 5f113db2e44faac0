using System;
using System.Collections.Generic;
using System.Data;
using System.IO;
using System.Linq;
using System.Security;
using System.Text;
using System.Windows.Forms;
using PelriDor;

namespace TzTableDescriptor
{
	/// <summary>
	/// Writes the visible columns of a grid's rows (all filtered rows, or the selected ones) to a
	/// file; an empty file name asks for one.
	/// </summary>
	internal static class TzGridExport
	{
		public static void Export(TzGrid grid, bool onlySelected, string fileName, bool excel)
		{
			// Columns keep their collection order; hidden columns are left out of both the headers
			// and the values.
			TzColumn[] columns = grid.Columns.Cast<TzColumn>().Where(c => c.Visible).ToArray();
			IEnumerable<TzRow> rows = onlySelected ? grid.SelectedRows : grid.Rows.Cast<TzRow>();
			Write(columns.Select(c => c.Caption).ToArray(),
				rows.Select(r => columns.Select(c => excel ? grid.GetExcelExportValue(r, c) : grid.GetCSVExportValue(r, c)).ToArray()),
				fileName, excel);
		}

		public static void Export(TzGridReadOnly grid, bool onlySelected, string fileName, bool excel)
		{
			TzColumnReadOnly[] columns = grid.Columns.Cast<TzColumnReadOnly>().Where(c => c.Visible).ToArray();
			DataView view = grid.DataSource;
			// Without a data source nothing but the header line is written.
			IEnumerable<int> indexes = onlySelected ? grid.SelectedRowIndexes : Enumerable.Range(0, view == null ? 0 : view.Count);
			Write(columns.Select(c => c.Caption).ToArray(),
				indexes.Select(i => columns.Select(c => view[i].Row.Table.Columns.Contains(c.Name) ? view[i][c.Name] : null).ToArray()),
				fileName, excel);
		}

		private static void Write(string[] headers, IEnumerable<object[]> rows, string fileName, bool excel)
		{
			// A null or empty name asks for one; cancelling the dialog writes no file.
			if (string.IsNullOrEmpty(fileName))
			{
				using (SaveFileDialog dialog = new SaveFileDialog())
				{
					dialog.Filter = excel ? "Excel (*.xml)|*.xml" : "CSV (*.csv)|*.csv";
					if (dialog.ShowDialog() != DialogResult.OK)
						return;
					fileName = dialog.FileName;
				}
			}
			StringBuilder text = new StringBuilder();
			if (excel)
			{
				// An Excel 2003 XML spreadsheet: one worksheet, dates as dates, the rest as text.
				text.AppendLine("<?xml version=\"1.0\"?>");
				text.AppendLine("<Workbook xmlns=\"urn:schemas-microsoft-com:office:spreadsheet\" xmlns:ss=\"urn:schemas-microsoft-com:office:spreadsheet\">");
				text.AppendLine("<Styles><Style ss:ID=\"d\"><NumberFormat ss:Format=\"Short Date\"/></Style></Styles>");
				text.AppendLine("<Worksheet ss:Name=\"Data\"><Table>");
				// The captions go first as the header row, then one row per grid row.
				foreach (object[] row in new[] { headers.Cast<object>().ToArray() }.Concat(rows))
				{
					text.Append("<Row>");
					foreach (object value in row)
					{
						// Dates keep their type in ISO form with the short date style; any other
						// value, null included, becomes escaped text, so numbers arrive as
						// strings.
						if (value is DateTime)
							text.Append("<Cell ss:StyleID=\"d\"><Data ss:Type=\"DateTime\">" + ((DateTime)value).ToString("yyyy-MM-ddTHH:mm:ss") + "</Data></Cell>");
						else
							text.Append("<Cell><Data ss:Type=\"String\">" + SecurityElement.Escape(Convert.ToString(value)) + "</Data></Cell>");
					}
					text.AppendLine("</Row>");
				}
				text.AppendLine("</Table></Worksheet></Workbook>");
			}
			else
			{
				// The separator follows the current culture, so the same grid gives different
				// files on machines with different list separators.
				string separator = System.Globalization.CultureInfo.CurrentCulture.TextInfo.ListSeparator;
				foreach (object[] row in new[] { headers.Cast<object>().ToArray() }.Concat(rows))
					text.AppendLine(string.Join(separator, row.Select(v => Quote(Convert.ToString(v), separator))));
			}
			// An existing file is overwritten; Encoding.UTF8 also writes a byte order mark.
			File.WriteAllText(fileName, text.ToString(), Encoding.UTF8);
		}

		private static string Quote(string value, string separator)
		{
			// Example with a comma separator: a value `say "hi"` is written as `"say ""hi"""`, and
			// `a,b` as `"a,b"`.
			if (value.Contains(separator) || value.Contains("\"") || value.Contains("\n"))
				return "\"" + value.Replace("\"", "\"\"") + "\"";
			return value;
		}
	}

	/// <summary>Exports a grid as an Excel spreadsheet.</summary>
	public static class TzExcelManager
	{
		public static void ExportGrid(TzGrid grid, bool onlySelected, string fileName) => TzGridExport.Export(grid, onlySelected, fileName, true);

		public static void ExportGrid(TzGridReadOnly grid, bool onlySelected, string fileName) => TzGridExport.Export(grid, onlySelected, fileName, true);
	}

	/// <summary>Exports a grid as a CSV file, separated as the culture lists.</summary>
	public static class TzCSVManager
	{
		public static void ExportGrid(TzGrid grid, bool onlySelected, string fileName = null) => TzGridExport.Export(grid, onlySelected, fileName, false);

		public static void ExportGrid(TzGridReadOnly grid, bool onlySelected, string fileName = null) => TzGridExport.Export(grid, onlySelected, fileName, false);
	}
}
