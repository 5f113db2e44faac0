using System;

namespace IxtaVik
{
    /// <summary>The stored names of the tables of the TzTable catalogue.</summary>
    public class TzTableProvider
    {
        public static TzTableProvider Instance { get; } = new TzTableProvider();

        /// <summary>The stored name of a table (a TzTable member, or a field enum value of it); its member name when it has none.</summary>
        public string GetTableName(Enum table) => TzAttributProvider.GetTableSettingsAttribute(table)?.Name ?? table.ToString();
    }
}
