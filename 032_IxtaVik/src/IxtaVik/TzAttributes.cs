using System;
using System.Linq;

namespace IxtaVik
{
    // The attributes that describe the tables, fields, licences and access areas on the enums of
    // this library. Each keeps the values it is given; TzAttributProvider reads them back.

    #region Tables and fields

    /// <summary>
    /// On a table enum member: the system-table flag, the stored table name, the field enum, the
    /// foreign ("Frn") field enum, then the key field followed by the further fields shown.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TzTableSettingsAttribute : Attribute
    {
        public TzTableSettingsAttribute(bool isSystemTable, string name, Type type, Type typePartial, params object[] sortOrder)
        {
            IsSystemTable = isSystemTable;
            Name = name;
            Type = type;
            TypePartial = typePartial;
            Fields = (sortOrder ?? new object[0]).OfType<Enum>().ToArray();
        }

        public bool IsSystemTable { get; }
        public string Name { get; }
        /// <summary>The field enum of the table.</summary>
        public Type Type { get; }
        /// <summary>The foreign ("Frn") field enum of the table, if any.</summary>
        public Type TypePartial { get; }
        /// <summary>The key field first, then the further fields.</summary>
        public Enum[] Fields { get; }
        public Enum KeyEnum => Fields.Length > 0 ? Fields[0] : null;
        /// <summary>The fields that identify a row to the user (the key and the further fields).</summary>
        public object[] IdentFields => Fields;
        public string KeyEnumName => KeyEnum?.ToString();
    }

    /// <summary>On a field enum: the table it describes; isFrn marks the foreign ("Frn") enum.</summary>
    [AttributeUsage(AttributeTargets.Enum)]
    public class TzSetupTableAttribute : Attribute
    {
        public TzSetupTableAttribute(TzTable table, bool isFrn = false)
        {
            Table = table;
            IsFrn = isFrn;
        }

        public TzTable Table { get; }
        public bool IsFrn { get; }
    }

    /// <summary>A stored column: its name, type, and either a computed criteria, a flag or a length range.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TzFieldAttribute : Attribute
    {
        public TzFieldAttribute(string name, TzFieldType type)
        {
            Name = name;
            Type = type;
        }

        public TzFieldAttribute(string name, TzFieldType type, TzCriteriaFilter criteria) : this(name, type)
        {
            Criteria = criteria;
            IsCriteria = true;
        }

        public TzFieldAttribute(string name, TzFieldType type, bool isStored) : this(name, type)
        {
            IsStored = isStored;
        }

        public TzFieldAttribute(string name, TzFieldType type, int minLength, int maxLength) : this(name, type)
        {
            MinLength = minLength;
            MaxLength = maxLength;
        }

        public TzFieldAttribute(string name, TzFieldType type, int minLength, int maxLength, bool isStored) : this(name, type, minLength, maxLength)
        {
            IsStored = isStored;
        }

        public string Name { get; }
        public TzFieldType Type { get; }
        public TzCriteriaFilter Criteria { get; }
        public bool IsCriteria { get; }
        public bool IsStored { get; } = true;
        public int MinLength { get; }
        public int MaxLength { get; }
        /// <summary>The most characters the field holds (MaxLength); 0 for no limit.</summary>
        public int MaxSymbols => MaxLength;
    }

    /// <summary>A field read through a join: its alias, the local fields to follow, and the field read at the end.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TzReferenceAttribute : Attribute
    {
        public TzReferenceAttribute(string name, object localField, object referenceField)
        {
            Name = name;
            LocalField = (Enum)localField;
            ReferenceField = (Enum)referenceField;
        }

        public TzReferenceAttribute(string name, string tableAlias, object localField, object referenceField) : this(name, localField, referenceField)
        {
            TableAlias = tableAlias;
        }

        public string Name { get; }
        public string TableAlias { get; }
        public Enum LocalField { get; }
        public Enum ReferenceField { get; }
    }

