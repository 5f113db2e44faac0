/*
 * Carries the answer to a search as a data contract: arrays of DocumentSimpleContract and
 * ProcessSimpleContract items, a HasMore flag and a ResumePoint string. DataContractSerializer
 * maps the four DataMember properties under their property names and keeps undeclared incoming
 * members in ExtensionData. Setters raise PropertyChanged only when the new value or reference
 * differs from the stored one.
 */
#pragma warning disable 1591

namespace JalraRex.Kendox5 {
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="SearchResultContract", Namespace="http://www.kendox.com/InfoShare")]
    public class SearchResultContract : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// Either array is null when the message omits it, and null is a different value here from
        /// an empty array, so readers have to check before iterating.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private DocumentSimpleContract[] DocumentsField;
        
        /// <summary>
        /// Nothing in this class ties HasMore to ResumePoint or to the array lengths, and each one
        /// is set on its own.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HasMoreField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private ProcessSimpleContract[] ProcessesField;
        
        /// <summary>
        /// The resume point is text, stored as given and null when absent.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string ResumePointField;
        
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
        public DocumentSimpleContract[] Documents {
            get {
                return this.DocumentsField;
            }
            set {
                // Changing an item inside the current array raises that item's own event, not
                // Documents on this object.
                if ((object.ReferenceEquals(this.DocumentsField, value) != true)) {
                    this.DocumentsField = value;
                    this.RaisePropertyChanged("Documents");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasMore {
            get {
                return this.HasMoreField;
            }
            set {
                // Setting true over true raises nothing, so listeners see only actual flips.
                if ((this.HasMoreField.Equals(value) != true)) {
                    this.HasMoreField = value;
                    this.RaisePropertyChanged("HasMore");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public ProcessSimpleContract[] Processes {
            get {
                return this.ProcessesField;
            }
            set {
                if ((object.ReferenceEquals(this.ProcessesField, value) != true)) {
                    this.ProcessesField = value;
                    this.RaisePropertyChanged("Processes");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string ResumePoint {
            get {
                return this.ResumePointField;
            }
            set {
                if ((object.ReferenceEquals(this.ResumePointField, value) != true)) {
                    this.ResumePointField = value;
                    this.RaisePropertyChanged("ResumePoint");
                }
            }
        }
        
        /// <summary>
        /// The event is null until a handler subscribes, which RaisePropertyChanged allows for.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // The local copy keeps a concurrent unsubscribe from causing a null invocation.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

#pragma warning restore 1591
