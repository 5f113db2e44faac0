using System;
using System.Collections.Generic;
using System.Linq;
using IxtaVik.Shared;

namespace IxtaVik
{
    /// <summary>
    /// The filters of tables that imports and exports run over: the tables of client data in the
    /// order they can be stored in (a table after the tables its fields join to), the default
    /// set, and a filter as text (its members' names).
    /// </summary>
    public partial class TzFilter
    {
        /// <summary>The members' names separated by ", "; set, the members of those names (of the filter's enum, TzTable when it has none).</summary>
        public string String
        {
            get => ToString();
            set
            {
                items.Clear();
                Type type = EnumType ?? typeof(TzTable);
                foreach (string name in (value ?? string.Empty).Split(new[] { ',', ';' }, StringSplitOptions.RemoveEmptyEntries))
                    if (Enum.IsDefined(type, name.Trim()))
                        Add((Enum)Enum.Parse(type, name.Trim()));
            }
        }

        /// <summary>Each member of the other filter toggled in the filter (as ^ with one member).</summary>
        public static TzFilter operator ^(TzFilter filter, TzFilter other)
        {
            TzFilter result = filter;
            foreach (Enum item in other)
                result ^= item;
            return result;
        }

        private static List<TzTable> tableOrder;

        /// <summary>
        /// Every table of client data (a table with settings that is no system table), each after
        /// the tables that its stored fields join to; tables that join each other keep their
        /// catalogue order.
        /// </summary>
        public static TzFilter AvaliableTableFilter
        {
            get
            {
                var filter = new TzFilter(typeof(TzTable));
                foreach (TzTable table in TableOrder)
                    filter.Add(table);
                return filter;
            }
        }

        /// <summary>The tables of a full export.</summary>
        public static TzFilter DefTableFilter => TzTypesSettings.DefaultTableFilter;

        /// <summary>The tables an import or export works on: the filter's, the client table too for a new client, and the system tables when they are included.</summary>
        public static TzFilter CreateTableFilter(TzFilter filter, bool isNewClient, CheckState systemDataState)
        {
            var result = new TzFilter(typeof(TzTable));
            foreach (Enum table in filter)
                result.Add(table);
            if (isNewClient)
                result.Add(TzTable.Client);
            if (systemDataState == CheckState.Included || systemDataState == CheckState.Checked)
                foreach (TzTable table in TzAttributProvider.GetEnums(typeof(TzTable)))
                    if (TzAttributProvider.GetTableSettingsAttribute(table)?.IsSystemTable == true)
                        result.Add(table);
            return result;
        }

        /// <summary>The tables of the filter in the order they are stored in (those outside the order of client data last).</summary>
        public static TzFilter CreateWorkFilter(TzFilter tableFilter)
        {
            var result = new TzFilter(typeof(TzTable));
            foreach (TzTable table in TableOrder)
                if (tableFilter.Contains(table))
                    result.Add(table);
            foreach (Enum table in tableFilter)
                result.Add(table);
            return result;
        }

        private static List<TzTable> TableOrder
        {
            get
            {
                lock (typeof(TzFilter))
                {
                    if (tableOrder != null)
                        return tableOrder;
                    var tables = TzAttributProvider.GetEnums(typeof(TzTable)).Cast<TzTable>().Distinct()
                        .Where(t => TzAttributProvider.GetTableSettingsAttribute(t) is TzTableSettingsAttribute s && !s.IsSystemTable && s.Type != null)
                        .ToList();
                    var order = new List<TzTable>();
                    var visiting = new HashSet<TzTable>();
                    void Visit(TzTable table)
                    {
                        if (order.Contains(table) || !visiting.Add(table))
                            return;
                        foreach (Enum member in TzAttributProvider.GetEnums(TzAttributProvider.GetTableSettingsAttribute(table).Type))
                        {
                            TzJoinAttribute join = TzAttributProvider.GetJoinAttribute(member);
                            TzTable? target = join == null ? null : TzAttributProvider.GetSetupTable(join.JoinField.GetType());
                            if (target != null && target.Value != table && tables.Contains(target.Value))
                                Visit(target.Value);
                        }
                        order.Add(table);
                    }
                    foreach (TzTable table in tables)
                        Visit(table);
                    return tableOrder = order;
                }
            }
        }
    }
}