    /// <summary>A foreign key: the key field(s) of the joined table, an optional table alias and how a delete treats it.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public partial class TzJoinAttribute : Attribute
    {
        public TzJoinAttribute(object joinField) : this(joinField, null, TzRemoveConstraint.Auto) { }

        public TzJoinAttribute(object joinField, TzRemoveConstraint removeConstraint) : this(joinField, null, removeConstraint) { }

        public TzJoinAttribute(object joinField, string tableAlias) : this(joinField, tableAlias, TzRemoveConstraint.Auto) { }

        public TzJoinAttribute(object joinField, object secondJoinField) : this(joinField)
        {
            JoinFields = new[] { (Enum)joinField, (Enum)secondJoinField };
        }

        public TzJoinAttribute(object joinField, string tableAlias, TzRemoveConstraint removeConstraint)
        {
            JoinFields = joinField is object[] many ? many.Cast<Enum>().ToArray() : new[] { (Enum)joinField };
            TableAlias = tableAlias;
            RemoveConstraint = removeConstraint;
        }

        public Enum[] JoinFields { get; }
        public Enum JoinField => JoinFields[0];
        public string TableAlias { get; }
        public TzRemoveConstraint RemoveConstraint { get; }

        /// <summary>The tables that the join fields belong to, one per field.</summary>
        public Enum[] GetReferenceTables()
        {
            return JoinFields.Select(f => (Enum)TzAttributProvider.GetSetupTable(f.GetType())).ToArray();
        }
    }

