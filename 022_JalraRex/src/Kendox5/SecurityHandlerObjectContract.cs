/*
 * Identifies one object that a security handler covers, using three strings: ObjectId,
 * ObjectTypeId and StoreId. Instances are listed in SecurityHandlerConfigContract.HandledObjects.
 * The class checks none of the strings; each setter stores a new reference and then raises
 * PropertyChanged with the property name.
 */
namespace JalraRex.Kendox5
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Defines the handled access controlled objects by security handlers.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="SecurityHandlerObjectContract", Namespace="http://www.kendox.com/InfoShare")]
    [global::System.SerializableAttribute()]
    public class SecurityHandlerObjectContract : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Kept out of binary serialization. Data contract reading puts undeclared members here, so
        /// writing the object again reproduces them.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// All three identifiers start null and stay null if an incoming message omits them.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ObjectIdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ObjectTypeIdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string StoreIdField;
        
        [global::System.ComponentModel.BrowsableAttribute(false)]
        public global::System.Runtime.Serialization.ExtensionDataObject ExtensionData {
            get {
                return this.extensionDataField;
            }
            set {
                this.extensionDataField = value;
            }
        }
        
        /// <summary>
        /// The DataMember attribute uses its defaults, so the wire name equals the property name
        /// and the serializer writes members in alphabetical order.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ObjectId {
            get {
                return this.ObjectIdField;
            }
            set {
                // Compares references, not text: two equal strings from different sources still
                // count as a change and raise ObjectId.
                if ((object.ReferenceEquals(this.ObjectIdField, value) != true)) {
                    this.ObjectIdField = value;
                    this.RaisePropertyChanged("ObjectId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ObjectTypeId {
            get {
                return this.ObjectTypeIdField;
            }
            set {
                if ((object.ReferenceEquals(this.ObjectTypeIdField, value) != true)) {
                    this.ObjectTypeIdField = value;
                    this.RaisePropertyChanged("ObjectTypeId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string StoreId {
            get {
                return this.StoreIdField;
            }
            set {
                if ((object.ReferenceEquals(this.StoreIdField, value) != true)) {
                    // StoreId follows the same rule. Assigning null over null raises nothing,
                    // since ReferenceEquals(null, null) is true.
                    this.StoreIdField = value;
                    this.RaisePropertyChanged("StoreId");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // Keeps a local copy of the delegate, so a concurrent unsubscribe between the check
            // and the call cannot leave a null to invoke.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Empty; the fields keep their defaults of null.
        /// </summary>
        public SecurityHandlerObjectContract()
        {
        }
    }
}
