using System;
using System.CodeDom.Compiler;
using System.ComponentModel;
using System.Diagnostics;
using System.Runtime.Serialization;
using System.Xml.Serialization;

namespace JalraRex.Kendox5
{
    [DebuggerStepThrough]
    [GeneratedCode("System.Runtime.Serialization", "4.0.0.0")]
    [DataContract(Name = "ImportTemplateContract", Namespace = "http://www.kendox.com/InfoShare")]
    [Serializable]
    public class ImportTemplateContract : object, IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private bool CanChangeFoldersField;

        [OptionalField]
        private bool CanChangeInfoStoreField;

        [OptionalField]
        private bool CanChangeLifeCycleField;

        [OptionalField]
        private bool CanChangeLinksField;

        [OptionalField]
        private bool CanChangeProcessTemplateField;

        [OptionalField]
        private bool CanChangePropertiesField;

        [OptionalField]
        private bool CanChangeProtectionDomainField;

        [OptionalField]
        private bool CanChangeSignatureProfileField;

        [OptionalField]
        private bool DeleteFileAfterImportField;

        [OptionalField]
        private string IdField;

        [OptionalField]
        private string InfoStoreIdField;

        [OptionalField]
        private string LifeCycleIdField;

        [OptionalField]
        private StringGlobalContract NameField;

        [OptionalField]
        private string ProcessTemplateIdField;

        [OptionalField]
        private string PropertyPageTemplateIdField;

        [OptionalField]
        private string ProtectionDomainIdField;

        [OptionalField]
        private string SignatureProfileIdField;

        [OptionalField]
        private bool StartProcessAfterImportField;

        [Browsable(false)]
        public ExtensionDataObject ExtensionData
        {
            get
            {
                return extensionDataField;
            }
            set
            {
                extensionDataField = value;
            }
        }

        [DataMember]
        public bool CanChangeFolders
        {
            get
            {
                return CanChangeFoldersField;
            }
            set
            {
                if ((CanChangeFoldersField.Equals(value) != true))
                {
                    CanChangeFoldersField = value;
                    RaisePropertyChanged("CanChangeFolders");
                }
            }
        }

        [DataMember]
        public bool CanChangeInfoStore
        {
            get
            {
                return CanChangeInfoStoreField;
            }
            set
            {
                if ((CanChangeInfoStoreField.Equals(value) != true))
                {
                    CanChangeInfoStoreField = value;
                    RaisePropertyChanged("CanChangeInfoStore");
                }
            }
        }

        [DataMember]
        public bool CanChangeLifeCycle
        {
            get
            {
                return CanChangeLifeCycleField;
            }
            set
            {
                if ((CanChangeLifeCycleField.Equals(value) != true))
                {
                    CanChangeLifeCycleField = value;
                    RaisePropertyChanged("CanChangeLifeCycle");
                }
            }
        }

        [DataMember]
        public bool CanChangeLinks
        {
            get
            {
                return CanChangeLinksField;
            }
            set
            {
                if ((CanChangeLinksField.Equals(value) != true))
                {
                    CanChangeLinksField = value;
                    RaisePropertyChanged("CanChangeLinks");
                }
            }
        }

        [DataMember]
        public bool CanChangeProcessTemplate
        {
            get
            {
                return CanChangeProcessTemplateField;
            }
            set
            {
                if ((CanChangeProcessTemplateField.Equals(value) != true))
                {
                    CanChangeProcessTemplateField = value;
                    RaisePropertyChanged("CanChangeProcessTemplate");
                }
            }
        }

        [DataMember]
        public bool CanChangeProperties
        {
            get
            {
                return CanChangePropertiesField;
            }
            set
            {
                if ((CanChangePropertiesField.Equals(value) != true))
                {
                    CanChangePropertiesField = value;
                    RaisePropertyChanged("CanChangeProperties");
                }
            }
        }

        [DataMember]
        public bool CanChangeProtectionDomain
        {
            get
            {
                return CanChangeProtectionDomainField;
            }
            set
            {
                if ((CanChangeProtectionDomainField.Equals(value) != true))
                {
                    CanChangeProtectionDomainField = value;
                    RaisePropertyChanged("CanChangeProtectionDomain");
                }
            }
        }

