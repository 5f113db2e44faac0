/*
 * Holds two connection time stamps as plain strings, which DataContractSerializer reads and writes
 * under their property names, keeping undeclared incoming members in ExtensionData. Each setter
 * updates its field and raises PropertyChanged only when the stored reference changes.
 */
#pragma warning disable 1591

namespace JalraRex.Kendox5 {
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="LastConnectionDateContract", Namespace="http://www.kendox.com/InfoShare")]
    public class LastConnectionDateContract : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// The field stays null when the message omits it. This class does no date parsing or
        /// format check, so callers get the text as it was deserialized.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LastLogoffDateField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string LastLogonDateField;
        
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
        public string LastLogoffDate {
            get {
                return this.LastLogoffDateField;
            }
            set {
                // The comparison is by reference, so an equal but separate string instance still
                // raises PropertyChanged, while the same instance raises nothing.
                if ((object.ReferenceEquals(this.LastLogoffDateField, value) != true)) {
                    this.LastLogoffDateField = value;
                    this.RaisePropertyChanged("LastLogoffDate");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string LastLogonDate {
            get {
                return this.LastLogonDateField;
            }
            set {
                if ((object.ReferenceEquals(this.LastLogonDateField, value) != true)) {
                    this.LastLogonDateField = value;
                    this.RaisePropertyChanged("LastLogonDate");
                }
            }
        }
        
        /// <summary>
        /// No handler is attached on a freshly deserialized instance, because the serializer
        /// creates it without running a constructor.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // Copying the delegate first keeps an unsubscribe on another thread from turning the
            // call into a null invocation.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

#pragma warning restore 1591
