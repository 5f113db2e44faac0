/*
 * Holds the criteria of a counter query: CounterName, CounterInterval and a FromDate to ToDate
 * range, all as strings. The class does not parse the dates or check that FromDate comes before
 * ToDate, and any member may be null. Each setter stores a new reference and then raises
 * PropertyChanged with the property name. Assigning the same instance raises nothing.
 */
namespace JalraRex.Kendox5
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Filter einer Zählerabfrage.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="StatisticCounterFilterContract", Namespace="http://www.kendox.com/InfoShare")]
    [global::System.SerializableAttribute()]
    public class StatisticCounterFilterContract : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// NonSerialized excludes this field from binary streams; data contract reading stores
        /// undeclared members in it.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// Optional for binary deserialization, so a missing value leaves this field null.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CounterIntervalField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CounterNameField;
        
        /// <summary>
        /// Dates travel as text exactly as set, and no format or ordering is enforced here.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FromDateField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ToDateField;
        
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
        public string CounterInterval {
            get {
                return this.CounterIntervalField;
            }
            set {
                // Compares references, so an equal interval string from a different source still
                // raises CounterInterval.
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
        public string FromDate {
            get {
                return this.FromDateField;
            }
            set {
                // Example: changing FromDate from null to a date string raises one event, and
                // assigning that same string instance again raises none.
                if ((object.ReferenceEquals(this.FromDateField, value) != true)) {
                    this.FromDateField = value;
                    this.RaisePropertyChanged("FromDate");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ToDate {
            get {
                return this.ToDateField;
            }
            set {
                // ToDate may be set to a value earlier than FromDate, because the setter checks
                // only its own field.
                if ((object.ReferenceEquals(this.ToDateField, value) != true)) {
                    this.ToDateField = value;
                    this.RaisePropertyChanged("ToDate");
                }
            }
        }
        
        /// <summary>
        /// Raised synchronously from inside each setter, after the field has changed.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // Captured once, so the null check and the call see the same delegate even under a
            // concurrent unsubscribe.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Empty; all four strings start null.
        /// </summary>
        public StatisticCounterFilterContract()
        {
        }
    }
}
