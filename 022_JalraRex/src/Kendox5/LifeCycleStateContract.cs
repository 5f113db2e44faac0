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
    [DataContract(Name = "LifeCycleStateContract", Namespace = "http://www.kendox.com/InfoShare")]
    [Serializable]
    public class LifeCycleStateContract : object, IExtensibleDataObject, INotifyPropertyChanged
    {
        [NonSerialized]
        private ExtensionDataObject extensionDataField;

        [OptionalField]
        private string IdField;

        [OptionalField]
        private string KeyField;

        [OptionalField]
        private LifeCycleStateProtectionContract[] LifeCycleProtectionsField;

        [OptionalField]
        private StringGlobalContract NameField;

        [OptionalField]
        private string[] NextAllowedLifeCycleStateIdsField;

        [OptionalField]
        private string NextAutomaticLifeCycleStateIdField;

        [OptionalField]
        private string NextCheckOutLifeCycleStateIdField;

        [OptionalField]
        private string NextInfoStoreIdField;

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
        public string Key
        {
            get
            {
                return KeyField;
            }
            set
            {
                if ((ReferenceEquals(KeyField, value) != true))
                {
                    KeyField = value;
                    RaisePropertyChanged("Key");
                }
            }
        }

        [DataMember]
        public LifeCycleStateProtectionContract[] LifeCycleProtections
        {
            get
            {
                return LifeCycleProtectionsField;
            }
            set
            {
                if ((ReferenceEquals(LifeCycleProtectionsField, value) != true))
                {
                    LifeCycleProtectionsField = value;
                    RaisePropertyChanged("LifeCycleProtections");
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
        public string[] NextAllowedLifeCycleStateIds
        {
            get
            {
                return NextAllowedLifeCycleStateIdsField;
            }
            set
            {
                if ((ReferenceEquals(NextAllowedLifeCycleStateIdsField, value) != true))
                {
                    NextAllowedLifeCycleStateIdsField = value;
                    RaisePropertyChanged("NextAllowedLifeCycleStateIds");
                }
            }
        }

        [DataMember]
        public string NextAutomaticLifeCycleStateId
        {
            get
            {
                return NextAutomaticLifeCycleStateIdField;
            }
            set
            {
                if ((ReferenceEquals(NextAutomaticLifeCycleStateIdField, value) != true))
                {
                    NextAutomaticLifeCycleStateIdField = value;
                    RaisePropertyChanged("NextAutomaticLifeCycleStateId");
                }
            }
        }

        [DataMember]
        public string NextCheckOutLifeCycleStateId
        {
            get
            {
                return NextCheckOutLifeCycleStateIdField;
            }
            set
            {
                if ((ReferenceEquals(NextCheckOutLifeCycleStateIdField, value) != true))
                {
                    NextCheckOutLifeCycleStateIdField = value;
                    RaisePropertyChanged("NextCheckOutLifeCycleStateId");
                }
            }
        }

        [DataMember]
        public string NextInfoStoreId
        {
            get
            {
                return NextInfoStoreIdField;
            }
            set
            {
                if ((ReferenceEquals(NextInfoStoreIdField, value) != true))
                {
                    NextInfoStoreIdField = value;
                    RaisePropertyChanged("NextInfoStoreId");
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
