namespace JalraRex.Kendox4
{
    using System.Xml.Serialization;
    using System.Diagnostics;

    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.kendox.com/")]
    public partial class SDocument : System.ComponentModel.INotifyPropertyChanged
    {

        private string nameField;

        private string documentIDField;

        private string versionIDField;

        private string exportPathField;

        private CheckOutStateEnum docCheckOutStateField;

        private string fileNameField;

        private bool hasSignatureField;

        private bool isProcessField;

        private PriorityEnum processPriorityField;

        private StatusEnum processStatusField;

        private string processEndDateField;

        private string storeIDField;

        private string originalFileNameField;

        private string protectionDomainField;

        private SDocumentProperty[] documentPropertiesField;

        private bool hasDocumentLinksField;

        private string lastImportTemplateIDField;

        private string processTemplateIDField;

        private bool hasReleasesField;

        private bool hasBlogField;

        private bool hasAnnotationField;

        [System.Xml.Serialization.XmlElementAttribute(Order = 0)]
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

        [System.Xml.Serialization.XmlElementAttribute(Order = 1)]
        public string documentID
        {
            get
            {
                return this.documentIDField;
            }
            set
            {
                this.documentIDField = value;
                this.RaisePropertyChanged("documentID");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 2)]
        public string versionID
        {
            get
            {
                return this.versionIDField;
            }
            set
            {
                this.versionIDField = value;
                this.RaisePropertyChanged("versionID");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 3)]
        public string exportPath
        {
            get
            {
                return this.exportPathField;
            }
            set
            {
                this.exportPathField = value;
                this.RaisePropertyChanged("exportPath");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 4)]
        public CheckOutStateEnum docCheckOutState
        {
            get
            {
                return this.docCheckOutStateField;
            }
            set
            {
                this.docCheckOutStateField = value;
                this.RaisePropertyChanged("docCheckOutState");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 5)]
        public string fileName
        {
            get
            {
                return this.fileNameField;
            }
            set
            {
                this.fileNameField = value;
                this.RaisePropertyChanged("fileName");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 6)]
        public bool hasSignature
        {
            get
            {
                return this.hasSignatureField;
            }
            set
            {
                this.hasSignatureField = value;
                this.RaisePropertyChanged("hasSignature");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 7)]
        public bool isProcess
        {
            get
            {
                return this.isProcessField;
            }
            set
            {
                this.isProcessField = value;
                this.RaisePropertyChanged("isProcess");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 8)]
        public PriorityEnum processPriority
        {
            get
            {
                return this.processPriorityField;
            }
            set
            {
                this.processPriorityField = value;
                this.RaisePropertyChanged("processPriority");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 9)]
        public StatusEnum processStatus
        {
            get
            {
                return this.processStatusField;
            }
            set
            {
                this.processStatusField = value;
                this.RaisePropertyChanged("processStatus");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 10)]
        public string processEndDate
        {
            get
            {
                return this.processEndDateField;
            }
            set
            {
                this.processEndDateField = value;
                this.RaisePropertyChanged("processEndDate");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 11)]
        public string storeID
        {
            get
            {
                return this.storeIDField;
            }
            set
            {
                this.storeIDField = value;
                this.RaisePropertyChanged("storeID");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 12)]
        public string originalFileName
        {
            get
            {
                return this.originalFileNameField;
            }
            set
            {
                this.originalFileNameField = value;
                this.RaisePropertyChanged("originalFileName");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 13)]
        public string protectionDomain
        {
            get
            {
                return this.protectionDomainField;
            }
            set
            {
                this.protectionDomainField = value;
                this.RaisePropertyChanged("protectionDomain");
            }
        }

        [System.Xml.Serialization.XmlArrayAttribute(Order = 14)]
        [System.Xml.Serialization.XmlArrayItemAttribute(IsNullable = false)]
        public SDocumentProperty[] documentProperties
        {
            get
            {
                return this.documentPropertiesField;
            }
            set
            {
                this.documentPropertiesField = value;
                this.RaisePropertyChanged("documentProperties");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 15)]
        public bool HasDocumentLinks
        {
            get
            {
                return this.hasDocumentLinksField;
            }
            set
            {
                this.hasDocumentLinksField = value;
                this.RaisePropertyChanged("HasDocumentLinks");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 16)]
        public string lastImportTemplateID
        {
            get
            {
                return this.lastImportTemplateIDField;
            }
            set
            {
                this.lastImportTemplateIDField = value;
                this.RaisePropertyChanged("lastImportTemplateID");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 17)]
        public string processTemplateID
        {
            get
            {
                return this.processTemplateIDField;
            }
            set
            {
                this.processTemplateIDField = value;
                this.RaisePropertyChanged("processTemplateID");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 18)]
        public bool hasReleases
        {
            get
            {
                return this.hasReleasesField;
            }
            set
            {
                this.hasReleasesField = value;
                this.RaisePropertyChanged("hasReleases");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 19)]
        public bool hasBlog
        {
            get
            {
                return this.hasBlogField;
            }
            set
            {
                this.hasBlogField = value;
                this.RaisePropertyChanged("hasBlog");
            }
        }

        [System.Xml.Serialization.XmlElementAttribute(Order = 20)]
        public bool hasAnnotation
        {
            get
            {
                return this.hasAnnotationField;
            }
            set
            {
                this.hasAnnotationField = value;
                this.RaisePropertyChanged("hasAnnotation");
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
