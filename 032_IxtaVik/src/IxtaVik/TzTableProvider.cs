using System;
using System.Collections.Generic;
using System.Linq;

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

        /// <summary>The table whose field enum the field is a member of; null when no table has that enum.</summary>
        public TzTableInfo FindTableInfoByFilter(Enum field) => TzAttributProvider.GetSetupTable(field.GetType()) is TzTable table ? this[table] : null;

        /// <summary>The catalogue entry of the table of that stored name, or null when the catalogue has none.</summary>
        public TzTableInfo this[string tableName] => TzDataTable.FindTable(tableName) is Enum table ? new TzTableInfo(table) : null;

        /// <summary>The TzTable member of a stored table name, or null.</summary>
        public Enum GetTableEnum(string tableName) => TzDataTable.FindTable(tableName);

        /// <summary>The catalogue entries of all tables that have settings.</summary>
        public IEnumerable<TzTableInfo> tableInfoList => TzAttributProvider.GetEnums(typeof(TzTable))
            .Where(t => TzAttributProvider.GetTableSettingsAttribute(t) != null).Select(t => new TzTableInfo(t)).ToList();

        /// <summary>All tables that have settings, as a filter of TzTable members.</summary>
        public TzFilter AllTableFilter
        {
            get
            {
                var filter = new TzFilter(typeof(TzTable));
                foreach (TzTableInfo info in tableInfoList)
                    filter.Add(info.Table);
                return filter;
            }
        }
    }
}
