using System;
using System.Collections.Generic;
using System.Linq;

namespace IxtaVik
{
    /// <summary>
    /// What the catalogue says about one table (a TzTable member): its stored name and its stored
    /// fields (FilterPrimary: the members of its field enum that are columns of the table, neither
    /// computed nor only read).
    /// </summary>
    public partial class TzTableInfo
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

        /// <summary>The table's settings (stored name, field enums, key and sort fields).</summary>
        public TzTableSettingsAttribute Settings => TzAttributProvider.GetTableSettingsAttribute(Table);
        public TzTableSettingsAttribute settingsAttribute => Settings;

        /// <summary>The licence item that the table needs (TzTableLicenseAttribute.None when it needs none).</summary>
        public TzTableLicenseAttribute TableLicense => (Table is TzTable table ? TzAttributProvider.GetAttribute<TzTableLicenseAttribute>(table) : null) ?? TzTableLicenseAttribute.None;

        /// <summary>The key field of the table and its stored name.</summary>
        public Enum IDColumn => Settings?.KeyEnum;
        public string IDColumnName => IDColumn == null ? null : TzAttributProvider.GetName(IDColumn);

        /// <summary>All fields of the table's field enum.</summary>
        public TzFilter Filter => FilterOf(Settings?.Type);

        /// <summary>The foreign fields of the table (read through joins, never written).</summary>
        public TzFilter FilterSecondary => FilterOf(Settings?.TypePartial);

        /// <summary>The foreign fields that validation reads (all but those marked UseInValidation = false).</summary>
        public TzFilter FilterValidation
        {
            get
            {
                var filter = new TzFilter(Settings?.TypePartial);
                foreach (Enum member in FilterSecondary)
                    if (TzAttributProvider.GetAttribute<TzValidationOptionAttribute>(member)?.UseInValidation != false)
                        filter.Add(member);
                return filter;
            }
        }

        /// <summary>The table's own fields by stored name (ignoring case).</summary>
        public Dictionary<string, Enum> filterStringEnum => ByName(Filter);

        /// <summary>The table's own and foreign fields by stored name (ignoring case; an own field wins).</summary>
        public Dictionary<string, Enum> AllStringEnum
        {
            get
            {
                var all = ByName(FilterSecondary);
                foreach (var pair in filterStringEnum)
                    all[pair.Key] = pair.Value;
                return all;
            }
        }

        /// <summary>The stored names of the table's own and foreign fields, by field.</summary>
        public Dictionary<Enum, string> AllEnumString
        {
            get
            {
                var all = new Dictionary<Enum, string>();
                foreach (var pair in AllStringEnum)
                    if (!all.ContainsKey(pair.Value))
                        all.Add(pair.Value, pair.Key);
                return all;
            }
        }

        /// <summary>The table's field named "clientFID" (its link to the client), or null.</summary>
        public Enum enumClientFID => filterStringEnum.TryGetValue("clientFID", out Enum member) ? member : null;

        /// <summary>The field information of a field of the table (own or foreign); null for any other.</summary>
        public FieldInfoList FieldAttributes => new FieldInfoList(this);

        public sealed class FieldInfoList
        {
            private readonly TzTableInfo info;
            internal FieldInfoList(TzTableInfo info) { this.info = info; }
            public TzFieldInfo this[Enum field] => field != null && (field.GetType() == info.Settings?.Type || field.GetType() == info.Settings?.TypePartial) ? new TzFieldInfo(field) : null;
        }

        /// <summary>Whether the field is the target field or joins to it (its TzJoin names the target).</summary>
        public static bool IsLinkedTo(Enum field, Enum target)
        {
            if (field == null || target == null)
                return false;
            if (field.Equals(target))
                return true;
            return TzAttributProvider.GetJoinAttribute(field)?.JoinFields.Any(j => target.Equals(j)) == true;
        }

        private static TzFilter FilterOf(Type type)
        {
            var filter = new TzFilter(type);
            if (type != null)
                foreach (Enum field in TzAttributProvider.GetEnums(type))
                    filter.Add(field);
            return filter;
        }

        private static Dictionary<string, Enum> ByName(TzFilter filter)
        {
            var result = new Dictionary<string, Enum>(StringComparer.OrdinalIgnoreCase);
            foreach (Enum field in filter)
            {
                string name = TzAttributProvider.GetName(field);
                if (!result.ContainsKey(name))
                    result.Add(name, field);
            }
            return result;
        }
    }
}
