/*
 * Groups security settings under a string Id and Name, a SubjectId, and an array of
 * SecurityHandlerConfigContract entries in SecurityHandlers. Each of those entries in turn lists
 * its own handled objects. The class holds data only and enforces no link between these values.
 * Setters store a changed value and raise PropertyChanged afterwards; for the strings and the
 * array, a change means a different reference.
 */
namespace JalraRex.Kendox5
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Sicherheitskonfiguration, welche auf InfoShare Objekte angewendet werden kann.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="SecurityConfigDefinitionContract", Namespace="http://www.kendox.com/InfoShare")]
    [global::System.SerializableAttribute()]
    public class SecurityConfigDefinitionContract : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// Receives unknown members during data contract reading. NonSerialized makes binary
        /// serialization skip it.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        /// <summary>
        /// Starts null, not empty, so code that reads SecurityHandlers has to handle a null array
        /// as well as an empty one.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private SecurityHandlerConfigContract[] SecurityHandlersField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string SubjectIdField;
        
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
        public SecurityHandlerConfigContract[] SecurityHandlers {
            get {
                return this.SecurityHandlersField;
            }
            set {
                // Replacing the array raises one event. Adding or changing entries inside the
                // existing array raises none, so listeners bound to SecurityHandlers will not see
                // element edits.
                if ((object.ReferenceEquals(this.SecurityHandlersField, value) != true)) {
                    this.SecurityHandlersField = value;
                    this.RaisePropertyChanged("SecurityHandlers");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string SubjectId {
            get {
                return this.SubjectIdField;
            }
            set {
                // Example: changing SubjectId from null to a value raises the event, while setting
                // the same string reference again raises nothing.
                if ((object.ReferenceEquals(this.SubjectIdField, value) != true)) {
                    this.SubjectIdField = value;
                    this.RaisePropertyChanged("SubjectId");
                }
            }
        }
        
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // The local copy keeps the invocation from hitting null if the last handler
            // unsubscribes right after the check.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// Leaves every field at its default, so the strings and the array are null.
        /// </summary>
        public SecurityConfigDefinitionContract()
        {
        }
    }
}
