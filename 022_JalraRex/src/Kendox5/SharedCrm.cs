/*
 * Defines data contracts exchanged with a remote service: task search conditions built from a left
 * and a right item, application execution details, property filler roles, property templates,
 * property type settings, and a user store of users and groups. Each class follows one pattern:
 * private backing fields, public properties marked as data members that the DataContractSerializer
 * reads and writes by property name, an ExtensionData slot for XML elements the class does not
 * know, and a PropertyChanged event. Each data member setter compares the old and new value,
 * stores the new one, and only then calls RaisePropertyChanged, so listeners read the updated
 * value. No class validates its data; shape and wire names come from the contract attributes
 * alone.
 */
namespace JalraRex.Kendox5;

/// <summary>
/// The Name and Namespace arguments fix the XML element name and namespace on the wire, so renaming
/// the C# class leaves the wire format unchanged, while editing these strings breaks exchange with
/// the service. Because no member sets an Order, DataContractSerializer writes members
/// alphabetically: ComparisonEnum, LeftTaskSearchConditionItem, RelationEnum,
/// RightTaskSearchConditionItem, whatever their order in the source. Data members carry no explicit
/// Name either, so renaming a property changes its element name too.
/// </summary>
[global::System.Runtime.Serialization.DataContractAttribute(Name="TaskSearchConditionContract", Namespace="http://www.kendox.com/InfoShare")]
[global::System.SerializableAttribute()]
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
public class TaskSearchConditionContract : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
    
    /// <summary>
    /// Holds elements from incoming XML that match no data member here, so a message from a newer
    /// contract can be read and written back without losing them. NonSerialized excludes it from
    /// serialization driven by the Serializable attribute, so it travels only through the data
    /// contract path.
    /// </summary>
    [global::System.NonSerializedAttribute()]
    private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
    
    /// <summary>
    /// OptionalField lets serialization based on the Serializable attribute read a stream that
    /// lacks this field without throwing; the field then stays null.
    /// </summary>
    [global::System.Runtime.Serialization.OptionalFieldAttribute()]
    private string ComparisonEnumField;
    
    /// <summary>
    /// A nested contract rather than a value, so the condition serializes each item as a child
    /// element holding its own three strings.
    /// </summary>
    [global::System.Runtime.Serialization.OptionalFieldAttribute()]
    private TaskSearchConditionItemContract LeftTaskSearchConditionItemField;
    
    /// <summary>
    /// Kept as plain text, so any value the service sends is stored and sent back as is; nothing
    /// here checks it against a set of allowed names.
    /// </summary>
    [global::System.Runtime.Serialization.OptionalFieldAttribute()]
    private string RelationEnumField;
    
    [global::System.Runtime.Serialization.OptionalFieldAttribute()]
    private TaskSearchConditionItemContract RightTaskSearchConditionItemField;
    
    /// <summary>
    /// Browsable(false) hides this from property grids; the serializer fills it while reading and
    /// writes its contents back on output.
    /// </summary>
    [global::System.ComponentModel.BrowsableAttribute(false)]
    public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
        get {
            return this.extensionDataField;
        }
        set {
            this.extensionDataField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public string ComparisonEnum {
        get {
            return this.ComparisonEnumField;
        }
        set {
            // ReferenceEquals compares instances, not text: assigning a second string object with
            // the same characters as the current one still counts as a change and raises the
            // event, while assigning null over null raises nothing.
            if ((object.ReferenceEquals(this.ComparisonEnumField, value) != true)) {
                this.ComparisonEnumField = value;
                this.RaisePropertyChanged("ComparisonEnum");
            }
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public TaskSearchConditionItemContract LeftTaskSearchConditionItem {
        get {
            return this.LeftTaskSearchConditionItemField;
        }
        set {
            // The check is by instance, so editing a property of the current left item raises the
            // event on that item only, not on this condition, because the reference held here does
            // not change.
            if ((object.ReferenceEquals(this.LeftTaskSearchConditionItemField, value) != true)) {
                this.LeftTaskSearchConditionItemField = value;
                this.RaisePropertyChanged("LeftTaskSearchConditionItem");
            }
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public string RelationEnum {
        get {
            return this.RelationEnumField;
        }
        set {
            if ((object.ReferenceEquals(this.RelationEnumField, value) != true)) {
                this.RelationEnumField = value;
                this.RaisePropertyChanged("RelationEnum");
            }
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public TaskSearchConditionItemContract RightTaskSearchConditionItem {
        get {
            return this.RightTaskSearchConditionItemField;
        }
        set {
            // Left and right are independent slots; one item object may be assigned to both, and
            // each assignment raises its own notification.
            if ((object.ReferenceEquals(this.RightTaskSearchConditionItemField, value) != true)) {
                this.RightTaskSearchConditionItemField = value;
                this.RaisePropertyChanged("RightTaskSearchConditionItem");
            }
        }
    }
    
    /// <summary>
    /// Handlers run synchronously on the thread that runs the setter, before the setter returns.
    /// </summary>
    public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
    /// <summary>
    /// Copies the delegate to a local before the null check, so a handler removed on another thread
    /// between the check and the call cannot leave a null invocation; with no subscribers the
    /// method does nothing.
    /// </summary>
    protected void RaisePropertyChanged(string propertyName) {
        global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
        if ((propertyChanged != null)) {
            propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}

/// <summary>
/// One operand of a search condition, carrying three strings and no logic. Nothing here decides
/// whether CustomPropertyKey or PropertyTypeId applies, so both may be set or both null. With
/// DebuggerStepThrough, stepping into these accessors in a debugger passes over them.
/// </summary>
[global::System.Runtime.Serialization.DataContractAttribute(Name="TaskSearchConditionItemContract", Namespace="http://www.kendox.com/InfoShare")]
[global::System.SerializableAttribute()]
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
public class TaskSearchConditionItemContract : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
    
    [global::System.NonSerializedAttribute()]
    private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
    
    [global::System.Runtime.Serialization.OptionalFieldAttribute()]
    private string CustomPropertyKeyField;
    
    [global::System.Runtime.Serialization.OptionalFieldAttribute()]
    private string PropertyTypeIdField;
    
    [global::System.Runtime.Serialization.OptionalFieldAttribute()]
    private string ValueField;
    
    [global::System.ComponentModel.BrowsableAttribute(false)]
    public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
        get {
            return this.extensionDataField;
        }
        set {
            this.extensionDataField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public string CustomPropertyKey {
        get {
            return this.CustomPropertyKeyField;
        }
        set {
            if ((object.ReferenceEquals(this.CustomPropertyKeyField, value) != true)) {
                this.CustomPropertyKeyField = value;
                this.RaisePropertyChanged("CustomPropertyKey");
            }
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public string PropertyTypeId {
        get {
            return this.PropertyTypeIdField;
        }
        set {
            if ((object.ReferenceEquals(this.PropertyTypeIdField, value) != true)) {
                this.PropertyTypeIdField = value;
                this.RaisePropertyChanged("PropertyTypeId");
            }
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public string Value {
        get {
            return this.ValueField;
        }
        set {
            // Value is text whatever property type it belongs to, so a number or date must already
            // be formatted as a string by the caller; this class neither parses nor checks it.
            if ((object.ReferenceEquals(this.ValueField, value) != true)) {
                this.ValueField = value;
                this.RaisePropertyChanged("Value");
            }
        }
    }
    
    public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
    /// <summary>
    /// Protected, so a subclass can raise notifications for its own properties through the same
    /// null-safe call; each call creates a fresh PropertyChangedEventArgs.
    /// </summary>
    protected void RaisePropertyChanged(string propertyName) {
        global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
        if ((propertyChanged != null)) {
            propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}

/// <summary>
/// Alphabetical wire order is ApplicationId, Culture, Description, URL. Description is typed as
/// StringGlobalContract rather than string, so it is written as a nested element instead of plain
/// text.
/// </summary>
[global::System.Runtime.Serialization.DataContractAttribute(Name="ApplicationExecutionInfoContract", Namespace="http://www.kendox.com/InfoShare")]
[global::System.SerializableAttribute()]
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
public class ApplicationExecutionInfoContract : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
    
    [global::System.NonSerializedAttribute()]
    private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
    
    [global::System.Runtime.Serialization.OptionalFieldAttribute()]
    private string ApplicationIdField;
    
    /// <summary>
    /// Plain text; no CultureInfo lookup happens here, so an unknown culture name is stored without
    /// error.
    /// </summary>
    [global::System.Runtime.Serialization.OptionalFieldAttribute()]
    private string CultureField;
    
    [global::System.Runtime.Serialization.OptionalFieldAttribute()]
    private StringGlobalContract DescriptionField;
    
    /// <summary>
    /// Kept as a string rather than a Uri, so malformed text is accepted and passed through
    /// unchanged.
    /// </summary>
    [global::System.Runtime.Serialization.OptionalFieldAttribute()]
    private string URLField;
    
    [global::System.ComponentModel.BrowsableAttribute(false)]
    public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
        get {
            return this.extensionDataField;
        }
        set {
            this.extensionDataField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public string ApplicationId {
        get {
            return this.ApplicationIdField;
        }
        set {
            if ((object.ReferenceEquals(this.ApplicationIdField, value) != true)) {
                this.ApplicationIdField = value;
                this.RaisePropertyChanged("ApplicationId");
            }
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public string Culture {
        get {
            return this.CultureField;
        }
        set {
            if ((object.ReferenceEquals(this.CultureField, value) != true)) {
                this.CultureField = value;
                this.RaisePropertyChanged("Culture");
            }
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public StringGlobalContract Description {
        get {
            return this.DescriptionField;
        }
        set {
            if ((object.ReferenceEquals(this.DescriptionField, value) != true)) {
                this.DescriptionField = value;
                this.RaisePropertyChanged("Description");
            }
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public string URL {
        get {
            return this.URLField;
        }
        set {
            if ((object.ReferenceEquals(this.URLField, value) != true)) {
                this.URLField = value;
                this.RaisePropertyChanged("URL");
            }
        }
    }
    
    public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
    protected void RaisePropertyChanged(string propertyName) {
        global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
        if ((propertyChanged != null)) {
            propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}

/// <summary>
/// Carries an Id, a Name typed as StringGlobalContract, and a PropertyId. Nothing here ties the two
/// ids together or checks their format, so null or empty ids are stored as given.
/// </summary>
[global::System.Runtime.Serialization.DataContractAttribute(Name="PropertyFillerRoleContract", Namespace="http://www.kendox.com/InfoShare")]
[global::System.SerializableAttribute()]
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
public class PropertyFillerRoleContract : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
    
    [global::System.NonSerializedAttribute()]
    private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
    
    [global::System.Runtime.Serialization.OptionalFieldAttribute()]
    private string IdField;
    
    [global::System.Runtime.Serialization.OptionalFieldAttribute()]
    private StringGlobalContract NameField;
    
    [global::System.Runtime.Serialization.OptionalFieldAttribute()]
    private string PropertyIdField;
    
    [global::System.ComponentModel.BrowsableAttribute(false)]
    public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
        get {
            return this.extensionDataField;
        }
        set {
            this.extensionDataField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public string Id {
        get {
            return this.IdField;
        }
        set {
            // An empty string and null are different references, so switching Id from null to an
            // empty string raises the event.
            if ((object.ReferenceEquals(this.IdField, value) != true)) {
                this.IdField = value;
                this.RaisePropertyChanged("Id");
            }
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public StringGlobalContract Name {
        get {
            return this.NameField;
        }
        set {
            if ((object.ReferenceEquals(this.NameField, value) != true)) {
                this.NameField = value;
                this.RaisePropertyChanged("Name");
            }
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public string PropertyId {
        get {
            return this.PropertyIdField;
        }
        set {
            if ((object.ReferenceEquals(this.PropertyIdField, value) != true)) {
                this.PropertyIdField = value;
                this.RaisePropertyChanged("PropertyId");
            }
        }
    }
    
    public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
    protected void RaisePropertyChanged(string propertyName) {
        global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
        if ((propertyChanged != null)) {
            propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}

/// <summary>
/// Mixes string and bool members: a new instance starts with all three flags false and all three
/// strings null, which is also what deserialization leaves when the XML omits those elements.
/// </summary>
[global::System.Runtime.Serialization.DataContractAttribute(Name="PropertyTemplateContract", Namespace="http://www.kendox.com/InfoShare")]
[global::System.SerializableAttribute()]
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
public class PropertyTemplateContract : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
    
    [global::System.NonSerializedAttribute()]
    private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
    
    [global::System.Runtime.Serialization.OptionalFieldAttribute()]
    private bool CanEditDefaultValueField;
    
    [global::System.Runtime.Serialization.OptionalFieldAttribute()]
    private string DefaultValueField;
    
    [global::System.Runtime.Serialization.OptionalFieldAttribute()]
    private string PlaceholderField;
    
    [global::System.Runtime.Serialization.OptionalFieldAttribute()]
    private string PropertyTypeIdField;
    
    [global::System.Runtime.Serialization.OptionalFieldAttribute()]
    private bool RequiredField;
    
    [global::System.Runtime.Serialization.OptionalFieldAttribute()]
    private bool VisibleField;
    
    [global::System.ComponentModel.BrowsableAttribute(false)]
    public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
        get {
            return this.extensionDataField;
        }
        set {
            this.extensionDataField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public bool CanEditDefaultValue {
        get {
            return this.CanEditDefaultValueField;
        }
        set {
            // Booleans are compared by value with Equals, so setting CanEditDefaultValue to false
            // on a fresh instance raises nothing; only a real flip from false to true or back
            // notifies listeners.
            if ((this.CanEditDefaultValueField.Equals(value) != true)) {
                this.CanEditDefaultValueField = value;
                this.RaisePropertyChanged("CanEditDefaultValue");
            }
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public string DefaultValue {
        get {
            return this.DefaultValueField;
        }
        set {
            // Stored as text; the setter consults neither PropertyTypeId nor CanEditDefaultValue,
            // so a default value is accepted even when editing it is flagged as not allowed.
            if ((object.ReferenceEquals(this.DefaultValueField, value) != true)) {
                this.DefaultValueField = value;
                this.RaisePropertyChanged("DefaultValue");
            }
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public string Placeholder {
        get {
            return this.PlaceholderField;
        }
        set {
            if ((object.ReferenceEquals(this.PlaceholderField, value) != true)) {
                this.PlaceholderField = value;
                this.RaisePropertyChanged("Placeholder");
            }
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public string PropertyTypeId {
        get {
            return this.PropertyTypeIdField;
        }
        set {
            if ((object.ReferenceEquals(this.PropertyTypeIdField, value) != true)) {
                this.PropertyTypeIdField = value;
                this.RaisePropertyChanged("PropertyTypeId");
            }
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public bool Required {
        get {
            return this.RequiredField;
        }
        set {
            // No code here relates Required to Visible or DefaultValue: a template can be required
            // and invisible at once, and nothing rejects that combination.
            if ((this.RequiredField.Equals(value) != true)) {
                this.RequiredField = value;
                this.RaisePropertyChanged("Required");
            }
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public bool Visible {
        get {
            return this.VisibleField;
        }
        set {
            if ((this.VisibleField.Equals(value) != true)) {
                this.VisibleField = value;
                this.RaisePropertyChanged("Visible");
            }
        }
    }
    
    public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
    protected void RaisePropertyChanged(string propertyName) {
        global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
        if ((propertyChanged != null)) {
            propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}

/// <summary>
/// Holds date, number and string settings as independent members. No setter reads another member,
/// so NumberMaximumDecimals can exceed NumberMaximumDigits, or StringMaximumLength can be 0,
/// without complaint.
/// </summary>
[global::System.Runtime.Serialization.DataContractAttribute(Name="PropertyTypeConfigurationContract", Namespace="http://www.kendox.com/InfoShare")]
[global::System.SerializableAttribute()]
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
public class PropertyTypeConfigurationContract : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
    
    [global::System.NonSerializedAttribute()]
    private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
    
    /// <summary>
    /// A format pattern held as text; nothing here tries it against a DateTime, so an invalid
    /// pattern is accepted.
    /// </summary>
    [global::System.Runtime.Serialization.OptionalFieldAttribute()]
    private string DateTimeFormatField;
    
    [global::System.Runtime.Serialization.OptionalFieldAttribute()]
    private int NumberMaximumDecimalsField;
    
    /// <summary>
    /// The public and Internal limits are separate fields with separate notifications; setting one
    /// never updates the other, so a caller that needs the pair consistent must set both.
    /// </summary>
    [global::System.Runtime.Serialization.OptionalFieldAttribute()]
    private int NumberMaximumDecimalsInternalField;
    
    [global::System.Runtime.Serialization.OptionalFieldAttribute()]
    private int NumberMaximumDigitsField;
    
    [global::System.Runtime.Serialization.OptionalFieldAttribute()]
    private int NumberMaximumDigitsInternalField;
    
    /// <summary>
    /// Defaults to false, like StringCaseSensitive; the two flags are independent and setting one
    /// never changes the other.
    /// </summary>
    [global::System.Runtime.Serialization.OptionalFieldAttribute()]
    private bool StringAllowPhoneticSearchField;
    
    [global::System.Runtime.Serialization.OptionalFieldAttribute()]
    private bool StringCaseSensitiveField;
    
    /// <summary>
    /// Held as one string; nothing here splits it into single characters or escapes it.
    /// </summary>
    [global::System.Runtime.Serialization.OptionalFieldAttribute()]
    private string StringForbiddenCharsField;
    
    /// <summary>
    /// A new instance and an omitted element both leave 0 here, and the contract cannot tell either
    /// from an explicit 0; whether 0 means no limit is not decided in this class.
    /// </summary>
    [global::System.Runtime.Serialization.OptionalFieldAttribute()]
    private int StringMaximumLengthField;
    
    [global::System.ComponentModel.BrowsableAttribute(false)]
    public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
        get {
            return this.extensionDataField;
        }
        set {
            this.extensionDataField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public string DateTimeFormat {
        get {
            return this.DateTimeFormatField;
        }
        set {
            if ((object.ReferenceEquals(this.DateTimeFormatField, value) != true)) {
                this.DateTimeFormatField = value;
                this.RaisePropertyChanged("DateTimeFormat");
            }
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public int NumberMaximumDecimals {
        get {
            return this.NumberMaximumDecimalsField;
        }
        set {
            // Ints compare by value: setting 2 when the field already holds 2 raises nothing,
            // while setting 2 and then 3 on a fresh instance raises two events, one per change.
            if ((this.NumberMaximumDecimalsField.Equals(value) != true)) {
                this.NumberMaximumDecimalsField = value;
                this.RaisePropertyChanged("NumberMaximumDecimals");
            }
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public int NumberMaximumDecimalsInternal {
        get {
            return this.NumberMaximumDecimalsInternalField;
        }
        set {
            if ((this.NumberMaximumDecimalsInternalField.Equals(value) != true)) {
                this.NumberMaximumDecimalsInternalField = value;
                this.RaisePropertyChanged("NumberMaximumDecimalsInternal");
            }
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public int NumberMaximumDigits {
        get {
            return this.NumberMaximumDigitsField;
        }
        set {
            if ((this.NumberMaximumDigitsField.Equals(value) != true)) {
                this.NumberMaximumDigitsField = value;
                this.RaisePropertyChanged("NumberMaximumDigits");
            }
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public int NumberMaximumDigitsInternal {
        get {
            return this.NumberMaximumDigitsInternalField;
        }
        set {
            if ((this.NumberMaximumDigitsInternalField.Equals(value) != true)) {
                this.NumberMaximumDigitsInternalField = value;
                this.RaisePropertyChanged("NumberMaximumDigitsInternal");
            }
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public bool StringAllowPhoneticSearch {
        get {
            return this.StringAllowPhoneticSearchField;
        }
        set {
            if ((this.StringAllowPhoneticSearchField.Equals(value) != true)) {
                this.StringAllowPhoneticSearchField = value;
                this.RaisePropertyChanged("StringAllowPhoneticSearch");
            }
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public bool StringCaseSensitive {
        get {
            return this.StringCaseSensitiveField;
        }
        set {
            if ((this.StringCaseSensitiveField.Equals(value) != true)) {
                this.StringCaseSensitiveField = value;
                this.RaisePropertyChanged("StringCaseSensitive");
            }
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public string StringForbiddenChars {
        get {
            return this.StringForbiddenCharsField;
        }
        set {
            if ((object.ReferenceEquals(this.StringForbiddenCharsField, value) != true)) {
                this.StringForbiddenCharsField = value;
                this.RaisePropertyChanged("StringForbiddenChars");
            }
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public int StringMaximumLength {
        get {
            return this.StringMaximumLengthField;
        }
        set {
            if ((this.StringMaximumLengthField.Equals(value) != true)) {
                this.StringMaximumLengthField = value;
                this.RaisePropertyChanged("StringMaximumLength");
            }
        }
    }
    
    public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
    protected void RaisePropertyChanged(string propertyName) {
        global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
        if ((propertyChanged != null)) {
            propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}

/// <summary>
/// Bundles user and group arrays with an own user id and a session count. Groups point at users
/// only through the UserIds strings of GroupContract; nothing here checks that those ids, or
/// OwnUserId, appear in Users.
/// </summary>
[global::System.Runtime.Serialization.DataContractAttribute(Name="UserStoreContract", Namespace="http://www.kendox.com/InfoShare")]
[global::System.SerializableAttribute()]
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
public class UserStoreContract : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
    
    [global::System.NonSerializedAttribute()]
    private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
    
    /// <summary>
    /// Arrays are compared by reference: replacing an element, as in Groups[0] = g, raises no
    /// event; only assigning a different array does. A null array and an empty array are distinct
    /// values.
    /// </summary>
    [global::System.Runtime.Serialization.OptionalFieldAttribute()]
    private GroupContract[] GroupsField;
    
    [global::System.Runtime.Serialization.OptionalFieldAttribute()]
    private string OwnUserIdField;
    
    /// <summary>
    /// A long, so counts beyond int range fit; a new instance or an omitted element leaves it at 0.
    /// </summary>
    [global::System.Runtime.Serialization.OptionalFieldAttribute()]
    private long SessionCountField;
    
    [global::System.Runtime.Serialization.OptionalFieldAttribute()]
    private UserContract[] UsersField;
    
    [global::System.ComponentModel.BrowsableAttribute(false)]
    public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
        get {
            return this.extensionDataField;
        }
        set {
            this.extensionDataField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public GroupContract[] Groups {
        get {
            return this.GroupsField;
        }
        set {
            if ((object.ReferenceEquals(this.GroupsField, value) != true)) {
                this.GroupsField = value;
                this.RaisePropertyChanged("Groups");
            }
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public string OwnUserId {
        get {
            return this.OwnUserIdField;
        }
        set {
            if ((object.ReferenceEquals(this.OwnUserIdField, value) != true)) {
                this.OwnUserIdField = value;
                this.RaisePropertyChanged("OwnUserId");
            }
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public long SessionCount {
        get {
            return this.SessionCountField;
        }
        set {
            // Compared by value through long.Equals, so assigning the same count again raises
            // nothing.
            if ((this.SessionCountField.Equals(value) != true)) {
                this.SessionCountField = value;
                this.RaisePropertyChanged("SessionCount");
            }
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public UserContract[] Users {
        get {
            return this.UsersField;
        }
        set {
            if ((object.ReferenceEquals(this.UsersField, value) != true)) {
                this.UsersField = value;
                this.RaisePropertyChanged("Users");
            }
        }
    }
    
    public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
    protected void RaisePropertyChanged(string propertyName) {
        global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
        if ((propertyChanged != null)) {
            propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}

/// <summary>
/// A group with display name, domain, id, name and an array of user ids. Alphabetical wire order is
/// DisplayName, Domain, Id, Name, UserIds.
/// </summary>
[global::System.Runtime.Serialization.DataContractAttribute(Name="GroupContract", Namespace="http://www.kendox.com/InfoShare")]
[global::System.SerializableAttribute()]
[global::System.Diagnostics.DebuggerStepThroughAttribute()]
[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
public class GroupContract : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
    
    [global::System.NonSerializedAttribute()]
    private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
    
    [global::System.Runtime.Serialization.OptionalFieldAttribute()]
    private string DisplayNameField;
    
    [global::System.Runtime.Serialization.OptionalFieldAttribute()]
    private string DomainField;
    
    [global::System.Runtime.Serialization.OptionalFieldAttribute()]
    private string IdField;
    
    [global::System.Runtime.Serialization.OptionalFieldAttribute()]
    private string NameField;
    
    /// <summary>
    /// Duplicates and null entries inside the array are kept as given; the class neither sorts nor
    /// deduplicates.
    /// </summary>
    [global::System.Runtime.Serialization.OptionalFieldAttribute()]
    private string[] UserIdsField;
    
    [global::System.ComponentModel.BrowsableAttribute(false)]
    public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
        get {
            return this.extensionDataField;
        }
        set {
            this.extensionDataField = value;
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public string DisplayName {
        get {
            return this.DisplayNameField;
        }
        set {
            if ((object.ReferenceEquals(this.DisplayNameField, value) != true)) {
                this.DisplayNameField = value;
                this.RaisePropertyChanged("DisplayName");
            }
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public string Domain {
        get {
            return this.DomainField;
        }
        set {
            if ((object.ReferenceEquals(this.DomainField, value) != true)) {
                this.DomainField = value;
                this.RaisePropertyChanged("Domain");
            }
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public string Id {
        get {
            return this.IdField;
        }
        set {
            if ((object.ReferenceEquals(this.IdField, value) != true)) {
                this.IdField = value;
                this.RaisePropertyChanged("Id");
            }
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public string Name {
        get {
            return this.NameField;
        }
        set {
            if ((object.ReferenceEquals(this.NameField, value) != true)) {
                this.NameField = value;
                this.RaisePropertyChanged("Name");
            }
        }
    }
    
    [global::System.Runtime.Serialization.DataMemberAttribute()]
    public string[] UserIds {
        get {
            return this.UserIdsField;
        }
        set {
            // Assigning a new array holding the same ids still raises the event, because only the
            // array reference is compared, never its contents.
            if ((object.ReferenceEquals(this.UserIdsField, value) != true)) {
                this.UserIdsField = value;
                this.RaisePropertyChanged("UserIds");
            }
        }
    }
    
    public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
    
    /// <summary>
    /// Property names are passed as literal strings, so renaming a property without updating its
    /// string makes listeners receive the old name.
    /// </summary>
    protected void RaisePropertyChanged(string propertyName) {
        global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
        if ((propertyChanged != null)) {
            propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
        }
    }
}
