// The parts of a record validation that TzValidationTable holds: the joins of a validated table
// (TzValidationJOIN), the foreign fields that name a referenced record (TzValidationReference) and
// the validation of one join on one row (TzValidationInfoAttribute).
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;

namespace IxtaVik
{
    /// <summary>
    /// One foreign key of a validated table: its primary field (JoinEnum, e.g. accountFID) joining
    /// the key field of a reference table, and the foreign fields of the table that read the
    /// referenced record through it (e.g. accountNumber). An imported row may carry those values
    /// instead of the key; the validator finds the record by them.
    /// </summary>
    public class TzValidationJOIN
    {
        public TzValidationJOIN(TzTableInfo tableInfo, Enum referenceTable, Enum joinEnum)
        {
            JoinEnum = joinEnum;
            ReferenceTable = referenceTable;
            Fields = new Dictionary<Enum, TzValidationReference>();
            if (referenceTable == null)
                return;
            ReferenceKey = TzAttributProvider.GetJoinAttribute(joinEnum)?.JoinFields
                .FirstOrDefault(f => referenceTable.Equals(TzAttributProvider.GetSetupTable(f.GetType())));
            foreach (Enum field in tableInfo.FilterValidation)
            {
                TzReferenceAttribute reference = TzAttributProvider.GetAttribute<TzReferenceAttribute>(field);
                if (reference != null && joinEnum.Equals(reference.LocalField)
                    && referenceTable.Equals(TzAttributProvider.GetSetupTable(reference.ReferenceField.GetType())))
                    Fields[field] = new TzValidationReference(field, reference.ReferenceField);
            }
        }

        /// <summary>The primary field of the validated table that holds the key of the referenced record.</summary>
        public Enum JoinEnum { get; }
        public string JoinEnumName => TzAttributProvider.GetName(JoinEnum);

        /// <summary>The table of the referenced records and its key field that JoinEnum joins.</summary>
        public Enum ReferenceTable { get; }
        public Enum ReferenceKey { get; }
        public string ReferenceTableName => TzTableProvider.Instance.GetTableName(ReferenceTable);
        public string ReferenceKeyName => ReferenceKey == null ? null : TzAttributProvider.GetName(ReferenceKey);

        /// <summary>The join field carries its own validation info (a TzValidationInfoAttribute).</summary>
        public bool CustomValidationInfo => TzAttributProvider.GetAttribute(JoinEnum, typeof(TzValidationInfoAttribute)) != null;

        /// <summary>The foreign fields read through this join, by their member in the validated table.</summary>
        public Dictionary<Enum, TzValidationReference> Fields { get; }
    }

    /// <summary>A foreign field of a validated table and the field of the reference table it reads.</summary>
    public class TzValidationReference
    {
        public TzValidationReference(Enum validateEnum, Enum referenceEnum)
        {
            ValidateEnum = validateEnum;
            ReferenceEnum = referenceEnum;
        }

        public Enum ValidateEnum { get; }
        public string ValidateEnumName => TzAttributProvider.GetName(ValidateEnum);
        public Enum ReferenceEnum { get; }
        public string ReferenceEnumName => TzAttributProvider.GetName(ReferenceEnum);

        /// <summary>The field names the referenced record (TzValidationField).</summary>
        public bool Validatable => TzAttributProvider.GetAttribute<TzValidationFieldAttribute>(ValidateEnum) != null;

        /// <summary>The field takes part in validation (not marked TzValidationSettings(false)).</summary>
        public bool Selectable => TzAttributProvider.GetAttribute<TzValidationSettingsAttribute>(ValidateEnum)?.Validate != false;
    }

    /// <summary>
    /// The validation of one join on one row: the values the row gives for the referenced record
    /// and, once the validator found it, its key and where it was found. On a join field the
    /// attribute (or one derived from it) marks a join with validation info of its own.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TzValidationInfoAttribute : Attribute
    {
        public TzValidationInfoAttribute() { }

        public TzValidationInfoAttribute(TzValidationTable table, TzValidationJOIN join, DataRow row)
        {
            Init(table, join, row);
        }

        public void Init(TzValidationTable table, TzValidationJOIN join, DataRow row)
        {
            Table = table;
            Join = join;
            Row = row;
            ReferenceID = null;
            ReferenceRow = null;
            Source = TzValidatedFrom.Unknown;
            Values = new Dictionary<TzValidationReference, object>();
            foreach (TzValidationReference reference in join.Fields.Values)
                if (reference.Selectable && reference.Validatable && row.Table.Columns.Contains(reference.ValidateEnumName)
                    && Text(row[reference.ValidateEnumName]).Length > 0)
                    Values.Add(reference, row[reference.ValidateEnumName]);
        }

        public TzValidationTable Table { get; private set; }
        public TzValidationJOIN Join { get; private set; }
        public DataRow Row { get; private set; }

        /// <summary>The values the row gives for the referenced record, by the field they name.</summary>
        public Dictionary<TzValidationReference, object> Values { get; private set; } = new Dictionary<TzValidationReference, object>();

        /// <summary>The key of the referenced record, its row and where it was found; null until found.</summary>
        public object ReferenceID { get; private set; }
        public DataRow ReferenceRow { get; private set; }
        public TzValidatedFrom Source { get; private set; }
        public bool IsResolved => ReferenceID != null;

        /// <summary>The row names the referenced record by at least one value.</summary>
        public virtual bool CouldBeValidated() => Values.Count > 0;

        /// <summary>Whether the record (a row of the reference table) has all the values the row gives.</summary>
        public bool Matches(DataRow record)
        {
            foreach (KeyValuePair<TzValidationReference, object> value in Values)
                if (!record.Table.Columns.Contains(value.Key.ReferenceEnumName)
                    || !string.Equals(Text(record[value.Key.ReferenceEnumName]), Text(value.Value), StringComparison.OrdinalIgnoreCase))
                    return false;
            return true;
        }

        internal void Resolve(DataRow record, TzValidatedFrom source)
        {
            ReferenceRow = record;
            ReferenceID = record[Join.ReferenceKeyName];
            Source = source;
        }

        static string Text(object value) => Convert.IsDBNull(value) || value == null ? string.Empty : Convert.ToString(value, CultureInfo.InvariantCulture).Trim();
    }
}
