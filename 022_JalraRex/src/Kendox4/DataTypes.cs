// Data types of the Kendox 4 SOAP service's messages (XML serializer types of the service's
// namespace) that the client names, with only the members the code uses.
namespace JalraRex.Kendox4 {
    using System;
    using System.Xml.Serialization;

    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public enum AccessTypesEnum { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public enum CheckOutStateEnum { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public enum FulltextWordRelations { }

    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class OperationObjectExt { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class OverlayDocument { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class RelationObject { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SAccessOperationCategory { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SActionsAllowed { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SAnnotationSpecifier { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SBlogEntry { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SClientSettings { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SComment { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SCultureString { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SCustomProperty { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SDocumentAccessLog { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SDocumentHistoryLog { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SDocumentPropertyChecked { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SDocumentPropertyUpdate { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SDocumentResult { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SDocumentVersion { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SFolderData { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SFolderInfo { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SImportSettings { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SImportTemplate { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SInfoStore { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SLifeCycle { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SLifeCycleState { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SMailItem { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SPair { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SProcess { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SProcessSettings { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SProcessTemplateExt { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SProduct { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SProfile { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SPropertyCategory { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SPropertyFiller { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SPropertyTypePlugin { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SPropertyTypeTemplate { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SReleaseHandler { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SReleasedDossier { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SReleasedDossierFile { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SReminder { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SRole { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SSearchCondition { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SSearchFolderColumnsConfig { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SSearchFolderData { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SSearchMaskOptions { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SSearchResult { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SSignatureCheck { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SSignatureProfile { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SStringGlobal { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SSubscription { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SThumbnail { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class STransaction { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class STwoFactorAuthentication { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SUserActionsAllowed { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SUserGroup { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SUserInfoExt { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SUserLog { }
    [Serializable, XmlType(Namespace="http://www.kendox.com/")] public partial class SWebDataProviderSettings { }
}