    /// <summary>A computed column: its SQL and the parameters that fill its "?" marks in order.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TzSQLQueryAttribute : Attribute
    {
        public TzSQLQueryAttribute(string query, params TzFieldParam[] parameters)
        {
            Query = query;
            Parameters = parameters ?? new TzFieldParam[0];
        }

        public string Query { get; }
        public TzFieldParam[] Parameters { get; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TzDescriptionAttribute : Attribute
    {
        public TzDescriptionAttribute(string description, TzRequieredState requieredState = TzRequieredState.none)
        {
            Description = description;
            RequieredState = requieredState;
        }

        public string Description { get; }
        public TzRequieredState RequieredState { get; }
    }

    /// <summary>Shown among the table's item fields; points at the field it stands for.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TzItemAttribute : Attribute
    {
        public TzItemAttribute(object field)
        {
            Field = (Enum)field;
        }

        public Enum Field { get; }
    }

    /// <summary>A field that may be selected: whether by default, and its width (or visible flag and position).</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TzSelectFieldAttribute : Attribute
    {
        public TzSelectFieldAttribute() : this(true) { }

        public TzSelectFieldAttribute(bool isDefault) : this(isDefault, 0) { }

        public TzSelectFieldAttribute(bool isDefault, int width)
        {
            IsDefault = isDefault;
            Width = width;
            Visible = true;
        }

        public TzSelectFieldAttribute(bool isDefault, bool visible, int position)
        {
            IsDefault = isDefault;
            Visible = visible;
            Position = position;
        }

        public bool IsDefault { get; }
        public bool Visible { get; }
        public int Width { get; }
        public int Position { get; } = -1;
    }

    /// <summary>A field that a view may be sorted by; optionally the data view fields it sorts with.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TzOrderFieldAttribute : Attribute
    {
        public TzOrderFieldAttribute() { Fields = new Enum[0]; }

        public TzOrderFieldAttribute(bool isDefault, bool descending, params object[] fields)
        {
            IsDefault = isDefault;
            Descending = descending;
            Fields = fields.Cast<Enum>().ToArray();
        }

        public TzOrderFieldAttribute(object field1, object field2, object field3)
        {
            Fields = new[] { (Enum)field1, (Enum)field2, (Enum)field3 };
        }

        public bool IsDefault { get; }
        public bool Descending { get; }
        public Enum[] Fields { get; }
    }

    /// <summary>A join alias of a data set string alias: its alias, the field that it reads and the texts.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TzDSStringAliasAttribute : Attribute
    {
        public TzDSStringAliasAttribute(object alias, object field, string text, string format = null, string group = null)
        {
            Alias = (Enum)alias;
            Field = field as Enum;
            FieldName = field as string;
            Text = text;
            Format = format;
            Group = group;
        }

        public Enum Alias { get; }
        public Enum Field { get; }
        public string FieldName { get; }
        public string Text { get; }
        public string Format { get; }
        public string Group { get; }
    }

    /// <summary>A joker (placeholder) of a text: its number, its name, its description and the field it is filled from.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TzFieldJokerAttribute : Attribute
    {
        public TzFieldJokerAttribute(int id, string joker, string description, object field)
        {
            ID = id;
            Joker = joker;
            Description = description;
            Field = field as Enum;
            FieldName = field as string;
        }

        public int ID { get; }
        public string Joker { get; }
        public string Description { get; }
        public Enum Field { get; }
        public string FieldName { get; }
    }

    /// <summary>Names the modify-date and modify-user fields of a table.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TzModifyTableAttribute : Attribute
    {
        public TzModifyTableAttribute(object modifyDateField, object userField)
        {
            ModifyDateField = (Enum)modifyDateField;
            UserField = (Enum)userField;
        }

        public Enum ModifyDateField { get; }
        public Enum UserField { get; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TzExportFieldAttribute : Attribute
    {
        public TzExportFieldAttribute(TzExportFieldKind kind) { Kind = kind; }
        public TzExportFieldKind Kind { get; }
    }

    /// <summary>A Guid that stands for the enum member.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TzGuidValueAttribute : Attribute
    {
        public TzGuidValueAttribute(string guid) { Guid = new Guid(guid); }
        public Guid Guid { get; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TzISOPaymentTypeAttribute : Attribute
    {
        public TzISOPaymentTypeAttribute(string code) { Code = code; }
        public string Code { get; }
        /// <summary>The code as the payment file's local instrument takes it.</summary>
        public string Text => Code;
    }

    /// <summary>Whether a date field is moved on when the records are copied to the next period.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TzDateFieldIncreaseAttribute : Attribute
    {
        public TzDateFieldIncreaseAttribute(bool increase) { Increase = increase; }
        public bool Increase { get; }
    }

    /// <summary>On an XML import the field's date is replaced by the one of the named field.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TzXmlDateReplaceFieldAttribute : Attribute
    {
        public TzXmlDateReplaceFieldAttribute(object field) { Field = (Enum)field; }
        public Enum Field { get; }
    }

    /// <summary>On an XML import the field's report id is replaced by the one of the named field.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TzXmlReportIDReplaceFieldAttribute : Attribute
    {
        public TzXmlReportIDReplaceFieldAttribute(object field) { Field = (Enum)field; }
        public Enum Field { get; }
    }

    /// <summary>On an XML import the field's VAT group id is replaced by the one of the named field.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TzXmlVATGroupIDReplaceFieldAttribute : Attribute
    {
        public TzXmlVATGroupIDReplaceFieldAttribute(object field) { Field = (Enum)field; }
        public Enum Field { get; }
    }

    /// <summary>The field's value is stored encrypted with the key of the named field's record.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class EncryptedFieldAttribute : Attribute
    {
        public EncryptedFieldAttribute(object keyField) { KeyField = (Enum)keyField; }
        public Enum KeyField { get; }
    }

    // Markers on fields and tables.
    [AttributeUsage(AttributeTargets.Field)] public class TzCoincedenceFieldAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class TzValidationFieldAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class TzDefaultFieldAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class TzSecurityFieldAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class TzAnonymizedFieldAttribute : Attribute { }
    [AttributeUsage(AttributeTargets.Field)] public class TzSystemTableAttribute : Attribute { }

    /// <summary>The fields that make two records of a table the same record (coincidence check).</summary>
    [AttributeUsage(AttributeTargets.Field)] public class TzCoincedenceClassAttribute : Attribute { }
    public class TzAccountAreaCoincedenceClassAttribute : TzCoincedenceClassAttribute { }
    public class TzAutoTextCoincedenceClassAttribute : TzCoincedenceClassAttribute { }
    public class TzCOACoincedenceClassAttribute : TzCoincedenceClassAttribute { }
    public class TzCoaTreeViewCoincedenceClassAttribute : TzCoincedenceClassAttribute { }
    public class TzCreditorCoincedenceClassAttribute : TzCoincedenceClassAttribute { }
    public class TzDebtorCoincedenceClassAttribute : TzCoincedenceClassAttribute { }
    public class TzInvoiceCoincedenceClassAttribute : TzCoincedenceClassAttribute { }
    public class TzPartyCoincedenceClassAttribute : TzCoincedenceClassAttribute { }
    public class TzPayMethodCoincedenceClassAttribute : TzCoincedenceClassAttribute { }
    public class TzPersonCoincedenceClassAttribute : TzCoincedenceClassAttribute { }
    public class TzReportFilterCoincedenceClassAttribute : TzCoincedenceClassAttribute { }

    #endregion

    #region Validation

    /// <summary>Whether the field or table takes part in the validation of imported records.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TzValidationSettingsAttribute : Attribute
    {
        public TzValidationSettingsAttribute(bool validate) { Validate = validate; }
        public bool Validate { get; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TzValidationOptionAttribute : Attribute
    {
        public bool UseInValidation { get; set; } = true;
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class TzValidationTableInfoAttribute : Attribute
    {
        public TzValidationTableInfoAttribute(bool customValidation) { CustomValidation = customValidation; }
        public bool CustomValidation { get; }
    }

    /// <summary>On a table: the field that narrows the validation select, and the value it must have.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TzValidationCriteriaAttribute : Attribute
    {
        public TzValidationCriteriaAttribute(object field, bool value)
        {
            Field = (Enum)field;
            Value = value;
        }

        public Enum Field { get; }
        public bool Value { get; }

        /// <summary>Narrows the validation select of the manager: Field = Value.</summary>
        public void AddCriteria(IDBManager dbm) => dbm.Criteria.Add(Field, TzSQLOperator.EQUAL, Value, true);
    }

    #endregion

    #region Localization

    /// <summary>
    /// The text of an enum member: a localization number with its text and tool tip, or a text,
    /// tool tip, key prefix and string id.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field | AttributeTargets.Enum | AttributeTargets.Class | AttributeTargets.Property)]
    public class TzLocalizationAttribute : Attribute
    {
        public TzLocalizationAttribute(int localizationID, string text, string toolTip = null)
        {
            LocalizationID = localizationID;
            Text = text;
            ToolTip = toolTip;
        }

        public TzLocalizationAttribute(string text) : this(text, null, null, null) { }

        public TzLocalizationAttribute(string text, string toolTip, string prefix, string id)
        {
            Text = text;
            ToolTip = toolTip;
            Prefix = prefix;
            ID = id;
        }

        public int LocalizationID { get; }
        public string Text { get; }
        public string ToolTip { get; }
        public string Prefix { get; }
        public string ID { get; }
    }

    /// <summary>On a command line enum member: the argument names that select it ("-name" or "-name=value").</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TzCommandLineAttribute : Attribute
    {
        public TzCommandLineAttribute(string[] commandArgs)
        {
            CommandArgs = commandArgs ?? new string[0];
        }

        public string[] CommandArgs { get; }
    }

    /// <summary>The localized name of an alias: a localization number and text, or a text and key prefix.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TzAliasLocName : Attribute
    {
        public TzAliasLocName(int localizationID, string name)
        {
            LocalizationID = localizationID;
            Name = name;
        }

        public TzAliasLocName(string name, string prefix)
        {
            Name = name;
            Prefix = prefix;
        }

        public int LocalizationID { get; }
        public string Name { get; }
        public string Prefix { get; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class FilterOperationAttribute : Attribute
    {
        public FilterOperationAttribute(string sign) { Sign = sign; }
        public string Sign { get; }
    }

    #endregion

    #region Command errors

    /// <summary>The command error that an enum member stands for; showMessage asks for it to be shown.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TzCommandErrorAttribute : Attribute
    {
        public TzCommandErrorAttribute(TzCommandError error, bool showMessage = false)
        {
            Error = error;
            ShowMessage = showMessage;
        }

        public TzCommandError Error { get; }
        public bool ShowMessage { get; }
    }

    #endregion

    #region Licences

    /// <summary>The licence item that a table needs; checkOnInsertUpdate whether writes check it too.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TzTableLicenseAttribute : Attribute
    {
        public TzTableLicenseAttribute(TzLicenseItemType licenseItem, bool checkOnInsertUpdate = true)
        {
            LicenseItem = licenseItem;
            CheckOnInsertUpdate = checkOnInsertUpdate;
        }

        public TzLicenseItemType LicenseItem { get; }
        public bool CheckOnInsertUpdate { get; }

        /// <summary>The settings of a table that names no licence item: it is never counted.</summary>
        public static TzTableLicenseAttribute None { get; } = new TzTableLicenseAttribute(TzLicenseItemType.NONE, false) { UseInLicenseCheck = false };

        /// <summary>Whether the server counts the table's rows against the licence.</summary>
        public bool UseInLicenseCheck { get; private set; } = true;

        /// <summary>Whether a company (group) licence counts the table too.</summary>
        public virtual bool UseInGroupLicenseCheck => GlobalLicense;

        /// <summary>Whether the rows are counted over the whole database rather than per client.</summary>
        public virtual bool GlobalLicense => false;

        /// <summary>Whether the rows are counted per client (through the table's link to the client).</summary>
        public bool CheckByClientFID => !GlobalLicense;

        /// <summary>The licence item that a write to the table is checked against.</summary>
        public virtual Enum GetLicenseType(IDBManager dbm) => LicenseItem;

        /// <summary>Whether the licence restricts the table's item, so its rows must be counted.</summary>
        public bool IsCheckRequiered(TzLicenseInstance license, TzCriteria criteria) =>
            license.AllLicenseItems.TryGetValue(LicenseItem, out ITzLicenseItem item) && item is ITzServerLicenseItem server && server.IsRestrictionLicense;

        /// <summary>Whether that many rows stay within the restriction.</summary>
        public bool IsLicensed(int restrictionCount, int count) => count <= restrictionCount;
    }

    public class TzClientTableLicenseAttribute : TzTableLicenseAttribute { public TzClientTableLicenseAttribute() : base(TzLicenseItemType.Client) { } public override bool GlobalLicense => true; }
    public class TzInvoiceTableLicenseAttribute : TzTableLicenseAttribute { public TzInvoiceTableLicenseAttribute() : base(TzLicenseItemType.NONE) { } }
    public class TzPaymentTableLicenseAttribute : TzTableLicenseAttribute { public TzPaymentTableLicenseAttribute() : base(TzLicenseItemType.NONE) { } }
    public class TzUserAccountTableLicenseAttribute : TzTableLicenseAttribute { public TzUserAccountTableLicenseAttribute() : base(TzLicenseItemType.UserAccount) { } public override bool GlobalLicense => true; }
    public class TzUserClientTableLicenseAttribute : TzTableLicenseAttribute { public TzUserClientTableLicenseAttribute() : base(TzLicenseItemType.UserClient) { } public override bool GlobalLicense => true; }

    /// <summary>On a licence group: whether it is always on, or the licence code that switches it on.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TzLicenseGroupAttribute : Attribute
    {
        public TzLicenseGroupAttribute(bool isBase, TzLicenseGroupType group)
        {
            IsBase = isBase;
            Group = group;
        }

        public TzLicenseGroupAttribute(string code, TzLicenseGroupType group)
        {
            Code = code;
            Group = group;
        }

        public bool IsBase { get; }
        public string Code { get; }
        public TzLicenseGroupType Group { get; }
    }

    /// <summary>
    /// On a licence item: its group, the item (Type) and the licence codes that switch it on. The
    /// derived attributes name the group.
    /// </summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TzLicenseItemAttribute : Attribute
    {
        public TzLicenseItemAttribute(TzLicenseGroupType group, TzLicenseItemType type, params string[] codes)
        {
            Group = group;
            Type = type;
            Codes = codes ?? new string[0];
        }

        public TzLicenseGroupType Group { get; }
        public TzLicenseItemType Type { get; }
        public string[] Codes { get; }
        public string Code => Codes.FirstOrDefault();
    }

    public class TzNONELicenseItemAttribute : TzLicenseItemAttribute { public TzNONELicenseItemAttribute() : base(TzLicenseGroupType.NONE, TzLicenseItemType.NONE) { } }
    public class TzUserAccountLicenseItemAttribute : TzLicenseItemAttribute { public TzUserAccountLicenseItemAttribute() : base(TzLicenseGroupType.NONE, TzLicenseItemType.UserAccount) { } }
    public class TzCurrencyLicenseItemAttribute : TzLicenseItemAttribute { public TzCurrencyLicenseItemAttribute() : base(TzLicenseGroupType.MasterData, TzLicenseItemType.Currency) { } }
    public class TzClientLicenseItemAttribute : TzLicenseItemAttribute { public TzClientLicenseItemAttribute() : base(TzLicenseGroupType.Client, TzLicenseItemType.Client) { } }
    public class TzUserClientLicenseItemAttribute : TzLicenseItemAttribute { public TzUserClientLicenseItemAttribute() : base(TzLicenseGroupType.Client, TzLicenseItemType.UserClient) { } }
    public class TzFiscalYearLicenseItemAttribute : TzLicenseItemAttribute { public TzFiscalYearLicenseItemAttribute() : base(TzLicenseGroupType.Client, TzLicenseItemType.FiscalYear) { } }
    public class TzPartyLicenseItemAttribute : TzLicenseItemAttribute { public TzPartyLicenseItemAttribute() : base(TzLicenseGroupType.PartyAddress, TzLicenseItemType.PartyAddress) { } }
    public class TzTransactionLicenseItemAttribute : TzLicenseItemAttribute { public TzTransactionLicenseItemAttribute() : base(TzLicenseGroupType.GenerealLedger, TzLicenseItemType.GeneralTransaction) { } }
    public class TzRecurrentTransactionLicenseItemAttribute : TzLicenseItemAttribute { public TzRecurrentTransactionLicenseItemAttribute() : base(TzLicenseGroupType.GenerealLedger, TzLicenseItemType.RecurrentTransaction) { } }
    public class TzCockpitLicenseItemAttribute : TzLicenseItemAttribute { public TzCockpitLicenseItemAttribute() : base(TzLicenseGroupType.Misc, TzLicenseItemType.NONE) { } }
    public class TzReportDesignerLicenseItemAttribute : TzLicenseItemAttribute { public TzReportDesignerLicenseItemAttribute() : base(TzLicenseGroupType.ReportDesigner, TzLicenseItemType.NONE) { } }
    public class TzWebUserPackageAttribute : TzLicenseItemAttribute { public TzWebUserPackageAttribute() : base(TzLicenseGroupType.Misc, TzLicenseItemType.NONE) { } }
    public class TzApiUserAttribute : TzLicenseItemAttribute { public TzApiUserAttribute() : base(TzLicenseGroupType.Misc, TzLicenseItemType.NONE) { } }
    public class TzMDLicenseItemAttribute : TzLicenseItemAttribute { public TzMDLicenseItemAttribute(TzLicenseItemType type) : base(TzLicenseGroupType.MasterData, type) { } }
    public class TzClientModeLicenseItemAttribute : TzLicenseItemAttribute { public TzClientModeLicenseItemAttribute(TzLicenseItemType type) : base(TzLicenseGroupType.Client, type) { } }
    public class TzPartyAddressLicenseItemAttribute : TzLicenseItemAttribute { public TzPartyAddressLicenseItemAttribute(TzLicenseItemType type) : base(TzLicenseGroupType.PartyAddress, type) { } }
    public class TzGenerealLedgerLicenseItemAttribute : TzLicenseItemAttribute { public TzGenerealLedgerLicenseItemAttribute(TzLicenseItemType type) : base(TzLicenseGroupType.GenerealLedger, type) { } }
    public class TzBudgetingLicenseItemAttribute : TzLicenseItemAttribute { public TzBudgetingLicenseItemAttribute(TzLicenseItemType type) : base(TzLicenseGroupType.Budgeting, type) { } }
    public class TzConsolidationLicenseItemAttribute : TzLicenseItemAttribute { public TzConsolidationLicenseItemAttribute(TzLicenseItemType type) : base(TzLicenseGroupType.Consolidation, type) { } }
    public class TzReportingSystemLicenseItemAttribute : TzLicenseItemAttribute { public TzReportingSystemLicenseItemAttribute(TzLicenseItemType type) : base(TzLicenseGroupType.ReportDesigner, type) { } }

    public class TzCOALicenseItemAttribute : TzLicenseItemAttribute
    {
        public TzCOALicenseItemAttribute(TzLicenseItemType type) : base(TzLicenseGroupType.COA, type) { }
        public TzCOALicenseItemAttribute(string code, TzLicenseItemType type) : base(TzLicenseGroupType.COA, type, code) { }
    }

    public class TzReceivablesLicenseItemAttribute : TzLicenseItemAttribute
    {
        public TzReceivablesLicenseItemAttribute(TzLicenseItemType type) : base(TzLicenseGroupType.Receivables, type) { }
        public TzReceivablesLicenseItemAttribute(string code, TzLicenseItemType type) : base(TzLicenseGroupType.Receivables, type, code) { }
    }

    public class TzPayablesLicenseItemAttribute : TzLicenseItemAttribute
    {
        public TzPayablesLicenseItemAttribute(TzLicenseItemType type) : base(TzLicenseGroupType.Payables, type) { }
    }

    public class TzMiscLicenseItemAttribute : TzLicenseItemAttribute
    {
        public TzMiscLicenseItemAttribute(string code, TzLicenseItemType type) : base(TzLicenseGroupType.Misc, type, code) { }
    }

    /// <summary>An item licensed per client: the user-client flag that turns it on, and its codes.</summary>
    public class TzClientDependentLicenseItemAttribute : TzLicenseItemAttribute
    {
        public TzClientDependentLicenseItemAttribute(TzUserClientFilter clientField, string code, TzLicenseItemType type)
            : base(TzLicenseGroupType.Misc, type, code) { ClientField = clientField; }

        public TzClientDependentLicenseItemAttribute(TzUserClientFilter clientField, string code, string restrictionCode, TzLicenseItemType type)
            : base(TzLicenseGroupType.Misc, type, code, restrictionCode) { ClientField = clientField; }

        public TzClientDependentLicenseItemAttribute(TzUserClientFilter clientField, string code, string restrictionCode, TzLicenseItemType type, string altCode, string altRestrictionCode)
            : base(TzLicenseGroupType.Misc, type, code, restrictionCode, altCode, altRestrictionCode) { ClientField = clientField; }

        public TzUserClientFilter ClientField { get; }
    }

    /// <summary>The licence item and access area that an item (a report type) needs.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TzAccessItemAttribute : Attribute
    {
        public TzAccessItemAttribute(TzLicenseItemType licenseType, TzAccessArea accessArea)
        {
            LicenseType = licenseType;
            AccessArea = accessArea;
        }

        public TzLicenseItemType LicenseType { get; }
        public TzAccessArea AccessArea { get; }
    }

    /// <summary>The licence item and access area that a report group needs.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TzLicenseEnumAttribute : Attribute
    {
        public TzLicenseEnumAttribute(TzLicenseItemType licenseItem, TzAccessArea accessArea)
        {
            LicenseItem = licenseItem;
            AccessArea = accessArea;
        }

        public TzLicenseItemType LicenseItem { get; }
        public TzAccessArea AccessArea { get; }
        public TzAccessArea area => AccessArea;
    }

    #endregion

    #region Access areas

    /// <summary>An access area: its group, itself, the module that licenses it and the kind of right.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TzAccessAreaAttribute : Attribute
    {
        public TzAccessAreaAttribute(TzGroupAccessArea groupArea, TzAccessArea area, TzAccessModule module, TzSarKind sarKind, bool isSimple)
        {
            GroupArea = groupArea;
            Area = area;
            Module = module;
            SarKind = sarKind;
            IsSimple = isSimple;
        }

        public TzGroupAccessArea GroupArea { get; }
        public TzAccessArea Area { get; }
        public TzAccessModule Module { get; }
        public TzSarKind SarKind { get; }
        public bool IsSimple { get; }

        /// <summary>A new right of the area, with no access; each read gives a new one.</summary>
        public TzSarInfo sarInfo => new TzSarInfo(Area, GroupArea, Module, SarKind, IsSimple);
    }

    /// <summary>A group of access areas and the group it lies in (NONE for a top group).</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public class TzGroupAccessAreaAttribute : Attribute
    {
        public TzGroupAccessAreaAttribute(TzGroupAccessArea groupArea, TzGroupAccessArea parentGroupArea = TzGroupAccessArea.NONE, bool isSimple = false)
        {
            GroupArea = groupArea;
            ParentGroupArea = parentGroupArea;
            IsSimple = isSimple;
        }

        public TzGroupAccessArea GroupArea { get; }
        public TzGroupAccessArea ParentGroupArea { get; }
        public bool IsSimple { get; }

        /// <summary>A new, empty group of rights; each read gives a new one.</summary>
        public TzSarGroup sarGroup => new TzSarGroup(GroupArea, ParentGroupArea, IsSimple);
    }

    /// <summary>An access area that is only allowed or not.</summary>
    public class TzSimpleAccessAreaAttribute : TzAccessAreaAttribute
    {
        public TzSimpleAccessAreaAttribute(TzGroupAccessArea groupArea, TzAccessArea area, TzAccessModule module, TzSarKind sarKind)
            : base(groupArea, area, module, sarKind, true) { }
    }

    #endregion
}

namespace RenvaVex
{
    /// <summary>On a task frequency: the frequency and the date format its start time is shown in.</summary>
    [AttributeUsage(AttributeTargets.Field)]
    public abstract class FrequencyResolver : Attribute
    {
        protected FrequencyResolver(TaskFrequency frequency, string dateFormat)
        {
            Frequency = frequency;
            DateFormat = dateFormat;
        }

        public TaskFrequency Frequency { get; }
        public string DateFormat { get; }
        public string Name => ToString();
        public override string ToString() => IxtaVik.TzLocalization.GetEnumText(Frequency);
    }

    public class ManualFrequencyResolver : FrequencyResolver { public ManualFrequencyResolver() : base(TaskFrequency.Manual, "") { } }
    public class OnStartupFrequencyResolver : FrequencyResolver { public OnStartupFrequencyResolver() : base(TaskFrequency.OnStartup, "") { } }
    public class HourlyFrequencyResolver : FrequencyResolver { public HourlyFrequencyResolver() : base(TaskFrequency.Hourly, "mm") { } }
    public class DailyFrequencyResolver : FrequencyResolver { public DailyFrequencyResolver() : base(TaskFrequency.Daily, "HH:mm") { } }
    public class WeeklyFrequencyResolver : FrequencyResolver { public WeeklyFrequencyResolver() : base(TaskFrequency.Weekly, "dddd HH:mm") { } }
    public class MonthlyFrequencyResolver : FrequencyResolver { public MonthlyFrequencyResolver() : base(TaskFrequency.Monthly, "dd HH:mm") { } }
    public class YearlyFrequencyResolver : FrequencyResolver { public YearlyFrequencyResolver() : base(TaskFrequency.Yearly, "dd.MM HH:mm") { } }
    public class OnceInADayFrequencyResolver : FrequencyResolver { public OnceInADayFrequencyResolver() : base(TaskFrequency.OnceInADay, "") { } }
    public class Every15MinutesFrequencyResolver : FrequencyResolver { public Every15MinutesFrequencyResolver() : base(TaskFrequency.Every15Minutes, "") { } }
    public class Every30MinutesFrequencyResolver : FrequencyResolver { public Every30MinutesFrequencyResolver() : base(TaskFrequency.Every30Minutes, "") { } }
}
