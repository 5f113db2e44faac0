/*
 * Carries one statistics result: the counter's name, interval, data scope and user scope, the
 * CounterDate it refers to as a string, and its long Value. Apart from Value, every member is a
 * string that the class stores without parsing. Setters compare with the backing field, by value
 * for Value and by reference for the strings. On a change they store the new value and then raise
 * PropertyChanged with the property name. Unrecognised incoming members are kept in ExtensionData.
 */
namespace JalraRex.Kendox5
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Statistik-Daten eines zu den angegebenen Kriterien passenden Zählerfür einen bestimmten Zeitpunkt
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="StatisticCounterItemContract", Namespace="http://www.kendox.com/InfoShare")]
    [global::System.SerializableAttribute()]
    public class StatisticCounterItemContract : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// NonSerialized keeps this field out of binary serialization. Data contract reading and
        /// writing use it to preserve unknown members.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// Stored as text, so the class offers no date comparison or ordering.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CounterDateField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CounterIntervalField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CounterNameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DataScopeField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserScopeField;
        
        /// <summary>
        /// A long, so a missing member reads as 0. Within this class it cannot be told apart from a
        /// counted 0.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private long ValueField;
        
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
        public string CounterDate {
            get {
                return this.CounterDateField;
            }
            set {
                // Reference comparison: a new string with the same characters still counts as a
                // change.
                if ((object.ReferenceEquals(this.CounterDateField, value) != true)) {
                    this.CounterDateField = value;
                    this.RaisePropertyChanged("CounterDate");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CounterInterval {
            get {
                return this.CounterIntervalField;
            }
            set {
                if ((object.ReferenceEquals(this.CounterIntervalField, value) != true)) {
                    this.CounterIntervalField = value;
                    this.RaisePropertyChanged("CounterInterval");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CounterName {
            get {
                return this.CounterNameField;
            }
            set {
                if ((object.ReferenceEquals(this.CounterNameField, value) != true)) {
                    this.CounterNameField = value;
                    this.RaisePropertyChanged("CounterName");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string DataScope {
            get {
                return this.DataScopeField;
            }
            set {
                // DataScope accepts null. Assigning null over null is not a change, because
                // ReferenceEquals(null, null) is true.
                if ((object.ReferenceEquals(this.DataScopeField, value) != true)) {
                    this.DataScopeField = value;
                    this.RaisePropertyChanged("DataScope");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string UserScope {
            get {
                return this.UserScopeField;
            }
            set {
                if ((object.ReferenceEquals(this.UserScopeField, value) != true)) {
                    this.UserScopeField = value;
                    this.RaisePropertyChanged("UserScope");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long Value {
            get {
                return this.ValueField;
            }
            set {
                // long.Equals compares values: changing Value from 0 to 7 raises one event, a
                // second 7 raises none, and 7 to 8 raises one more.
                if ((this.ValueField.Equals(value) != true)) {
                    this.ValueField = value;
                    this.RaisePropertyChanged("Value");
                }
            }
        }
        
        /// <summary>
        /// Handlers run synchronously within the setter. An exception in a handler reaches the code
        /// that set the property, after the field has already changed.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // The local copy means that an unsubscribe on another thread after the null check
            // cannot make the call fail.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Empty; Value starts at 0 and every string starts at null.
        /// </summary>
        public StatisticCounterItemContract()
        {
        }
    }
}
