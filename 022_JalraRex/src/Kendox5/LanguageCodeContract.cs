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
    [DataContract(Name = "LanguageCodeContract", Namespace = "http://www.kendox.com/InfoShare")]
    [Serializable]
    public class LanguageCodeContract : object, IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private string CultureField;

        [OptionalField]
        private string DescriptionField;

        [OptionalField]
        private string IdField;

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
        public string Culture
        {
            get
            {
                return CultureField;
            }
            set
            {
                if ((ReferenceEquals(CultureField, value) != true))
                {
                    CultureField = value;
                    RaisePropertyChanged("Culture");
                }
            }
        }

        [DataMember]
        public string Description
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
