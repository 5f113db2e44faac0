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
    public class TzFilter : IEnumerable<Enum>
    {
        private readonly List<Enum> items = new List<Enum>();

        public TzFilter() { }

        public TzFilter(Type enumType)
        {
            EnumType = enumType;
        }

        public TzFilter(TzFilter filter)
        {
            EnumType = filter.EnumType;
            items.AddRange(filter.items);
        }

        /// <summary>The enum type of the members; taken from the first member when not given.</summary>
        public Type EnumType { get; private set; }

        /// <summary>A new, empty filter of no type yet.</summary>
        public static TzFilter EmptyFilter => new TzFilter();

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
            if (EnumType == null)
                EnumType = item.GetType();
            items.Add(item);
        }

        public void Remove(Enum item) => items.Remove(item);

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
            var result = new TzFilter(filter.EnumType);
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

        public Enum Field { get; }
        public TzSQLOperator Operator { get; }
        public object Value { get; }
        /// <summary>Joined to the conditions before it with AND (else OR).</summary>
        public bool IsAnd { get; }
    }

    /// <summary>The conditions of a select, in the order they were added.</summary>
    public class TzCriteria : IEnumerable<TzCriteriaItem>
    {
        private readonly List<TzCriteriaItem> items = new List<TzCriteriaItem>();

        public int Count => items.Count;

        public void Add(TzCriteriaItem item) => items.Add(item);

        public void Add(Enum field, TzSQLOperator sqlOperator, object value, bool isAnd = true)
        {
            items.Add(new TzCriteriaItem(field, sqlOperator, value, isAnd));
        }

        public void Clear() => items.Clear();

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
    }

    /// <summary>The sort fields of a select, in order.</summary>
    public class TzOrder : IEnumerable<TzOrderItem>
    {
        private readonly List<TzOrderItem> items = new List<TzOrderItem>();

        public int Count => items.Count;

        public void Add(TzOrderItem item) => items.Add(item);

        public void Add(Enum field, SortOrder sortOrder = SortOrder.Ascending) => items.Add(new TzOrderItem(field, sortOrder));

        public void Clear() => items.Clear();

        public IEnumerator<TzOrderItem> GetEnumerator() => items.GetEnumerator();

        IEnumerator IEnumerable.GetEnumerator() => items.GetEnumerator();
    }
}
