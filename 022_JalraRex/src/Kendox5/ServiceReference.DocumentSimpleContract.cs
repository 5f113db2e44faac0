#pragma warning disable 1591

namespace JalraRex.Kendox5 {
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.Runtime.Serialization", "4.0.0.0")]
    [global::System.SerializableAttribute()]
    [global::System.Diagnostics.DebuggerStepThroughAttribute()]
    [global::System.Runtime.Serialization.DataContractAttribute(Name="DocumentSimpleContract", Namespace="http://www.kendox.com/InfoShare")]
    public class DocumentSimpleContract : object, global::System.Runtime.Serialization.IExtensibleDataObject, global::System.ComponentModel.INotifyPropertyChanged {
        
        /// <summary>
        /// NonSerialized makes the field-based formatters that honour [Serializable] skip this
        /// store. The data contract serializer reaches it through the ExtensionData property of
        /// IExtensibleDataObject instead.
        /// </summary>
        [global::System.NonSerializedAttribute()]
        private global::System.Runtime.Serialization.ExtensionDataObject extensionDataField;
        
        /// <summary>
        /// OptionalField lets a field-based formatter read a stream that lacks this field without
        /// throwing. The field then keeps its default, which is null for a string.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string CheckOutStateEnumField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string FolderElementIdField;
        
        /// <summary>
        /// A bool defaults to false, so a message that omits HasAnnotation reads as false and can't
        /// be told apart from an explicit false.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HasAnnotationField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HasBlogField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HasLinksField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HasSignatureField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private bool HasTempAccessField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string IdField;
        
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private string NameField;
        
        /// <summary>
        /// The setter keeps the array reference it is given without copying it, so the caller and
        /// this object share one array.
        /// </summary>
        [global::System.Runtime.Serialization.OptionalFieldAttribute()]
        private PropertyContract[] PropertiesField;
        
        /// <summary>
        /// Browsable(false) hides this member from designer property grids. Unlike the data
        /// properties, its setter stores the value without raising PropertyChanged.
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
        
        /// <summary>
        /// A DataMember with no Name uses the property name as the element name, so renaming this
        /// property changes the wire format. The value is free text, and this class doesn't check
        /// it against any fixed set of states.
        /// </summary>
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string CheckOutStateEnum {
            get {
                return this.CheckOutStateEnumField;
            }
            set {
                // Strings are compared by reference, not by content. Assigning a separate string
                // instance that equals the current one still raises PropertyChanged, while
                // assigning the very same instance, or null when the field is already null, raises
                // nothing.
                if ((object.ReferenceEquals(this.CheckOutStateEnumField, value) != true)) {
                    this.CheckOutStateEnumField = value;
                    this.RaisePropertyChanged("CheckOutStateEnum");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public string FolderElementId {
            get {
                return this.FolderElementIdField;
            }
            set {
                if ((object.ReferenceEquals(this.FolderElementIdField, value) != true)) {
                    this.FolderElementIdField = value;
                    this.RaisePropertyChanged("FolderElementId");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasAnnotation {
            get {
                return this.HasAnnotationField;
            }
            set {
                // Value types are compared with Equals, so setting true twice in a row raises the
                // event only the first time.
                if ((this.HasAnnotationField.Equals(value) != true)) {
                    this.HasAnnotationField = value;
                    this.RaisePropertyChanged("HasAnnotation");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasBlog {
            get {
                return this.HasBlogField;
            }
            set {
                if ((this.HasBlogField.Equals(value) != true)) {
                    this.HasBlogField = value;
                    this.RaisePropertyChanged("HasBlog");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasLinks {
            get {
                return this.HasLinksField;
            }
            set {
                if ((this.HasLinksField.Equals(value) != true)) {
                    this.HasLinksField = value;
                    this.RaisePropertyChanged("HasLinks");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasSignature {
            get {
                return this.HasSignatureField;
            }
            set {
                if ((this.HasSignatureField.Equals(value) != true)) {
                    this.HasSignatureField = value;
                    this.RaisePropertyChanged("HasSignature");
                }
            }
        }
        
        [global::System.Runtime.Serialization.DataMemberAttribute()]
        public bool HasTempAccess {
            get {
                return this.HasTempAccessField;
            }
            set {
                if ((this.HasTempAccessField.Equals(value) != true)) {
                    this.HasTempAccessField = value;
                    this.RaisePropertyChanged("HasTempAccess");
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
        public PropertyContract[] Properties {
            get {
                return this.PropertiesField;
            }
            set {
                // Only a different array reference raises PropertyChanged. Changing an element of
                // the current array in place, such as Properties[0] = x, notifies no one.
                if ((object.ReferenceEquals(this.PropertiesField, value) != true)) {
                    this.PropertiesField = value;
                    this.RaisePropertyChanged("Properties");
                }
            }
        }
        
        /// <summary>
        /// The event is null until a handler subscribes. DataContractSerializer creates instances
        /// without running a constructor, so a freshly deserialized object has no subscribers while
        /// its setters run.
        /// </summary>
        public event global::System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        
        protected void RaisePropertyChanged(string propertyName) {
            // The delegate is copied to a local before the null test. Otherwise a handler removed
            // on another thread between the test and the call could leave a null to invoke.
            global::System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null)) {
                // The sender is this instance, and the name arrives as a literal string from each
                // setter, so renaming a property also means updating its string if listeners are
                // to keep matching it.
                propertyChanged(this, new global::System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}

#pragma warning restore 1591
