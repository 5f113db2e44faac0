namespace JalraRex.Kendox4
{
    using System.Xml.Serialization;
    using System.Diagnostics;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.kendox.com/")]
    public class SPropertyTypeExt : object, System.ComponentModel.INotifyPropertyChanged
    {

        private string typeIDField;

        private string nameField;

        private string pluginNameField;

        private string pluginNameLanguageSpecificField;

        private string pluginIDField;

        private int maxLengthField;

        private string forbiddenCharsField;

        private bool matchCaseField;

        private bool allowPhoneticSearchField;

        private int maxDecimalsField;

        private int maxDecimalsInternalField;

        private int maxDigitsField;

        private int maxDigitsInternalField;

        private string descriptionField;

        private bool isObsoleteField;

        private bool isActiveField;

        private bool isSearchableField;

        private bool isMultikeyField;

        private bool isVisibleField;

        private bool isSystemPropertyField;

        private string categoryField;

        private string fieldFormatField;

        private PropertyValueFormatterExt viewFormatterField;

        private PropertyValueFormatterExt editFormatterField;

        private SOperation[] searchOperationsField;

        private SStringGlobal nameGlobalField;

        private bool isFreeEditableField;

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
        public string typeID
        {
            get
            {
                return this.typeIDField;
            }
            set
            {
                this.typeIDField = value;
                this.RaisePropertyChanged("typeID");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public string name
        {
            get
            {
                return this.nameField;
            }
            set
            {
                this.nameField = value;
                this.RaisePropertyChanged("name");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
        public string pluginName
        {
            get
            {
                return this.pluginNameField;
            }
            set
            {
                this.pluginNameField = value;
                this.RaisePropertyChanged("pluginName");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 3)]
        public string pluginNameLanguageSpecific
        {
            get
            {
                return this.pluginNameLanguageSpecificField;
            }
            set
            {
                this.pluginNameLanguageSpecificField = value;
                this.RaisePropertyChanged("pluginNameLanguageSpecific");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 4)]
        public string pluginID
        {
            get
            {
                return this.pluginIDField;
            }
            set
            {
                this.pluginIDField = value;
                this.RaisePropertyChanged("pluginID");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 5)]
        public int maxLength
        {
            get
            {
                return this.maxLengthField;
            }
            set
            {
                this.maxLengthField = value;
                this.RaisePropertyChanged("maxLength");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 6)]
        public string forbiddenChars
        {
            get
            {
                return this.forbiddenCharsField;
            }
            set
            {
                this.forbiddenCharsField = value;
                this.RaisePropertyChanged("forbiddenChars");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 7)]
        public bool matchCase
        {
            get
            {
                return this.matchCaseField;
            }
            set
            {
                this.matchCaseField = value;
                this.RaisePropertyChanged("matchCase");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 8)]
        public bool allowPhoneticSearch
        {
            get
            {
                return this.allowPhoneticSearchField;
            }
            set
            {
                this.allowPhoneticSearchField = value;
                this.RaisePropertyChanged("allowPhoneticSearch");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 9)]
        public int maxDecimals
        {
            get
            {
                return this.maxDecimalsField;
            }
            set
            {
                this.maxDecimalsField = value;
                this.RaisePropertyChanged("maxDecimals");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 10)]
        public int maxDecimalsInternal
        {
            get
            {
                return this.maxDecimalsInternalField;
            }
            set
            {
                this.maxDecimalsInternalField = value;
                this.RaisePropertyChanged("maxDecimalsInternal");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 11)]
        public int maxDigits
        {
            get
            {
                return this.maxDigitsField;
            }
            set
            {
                this.maxDigitsField = value;
                this.RaisePropertyChanged("maxDigits");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 12)]
        public int maxDigitsInternal
        {
            get
            {
                return this.maxDigitsInternalField;
            }
            set
            {
                this.maxDigitsInternalField = value;
                this.RaisePropertyChanged("maxDigitsInternal");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 13)]
        public string description
        {
            get
            {
                return this.descriptionField;
            }
            set
            {
                this.descriptionField = value;
                this.RaisePropertyChanged("description");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 14)]
        public bool isObsolete
        {
            get
            {
                return this.isObsoleteField;
            }
            set
            {
                this.isObsoleteField = value;
                this.RaisePropertyChanged("isObsolete");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 15)]
        public bool isActive
        {
            get
            {
                return this.isActiveField;
            }
            set
            {
                this.isActiveField = value;
                this.RaisePropertyChanged("isActive");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 16)]
        public bool isSearchable
        {
            get
            {
                return this.isSearchableField;
            }
            set
            {
                this.isSearchableField = value;
                this.RaisePropertyChanged("isSearchable");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 17)]
        public bool isMultikey
        {
            get
            {
                return this.isMultikeyField;
            }
            set
            {
                this.isMultikeyField = value;
                this.RaisePropertyChanged("isMultikey");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 18)]
        public bool isVisible
        {
            get
            {
                return this.isVisibleField;
            }
            set
            {
                this.isVisibleField = value;
                this.RaisePropertyChanged("isVisible");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 19)]
        public bool isSystemProperty
        {
            get
            {
                return this.isSystemPropertyField;
            }
            set
            {
                this.isSystemPropertyField = value;
                this.RaisePropertyChanged("isSystemProperty");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 20)]
        public string category
        {
            get
            {
                return this.categoryField;
            }
            set
            {
                this.categoryField = value;
                this.RaisePropertyChanged("category");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 21)]
        public string fieldFormat
        {
            get
            {
                return this.fieldFormatField;
            }
            set
            {
                this.fieldFormatField = value;
                this.RaisePropertyChanged("fieldFormat");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 22)]
        public PropertyValueFormatterExt viewFormatter
        {
            get
            {
                return this.viewFormatterField;
            }
            set
            {
                this.viewFormatterField = value;
                this.RaisePropertyChanged("viewFormatter");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 23)]
        public PropertyValueFormatterExt editFormatter
        {
            get
            {
                return this.editFormatterField;
            }
            set
            {
                this.editFormatterField = value;
                this.RaisePropertyChanged("editFormatter");
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Order = 24)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)]
        public SOperation[] searchOperations
        {
            get
            {
                return this.searchOperationsField;
            }
            set
            {
                this.searchOperationsField = value;
                this.RaisePropertyChanged("searchOperations");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 25)]
        public SStringGlobal nameGlobal
        {
            get
            {
                return this.nameGlobalField;
            }
            set
            {
                this.nameGlobalField = value;
                this.RaisePropertyChanged("nameGlobal");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 26)]
        public bool isFreeEditable
        {
            get
            {
                return this.isFreeEditableField;
            }
            set
            {
                this.isFreeEditableField = value;
                this.RaisePropertyChanged("isFreeEditable");
            }
        }

        public event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            System.ComponentModel.PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new System.ComponentModel.PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
