// Message contracts of the Kendox 4 SOAP service (KXWebService40Soap) that the client's wrapped
// operations send and receive, written from the client's calls: one body member per request
// argument, the result and nothing else per response.
namespace JalraRex.Kendox4 {
    using System.ServiceModel;
    using System.Xml.Serialization;

    [MessageContract(WrapperName="GetConverterProfiles", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetConverterProfilesRequest {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] public string inputExtension;
    }

    [MessageContract(WrapperName="GetAllPropertyTypeLanguages", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetAllPropertyTypeLanguagesRequest {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] public string userGuid;
    }

    [MessageContract(WrapperName="GetDocumentsZipped", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetDocumentsZippedRequest {
        /// <summary>
        /// The Order values 0 to 6 fix the sequence of the seven elements inside the wrapper,
        /// because body members are written by ascending Order. Members that share an Order value
        /// fall back to name order. A new argument placed in the middle means renumbering the ones
        /// after it, not just appending a field.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] public string userGuid;
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=1)] public string culture;
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=2)] public string uiCulture;
        /// <summary>
        /// documentIDs is a plain string array with no XmlArrayItem attribute, unlike the typed
        /// list results below. Its items therefore follow the serializer's default array handling.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=3)] public string[] documentIDs;
        /// <summary>
        /// Both flags are value types, so an unset flag is sent as false rather than left out of
        /// the request.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=4)] public bool includeAnnotations;
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=5)] public bool includeSignatures;
        /// <summary>
        /// This is the last argument at Order 6, so a further argument would take Order 7 to keep
        /// the existing sequence.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=6)] public string zipFilePassword;
    }

    [MessageContract(WrapperName="GetSuccessorLifeCycleStatesResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetSuccessorLifeCycleStatesResponse {
        /// <summary>
        /// XmlArrayItem(IsNullable=false) takes effect when the message is handled by
        /// XmlSerializer. Array items are then never written with xsi:nil, and a null entry is left
        /// out when serializing. Every typed list result below carries the same attribute. The
        /// field name, operation name plus "Result", is the element name the response carries, so
        /// it cannot be renamed without changing what is read.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] [XmlArrayItem(IsNullable=false)] public SLifeCycleState[] GetSuccessorLifeCycleStatesResult;
    }

    [MessageContract(WrapperName="GetAllProtectionDomainsResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetAllProtectionDomainsResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] [XmlArrayItem(IsNullable=false)] public SProtectionDomain[] GetAllProtectionDomainsResult;
    }

    [MessageContract(WrapperName="GetAllProtectionDomainsWithRightsResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetAllProtectionDomainsWithRightsResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] [XmlArrayItem(IsNullable=false)] public SProtectionDomain[] GetAllProtectionDomainsWithRightsResult;
    }

    [MessageContract(WrapperName="GetAllProcessTemplatesResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetAllProcessTemplatesResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] [XmlArrayItem(IsNullable=false)] public SProcessTemplateExt[] GetAllProcessTemplatesResult;
    }

    [MessageContract(WrapperName="CreateProcessResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class CreateProcessResponse {
        /// <summary>
        /// The string results of the Create operations, including the token calls further down, are
        /// plain strings. No format is imposed on them here, so any parsing or checking happens
        /// where they are read.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] public string CreateProcessResult;
    }

    [MessageContract(WrapperName="CreateProcessWithoutTasksResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class CreateProcessWithoutTasksResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] public string CreateProcessWithoutTasksResult;
    }

    [MessageContract(WrapperName="CreateProtectionDomainResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class CreateProtectionDomainResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] public string CreateProtectionDomainResult;
    }

    [MessageContract(WrapperName="EditProtectionDomainResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class EditProtectionDomainResponse { }

    [MessageContract(WrapperName="CreateDocumentReminderResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class CreateDocumentReminderResponse {
        /// <summary>
        /// For the bool results, false is also the field's default value. A result that was never
        /// set reads the same as a reported false.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] public bool CreateDocumentReminderResult;
    }

    [MessageContract(WrapperName="UpdateRemindersForDocumentResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class UpdateRemindersForDocumentResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] public bool UpdateRemindersForDocumentResult;
    }

    [MessageContract(WrapperName="GetAllRemindersForDocumentResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetAllRemindersForDocumentResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] [XmlArrayItem(IsNullable=false)] public SReminder[] GetAllRemindersForDocumentResult;
    }

    [MessageContract(WrapperName="DeleteRemindersForDocumentResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class DeleteRemindersForDocumentResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] public bool DeleteRemindersForDocumentResult;
    }

    [MessageContract(WrapperName="GetReleaseHandlersForDossierResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetReleaseHandlersForDossierResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] [XmlArrayItem(IsNullable=false)] public SReleaseHandler[] GetReleaseHandlersForDossierResult;
    }

    [MessageContract(WrapperName="DeleteReleaseHandlersResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class DeleteReleaseHandlersResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] public bool DeleteReleaseHandlersResult;
    }

    [MessageContract(WrapperName="UpdateReleaseHandlersResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class UpdateReleaseHandlersResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] public bool UpdateReleaseHandlersResult;
    }

    [MessageContract(WrapperName="CheckPropertiesResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class CheckPropertiesResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] [XmlArrayItem(IsNullable=false)] public SDocumentPropertyChecked[] CheckPropertiesResult;
    }

    [MessageContract(WrapperName="SearchJSONResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class SearchJSONResponse {
        /// <summary>
        /// SearchJSONResult is a single SSearchResult, not an array, so it has no XmlArrayItem
        /// attribute. The SDocument results of the two SaveFile operations are declared the same
        /// way.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] public SSearchResult SearchJSONResult;
    }

    [MessageContract(WrapperName="GetAutoSuggestResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetAutoSuggestResponse {
        /// <summary>
        /// This string array has no XmlArrayItem(IsNullable=false), so its items follow the
        /// serializer's defaults instead of the rule used for the typed lists.
        /// CreateUrlIntegrationLinksForDocumentsResult is declared the same way.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] public string[] GetAutoSuggestResult;
    }

    [MessageContract(WrapperName="SearchCountResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class SearchCountResponse {
        /// <summary>
        /// SearchCountResult is an int, so the largest count it can hold is 2,147,483,647. A count
        /// of 0 is both a real empty result and the field's default value.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] public int SearchCountResult;
    }

    [MessageContract(WrapperName="GetAllSearchFolderDataResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetAllSearchFolderDataResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] [XmlArrayItem(IsNullable=false)] public SSearchFolderData[] GetAllSearchFolderDataResult;
    }

    [MessageContract(WrapperName="GetAllFolderInfoResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetAllFolderInfoResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] [XmlArrayItem(IsNullable=false)] public SFolderInfo[] GetAllFolderInfoResult;
    }

    [MessageContract(WrapperName="GetAllSearchFolderInfoFromFolderResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetAllSearchFolderInfoFromFolderResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] [XmlArrayItem(IsNullable=false)] public SFolderInfo[] GetAllSearchFolderInfoFromFolderResult;
    }

    [MessageContract(WrapperName="GetAllFolderInfoFromFolderResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetAllFolderInfoFromFolderResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] [XmlArrayItem(IsNullable=false)] public SFolderInfo[] GetAllFolderInfoFromFolderResult;
    }

    [MessageContract(WrapperName="GetAllSearchFolderDataFromFolderResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetAllSearchFolderDataFromFolderResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] [XmlArrayItem(IsNullable=false)] public SSearchFolderData[] GetAllSearchFolderDataFromFolderResult;
    }

    [MessageContract(WrapperName="GetAllInfoStoresResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetAllInfoStoresResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] [XmlArrayItem(IsNullable=false)] public SInfoStore[] GetAllInfoStoresResult;
    }

    [MessageContract(WrapperName="GetConverterProfilesResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetConverterProfilesResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] [XmlArrayItem(IsNullable=false)] public SProfile[] GetConverterProfilesResult;
    }

    [MessageContract(WrapperName="SaveFileJSONResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class SaveFileJSONResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] public SDocument SaveFileJSONResult;
    }

    [MessageContract(WrapperName="SaveFileWithTransactionJSONResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class SaveFileWithTransactionJSONResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] public SDocument SaveFileWithTransactionJSONResult;
    }

    [MessageContract(WrapperName="GetPropertyTypeTemplatesResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetPropertyTypeTemplatesResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] [XmlArrayItem(IsNullable=false)] public SPropertyTypeTemplate[] GetPropertyTypeTemplatesResult;
    }

    [MessageContract(WrapperName="GetSignatureProfilesResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetSignatureProfilesResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] [XmlArrayItem(IsNullable=false)] public SSignatureProfile[] GetSignatureProfilesResult;
    }

    [MessageContract(WrapperName="GetPossibleValuesLimitedResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetPossibleValuesLimitedResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] [XmlArrayItem(IsNullable=false)] public SPropertyFiller[] GetPossibleValuesLimitedResult;
    }

    [MessageContract(WrapperName="UpdateProcessResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class UpdateProcessResponse { }

    [MessageContract(WrapperName="UpdateProcessExtResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class UpdateProcessExtResponse { }

    [MessageContract(WrapperName="UpdateDocumentPropertiesResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class UpdateDocumentPropertiesResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] public bool UpdateDocumentPropertiesResult;
    }

    [MessageContract(WrapperName="CheckInResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class CheckInResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] public bool CheckInResult;
    }

    [MessageContract(WrapperName="GetAllDocumentLinksResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetAllDocumentLinksResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] [XmlArrayItem(IsNullable=false)] public SDocument[] GetAllDocumentLinksResult;
    }

    [MessageContract(WrapperName="GetAllDocumentChildLinksResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetAllDocumentChildLinksResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] [XmlArrayItem(IsNullable=false)] public SDocument[] GetAllDocumentChildLinksResult;
    }

    [MessageContract(WrapperName="UploadChunkResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class UploadChunkResponse {
        /// <summary>
        /// UploadChunkResult is a long rather than an int. For example, 3,000,000,000 fits here but
        /// would not fit in an int field.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] public long UploadChunkResult;
    }

    [MessageContract(WrapperName="CreateADFSTokenResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class CreateADFSTokenResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] public string CreateADFSTokenResult;
    }

    [MessageContract(WrapperName="CreateApplicationTokenResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class CreateApplicationTokenResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] public string CreateApplicationTokenResult;
    }

    [MessageContract(WrapperName="CreateApplicationToken2FAResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class CreateApplicationToken2FAResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] public string CreateApplicationToken2FAResult;
    }

    [MessageContract(WrapperName="GetBlogListResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetBlogListResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] [XmlArrayItem(IsNullable=false)] public SBlogEntry[] GetBlogListResult;
    }

    [MessageContract(WrapperName="GetAllRolesResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetAllRolesResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] [XmlArrayItem(IsNullable=false)] public SRole[] GetAllRolesResult;
    }

    [MessageContract(WrapperName="CreateRoleResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class CreateRoleResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] public string CreateRoleResult;
    }

    [MessageContract(WrapperName="EditRoleResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class EditRoleResponse { }

    [MessageContract(WrapperName="GetAllUsersResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetAllUsersResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] [XmlArrayItem(IsNullable=false)] public SUserInfoExt[] GetAllUsersResult;
    }

    [MessageContract(WrapperName="GetAllUsersWithRightsResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetAllUsersWithRightsResponse {
        /// <summary>
        /// GetAllUsers and GetAllUsersWithRights both return SUserInfoExt items, just as the two
        /// user group lists both return SUserGroup. Each response still needs its own class because
        /// the wrapper and result element names differ.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] [XmlArrayItem(IsNullable=false)] public SUserInfoExt[] GetAllUsersWithRightsResult;
    }

    [MessageContract(WrapperName="GetAllUserGroupsResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetAllUserGroupsResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] [XmlArrayItem(IsNullable=false)] public SUserGroup[] GetAllUserGroupsResult;
    }

    [MessageContract(WrapperName="GetAllUserGroupsWithRightsResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetAllUserGroupsWithRightsResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] [XmlArrayItem(IsNullable=false)] public SUserGroup[] GetAllUserGroupsWithRightsResult;
    }

    [MessageContract(WrapperName="GetPropertyTypePluginListResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetPropertyTypePluginListResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] [XmlArrayItem(IsNullable=false)] public SPropertyTypePlugin[] GetPropertyTypePluginListResult;
    }

    [MessageContract(WrapperName="GetPropertyTypesResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetPropertyTypesResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] [XmlArrayItem(IsNullable=false)] public SPropertyTypeExt[] GetPropertyTypesResult;
    }

    [MessageContract(WrapperName="GetPropertyTypeResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetPropertyTypeResponse {
        /// <summary>
        /// GetPropertyTypeResult is an array of SPropertyTypeExt even though the operation name is
        /// singular. It is read as a list, like GetPropertyTypesResult, and may hold no items.
        /// </summary>
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] [XmlArrayItem(IsNullable=false)] public SPropertyTypeExt[] GetPropertyTypeResult;
    }

    [MessageContract(WrapperName="GetPropertyCategoryListResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetPropertyCategoryListResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] [XmlArrayItem(IsNullable=false)] public SPropertyCategory[] GetPropertyCategoryListResult;
    }

    [MessageContract(WrapperName="GetAllPropertyTypeLanguagesResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetAllPropertyTypeLanguagesResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] [XmlArrayItem(IsNullable=false)] public SPropertyTypeLanguages[] GetAllPropertyTypeLanguagesResult;
    }

    [MessageContract(WrapperName="GetSchemaLanguagesResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetSchemaLanguagesResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] [XmlArrayItem(IsNullable=false)] public SCultureString[] GetSchemaLanguagesResult;
    }

    [MessageContract(WrapperName="GetCommonDefinitionsResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetCommonDefinitionsResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] [XmlArrayItem(IsNullable=false)] public SPair[] GetCommonDefinitionsResult;
    }

    [MessageContract(WrapperName="CreateUrlIntegrationLinksForDocumentsResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class CreateUrlIntegrationLinksForDocumentsResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] public string[] CreateUrlIntegrationLinksForDocumentsResult;
    }

    [MessageContract(WrapperName="GetTemporaryReleasedDossiersForExtensionResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetTemporaryReleasedDossiersForExtensionResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] [XmlArrayItem(IsNullable=false)] public SReleasedDossier[] GetTemporaryReleasedDossiersForExtensionResult;
    }

    [MessageContract(WrapperName="GetTemporaryReleasedDossierFilesResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetTemporaryReleasedDossierFilesResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] [XmlArrayItem(IsNullable=false)] public SReleasedDossierFile[] GetTemporaryReleasedDossierFilesResult;
    }

    [MessageContract(WrapperName="GetAccessLogListResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetAccessLogListResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] [XmlArrayItem(IsNullable=false)] public SDocumentAccessLog[] GetAccessLogListResult;
    }

    [MessageContract(WrapperName="GetSubscriptionListResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetSubscriptionListResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] [XmlArrayItem(IsNullable=false)] public SSubscription[] GetSubscriptionListResult;
    }

    [MessageContract(WrapperName="CheckSignaturesResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class CheckSignaturesResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] [XmlArrayItem(IsNullable=false)] public SSignatureCheck[] CheckSignaturesResult;
    }

    [MessageContract(WrapperName="GetAllLifeCyclesResponse", WrapperNamespace="http://www.kendox.com/", IsWrapped=true)]
    public partial class GetAllLifeCyclesResponse {
        [MessageBodyMember(Namespace="http://www.kendox.com/", Order=0)] [XmlArrayItem(IsNullable=false)] public SLifeCycle[] GetAllLifeCyclesResult;
    }
}
