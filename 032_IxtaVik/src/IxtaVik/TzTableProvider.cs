using System;

namespace IxtaVik
{
    /// <summary>The stored names of the tables of the TzTable catalogue.</summary>
    public class TzTableProvider
    {
        public static TzTableProvider Instance { get; } = new TzTableProvider();

        /// <summary>The stored name of a table (a TzTable member, or a field enum value of it); its member name when it has none.</summary>
        public string GetTableName(Enum table) => TzAttributProvider.GetTableSettingsAttribute(table)?.Name ?? table.ToString();

        /// <summary>The catalogue entry of a table (a TzTable member).</summary>
        public TzTableInfo this[Enum table] => new TzTableInfo(table);

        /// <summary>The catalogue entry of the table of that stored name, or null when the catalogue has none.</summary>
        public TzTableInfo this[string tableName] => TzDataTable.FindTable(tableName) is Enum table ? new TzTableInfo(table) : null;
    }
}
