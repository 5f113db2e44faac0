/*
 * Holds the settings of one security handler: a string Id and Name, arrays of allowed and denied
 * access operation names, and start and end dates kept as plain strings. It also holds a
 * RespectProtectionDomain flag and the SecurityHandlerObjectContract entries in HandledObjects.
 * Instances appear as elements of SecurityConfigDefinitionContract.SecurityHandlers. The class
 * stores values without validation: it does not parse or compare the dates, or check that an
 * operation present in one list is absent from the other. Each setter updates the field and then
 * raises PropertyChanged, but only when the value differs.
 */
namespace JalraRex.Kendox5
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Konfiguration einer Sicherheitsdomäne.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="SecurityHandlerConfigContract", Namespace="http://www.kendox.com/InfoShare")]
    [global::System.SerializableAttribute()]
    public class SecurityHandlerConfigContract : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// NonSerialized keeps this field out of binary streams. The data contract serializer uses
        /// it to carry members that this class does not declare.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// Both operation lists start null. An incoming message may omit either one, which leaves
        /// it null after reading.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] AllowedAccessOperationsField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] DeniedAccessOperationsField;
        
        /// <summary>
        /// Dates are strings, so the class stores whatever text arrives without parsing or ordering
        /// it.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string EndDateField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private SecurityHandlerObjectContract[] HandledObjectsField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        /// <summary>
        /// Defaults to false both after construction and when the member is absent from an incoming
        /// message.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool RespectProtectionDomainField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StartDateField;
        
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
        public string[] AllowedAccessOperations {
            get {
                return this.AllowedAccessOperationsField;
            }
            set {
                // Reference comparison: writing back the same array after changing its contents
                // raises no event.
                if ((object.ReferenceEquals(this.AllowedAccessOperationsField, value) != true)) {
                    this.AllowedAccessOperationsField = value;
                    this.RaisePropertyChanged("AllowedAccessOperations");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string[] DeniedAccessOperations {
            get {
                return this.DeniedAccessOperationsField;
            }
            set {
                if ((object.ReferenceEquals(this.DeniedAccessOperationsField, value) != true)) {
                    this.DeniedAccessOperationsField = value;
                    this.RaisePropertyChanged("DeniedAccessOperations");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string EndDate {
            get {
                return this.EndDateField;
            }
            set {
                // Example: replacing an EndDate with a different string instance holding the same
                // characters still stores it and raises EndDate, because only references are
                // compared.
                if ((object.ReferenceEquals(this.EndDateField, value) != true)) {
                    this.EndDateField = value;
                    this.RaisePropertyChanged("EndDate");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public SecurityHandlerObjectContract[] HandledObjects {
            get {
                return this.HandledObjectsField;
            }
            set {
                // HandledObjects notifies only when it receives a new array reference. Edits to
                // the SecurityHandlerObjectContract entries are reported only by each entry's own
                // PropertyChanged event.
                if ((object.ReferenceEquals(this.HandledObjectsField, value) != true)) {
                    this.HandledObjectsField = value;
                    this.RaisePropertyChanged("HandledObjects");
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
        public bool RespectProtectionDomain {
            get {
                return this.RespectProtectionDomainField;
            }
            set {
                // Value comparison for the flag: changing false to true raises
                // RespectProtectionDomain once, and setting true a second time raises nothing.
                if ((this.RespectProtectionDomainField.Equals(value) != true)) {
                    this.RespectProtectionDomainField = value;
                    this.RaisePropertyChanged("RespectProtectionDomain");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string StartDate {
            get {
                return this.StartDateField;
            }
            set {
                if ((object.ReferenceEquals(this.StartDateField, value) != true)) {
                    this.StartDateField = value;
                    this.RaisePropertyChanged("StartDate");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // Copying the delegate once avoids a null invocation if handlers unsubscribe between
            // the check and the call.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Not called when the data contract serializer creates instances, so defaults come from
        /// field zeroing, not from code here.
        /// </summary>
        public SecurityHandlerConfigContract()
        {
        }
    }
}
