namespace JalraRex.Kendox4 {
    
    
    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.kendox.com/")]
    [System.Flags()]
    public enum ModificationTypesEnum {
        
        ContentModification = 1,
        
        SecurityChange = 2,
        
        PropertyModification = 4,
        
        InitialCreate = 8,
        
        ReferenceChange = 16,
        
        ReferencedByChange = 32,
        
        LifeCycleTransition = 64,
        
        Delete = 128,
        
        SystemChange = 256,
        
        CheckOut = 512,
        
        SignatureAdded = 1024,
        
        AnnotationChanged = 2048,
        
        DeleteVersion = 4096,
        
        VersionOverwritten = 8192,
        
        Moved = 16384,
        
        PageCount = 32768,
        
        ReminderChange = 65536,
        
        BlogEntry = 131072,
        
        AbonnementChange = 262144,
        
        UnknownModification = 524288,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.kendox.com/")]
    [System.Flags()]
    public enum SubscriptionTypesEnum {
        
        None = 1,
        
        AllChanges = 2,
        
        OnlyBlobChanges = 4,
        
        Delete = 8,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.kendox.com/")]
    public enum TransactionState {
        
        InProgress,
        
        Finished,
        
        Canceled,
        
        Failed,
        
        NotSet,
        
        NotLocked,
        
        AuthenticationFailed,
        
        GargabeCollector,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.kendox.com/")]
    public enum TransactionType {
        
        Upload,
        
        Download,
        
        UnknownTransaction,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.kendox.com/")]
    public enum SortOrderEnum {
        
        None,
        
        Ascending,
        
        Descending,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.kendox.com/")]
    public enum PriorityEnum {
        
        HIGH,
        
        NORMAL,
        
        LOW,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.kendox.com/")]
    public enum OperationsExt {
        
        EQ,
        
        LE,
        
        LT,
        
        GT,
        
        GE,
        
        NE,
        
        LK,
        
        CT,
        
        BT,
        
        UN,
        
        IN,
        
        NOTIN,
        
        SX,
        
        NONE,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.kendox.com/")]
    public enum Relations {
        
        AND,
        
        OR,
        
        NONE,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.kendox.com/")]
    public enum UpdateActions {
        
        NONE,
        
        UPDATE,
        
        ADD,
        
        DELETE,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.kendox.com/")]
    public enum PropertyValueFormatterExt {
        
        KB_NUMBER,
        
        PROCESS_STATE,
        
        PROCESS_PRIORITY,
        
        STD_NUMBER,
        
        SHORT_DATE,
        
        DETAIL_DATE,
        
        TIME_DATE,
        
        TEXT,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.kendox.com/")]
    public enum PropertyTypeEditEnum {
        
        ALL,
        
        EDITABLE,
        
        SYSTEM,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.kendox.com/")]
    public enum StampModifier {
        
        ADD,
        
        DELETE,
        
        UPDATE,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.kendox.com/")]
    public enum StampValidity {
        
        GLOBAL,
        
        PERSONAL,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.kendox.com/")]
    public enum SignatureProfileDomain {
        
        ALL,
        
        CLIENT,
        
        SERVER,
    }

    [System.CodeDom.Compiler.GeneratedCodeAttribute("System.Xml", "4.8.3752.0")]
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace="http://www.kendox.com/")]
    public enum StatusEnum {
        
        Open,
        
        InProcess,
        
        Complete,
        
        PreparedToComplete,
        
        Error,
    }
}
