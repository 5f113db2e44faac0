/*
 * Carries five boolean switches that select what an import covers: Folders, GlobalSettings,
 * ProcessTemplates, RemoteFolders and UsersAndGroups. All of them start false after construction.
 * Each member is optional and not required, so a switch missing from an incoming message also
 * stays false. The setters follow one pattern: compare with the backing field, store only on a
 * change, then raise PropertyChanged with the property's name.
 */
namespace JalraRex.Kendox5
{
    using System.Runtime.Serialization;

    /// <summary>
    /// Allows to specify options for importing data from another InfoShare server.
    /// </summary>
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="ImportParameterContract", Namespace="http://www.kendox.com/InfoShare")]
    [global::System.SerializableAttribute()]
    public class ImportParameterContract : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// NonSerialized keeps this field out of binary serialization. The data contract serializer
        /// fills it with any elements this class has no member for, so they survive a read and a
        /// later re-write.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// OptionalField lets binary deserialization accept a stream that lacks this field, leaving
        /// it false instead of failing.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool FoldersField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool GlobalSettingsField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool ProcessTemplatesField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool RemoteFoldersField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool UsersAndGroupsField;
        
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
        public bool Folders {
            get {
                return this.FoldersField;
            }
            set {
                // bool.Equals compares values, so setting Folders to true twice raises
                // PropertyChanged only the first time.
                if ((this.FoldersField.Equals(value) != true)) {
                    this.FoldersField = value;
                    this.RaisePropertyChanged("Folders");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool GlobalSettings {
            get {
                return this.GlobalSettingsField;
            }
            set {
                if ((this.GlobalSettingsField.Equals(value) != true)) {
                    this.GlobalSettingsField = value;
                    this.RaisePropertyChanged("GlobalSettings");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool ProcessTemplates {
            get {
                return this.ProcessTemplatesField;
            }
            set {
                if ((this.ProcessTemplatesField.Equals(value) != true)) {
                    this.ProcessTemplatesField = value;
                    this.RaisePropertyChanged("ProcessTemplates");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool RemoteFolders {
            get {
                return this.RemoteFoldersField;
            }
            set {
                if ((this.RemoteFoldersField.Equals(value) != true)) {
                    this.RemoteFoldersField = value;
                    this.RaisePropertyChanged("RemoteFolders");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool UsersAndGroups {
            get {
                return this.UsersAndGroupsField;
            }
            set {
                if ((this.UsersAndGroupsField.Equals(value) != true)) {
                    this.UsersAndGroupsField = value;
                    this.RaisePropertyChanged("UsersAndGroups");
                }
            }
        }
        
        /// <summary>
        /// Raised after the backing field is already updated, so a handler that reads the property
        /// gets the new value.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // Takes one snapshot of the handler list, so the null check and the invocation use the
            // same delegate even if subscribers change concurrently.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }

        /// <summary>
        /// The constructor does nothing. Data contract deserialization does not run it, so any
        /// setup placed here would not apply to objects read from a message.
        /// </summary>
        public ImportParameterContract()
        {
        }
    }
}
