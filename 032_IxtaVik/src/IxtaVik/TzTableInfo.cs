using System;
using System.Linq;

namespace IxtaVik
{
    /// <summary>
    /// What the catalogue says about one table (a TzTable member): its stored name and its stored
    /// fields (FilterPrimary: the members of its field enum that are columns of the table, neither
    /// computed nor only read).
    /// </summary>
    public class TzTableInfo
    {
        public TzTableInfo(Enum table)
        {
            Table = table;
            TableName = table == null ? null : TzTableProvider.Instance.GetTableName(table);
            var type = TzAttributProvider.GetTableSettingsAttribute(table)?.Type;
            FilterPrimary = new TzFilter(type);
            if (type != null)
                foreach (Enum field in TzAttributProvider.GetEnums(type))
                    if (TzAttributProvider.GetAttribute<TzFieldAttribute>(field) is TzFieldAttribute attr && attr.IsStored && !attr.IsCriteria)
                        FilterPrimary.Add(field);
        }

        public Enum Table { get; }
        public string TableName { get; }
        public TzFilter FilterPrimary { get; }
    }
}
