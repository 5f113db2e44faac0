/*
 * Carries one process summary between this program and a remote service as a data contract. It is
 * shaped like DocumentSimpleContract, but it adds due date, priority and status text, and it holds
 * Name as a StringGlobalContract rather than a string. DataContractSerializer reads and writes the
 * eight DataMember properties under their property names and keeps undeclared incoming members in
 * ExtensionData. Setters store the value and notify only on change, and SearchResultContract lists
 * instances of this type in its Processes array.
 */
#pragma warning disable 1591

namespace JalraRex.Kendox5 {
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ProcessSimpleContract", Namespace="http://www.kendox.com/InfoShare")]
    public class ProcessSimpleContract : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// The due date is kept as a string, and this class does no date parsing or format check.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string DueDateField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FolderElementIdField;
        
        /// <summary>
        /// A missing HasLinks element leaves false.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HasLinksField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IdField;
        
        /// <summary>
        /// Name is a nested StringGlobalContract. A change inside it, such as replacing its Values
        /// array, raises PropertyChanged on that object and not on this one.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private StringGlobalContract NameField;
        
        /// <summary>
        /// Priority and status are free text, and this class doesn't check them against any set of
        /// allowed values.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PriorityEnumField;
        
        /// <summary>
        /// The array is stored without copying, so the caller and this object share it.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private PropertyContract[] PropertiesField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StatusEnumField;
        
        /// <summary>
        /// The setter stores whatever the serializer or caller passes and raises no notification.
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
        public string DueDate {
            get {
                return this.DueDateField;
            }
            set {
                if ((object.ReferenceEquals(this.DueDateField, value) != true)) {
                    this.DueDateField = value;
                    this.RaisePropertyChanged("DueDate");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string FolderElementId {
            get {
                return this.FolderElementIdField;
            }
            set {
                if ((object.ReferenceEquals(this.FolderElementIdField, value) != true)) {
                    this.FolderElementIdField = value;
                    this.RaisePropertyChanged("FolderElementId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasLinks {
            get {
                return this.HasLinksField;
            }
            set {
                if ((this.HasLinksField.Equals(value) != true)) {
                    this.HasLinksField = value;
                    this.RaisePropertyChanged("HasLinks");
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
        public StringGlobalContract Name {
            get {
                return this.NameField;
            }
            set {
                // Only a different StringGlobalContract instance raises Name. Editing the current
                // instance and assigning it again raises nothing, because the reference is
                // unchanged.
                if ((object.ReferenceEquals(this.NameField, value) != true)) {
                    this.NameField = value;
                    this.RaisePropertyChanged("Name");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PriorityEnum {
            get {
                return this.PriorityEnumField;
            }
            set {
                // The comparison is by reference, so an equal but separate string instance still
                // notifies.
                if ((object.ReferenceEquals(this.PriorityEnumField, value) != true)) {
                    this.PriorityEnumField = value;
                    this.RaisePropertyChanged("PriorityEnum");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public PropertyContract[] Properties {
            get {
                return this.PropertiesField;
            }
            set {
                // Writing Properties[i] in place keeps the same reference and raises no
                // notification. Assign a new array to notify.
                if ((object.ReferenceEquals(this.PropertiesField, value) != true)) {
                    this.PropertiesField = value;
                    this.RaisePropertyChanged("Properties");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string StatusEnum {
            get {
                return this.StatusEnumField;
            }
            set {
                if ((object.ReferenceEquals(this.StatusEnumField, value) != true)) {
                    this.StatusEnumField = value;
                    this.RaisePropertyChanged("StatusEnum");
                }
            }
        }
        
        /// <summary>
        /// The event stays null until someone subscribes, and RaisePropertyChanged tolerates that.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // The local copy stops a handler removed on another thread from leaving a null between
            // the test and the call.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

#pragma warning restore 1591
