/*
 * Pairs a property type identifier with a list of string values as a data contract, and
 * DocumentSimpleContract and ProcessSimpleContract hold arrays of it. DataContractSerializer maps
 * both members under their property names and keeps undeclared incoming members in ExtensionData.
 * Setters raise PropertyChanged only when the new reference differs from the stored one.
 */
#pragma warning disable 1591

namespace JalraRex.Kendox5 {
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="PropertyContract", Namespace="http://www.kendox.com/InfoShare")]
    public class PropertyContract : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// The identifier is text, and it is null when the message omits it.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string PropertyTypeIdField;
        
        /// <summary>
        /// A null array, an empty array and an array of empty strings are all stored as given.
        /// Nothing here checks the count or the contents.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] ValuesField;
        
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
        public string[] Values {
            get {
                return this.ValuesField;
            }
            set {
                // Writing Values[i] in place keeps the same reference and raises nothing. Assign a
                // new array to notify listeners.
                if ((object.ReferenceEquals(this.ValuesField, value) != true)) {
                    this.ValuesField = value;
                    this.RaisePropertyChanged("Values");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // The delegate is copied first so a concurrent unsubscribe can't null it out before
            // the call.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

#pragma warning restore 1591
