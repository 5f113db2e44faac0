/*
 * Describes one search condition as a data contract. It holds a property type identifier,
 * comparison and relation values as text, a placeholder, an Id and a list of values, and
 * SearchDefinitionContract collects these in its Conditions array. DataContractSerializer maps the
 * six DataMember properties under their property names and keeps undeclared incoming members in
 * ExtensionData. Every member is a string or string array, so each setter compares by reference
 * and raises PropertyChanged through RaisePropertyChanged only when the reference changes.
 */
#pragma warning disable 1591

namespace JalraRex.Kendox5 {
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="SearchConditionContract", Namespace="http://www.kendox.com/InfoShare")]
    public class SearchConditionContract : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// Comparison and relation are held as free text. Nothing here validates them or applies
        /// them to Values.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ComparisonEnumField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IdField;
        
        /// <summary>
        /// The placeholder is stored as given, and this class does nothing with it beyond storing
        /// it and notifying listeners.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PlaceHolderField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PropertyTypeIdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string RelationEnumField;
        
        /// <summary>
        /// The array is shared with whoever assigned it, and null and empty are both accepted.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] ValuesField;
        
        /// <summary>
        /// The ExtensionData setter raises no PropertyChanged, unlike the data members.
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
                // Assigning "x" and then another string instance that also reads "x" raises two
                // notifications, because only the reference is compared.
                if ((object.ReferenceEquals(this.ComparisonEnumField, value) != true)) {
                    this.ComparisonEnumField = value;
                    this.RaisePropertyChanged("ComparisonEnum");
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
        public string PlaceHolder {
            get {
                return this.PlaceHolderField;
            }
            set {
                if ((object.ReferenceEquals(this.PlaceHolderField, value) != true)) {
                    this.PlaceHolderField = value;
                    this.RaisePropertyChanged("PlaceHolder");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string PropertyTypeId {
            get {
                return this.PropertyTypeIdField;
            }
            set {
                // Here too the comparison is by reference, not by text.
                if ((object.ReferenceEquals(this.PropertyTypeIdField, value) != true)) {
                    this.PropertyTypeIdField = value;
                    this.RaisePropertyChanged("PropertyTypeId");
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
        public string[] Values {
            get {
                return this.ValuesField;
            }
            set {
                // Editing an element of the current array keeps the same reference and notifies no
                // one.
                if ((object.ReferenceEquals(this.ValuesField, value) != true)) {
                    this.ValuesField = value;
                    this.RaisePropertyChanged("Values");
                }
            }
        }
        
        /// <summary>
        /// The event is null on a freshly deserialized instance until a handler is attached.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // The local copy protects the null test below against an unsubscribe on another
            // thread.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

#pragma warning restore 1591
