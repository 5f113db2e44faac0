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
    [DataContract(Name = "ProcessTemplateContract", Namespace = "http://www.kendox.com/InfoShare")]
    [Serializable]
    public class ProcessTemplateContract : object, IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private bool AddProcessPropertiesToDocumentField;

        [OptionalField]
        private bool AssignToCreatorAfterCompletionField;

        [OptionalField]
        private bool AssumeDocumentPropertiesField;

        [OptionalField]
        private ColumnConfigurationContract ColumnConfigurationField;

        [OptionalField]
        private CustomPropertyContract[] CustomPropertiesField;

        [OptionalField]
        private StringGlobalContract DescriptionField;

        [OptionalField]
        private DiagramDataContract DiagramDataField;

        [OptionalField]
        private byte[] DiagrammField;

        [OptionalField]
        private int DueDateDaysField;

        [OptionalField]
        private string IdField;

        [OptionalField]
        private string ImportTemplateIdField;

        [OptionalField]
        private StringGlobalContract NameField;

        [OptionalField]
        private string PriorityEnumField;

        [OptionalField]
        private StringGlobalContract ProcessNameField;

        [OptionalField]
        private PropertyContract[] PropertiesField;

        [OptionalField]
        private string ProtectionDomainIdField;

        [OptionalField]
        private bool ShowCommentWindowField;

        [OptionalField]
        private string StartTaskTemplateIdField;

        [OptionalField]
        private TaskTemplateConditionContract[] TaskTemplateConditionsField;

        [OptionalField]
        private TaskTemplateWebServiceContract[] TaskTemplateWebServicesField;

        [OptionalField]
        private TaskTemplateContract[] TaskTemplatesField;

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
        public bool AddProcessPropertiesToDocument
        {
            get
            {
                return AddProcessPropertiesToDocumentField;
            }
            set
            {
                if ((AddProcessPropertiesToDocumentField.Equals(value) != true))
                {
                    AddProcessPropertiesToDocumentField = value;
                    RaisePropertyChanged("AddProcessPropertiesToDocument");
                }
            }
        }

        [DataMember]
        public bool AssignToCreatorAfterCompletion
        {
            get
            {
                return AssignToCreatorAfterCompletionField;
            }
            set
            {
                if ((AssignToCreatorAfterCompletionField.Equals(value) != true))
                {
                    AssignToCreatorAfterCompletionField = value;
                    RaisePropertyChanged("AssignToCreatorAfterCompletion");
                }
            }
        }

        [DataMember]
        public bool AssumeDocumentProperties
        {
            get
            {
                return AssumeDocumentPropertiesField;
            }
            set
            {
                if ((AssumeDocumentPropertiesField.Equals(value) != true))
                {
                    AssumeDocumentPropertiesField = value;
                    RaisePropertyChanged("AssumeDocumentProperties");
                }
            }
        }

        [DataMember]
        public ColumnConfigurationContract ColumnConfiguration
        {
            get
            {
                return ColumnConfigurationField;
            }
            set
            {
                if ((ReferenceEquals(ColumnConfigurationField, value) != true))
                {
                    ColumnConfigurationField = value;
                    RaisePropertyChanged("ColumnConfiguration");
                }
            }
        }

        [DataMember]
        public CustomPropertyContract[] CustomProperties
        {
            get
            {
                return CustomPropertiesField;
            }
            set
            {
                if ((ReferenceEquals(CustomPropertiesField, value) != true))
                {
                    CustomPropertiesField = value;
                    RaisePropertyChanged("CustomProperties");
                }
            }
        }

        [DataMember]
        public StringGlobalContract Description
        {
            get
            {
                return DescriptionField;
            }
            set
            {
                if ((ReferenceEquals(DescriptionField, value) != true))
                {
                    DescriptionField = value;
                    RaisePropertyChanged("Description");
                }
            }
        }

        [DataMember]
        public DiagramDataContract DiagramData
        {
            get
            {
                return DiagramDataField;
            }
            set
            {
                if ((ReferenceEquals(DiagramDataField, value) != true))
                {
                    DiagramDataField = value;
                    RaisePropertyChanged("DiagramData");
                }
            }
        }

        [DataMember]
        public byte[] Diagramm
        {
            get
            {
                return DiagrammField;
            }
            set
            {
                if ((ReferenceEquals(DiagrammField, value) != true))
                {
                    DiagrammField = value;
                    RaisePropertyChanged("Diagramm");
                }
            }
        }

        [DataMember]
        public int DueDateDays
        {
            get
            {
                return DueDateDaysField;
            }
            set
            {
                if ((DueDateDaysField.Equals(value) != true))
                {
                    DueDateDaysField = value;
                    RaisePropertyChanged("DueDateDays");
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
        public string ImportTemplateId
        {
            get
            {
                return ImportTemplateIdField;
            }
            set
            {
                if ((ReferenceEquals(ImportTemplateIdField, value) != true))
                {
                    ImportTemplateIdField = value;
                    RaisePropertyChanged("ImportTemplateId");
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
        public string PriorityEnum
        {
            get
            {
                return PriorityEnumField;
            }
            set
            {
                if ((ReferenceEquals(PriorityEnumField, value) != true))
                {
                    PriorityEnumField = value;
                    RaisePropertyChanged("PriorityEnum");
                }
            }
        }

        [DataMember]
        public StringGlobalContract ProcessName
        {
            get
            {
                return ProcessNameField;
            }
            set
            {
                if ((ReferenceEquals(ProcessNameField, value) != true))
                {
                    ProcessNameField = value;
                    RaisePropertyChanged("ProcessName");
                }
            }
        }

        [DataMember]
        public PropertyContract[] Properties
        {
            get
            {
                return PropertiesField;
            }
            set
            {
                if ((ReferenceEquals(PropertiesField, value) != true))
                {
                    PropertiesField = value;
                    RaisePropertyChanged("Properties");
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
        public bool ShowCommentWindow
        {
            get
            {
                return ShowCommentWindowField;
            }
            set
            {
                if ((ShowCommentWindowField.Equals(value) != true))
                {
                    ShowCommentWindowField = value;
                    RaisePropertyChanged("ShowCommentWindow");
                }
            }
        }

        [DataMember]
        public string StartTaskTemplateId
        {
            get
            {
                return StartTaskTemplateIdField;
            }
            set
            {
                if ((ReferenceEquals(StartTaskTemplateIdField, value) != true))
                {
                    StartTaskTemplateIdField = value;
                    RaisePropertyChanged("StartTaskTemplateId");
                }
            }
        }

        [DataMember]
        public TaskTemplateConditionContract[] TaskTemplateConditions
        {
            get
            {
                return TaskTemplateConditionsField;
            }
            set
            {
                if ((ReferenceEquals(TaskTemplateConditionsField, value) != true))
                {
                    TaskTemplateConditionsField = value;
                    RaisePropertyChanged("TaskTemplateConditions");
                }
            }
        }

        [DataMember]
        public TaskTemplateWebServiceContract[] TaskTemplateWebServices
        {
            get
            {
                return TaskTemplateWebServicesField;
            }
            set
            {
                if ((ReferenceEquals(TaskTemplateWebServicesField, value) != true))
                {
                    TaskTemplateWebServicesField = value;
                    RaisePropertyChanged("TaskTemplateWebServices");
                }
            }
        }

        [DataMember]
        public TaskTemplateContract[] TaskTemplates
        {
            get
            {
                return TaskTemplatesField;
            }
            set
            {
                if ((ReferenceEquals(TaskTemplatesField, value) != true))
                {
                    TaskTemplatesField = value;
                    RaisePropertyChanged("TaskTemplates");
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
