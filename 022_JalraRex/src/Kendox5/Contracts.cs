// Data contracts of the Kendox 5 (InfoShare) WCF services that the service interfaces and clients
// name, with only the members the code uses.
namespace JalraRex.Kendox5 {
    using System.Runtime.Serialization;

    [DataContract(Name="AccessLogItemContract", Namespace="http://www.kendox.com/InfoShare")] public partial class AccessLogItemContract { }
    [DataContract(Name="AdvancedProcessStoreContract", Namespace="http://www.kendox.com/InfoShare")] public partial class AdvancedProcessStoreContract { }
    [DataContract(Name="AnalyzerDocumentCountContract", Namespace="http://www.kendox.com/InfoShare")] public partial class AnalyzerDocumentCountContract { }
    [DataContract(Name="AuditAdministrationContract", Namespace="http://www.kendox.com/InfoShare")] public partial class AuditAdministrationContract { }
    [DataContract(Name="AuditDocumentContract", Namespace="http://www.kendox.com/InfoShare")] public partial class AuditDocumentContract { }
    [DataContract(Name="AuditDocumentPropertyContract", Namespace="http://www.kendox.com/InfoShare")] public partial class AuditDocumentPropertyContract { }
    [DataContract(Name="AuditLogonContract", Namespace="http://www.kendox.com/InfoShare")] public partial class AuditLogonContract { }
    [DataContract(Name="BlobSettingsStoreContract", Namespace="http://www.kendox.com/InfoShare")] public partial class BlobSettingsStoreContract { }
    [DataContract(Name="BlobStoreProviderContract", Namespace="http://www.kendox.com/InfoShare")] public partial class BlobStoreProviderContract { }
    [DataContract(Name="ChangeLogItemContract", Namespace="http://www.kendox.com/InfoShare")] public partial class ChangeLogItemContract { }
    [DataContract(Name="CheckInParameterContract", Namespace="http://www.kendox.com/InfoShare")] public partial class CheckInParameterContract { }
    [DataContract(Name="CloudDocumentTypeContract", Namespace="http://www.kendox.com/InfoShare")] public partial class CloudDocumentTypeContract { }
    [DataContract(Name="CloudSchemaStoreContract", Namespace="http://www.kendox.com/InfoShare")] public partial class CloudSchemaStoreContract { }
    [DataContract(Name="ColumnConfigurationContract", Namespace="http://www.kendox.com/InfoShare")] public partial class ColumnConfigurationContract { }
    [DataContract(Name="ConvertingOptionsContract", Namespace="http://www.kendox.com/InfoShare")] public partial class ConvertingOptionsContract { }
    [DataContract(Name="CreateDocumentOptionsContract", Namespace="http://www.kendox.com/InfoShare")] public partial class CreateDocumentOptionsContract { }
    [DataContract(Name="CultureInfoContract", Namespace="http://www.kendox.com/InfoShare")] public partial class CultureInfoContract { }
    [DataContract(Name="CustomPropertyContract", Namespace="http://www.kendox.com/InfoShare")] public partial class CustomPropertyContract { }
    [DataContract(Name="CustomStoredProcedureResultContract", Namespace="http://www.kendox.com/InfoShare")] public partial class CustomStoredProcedureResultContract { }
    [DataContract(Name="DBParameterContract", Namespace="http://www.kendox.com/InfoShare")] public partial class DBParameterContract { }
    [DataContract(Name="DataTableContract", Namespace="http://www.kendox.com/InfoShare")] public partial class DataTableContract { }
    [DataContract(Name="DatabaseInfoContract", Namespace="http://www.kendox.com/InfoShare")] public partial class DatabaseInfoContract { }
    [DataContract(Name="DiagramDataContract", Namespace="http://www.kendox.com/InfoShare")] public partial class DiagramDataContract { }
    [DataContract(Name="DocumentContract", Namespace="http://www.kendox.com/InfoShare")] public partial class DocumentContract { }
    [DataContract(Name="DocumentConvertingContract", Namespace="http://www.kendox.com/InfoShare")] public partial class DocumentConvertingContract { }
    [DataContract(Name="DocumentFileParameterContract", Namespace="http://www.kendox.com/InfoShare")] public partial class DocumentFileParameterContract { }
    [DataContract(Name="DocumentShareContract", Namespace="http://www.kendox.com/InfoShare")] public partial class DocumentShareContract { }
    [DataContract(Name="DocumentToAnalyzeContract", Namespace="http://www.kendox.com/InfoShare")] public partial class DocumentToAnalyzeContract { }
    [DataContract(Name="DocumentTransformationContract", Namespace="http://www.kendox.com/InfoShare")] public partial class DocumentTransformationContract { }
    [DataContract(Name="FolderContract", Namespace="http://www.kendox.com/InfoShare")] public partial class FolderContract { }
    [DataContract(Name="FolderPathContract", Namespace="http://www.kendox.com/InfoShare")] public partial class FolderPathContract { }
    [DataContract(Name="FolderSearchOptionContract", Namespace="http://www.kendox.com/InfoShare")] public partial class FolderSearchOptionContract { }
    [DataContract(Name="FolderSystemContract", Namespace="http://www.kendox.com/InfoShare")] public partial class FolderSystemContract { }
    [DataContract(Name="GlobalImportSettingsContract", Namespace="http://www.kendox.com/InfoShare")] public partial class GlobalImportSettingsContract { }
    [DataContract(Name="GlobalSettingsContract", Namespace="http://www.kendox.com/InfoShare")] public partial class GlobalSettingsContract { }
    [DataContract(Name="InfoStoreContract", Namespace="http://www.kendox.com/InfoShare")] public partial class InfoStoreContract { }
    [DataContract(Name="InfoStoreDocumentCountContract", Namespace="http://www.kendox.com/InfoShare")] public partial class InfoStoreDocumentCountContract { }
    [DataContract(Name="LicenceContract", Namespace="http://www.kendox.com/InfoShare")] public partial class LicenceContract { }
    [DataContract(Name="LicenceInfoContract", Namespace="http://www.kendox.com/InfoShare")] public partial class LicenceInfoContract { }
    [DataContract(Name="LifeCycleStateProtectionContract", Namespace="http://www.kendox.com/InfoShare")] public partial class LifeCycleStateProtectionContract { }
    [DataContract(Name="LinkInfoContract", Namespace="http://www.kendox.com/InfoShare")] public partial class LinkInfoContract { }
    [DataContract(Name="ListItemContract", Namespace="http://www.kendox.com/InfoShare")] public partial class ListItemContract { }
    [DataContract(Name="LogEntryContract", Namespace="http://www.kendox.com/InfoShare")] public partial class LogEntryContract { }
    [DataContract(Name="LogFileInfoContract", Namespace="http://www.kendox.com/InfoShare")] public partial class LogFileInfoContract { }
    [DataContract(Name="PasswordConfigurationContract", Namespace="http://www.kendox.com/InfoShare")] public partial class PasswordConfigurationContract { }
    [DataContract(Name="ProcessContract", Namespace="http://www.kendox.com/InfoShare")] public partial class ProcessContract { }
    [DataContract(Name="ProcessSettingsContract", Namespace="http://www.kendox.com/InfoShare")] public partial class ProcessSettingsContract { }
    [DataContract(Name="ProcessUserTaskParameterContract", Namespace="http://www.kendox.com/InfoShare")] public partial class ProcessUserTaskParameterContract { }
    [DataContract(Name="PropertyFillerContract", Namespace="http://www.kendox.com/InfoShare")] public partial class PropertyFillerContract { }
    [DataContract(Name="PropertyPageTemplateContract", Namespace="http://www.kendox.com/InfoShare")] public partial class PropertyPageTemplateContract { }
    [DataContract(Name="PropertyTypeCategoryContract", Namespace="http://www.kendox.com/InfoShare")] public partial class PropertyTypeCategoryContract { }
    [DataContract(Name="PropertyTypeContract", Namespace="http://www.kendox.com/InfoShare")] public partial class PropertyTypeContract { }
    [DataContract(Name="ProposalResultContract", Namespace="http://www.kendox.com/InfoShare")] public partial class ProposalResultContract { }
    [DataContract(Name="ProtectionDomainContract", Namespace="http://www.kendox.com/InfoShare")] public partial class ProtectionDomainContract { }
    [DataContract(Name="RemoteConnectionContract", Namespace="http://www.kendox.com/InfoShare")] public partial class RemoteConnectionContract { }
    [DataContract(Name="RemoteFolderContract", Namespace="http://www.kendox.com/InfoShare")] public partial class RemoteFolderContract { }
    [DataContract(Name="RemoteFolderSystemContract", Namespace="http://www.kendox.com/InfoShare")] public partial class RemoteFolderSystemContract { }
    [DataContract(Name="RoleContract", Namespace="http://www.kendox.com/InfoShare")] public partial class RoleContract { }
    [DataContract(Name="SAPConfigContract", Namespace="http://www.kendox.com/InfoShare")] public partial class SAPConfigContract { }
    [DataContract(Name="SMTPSettingsContract", Namespace="http://www.kendox.com/InfoShare")] public partial class SMTPSettingsContract { }
    [DataContract(Name="SchemaStoreContract", Namespace="http://www.kendox.com/InfoShare")] public partial class SchemaStoreContract { }
    [DataContract(Name="SearchFolderContract", Namespace="http://www.kendox.com/InfoShare")] public partial class SearchFolderContract { }
    [DataContract(Name="SearchResultIdsContract", Namespace="http://www.kendox.com/InfoShare")] public partial class SearchResultIdsContract { }
    [DataContract(Name="SearchSettingsContract", Namespace="http://www.kendox.com/InfoShare")] public partial class SearchSettingsContract { }
    [DataContract(Name="SecurityStoreContract", Namespace="http://www.kendox.com/InfoShare")] public partial class SecurityStoreContract { }
    [DataContract(Name="SendMailParameterContract", Namespace="http://www.kendox.com/InfoShare")] public partial class SendMailParameterContract { }
    [DataContract(Name="ServerInfoContract", Namespace="http://www.kendox.com/InfoShare")] public partial class ServerInfoContract { }
    [DataContract(Name="SigningProfileContract", Namespace="http://www.kendox.com/InfoShare")] public partial class SigningProfileContract { }
    [DataContract(Name="StartProcessResultContract", Namespace="http://www.kendox.com/InfoShare")] public partial class StartProcessResultContract { }
    [DataContract(Name="TaskTemplateConditionContract", Namespace="http://www.kendox.com/InfoShare")] public partial class TaskTemplateConditionContract { }
    [DataContract(Name="TaskTemplateContract", Namespace="http://www.kendox.com/InfoShare")] public partial class TaskTemplateContract { }
    [DataContract(Name="TaskTemplateWebServiceContract", Namespace="http://www.kendox.com/InfoShare")] public partial class TaskTemplateWebServiceContract { }
    [DataContract(Name="TimeSpanContract", Namespace="http://www.kendox.com/InfoShare")] public partial class TimeSpanContract { }
    [DataContract(Name="UserContract", Namespace="http://www.kendox.com/InfoShare")] public partial class UserContract { }
    [DataContract(Name="UserLogEntryContract", Namespace="http://www.kendox.com/InfoShare")] public partial class UserLogEntryContract { }
    [DataContract(Name="UserSettingsContract", Namespace="http://www.kendox.com/InfoShare")] public partial class UserSettingsContract { }
    [DataContract(Name="VersionItemContract", Namespace="http://www.kendox.com/InfoShare")] public partial class VersionItemContract { }
    [DataContract(Name="WDP_DocumentIdContract", Namespace="http://www.kendox.com/InfoShare")] public partial class WDP_DocumentIdContract { }
    [DataContract(Name="WDP_ProcessDataDocumentArchivedContract", Namespace="http://www.kendox.com/InfoShare")] public partial class WDP_ProcessDataDocumentArchivedContract { }
    [DataContract(Name="WDP_ProcessDataGetExternalListContract", Namespace="http://www.kendox.com/InfoShare")] public partial class WDP_ProcessDataGetExternalListContract { }
    [DataContract(Name="WDP_ProcessDataInitContract", Namespace="http://www.kendox.com/InfoShare")] public partial class WDP_ProcessDataInitContract { }
    [DataContract(Name="WDP_ProcessDataValidateContract", Namespace="http://www.kendox.com/InfoShare")] public partial class WDP_ProcessDataValidateContract { }
    [DataContract(Name="WDP_StoreIdContract", Namespace="http://www.kendox.com/InfoShare")] public partial class WDP_StoreIdContract { }
    [DataContract(Name="WorkspaceSessionCountsContract", Namespace="http://www.kendox.com/InfoShare")] public partial class WorkspaceSessionCountsContract { }

    /// <summary>The text of a StringGlobalContract in one culture.</summary>
    [DataContract(Name="StringGlobalEntry", Namespace="http://www.kendox.com/InfoShare")]
    public partial class StringGlobalEntry {
        /// <summary>
        /// StringGlobalEntry carries a fixed data contract name and the InfoShare namespace, so its
        /// wire names do not depend on the CLR class or its namespace. With no Name on DataMember,
        /// the property names Culture and Text are the element names. With no Order set, the
        /// DataContractSerializer writes members alphabetically, Culture before Text. Renaming
        /// either property can change both its element name and that order. IsRequired stays false,
        /// so an entry without a Culture element is read with Culture null.
        /// </summary>
        [DataMember] public string Culture { get; set; }
        /// <summary>
        /// EmitDefaultValue defaults to true, so a null Text is still written, as an element marked
        /// nil rather than a missing one. The same holds for a null Culture.
        /// </summary>
        [DataMember] public string Text { get; set; }
    }
}
