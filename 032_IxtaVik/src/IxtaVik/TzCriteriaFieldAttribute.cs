using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace IxtaVik
{
    /// <summary>
    /// A data view: the items (columns) of a data view enum and the date range that relative date
    /// values are read against.
    /// </summary>
    public partial class TzDataView
    {
        private readonly Dictionary<Enum, TzDataViewItem> items = new Dictionary<Enum, TzDataViewItem>();

        public TzDataView() { }

        public TzDataView(Type dataViewEnum)
        {
            foreach (Enum item in TzAttributProvider.GetEnums(dataViewEnum))
                items[item] = new TzDataViewItem(this, item);
        }

        public DateTime BeginDate { get; set; } = DateTime.MinValue;
        public DateTime EndDate { get; set; } = DateTime.MaxValue;

        public TzDataViewItem this[Enum item] => items.TryGetValue(item, out var value) ? value : null;

        public IEnumerable<TzDataViewItem> Items => items.Values;
    }

    /// <summary>One item of a data view: its member, the table field it shows (TzItem) and its criteria field.</summary>
    public partial class TzDataViewItem
    {
        public TzDataViewItem(TzDataView dataView, Enum item)
        {
            DataView = dataView;
            Item = item;
            TableEnum = TzAttributProvider.GetAttribute<TzItemAttribute>(item)?.Field ?? item;
            CriteriaField = TzAttributProvider.GetAttribute<TzCriteriaFieldAttribute>(item);
            if (CriteriaField != null)
                CriteriaField.ParentItem = this;
        }

        public TzDataView DataView { get; }
        public Enum Item { get; }
        /// <summary>The item's name (its member's).</summary>
        public string Name => Item.ToString();
        /// <summary>The table field that the item shows.</summary>
        public Enum TableEnum { get; }
        public TzCriteriaFieldAttribute CriteriaField { get; }
    }

    /// <summary>
    /// A data view item that can be filtered on. The filter's values are kept as text in a row of
    /// the CriteriaField table: a single value (several separated by ';'), or a first and last
    /// value of a range. When enabled it adds its conditions to a criteria.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TzCriteriaFieldAttribute : Attribute
    {
        public enum CriteriaValueType
        {
            empty,
            single,
            multiple,
            range,
        }

        public const char MultipleSeparator = ';';

        private TzDataRow dataRow;

        public TzCriteriaFieldAttribute(TzFilterDependentType dependType)
        {
            DependType = dependType;
        }

        /// <summary>defaultValue is the value the filter starts with.</summary>
        public TzCriteriaFieldAttribute(TzFilterDependentType dependType, object defaultValue) : this(dependType)
        {
            DefaultValue = defaultValue;
        }

        public TzFilterDependentType DependType { get; }
        public object DefaultValue { get; }
        public TzDataViewItem ParentItem { get; set; }
        public bool Enabled { get; set; }
        /// <summary>Whether the ends of a range belong to it.</summary>
        public bool IsEqual { get; set; } = true;

        /// <summary>The CriteriaField row that holds the filter's values.</summary>
        public TzDataRow DataRow
        {
            get
            {
                if (dataRow == null)
                {
                    dataRow = new TzDataRow(TzTable.CriteriaField);
                    if (DefaultValue != null)
                        dataRow[TzCriteriaFieldFilter.singleValue].Value = ValueToString(DefaultValue, DefaultValue.GetType());
                }
                return dataRow;
            }
            set { dataRow = value; }
        }

        /// <summary>The type that the values are read as.</summary>
        protected virtual Type ValueDataType => DefaultValue?.GetType() ?? typeof(string);

        public virtual bool OnlySingle => false;

        public bool IsEmpty => ValueType == CriteriaValueType.empty;

        public CriteriaValueType ValueType
        {
            get
            {
                string single = DataRow[TzCriteriaFieldFilter.singleValue].StringTrimValue;
                if (single.Length > 0)
                    return single.IndexOf(MultipleSeparator) >= 0 ? CriteriaValueType.multiple : CriteriaValueType.single;
                if (DataRow[TzCriteriaFieldFilter.firstValue].StringTrimValue.Length > 0 || DataRow[TzCriteriaFieldFilter.lastValue].StringTrimValue.Length > 0)
                    return CriteriaValueType.range;
                return CriteriaValueType.empty;
            }
        }

        public virtual object FirstValue
        {
            get => StringToValue(DataRow[TzCriteriaFieldFilter.firstValue].StringTrimValue, ValueDataType);
            set => DataRow[TzCriteriaFieldFilter.firstValue].Value = ValueToString(value, ValueDataType);
        }

        public virtual object LastValue
        {
            get => StringToValue(DataRow[TzCriteriaFieldFilter.lastValue].StringTrimValue, ValueDataType);
            set => DataRow[TzCriteriaFieldFilter.lastValue].Value = ValueToString(value, ValueDataType);
        }

        public virtual object SingleValue
        {
            get => StringToValue(DataRow[TzCriteriaFieldFilter.singleValue].StringTrimValue, ValueDataType);
            set => DataRow[TzCriteriaFieldFilter.singleValue].Value = ValueToString(value, ValueDataType);
        }

        public virtual IEnumerable<object> MultipleValues
        {
            get => DataRow[TzCriteriaFieldFilter.singleValue].StringTrimValue
                .Split(new[] { MultipleSeparator }, StringSplitOptions.RemoveEmptyEntries)
                .Select(v => StringToValue(v.Trim(), ValueDataType));
            set => DataRow[TzCriteriaFieldFilter.singleValue].Value = string.Join(MultipleSeparator.ToString(), value.Select(v => ValueToString(v, ValueDataType)));
        }

        /// <summary>Clears the values.</summary>
        public void Clear()
        {
            DataRow[TzCriteriaFieldFilter.singleValue].Value = string.Empty;
            DataRow[TzCriteriaFieldFilter.firstValue].Value = string.Empty;
            DataRow[TzCriteriaFieldFilter.lastValue].Value = string.Empty;
        }

        protected virtual string ValueToString(object objectValue, Type objectType)
        {
            if (objectValue == null || objectValue is DBNull)
                return string.Empty;
            if (objectValue is DateTime date)
                return date.ToString("o", CultureInfo.InvariantCulture);
            return Convert.ToString(objectValue, CultureInfo.InvariantCulture);
        }

        protected virtual object StringToValue(string stringValue, Type objectType)
        {
            if (string.IsNullOrEmpty(stringValue))
                return null;
            if (objectType == typeof(string) || objectType == typeof(object))
                return stringValue;
            if (objectType == typeof(Guid))
                return new Guid(stringValue);
            if (objectType.IsEnum)
                return Enum.Parse(objectType, stringValue);
            return Convert.ChangeType(stringValue, objectType, CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// Adds the filter's conditions to the criteria when it is enabled: a single value is
        /// compared for equality, several values are joined with OR in brackets, a range is bounded by its
        /// ends. Returns whether the filter is enabled.
        /// </summary>
        public virtual bool SetCriteriaField(TzCriteria criteria)
        {
            if (!Enabled)
                return false;
            Enum field = ParentItem.TableEnum;
            switch (ValueType)
            {
                case CriteriaValueType.single:
                    criteria.Add(field, TzSQLOperator.EQUAL, SingleValue, true);
                    break;
                case CriteriaValueType.multiple:
                    bool first = true;
                    foreach (object value in MultipleValues)
                    {
                        if (first)
                            criteria.BeginGroup();
                        criteria.Add(field, TzSQLOperator.EQUAL, value, first);
                        first = false;
                    }
                    if (!first)
                        criteria.EndGroup();
                    break;
                case CriteriaValueType.range:
                    if (FirstValue != null)
                        criteria.Add(field, IsEqual ? TzSQLOperator.MORE_EQUAL : TzSQLOperator.MORE, FirstValue, true);
                    if (LastValue != null)
                        criteria.Add(field, IsEqual ? TzSQLOperator.LESS_EQUAL : TzSQLOperator.LESS, LastValue, true);
                    break;
            }
            return true;
        }
    }
}
