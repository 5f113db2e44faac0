/*
 * Describes one mapping between two property names, InfoSharePropertyName and SAPPropertyName,
 * identified by the string Id. It also holds three boolean flags named for deleting leading
 * spaces, leading zeros and terminating spaces. The class only stores these values: it applies no
 * trimming itself and does not check that the names are non-null or distinct. Every setter stores
 * a changed value and then raises PropertyChanged with the property's name, and ExtensionData
 * keeps unrecognised incoming members.
 */
namespace JalraRex.Kendox5
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Specifies a property name mapping between InfoShare and SAP code properties.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="SAPPropertyMappingContract", Namespace="http://www.kendox.com/InfoShare")]
    [global::System.SerializableAttribute()]
    public class SAPPropertyMappingContract : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Excluded from binary serialization; only data contract round trips preserve its
        /// contents.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// Optional for binary deserialization: an older stream without this field leaves the flag
        /// false.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DeleteLeadingSpacesField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DeleteLeadingZerosField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool DeleteTerminatingSpacesField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string InfoSharePropertyNameField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SAPPropertyNameField;
        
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
        public bool DeleteLeadingSpaces {
            get {
                return this.DeleteLeadingSpacesField;
            }
            set {
                // bool comparison is by value, so writing the current value is a no-op that raises
                // no event.
                if ((this.DeleteLeadingSpacesField.Equals(value) != true)) {
                    this.DeleteLeadingSpacesField = value;
                    this.RaisePropertyChanged("DeleteLeadingSpaces");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool DeleteLeadingZeros {
            get {
                return this.DeleteLeadingZerosField;
            }
            set {
                if ((this.DeleteLeadingZerosField.Equals(value) != true)) {
                    this.DeleteLeadingZerosField = value;
                    this.RaisePropertyChanged("DeleteLeadingZeros");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool DeleteTerminatingSpaces {
            get {
                return this.DeleteTerminatingSpacesField;
            }
            set {
                if ((this.DeleteTerminatingSpacesField.Equals(value) != true)) {
                    this.DeleteTerminatingSpacesField = value;
                    this.RaisePropertyChanged("DeleteTerminatingSpaces");
                }
            }
        }

        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string Id {
            get {
                return this.IdField;
            }
            set {
                // For strings the setter compares references, not text. Assigning a new string
                // instance with the same characters as Id still stores it and raises
                // PropertyChanged, while assigning the identical instance does not.
                if ((object.ReferenceEquals(this.IdField, value) != true)) {
                    this.IdField = value;
                    this.RaisePropertyChanged("Id");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string InfoSharePropertyName {
            get {
                return this.InfoSharePropertyNameField;
            }
            set {
                // Null is accepted. Changing from null to a name, or from a name to null, counts
                // as a change and raises the event.
                if ((object.ReferenceEquals(this.InfoSharePropertyNameField, value) != true)) {
                    this.InfoSharePropertyNameField = value;
                    this.RaisePropertyChanged("InfoSharePropertyName");
                }
            }
        }
        
        /// <summary>
        /// Like the other members, SAPPropertyName carries a DataMember attribute with default
        /// settings, so its wire name is the property name. Renaming the property therefore changes
        /// the contract.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string SAPPropertyName {
            get {
                return this.SAPPropertyNameField;
            }
            set {
                if ((object.ReferenceEquals(this.SAPPropertyNameField, value) != true)) {
                    this.SAPPropertyNameField = value;
                    this.RaisePropertyChanged("SAPPropertyName");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// Passes this object as the sender, together with the exact string the setter gave.
        /// Listeners that filter on names must match the property names character for character.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        public SAPPropertyMappingContract()
        {
        }
    }
}
