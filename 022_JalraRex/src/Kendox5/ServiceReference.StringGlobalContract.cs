/*
 * Wraps an array of StringGlobalEntry items as a data contract, and ProcessSimpleContract uses it
 * for its Name. DataContractSerializer maps Values under its property name and keeps undeclared
 * incoming members in ExtensionData. The setter notifies only when the array reference changes.
 */
#pragma warning disable 1591

namespace JalraRex.Kendox5 {
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="StringGlobalContract", Namespace="http://www.kendox.com/InfoShare")]
    public class StringGlobalContract : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// The array is stored as given, null or empty included, and nothing here picks one entry
        /// over another.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private StringGlobalEntry[] ValuesField;
        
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
        public StringGlobalEntry[] Values {
            get {
                return this.ValuesField;
            }
            set {
                // Only a new array reference raises Values. Editing an entry in place notifies
                // neither this object nor the ProcessSimpleContract that holds it.
                if ((object.ReferenceEquals(this.ValuesField, value) != true)) {
                    this.ValuesField = value;
                    this.RaisePropertyChanged("Values");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        /// <summary>
        /// The delegate is copied to a local so a concurrent unsubscribe can't null it between the
        /// test and the call.
        /// </summary>
        protected void RaisePropertyChanged(string propertyName) {
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

#pragma warning restore 1591
