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
    [DataContract(Name = "MailTemplateContract", Namespace = "http://www.kendox.com/InfoShare")]
    [Serializable]
    public class MailTemplateContract : object, IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private bool AddLinkAsAttachmentField;

        [OptionalField]
        private string BodyField;

        [OptionalField]
        private bool BodyIsHtmlField;

        [OptionalField]
        private string IdField;

        [OptionalField]
        private StringGlobalContract NameField;

        [OptionalField]
        private string SubjectField;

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
        public bool AddLinkAsAttachment
        {
            get
            {
                return AddLinkAsAttachmentField;
            }
            set
            {
                if ((AddLinkAsAttachmentField.Equals(value) != true))
                {
                    AddLinkAsAttachmentField = value;
                    RaisePropertyChanged("AddLinkAsAttachment");
                }
            }
        }

        [DataMember]
        public string Body
        {
            get
            {
                return BodyField;
            }
            set
            {
                if ((ReferenceEquals(BodyField, value) != true))
                {
                    BodyField = value;
                    RaisePropertyChanged("Body");
                }
            }
        }

        [DataMember]
        public bool BodyIsHtml
        {
            get
            {
                return BodyIsHtmlField;
            }
            set
            {
                if ((BodyIsHtmlField.Equals(value) != true))
                {
                    BodyIsHtmlField = value;
                    RaisePropertyChanged("BodyIsHtml");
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
        public string Subject
        {
            get
            {
                return SubjectField;
            }
            set
            {
                if ((ReferenceEquals(SubjectField, value) != true))
                {
                    SubjectField = value;
                    RaisePropertyChanged("Subject");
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
