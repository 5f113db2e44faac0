using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;

namespace IxtaVik
{
    /// <summary>The text of a command error: its localized name.</summary>
    public static class TzErrorProvider
    {
        public static string ErrorMessage(TzCommandError error) => TzLocalization.GetEnumText(error);
    }

    /// <summary>One error of a protocol: the error and the record it was found on.</summary>
    public class TzErrorItem
    {
        public TzErrorItem(TzCommandError error, string itemInfo)
        {
            Error = error;
            ItemInfo = itemInfo ?? string.Empty;
        }

        /// <summary>An error on a record; the record is described by its table and key (or, without a key, its first value).</summary>
        public TzErrorItem(TzCommandError error, DataRow row) : this(error, Describe(row)) { }

        public TzCommandError Error { get; }
        public string ItemInfo { get; }
        public string ErrorMessage => TzErrorProvider.ErrorMessage(Error);

        /// <summary>Whether the item is an error: anything but success, a cancel or an abort (which are warnings).</summary>
        public bool IsError => Error != TzCommandError.OK && Error != TzCommandError.CANCEL && Error != TzCommandError.ABORT;

        private static string Describe(DataRow row)
        {
            if (row == null)
                return string.Empty;
            if (row is TzDataRow tzRow && tzRow.TableEnum != null)
            {
                string key = tzRow.PKey.Name;
                if (key != null && row.Table.Columns.Contains(key))
                    return $"{TzLocalization.GetEnumText(tzRow.TableEnum)} {key}={row[key]}";
            }
            return row.Table.Columns.Count > 0 ? $"{row.Table.TableName} {row.Table.Columns[0].ColumnName}={row[0]}" : row.Table.TableName;
        }

        public override string ToString() => ErrorMessage + " " + ItemInfo;

        /// <summary>Adds the item as a row of a table that TzErrorProtocol.ToTable made.</summary>
        public void AddToDataTable(DataTable table) => table.Rows.Add((int)Error, ItemInfo);
    }

    /// <summary>
    /// The errors found on the records of one table. It travels in a query as the table
    /// "ErrorProtocol" with the columns error and itemInfo.
    /// </summary>
    public partial class TzErrorProtocol : IEnumerable<TzErrorItem>
    {
        public const string TableName = "ErrorProtocol";
        private readonly List<TzErrorItem> items = new List<TzErrorItem>();

        public TzErrorProtocol(Enum table)
        {
            Table = table;
        }

        public Enum Table { get; }
        public int Count => items.Count;

        public void Add(TzErrorItem item) => items.Add(item);

        public void Clear() => items.Clear();

        public DataTable ToTable()
        {
            var table = new DataTable(TableName);
            table.Columns.Add("error", typeof(int));
            table.Columns.Add("itemInfo", typeof(string));
            foreach (TzErrorItem item in items)
                table.Rows.Add((int)item.Error, item.ItemInfo);
            return table;
        }

        /// <summary>The other name the server uses for ToTable.</summary>
        public DataTable ToDataTable() => ToTable();

        /// <summary>Replaces the items with those of a table made by ToTable.</summary>
        public void RefreshFromTable(DataTable table)
        {
            items.Clear();
            foreach (DataRow row in table.Rows)
                items.Add(new TzErrorItem((TzCommandError)Convert.ToInt32(row["error"]), Convert.ToString(row["itemInfo"])));
        }

        public IEnumerator<TzErrorItem> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    /// <summary>The access right that a refused command needed; the server sends it as the table "ErrorRights".</summary>
    [TzConfigClass]
    public class TzAccessInfo
    {
        [TzConfigItem] public TzSarKind sarKind;
        [TzConfigItem] public TzGroupAccessArea groupArea;
        [TzConfigItem] public TzAccessArea area;
        [TzConfigItem] public TzAccessMethod method;
    }
}