        [DataMember]
        public bool CanChangeSignatureProfile
        {
            get
            {
                return CanChangeSignatureProfileField;
            }
            set
            {
                if ((CanChangeSignatureProfileField.Equals(value) != true))
                {
                    CanChangeSignatureProfileField = value;
                    RaisePropertyChanged("CanChangeSignatureProfile");
                }
            }
        }

        [DataMember]
        public bool DeleteFileAfterImport
        {
            get
            {
                return DeleteFileAfterImportField;
            }
            set
            {
                if ((DeleteFileAfterImportField.Equals(value) != true))
                {
                    DeleteFileAfterImportField = value;
                    RaisePropertyChanged("DeleteFileAfterImport");
                }
            }
        }

        [DataMember]
        public string Id
        {
            get
            {
                return IdField;
            }
            set
            {
                if ((ReferenceEquals(IdField, value) != true))
                {
                    IdField = value;
                    RaisePropertyChanged("Id");
                }
            }
        }

        [DataMember]
        public string InfoStoreId
        {
            get
            {
                return InfoStoreIdField;
            }
            set
            {
                if ((ReferenceEquals(InfoStoreIdField, value) != true))
                {
                    InfoStoreIdField = value;
                    RaisePropertyChanged("InfoStoreId");
                }
            }
        }

        [DataMember]
        public string LifeCycleId
        {
            get
            {
                return LifeCycleIdField;
            }
            set
            {
                if ((ReferenceEquals(LifeCycleIdField, value) != true))
                {
                    LifeCycleIdField = value;
                    RaisePropertyChanged("LifeCycleId");
                }
            }
        }

        [DataMember]
        public StringGlobalContract Name
        {
            get
            {
                return NameField;
            }
            set
            {
                if ((ReferenceEquals(NameField, value) != true))
                {
                    NameField = value;
                    RaisePropertyChanged("Name");
                }
            }
        }

        [DataMember]
        public string ProcessTemplateId
        {
            get
            {
                return ProcessTemplateIdField;
            }
            set
            {
                if ((ReferenceEquals(ProcessTemplateIdField, value) != true))
                {
                    ProcessTemplateIdField = value;
                    RaisePropertyChanged("ProcessTemplateId");
                }
            }
        }

        [DataMember]
        public string PropertyPageTemplateId
        {
            get
            {
                return PropertyPageTemplateIdField;
            }
            set
            {
                if ((ReferenceEquals(PropertyPageTemplateIdField, value) != true))
                {
                    PropertyPageTemplateIdField = value;
                    RaisePropertyChanged("PropertyPageTemplateId");
                }
            }
        }

        [DataMember]
        public string ProtectionDomainId
        {
            get
            {
                return ProtectionDomainIdField;
            }
            set
            {
                if ((ReferenceEquals(ProtectionDomainIdField, value) != true))
                {
                    ProtectionDomainIdField = value;
                    RaisePropertyChanged("ProtectionDomainId");
                }
            }
        }

        [DataMember]
        public string SignatureProfileId
        {
            get
            {
                return SignatureProfileIdField;
            }
            set
            {
                if ((ReferenceEquals(SignatureProfileIdField, value) != true))
                {
                    SignatureProfileIdField = value;
                    RaisePropertyChanged("SignatureProfileId");
                }
            }
        }

        [DataMember]
        public bool StartProcessAfterImport
        {
            get
            {
                return StartProcessAfterImportField;
            }
            set
            {
                if ((StartProcessAfterImportField.Equals(value) != true))
                {
                    StartProcessAfterImportField = value;
                    RaisePropertyChanged("StartProcessAfterImport");
                }
            }
        }

        public event PropertyChangedEventHandler PropertyChanged;

        protected void RaisePropertyChanged(string propertyName)
        {
            PropertyChangedEventHandler propertyChanged = this.PropertyChanged;
            if ((propertyChanged != null))
            {
                propertyChanged(this, new PropertyChangedEventArgs(propertyName));
            }
        }
    }
}
