/*
 * Describes one statistics counter setting: a long Id and four strings, CounterName,
 * CounterInterval, DataScope and UserScope. The interval and scopes are free text here; the class
 * neither parses them nor limits them to a set of values. Setters raise PropertyChanged only on a
 * change, judged by value for Id and by reference for the strings.
 */
namespace JalraRex.Kendox5
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Konfiguration eines Statistikzählers.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="StatisticCounterConfigurationContract", Namespace="http://www.kendox.com/InfoShare")]
    [global::System.SerializableAttribute()]
    public class StatisticCounterConfigurationContract : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Holds unknown members from data contract reading. NonSerialized keeps it out of binary
        /// serialization.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// Optional field: a binary stream without it leaves the value null rather than making
        /// deserialization fail.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CounterIntervalField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CounterNameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DataScopeField;
        
        /// <summary>
        /// Id is a long, so an omitted member reads as 0. This class alone cannot tell that apart
        /// from an explicit 0.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private long IdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string UserScopeField;
        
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
                // Reference comparison: an identical interval string from a new source still
                // counts as a change.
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
                if ((object.ReferenceEquals(this.DataScopeField, value) != true)) {
                    this.DataScopeField = value;
                    this.RaisePropertyChanged("DataScope");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public long Id {
            get {
                return this.IdField;
            }
            set {
                // long.Equals compares values: changing Id from 0 to 42 raises one event, and
                // setting 42 a second time raises none.
                if ((this.IdField.Equals(value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string UserScope {
            get {
                return this.UserScopeField;
            }
            set {
                // UserScope accepts null. Assigning null over null raises nothing, because
                // ReferenceEquals(null, null) is true.
                if ((object.ReferenceEquals(this.UserScopeField, value) != true)) {
                    this.UserScopeField = value;
                    this.RaisePropertyChanged("UserScope");
                }
            }
        }
        
        /// <summary>
        /// Fired after the field update, synchronously, on the thread that ran the setter.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // The local copy guards against a handler being removed between the null check and the
            // call.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// The data contract serializer does not run this when it creates instances, so no defaults
        /// for received objects can be set here.
        /// </summary>
        public StatisticCounterConfigurationContract()
        {
        }
    }
}
