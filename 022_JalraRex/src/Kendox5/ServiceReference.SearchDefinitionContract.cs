/*
 * Describes a search request as a data contract: an array of SearchConditionContract entries,
 * full-text words with a relation value, a page size, a list of search stores and a wildcard flag.
 * DataContractSerializer maps the six DataMember properties under their property names and keeps
 * undeclared incoming members in ExtensionData. Setters raise PropertyChanged only on change,
 * comparing strings and arrays by reference and the int and bool by Equals. Nothing here checks
 * that the fields are consistent with each other.
 */
#pragma warning disable 1591

namespace JalraRex.Kendox5 {
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="SearchDefinitionContract", Namespace="http://www.kendox.com/InfoShare")]
    public class SearchDefinitionContract : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// Null and empty are both allowed and stored as given, and the conditions themselves
        /// aren't examined here.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private SearchConditionContract[] ConditionsField;
        
        /// <summary>
        /// The relation is free text with no check against a set of allowed values. It is held
        /// apart from FulltextWords, and nothing here ties the two together.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FulltextWordRelationField;
        
        /// <summary>
        /// The words are held as one string, and this class doesn't split them.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FulltextWordsField;
        
        /// <summary>
        /// PageSize has no range check. It is 0 when the message omits it, and 0 or a negative
        /// number is stored as given.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private int PageSizeField;
        
        /// <summary>
        /// The store list is shared with the caller without copying, and null when absent.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string[] SearchStoresField;
        
        /// <summary>
        /// The flag is false when absent from the message.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool UseWildCardField;
        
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
        public SearchConditionContract[] Conditions {
            get {
                return this.ConditionsField;
            }
            set {
                // Replacing the Conditions array notifies, but changing one
                // SearchConditionContract inside it raises only that condition's own
                // PropertyChanged.
                if ((object.ReferenceEquals(this.ConditionsField, value) != true)) {
                    this.ConditionsField = value;
                    this.RaisePropertyChanged("Conditions");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string FulltextWordRelation {
            get {
                return this.FulltextWordRelationField;
            }
            set {
                if ((object.ReferenceEquals(this.FulltextWordRelationField, value) != true)) {
                    this.FulltextWordRelationField = value;
                    this.RaisePropertyChanged("FulltextWordRelation");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string FulltextWords {
            get {
                return this.FulltextWordsField;
            }
            set {
                if ((object.ReferenceEquals(this.FulltextWordsField, value) != true)) {
                    this.FulltextWordsField = value;
                    this.RaisePropertyChanged("FulltextWords");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public int PageSize {
            get {
                return this.PageSizeField;
            }
            set {
                // Setting 50 over 50 raises nothing, while going from 50 to 100 raises one
                // PageSize notification.
                if ((this.PageSizeField.Equals(value) != true)) {
                    this.PageSizeField = value;
                    this.RaisePropertyChanged("PageSize");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string[] SearchStores {
            get {
                return this.SearchStoresField;
            }
            set {
                // Only a new array reference notifies, so writing SearchStores[0] in place does
                // not.
                if ((object.ReferenceEquals(this.SearchStoresField, value) != true)) {
                    this.SearchStoresField = value;
                    this.RaisePropertyChanged("SearchStores");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool UseWildCard {
            get {
                return this.UseWildCardField;
            }
            set {
                if ((this.UseWildCardField.Equals(value) != true)) {
                    this.UseWildCardField = value;
                    this.RaisePropertyChanged("UseWildCard");
                }
            }
        }
        
        /// <summary>
        /// No handler is attached after deserialization until code subscribes.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // The delegate is copied first so the test and the call see the same handler list.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

#pragma warning restore 1591
