using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace IxtaVik
{
    /// <summary>
    /// A set of enum members (fields of a table, tables, access methods), kept in the order they
    /// were added. "|" adds a member, "^" toggles it, "&amp;" keeps the common ones; All is the
    /// set of every member of the filter's enum type.
    /// </summary>
    public partial class TzFilter : IEnumerable<Enum>
    {
        private readonly List<Enum> items = new List<Enum>();

        public TzFilter() { }

        public TzFilter(Type enumType)
        {
            if (enumType != null)
                EnumTypes.Add(enumType);
        }

        public TzFilter(TzFilter filter) : this(filter, true) { }

        private TzFilter(TzFilter filter, bool withItems)
        {
            EnumTypes.AddRange(filter.EnumTypes);
            IsLocked = filter.IsLocked;
            if (withItems)
                items.AddRange(filter.items);
        }

        /// <summary>The enum type of the members; taken from the first member when not given.</summary>
        public Type EnumType => EnumTypes.Count > 0 ? EnumTypes[0] : null;

        /// <summary>The enum types the filter takes once locked; the first is EnumType.</summary>
        public List<Type> EnumTypes { get; } = new List<Type>();

        /// <summary>A locked filter takes only members of its EnumTypes.</summary>
        public bool IsLocked { get; private set; }

        public void Lock() => IsLocked = true;

        /// <summary>A new filter of the same types and lock, with no members.</summary>
        public TzFilter Empty => new TzFilter(this, false);

        /// <summary>The members, as a new list.</summary>
        public List<Enum> Enums => new List<Enum>(items);

        public Enum this[int index] => items[index];

        public void Reset() => items.Clear();

        /// <summary>Adds the member to this filter and gives the filter back.</summary>
        public TzFilter AppendFlag(Enum item)
        {
            Add(item);
            return this;
        }

        /// <summary>A new, empty filter of no type yet.</summary>
        public static TzFilter EmptyFilter => new TzFilter();

        /// <summary>The filter as text, its members separated by ", " (as ToString), for a query's DTO.</summary>
        public static string GetString(TzFilter filter) => filter?.ToString() ?? string.Empty;

        /// <summary>A new filter that holds every member of the filter's enum type.</summary>
        public TzFilter All
        {
            get
            {
                var all = new TzFilter(EnumType);
                if (EnumType != null)
                    all.items.AddRange(TzAttributProvider.GetEnums(EnumType));
                return all;
            }
        }

        public int Count => items.Count;

        public bool IsEmpty => items.Count == 0;

        public bool Contains(Enum item) => items.Contains(item);

        public void Add(Enum item)
        {
            if (item == null || items.Contains(item))
                return;
            if (EnumTypes.Count == 0)
                EnumTypes.Add(item.GetType());
            else if (IsLocked && !EnumTypes.Contains(item.GetType()))
                throw new ArgumentException("The filter of " + EnumType.Name + " takes no " + item.GetType().Name + "." + item);
            items.Add(item);
        }

        public void Remove(Enum item) => items.Remove(item);

        public void RemoveValueAt(int index) => items.RemoveAt(index);

        public void Clear() => items.Clear();

        public static TzFilter operator |(TzFilter filter, Enum item)
        {
            var result = new TzFilter(filter);
            result.Add(item);
            return result;
        }

        public static TzFilter operator |(TzFilter filter, TzFilter other)
        {
            var result = new TzFilter(filter);
            foreach (Enum item in other)
                result.Add(item);
            return result;
        }

        public static TzFilter operator ^(TzFilter filter, Enum item)
        {
            var result = new TzFilter(filter);
            if (result.Contains(item))
                result.Remove(item);
            else
                result.Add(item);
            return result;
        }

        public static TzFilter operator &(TzFilter filter, TzFilter other)
        {
            var result = filter.Empty;
            foreach (Enum item in filter)
                if (other.Contains(item))
                    result.Add(item);
            return result;
        }

        public IEnumerator<Enum> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();

        public override string ToString() => string.Join(", ", items);
    }

    /// <summary>One condition of a criteria: a field, its comparison and the value compared with.</summary>
    public class TzCriteriaItem
    {
        public TzCriteriaItem(Enum field, TzSQLOperator sqlOperator, object value, bool isAnd = true)
        {
            Field = field;
            Operator = sqlOperator;
            Value = value;
            IsAnd = isAnd;
        }

        /// <summary>A condition given as its SQL text.</summary>
        public TzCriteriaItem(string statement)
        {
            Statement = statement ?? string.Empty;
            IsAnd = true;
        }

        public Enum Field { get; }
        public TzSQLOperator Operator { get; }
        public object Value { get; }
        /// <summary>Joined to the conditions before it with AND (else OR).</summary>
        public bool IsAnd { get; internal set; }
        /// <summary>The SQL text of a condition given as text; empty for a field condition.</summary>
        public string Statement { get; } = string.Empty;

        public Enum enumValue => Field;
        public object objValue => Value;
        public TzSQLOperator op => Operator;

        /// <summary>Brackets opened before the condition and closed after it.</summary>
        internal int OpenGroups { get; set; }
        internal int CloseGroups { get; set; }
    }

    public enum TzSQLGroupOperator
    {
        And,
        Or,
        // No operator chosen, and an OR that opens a group of its own; criteria join both like Or.
        NONE,
        OrGroup,
        // The other spellings the server code uses for these operators.
        AND = And,
        opAND = And,
        sysAND = And,
        OR = Or,
        or = Or,
        soOr = Or,
        sysOR = Or,
        goOr = Or,
        gpOR = Or,
        opOR = Or,
    }

    /// <summary>The conditions of a select, in the order they were added.</summary>
    public class TzCriteria : IEnumerable<TzCriteriaItem>
    {
        private readonly List<TzCriteriaItem> items = new List<TzCriteriaItem>();
        // The operator that joins the next conditions (until set again) and the brackets still to
        // open before the next one.
        private TzSQLGroupOperator groupOperator = TzSQLGroupOperator.And;
        private int pendingGroups;

        public int Count => items.Count;

        public TzCriteriaItem this[int index] => items[index];

        public void Add(TzCriteriaItem item)
        {
            item.IsAnd = item.IsAnd && groupOperator == TzSQLGroupOperator.And;
            item.OpenGroups += pendingGroups;
            pendingGroups = 0;
            items.Add(item);
        }

        public void Add(Enum field, TzSQLOperator sqlOperator, object value, bool isAnd = true)
        {
            Add(new TzCriteriaItem(field, sqlOperator, value, isAnd));
        }

        public TzCriteria() { }

        /// <summary>Criteria of one condition.</summary>
        public TzCriteria(Enum field, TzSQLOperator sqlOperator, object value) => Add(field, sqlOperator, value);

        /// <summary>Criteria on a table: a field given by its number is a member of the first of these enums that has it.</summary>
        public TzCriteria(params Type[] fieldTypes)
        {
            FieldTypes.AddRange(fieldTypes.Where(t => t != null));
        }

        /// <summary>The field enums a field number is looked up in, in order (the table's fields, then its foreign fields).</summary>
        public List<Type> FieldTypes { get; } = new List<Type>();

        /// <summary>A condition on the field with that number in FieldTypes.</summary>
        public void Add(int field, TzSQLOperator sqlOperator, object value, bool isAnd = true)
        {
            Add(ToField(FieldTypes, field), sqlOperator, value, isAnd);
        }

        internal static Enum ToField(List<Type> fieldTypes, int field)
        {
            Type type = fieldTypes.FirstOrDefault(t => Enum.IsDefined(t, field))
                ?? throw new ArgumentException("No field " + field + " in " + string.Join(", ", fieldTypes.Select(t => t.Name)));
            return (Enum)Enum.ToObject(type, field);
        }

        /// <summary>Joins the conditions added from now on with this operator.</summary>
        public void GroupOperator(TzSQLGroupOperator op) => groupOperator = op;

        /// <summary>Opens a bracket before the next condition.</summary>
        public void BeginGroup() => pendingGroups++;

        /// <summary>Closes a bracket after the last condition.</summary>
        public void EndGroup()
        {
            if (items.Count > 0)
                items[items.Count - 1].CloseGroups++;
        }

        /// <summary>The operator written before condition i: none before the first.</summary>
        public string GetOperator(int index) => index == 0 ? string.Empty : items[index].IsAnd ? "AND" : "OR";

        /// <summary>The brackets written before (open) or after condition i.</summary>
        public string isBrecket(int index, bool open)
        {
            TzCriteriaItem item = items[index];
            return open ? new string('(', item.OpenGroups) : new string(')', item.CloseGroups);
        }

        public void Clear()
        {
            items.Clear();
            groupOperator = TzSQLGroupOperator.And;
            pendingGroups = 0;
        }

        public void Reset() => Clear();

        public IEnumerator<TzCriteriaItem> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }

    /// <summary>One sort field of a select.</summary>
    public class TzOrderItem
    {
        public TzOrderItem(Enum field, SortOrder sortOrder = SortOrder.Ascending)
        {
            Field = field;
            SortOrder = sortOrder;
        }

        public Enum Field { get; }
        public SortOrder SortOrder { get; }
        public Enum enumValue => Field;

        /// <summary>The SQL expression the field is sorted by, once the query has resolved it.</summary>
        public string Value { get; private set; }

        public void UpdateValue(string value) => Value = value;

        public bool IsDescending => SortOrder == SortOrder.Descending || SortOrder == SortOrder.Desc || SortOrder == SortOrder.orDescending;
    }

    /// <summary>The sort fields of a select, in order.</summary>
    public class TzOrder : IEnumerable<TzOrderItem>
    {
        private readonly List<TzOrderItem> items = new List<TzOrderItem>();

        public int Count => items.Count;

        public void Add(TzOrderItem item) => items.Add(item);

        public void Add(Enum field, SortOrder sortOrder = SortOrder.Ascending) => items.Add(new TzOrderItem(field, sortOrder));

        public TzOrder() { }

        /// <summary>An order by one field.</summary>
        public TzOrder(Enum field, SortOrder sortOrder = SortOrder.Ascending) => Add(field, sortOrder);

        /// <summary>The sort fields of a table: a field given by its number is a member of the first of these enums that has it.</summary>
        public TzOrder(params Type[] fieldTypes)
        {
            FieldTypes.AddRange(fieldTypes.Where(t => t != null));
        }

        /// <summary>The field enums a field number is looked up in, in order.</summary>
        public List<Type> FieldTypes { get; } = new List<Type>();

        /// <summary>Sorts by the field with that number in FieldTypes.</summary>
        public void Add(int field, SortOrder sortOrder = SortOrder.Ascending) => Add(TzCriteria.ToField(FieldTypes, field), sortOrder);

        public void Clear() => items.Clear();

        public void Reset() => items.Clear();

        public List<TzOrderItem> Items => items;

        /// <summary>The ORDER BY clause from the resolved expressions; empty without sort fields.</summary>
        public string Text => items.Count == 0 ? string.Empty
            : " ORDER BY " + string.Join(", ", items.Select(i => (i.Value ?? i.Field.ToString()) + (i.IsDescending ? " DESC" : " ASC")));

        public IEnumerator<TzOrderItem> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }
}
