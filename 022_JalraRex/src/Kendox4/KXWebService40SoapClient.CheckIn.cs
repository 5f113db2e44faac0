/*
 * Client-side proxy operations for a SOAP document service: saving files under a transaction,
 * checking in new content, reading import and process settings, looking up property values, and
 * updating processes and document properties. Most operations come in several shapes. An explicit
 * interface member takes a request message and hands it to the WCF channel that ClientBase holds.
 * A public overload copies loose arguments into that request message and calls the explicit
 * member. Asynchronous counterparts exist for most of them. Simpler operations skip message
 * objects and pass their arguments straight to the channel. Apart from the channel held by the
 * base class, no member keeps state, validates arguments or catches exceptions, so channel and
 * service faults reach the caller unchanged.
 */
namespace JalraRex.Kendox4;

using System.Threading.Tasks;
using System.ComponentModel;
using System.CodeDom.Compiler;
using System.ServiceModel;

public partial class KXWebService40SoapClient : System.ServiceModel.ClientBase<KXWebService40Soap>, KXWebService40Soap {
    
    /// <summary>
    /// Advanced hides this member from default editor member lists. Being an explicit interface
    /// implementation, it can only be reached through a KXWebService40Soap reference. It passes the
    /// request message unchanged to base.Channel, which serializes and sends it, and returns the
    /// whole response message.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    SaveFileWithTransactionJSONResponse KXWebService40Soap.SaveFileWithTransactionJSON(SaveFileWithTransactionJSONRequest request) {
        return base.Channel.SaveFileWithTransactionJSON(request);
    }
    
    /// <summary>
    /// Flattened overload: the caller passes each message field as an argument instead of building
    /// a SaveFileWithTransactionJSONRequest. Only the inner SDocument result comes back; the rest
    /// of the response wrapper is discarded.
    /// </summary>
    public SDocument SaveFileWithTransactionJSON(string userGuid, string transactionID, string importTemplateName, SDocument document, string[] folders, string protectionDomain, string lifeCycle, string startDate, SSignature[] signatures, string currentCulture, string currentUICulture, string storeID) {
        // A fresh request object is built on every call and is not reused, so concurrent calls on
        // the same client do not share message state.
        SaveFileWithTransactionJSONRequest inValue = new SaveFileWithTransactionJSONRequest();
        inValue.userGuid = userGuid;
        inValue.transactionID = transactionID;
        inValue.importTemplateName = importTemplateName;
        inValue.document = document;
        // The folders and signatures arrays are stored by reference, not copied. The request
        // therefore holds the caller's own array instances, and a null array is passed through as
        // null.
        inValue.folders = folders;
        inValue.protectionDomain = protectionDomain;
        inValue.lifeCycle = lifeCycle;
        inValue.startDate = startDate;
        inValue.signatures = signatures;
        inValue.currentCulture = currentCulture;
        inValue.currentUICulture = currentUICulture;
        inValue.storeID = storeID;
        // The cast to the interface is required because the explicit member above cannot be called
        // through this directly. Without the cast, the call would bind to this public overload's
        // name and fail to resolve. The result field is read from the response; nothing here
        // checks it for null.
        return ((KXWebService40Soap)(this)).SaveFileWithTransactionJSON(inValue).SaveFileWithTransactionJSONResult;
    }
    
    /// <summary>
    /// Asynchronous form of the explicit member above. It returns the channel's task as is, so any
    /// fault surfaces when the task is awaited rather than at this call.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<SaveFileWithTransactionJSONResponse> KXWebService40Soap.SaveFileWithTransactionJSONAsync(SaveFileWithTransactionJSONRequest request) {
        return base.Channel.SaveFileWithTransactionJSONAsync(request);
    }
    
    /// <summary>
    /// Unlike the synchronous overload, this returns a task of the whole response wrapper, not the
    /// unwrapped SDocument. A caller must await it and then read SaveFileWithTransactionJSONResult.
    /// </summary>
    public System.Threading.Tasks.Task<SaveFileWithTransactionJSONResponse> SaveFileWithTransactionJSONAsync(string userGuid, string transactionID, string importTemplateName, SDocument document, string[] folders, string protectionDomain, string lifeCycle, string startDate, SSignature[] signatures, string currentCulture, string currentUICulture, string storeID) {
        SaveFileWithTransactionJSONRequest inValue = new SaveFileWithTransactionJSONRequest();
        inValue.userGuid = userGuid;
        inValue.transactionID = transactionID;
        inValue.importTemplateName = importTemplateName;
        inValue.document = document;
        inValue.folders = folders;
        inValue.protectionDomain = protectionDomain;
        inValue.lifeCycle = lifeCycle;
        inValue.startDate = startDate;
        inValue.signatures = signatures;
        inValue.currentCulture = currentCulture;
        inValue.currentUICulture = currentUICulture;
        inValue.storeID = storeID;
        // The request is fully populated before the task is started, so the arguments are captured
        // at call time. The arrays are still shared by reference, as in the synchronous form.
        return ((KXWebService40Soap)(this)).SaveFileWithTransactionJSONAsync(inValue);
    }
    
    /// <summary>
    /// Explicit interface member for the variant carrying an extra ignoreIsRequired flag. It
    /// forwards the request to the channel and returns the whole response.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    SaveFileWithTransactionIgnoreIsRequiredResponse KXWebService40Soap.SaveFileWithTransactionIgnoreIsRequired(SaveFileWithTransactionIgnoreIsRequiredRequest request) {
        return base.Channel.SaveFileWithTransactionIgnoreIsRequired(request);
    }
    
    /// <summary>
    /// This is the same shape as SaveFileWithTransaction below, plus the ignoreIsRequired flag
    /// placed between importTemplateName and document. The response yields two values: a string
    /// returned directly and newStoreID written to the out parameter.
    /// </summary>
    public string SaveFileWithTransactionIgnoreIsRequired(string userGuid, string transactionID, string importTemplateName, bool ignoreIsRequired, SDocument document, string[] folders, string protectionDomain, string lifeCycle, string startDate, SSignature[] signatures, string currentCulture, string currentUICulture, string storeID, out string newStoreID) {
        SaveFileWithTransactionIgnoreIsRequiredRequest inValue = new SaveFileWithTransactionIgnoreIsRequiredRequest();
        inValue.userGuid = userGuid;
        inValue.transactionID = transactionID;
        inValue.importTemplateName = importTemplateName;
        // The flag is sent as given. Whatever effect it has is decided by the service, not by this
        // proxy.
        inValue.ignoreIsRequired = ignoreIsRequired;
        inValue.document = document;
        inValue.folders = folders;
        inValue.protectionDomain = protectionDomain;
        inValue.lifeCycle = lifeCycle;
        inValue.startDate = startDate;
        inValue.signatures = signatures;
        inValue.currentCulture = currentCulture;
        inValue.currentUICulture = currentUICulture;
        inValue.storeID = storeID;
        // The response is kept in a local because two fields are read from it. Calling the
        // interface member twice instead would send two separate requests.
        SaveFileWithTransactionIgnoreIsRequiredResponse retVal = ((KXWebService40Soap)(this)).SaveFileWithTransactionIgnoreIsRequired(inValue);
        // The out parameter is assigned only after the service call returns. If the call throws,
        // this method never sets newStoreID.
        newStoreID = retVal.newStoreID;
        return retVal.SaveFileWithTransactionIgnoreIsRequiredResult;
    }
    
    /// <summary>
    /// This asynchronous form takes a prebuilt request and returns the full response. From it the
    /// caller can read both SaveFileWithTransactionIgnoreIsRequiredResult and newStoreID after
    /// awaiting, since a task cannot carry an out parameter.
    /// </summary>
    public System.Threading.Tasks.Task<SaveFileWithTransactionIgnoreIsRequiredResponse> SaveFileWithTransactionIgnoreIsRequiredAsync(SaveFileWithTransactionIgnoreIsRequiredRequest request) {
        return base.Channel.SaveFileWithTransactionIgnoreIsRequiredAsync(request);
    }
    
    /// <summary>
    /// Explicit interface member for the plain transactional save. It hands the request straight to
    /// the channel.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    SaveFileWithTransactionResponse KXWebService40Soap.SaveFileWithTransaction(SaveFileWithTransactionRequest request) {
        return base.Channel.SaveFileWithTransaction(request);
    }
    
    /// <summary>
    /// Builds a SaveFileWithTransactionRequest from twelve arguments. It then splits the response
    /// into a string return value and the newStoreID out parameter.
    /// </summary>
    public string SaveFileWithTransaction(string userGuid, string transactionID, string importTemplateName, SDocument document, string[] folders, string protectionDomain, string lifeCycle, string startDate, SSignature[] signatures, string currentCulture, string currentUICulture, string storeID, out string newStoreID) {
        SaveFileWithTransactionRequest inValue = new SaveFileWithTransactionRequest();
        inValue.userGuid = userGuid;
        inValue.transactionID = transactionID;
        inValue.importTemplateName = importTemplateName;
        inValue.document = document;
        inValue.folders = folders;
        inValue.protectionDomain = protectionDomain;
        inValue.lifeCycle = lifeCycle;
        inValue.startDate = startDate;
        inValue.signatures = signatures;
        inValue.currentCulture = currentCulture;
        inValue.currentUICulture = currentUICulture;
        inValue.storeID = storeID;
        // As in the ignoreIsRequired variant, a single response object supplies both outputs, so
        // only one request is sent.
        SaveFileWithTransactionResponse retVal = ((KXWebService40Soap)(this)).SaveFileWithTransaction(inValue);
        newStoreID = retVal.newStoreID;
        return retVal.SaveFileWithTransactionResult;
    }
    
    /// <summary>
    /// The asynchronous form takes the request message directly, because the two outputs stay
    /// together in the returned response rather than being split.
    /// </summary>
    public System.Threading.Tasks.Task<SaveFileWithTransactionResponse> SaveFileWithTransactionAsync(SaveFileWithTransactionRequest request) {
        return base.Channel.SaveFileWithTransactionAsync(request);
    }
    
    /// <summary>
    /// This operation uses no request or response wrapper, so its arguments go straight to the
    /// channel. It returns nothing, and it completes once the channel call finishes.
    /// </summary>
    public void SaveLastImportTemplateForUser(string userGuid, string importTemplate, string schemaCulture) {
        base.Channel.SaveLastImportTemplateForUser(userGuid, importTemplate, schemaCulture);
    }
    
    /// <summary>
    /// Returns a non-generic Task that finishes when the channel's asynchronous call does. Any
    /// fault is observed on await.
    /// </summary>
    public System.Threading.Tasks.Task SaveLastImportTemplateForUserAsync(string userGuid, string importTemplate, string schemaCulture) {
        return base.Channel.SaveLastImportTemplateForUserAsync(userGuid, importTemplate, schemaCulture);
    }
    
    /// <summary>
    /// Explicit interface member that passes a GetPropertyTypeTemplatesRequest to the channel and
    /// returns the whole response.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    GetPropertyTypeTemplatesResponse KXWebService40Soap.GetPropertyTypeTemplates(GetPropertyTypeTemplatesRequest request) {
        return base.Channel.GetPropertyTypeTemplates(request);
    }
    
    /// <summary>
    /// Copies the user identifier and both culture strings into a request and returns only the
    /// SPropertyTypeTemplate array from the response. Nothing here checks whether that array is
    /// null or empty.
    /// </summary>
    public SPropertyTypeTemplate[] GetPropertyTypeTemplates(string userGuid, string currentCulture, string currentUICulture) {
        GetPropertyTypeTemplatesRequest inValue = new GetPropertyTypeTemplatesRequest();
        inValue.userGuid = userGuid;
        inValue.currentCulture = currentCulture;
        inValue.currentUICulture = currentUICulture;
        return ((KXWebService40Soap)(this)).GetPropertyTypeTemplates(inValue).GetPropertyTypeTemplatesResult;
    }
    
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<GetPropertyTypeTemplatesResponse> KXWebService40Soap.GetPropertyTypeTemplatesAsync(GetPropertyTypeTemplatesRequest request) {
        return base.Channel.GetPropertyTypeTemplatesAsync(request);
    }
    
    /// <summary>
    /// The asynchronous overload builds the same request but returns the task of the full response.
    /// The caller reads GetPropertyTypeTemplatesResult after awaiting.
    /// </summary>
    public System.Threading.Tasks.Task<GetPropertyTypeTemplatesResponse> GetPropertyTypeTemplatesAsync(string userGuid, string currentCulture, string currentUICulture) {
        GetPropertyTypeTemplatesRequest inValue = new GetPropertyTypeTemplatesRequest();
        inValue.userGuid = userGuid;
        inValue.currentCulture = currentCulture;
        inValue.currentUICulture = currentUICulture;
        return ((KXWebService40Soap)(this)).GetPropertyTypeTemplatesAsync(inValue);
    }
    
    /// <summary>
    /// Explicit interface member forwarding a GetSignatureProfilesRequest to the channel.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    GetSignatureProfilesResponse KXWebService40Soap.GetSignatureProfiles(GetSignatureProfilesRequest request) {
        return base.Channel.GetSignatureProfiles(request);
    }
    
    /// <summary>
    /// signatureProfileDomain is copied into the request as given; no range or value check happens
    /// before sending. The method returns only the profile array from the response.
    /// </summary>
    public SSignatureProfile[] GetSignatureProfiles(string userGuid, string currentCulture, string currentUICulture, SignatureProfileDomain signatureProfileDomain) {
        GetSignatureProfilesRequest inValue = new GetSignatureProfilesRequest();
        inValue.userGuid = userGuid;
        inValue.currentCulture = currentCulture;
        inValue.currentUICulture = currentUICulture;
        inValue.signatureProfileDomain = signatureProfileDomain;
        return ((KXWebService40Soap)(this)).GetSignatureProfiles(inValue).GetSignatureProfilesResult;
    }
    
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<GetSignatureProfilesResponse> KXWebService40Soap.GetSignatureProfilesAsync(GetSignatureProfilesRequest request) {
        return base.Channel.GetSignatureProfilesAsync(request);
    }
    
    /// <summary>
    /// The asynchronous overload returns the full GetSignatureProfilesResponse task instead of the
    /// unwrapped array.
    /// </summary>
    public System.Threading.Tasks.Task<GetSignatureProfilesResponse> GetSignatureProfilesAsync(string userGuid, string currentCulture, string currentUICulture, SignatureProfileDomain signatureProfileDomain) {
        GetSignatureProfilesRequest inValue = new GetSignatureProfilesRequest();
        inValue.userGuid = userGuid;
        inValue.currentCulture = currentCulture;
        inValue.currentUICulture = currentUICulture;
        inValue.signatureProfileDomain = signatureProfileDomain;
        return ((KXWebService40Soap)(this)).GetSignatureProfilesAsync(inValue);
    }
    
    /// <summary>
    /// Explicit interface member forwarding a GetAllImportTemplatesRequest to the channel.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    GetAllImportTemplatesResponse KXWebService40Soap.GetAllImportTemplates(GetAllImportTemplatesRequest request) {
        return base.Channel.GetAllImportTemplates(request);
    }
    
    /// <summary>
    /// The response carries two outputs. The template array is returned, and the
    /// importTemplateRequired flag goes to the out parameter. forImport is sent as given.
    /// </summary>
    public SImportTemplate[] GetAllImportTemplates(string userGuid, string currentCulture, string currentUICulture, bool forImport, out bool importTemplateRequired) {
        GetAllImportTemplatesRequest inValue = new GetAllImportTemplatesRequest();
        inValue.userGuid = userGuid;
        inValue.currentCulture = currentCulture;
        inValue.currentUICulture = currentUICulture;
        inValue.forImport = forImport;
        // One response is stored and read twice, so a single call produces both the flag and the
        // array.
        GetAllImportTemplatesResponse retVal = ((KXWebService40Soap)(this)).GetAllImportTemplates(inValue);
        // As with newStoreID above, the out flag is set only after a successful call.
        importTemplateRequired = retVal.importTemplateRequired;
        return retVal.GetAllImportTemplatesResult;
    }
    
    /// <summary>
    /// The asynchronous form takes the request message and returns the whole response, so the
    /// caller reads both importTemplateRequired and the result from it.
    /// </summary>
    public System.Threading.Tasks.Task<GetAllImportTemplatesResponse> GetAllImportTemplatesAsync(GetAllImportTemplatesRequest request) {
        return base.Channel.GetAllImportTemplatesAsync(request);
    }
    
    /// <summary>
    /// A direct channel call with a single argument and no message wrapper. The SImportSettings
    /// object returned by the channel is passed back unchanged.
    /// </summary>
    public SImportSettings GetImportSettings(string userGuid) {
        return base.Channel.GetImportSettings(userGuid);
    }
    
    public System.Threading.Tasks.Task<SImportSettings> GetImportSettingsAsync(string userGuid) {
        return base.Channel.GetImportSettingsAsync(userGuid);
    }
    
    /// <summary>
    /// A direct channel call. The settings object is handed to the channel by reference, along with
    /// schemaCulture.
    /// </summary>
    public void SaveProcessSettings(string userGuid, SProcessSettings settings, string schemaCulture) {
        base.Channel.SaveProcessSettings(userGuid, settings, schemaCulture);
    }
    
    public System.Threading.Tasks.Task SaveProcessSettingsAsync(string userGuid, SProcessSettings settings, string schemaCulture) {
        return base.Channel.SaveProcessSettingsAsync(userGuid, settings, schemaCulture);
    }
    
    /// <summary>
    /// The read counterpart of SaveProcessSettings. It takes a schemaLanguage string rather than a
    /// schemaCulture string and returns whatever the channel yields.
    /// </summary>
    public SProcessSettings GetProcessSettings(string userGuid, string schemaLanguage) {
        return base.Channel.GetProcessSettings(userGuid, schemaLanguage);
    }
    
    public System.Threading.Tasks.Task<SProcessSettings> GetProcessSettingsAsync(string userGuid, string schemaLanguage) {
        return base.Channel.GetProcessSettingsAsync(userGuid, schemaLanguage);
    }
    
    /// <summary>
    /// Explicit interface member forwarding a GetPossibleValuesLimitedRequest to the channel.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    GetPossibleValuesLimitedResponse KXWebService40Soap.GetPossibleValuesLimited(GetPossibleValuesLimitedRequest request) {
        return base.Channel.GetPossibleValuesLimited(request);
    }
    
    /// <summary>
    /// maxReturnValues is copied without any check. For example, 0 or -1 reaches the service
    /// unchanged, and any cap on the number of SPropertyFiller entries is applied there, not here.
    /// Only the result array is returned.
    /// </summary>
    public SPropertyFiller[] GetPossibleValuesLimited(string userGuid, string propertyID, string searchValue, int maxReturnValues, string currentCulture, string currentUICulture) {
        GetPossibleValuesLimitedRequest inValue = new GetPossibleValuesLimitedRequest();
        inValue.userGuid = userGuid;
        inValue.propertyID = propertyID;
        inValue.searchValue = searchValue;
        inValue.maxReturnValues = maxReturnValues;
        inValue.currentCulture = currentCulture;
        inValue.currentUICulture = currentUICulture;
        return ((KXWebService40Soap)(this)).GetPossibleValuesLimited(inValue).GetPossibleValuesLimitedResult;
    }
    
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<GetPossibleValuesLimitedResponse> KXWebService40Soap.GetPossibleValuesLimitedAsync(GetPossibleValuesLimitedRequest request) {
        return base.Channel.GetPossibleValuesLimitedAsync(request);
    }
    
    /// <summary>
    /// The asynchronous overload builds the same six-field request and returns the full response
    /// task.
    /// </summary>
    public System.Threading.Tasks.Task<GetPossibleValuesLimitedResponse> GetPossibleValuesLimitedAsync(string userGuid, string propertyID, string searchValue, int maxReturnValues, string currentCulture, string currentUICulture) {
        GetPossibleValuesLimitedRequest inValue = new GetPossibleValuesLimitedRequest();
        inValue.userGuid = userGuid;
        inValue.propertyID = propertyID;
        inValue.searchValue = searchValue;
        inValue.maxReturnValues = maxReturnValues;
        inValue.currentCulture = currentCulture;
        inValue.currentUICulture = currentUICulture;
        return ((KXWebService40Soap)(this)).GetPossibleValuesLimitedAsync(inValue);
    }
    
    /// <summary>
    /// A direct channel call that sends both propertyID and propertyName along with the search text
    /// and limit. It returns the string array the channel produces.
    /// </summary>
    public string[] GetValueProposals(string userGuid, string propertyID, string propertyName, string searchValue, int maxReturnValues, string currentCulture, string currentUICulture) {
        return base.Channel.GetValueProposals(userGuid, propertyID, propertyName, searchValue, maxReturnValues, currentCulture, currentUICulture);
    }
    
    /// <summary>
    /// Asynchronous direct call with the same seven arguments, returning the channel's task of
    /// string array.
    /// </summary>
    public System.Threading.Tasks.Task<string[]> GetValueProposalsAsync(string userGuid, string propertyID, string propertyName, string searchValue, int maxReturnValues, string currentCulture, string currentUICulture) {
        return base.Channel.GetValueProposalsAsync(userGuid, propertyID, propertyName, searchValue, maxReturnValues, currentCulture, currentUICulture);
    }
    
    /// <summary>
    /// Explicit interface member forwarding an UpdateProcessRequest to the channel.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    UpdateProcessResponse KXWebService40Soap.UpdateProcess(UpdateProcessRequest request) {
        return base.Channel.UpdateProcess(request);
    }
    
    /// <summary>
    /// The response from the interface call is discarded, so this synchronous form tells the caller
    /// nothing beyond the absence of an exception. The recipient, comment and property arrays, plus
    /// the pluginStream bytes, are placed into the request by reference.
    /// </summary>
    public void UpdateProcess(string userGuid, string processID, string protectionDomainID, string[] recipientIDs, SComment[] processComments, string processDueDate, string priority, string taskReminder, string taskDueDate, SComment[] taskComments, SDocumentProperty[] properties, SCustomProperty[] customProperties, byte[] pluginStream) {
        UpdateProcessRequest inValue = new UpdateProcessRequest();
        inValue.userGuid = userGuid;
        inValue.processID = processID;
        inValue.protectionDomainID = protectionDomainID;
        inValue.recipientIDs = recipientIDs;
        inValue.processComments = processComments;
        inValue.processDueDate = processDueDate;
        inValue.priority = priority;
        inValue.taskReminder = taskReminder;
        inValue.taskDueDate = taskDueDate;
        inValue.taskComments = taskComments;
        inValue.properties = properties;
        inValue.customProperties = customProperties;
        // pluginStream is a byte array held by reference, and its whole content travels inside the
        // request message.
        inValue.pluginStream = pluginStream;
        ((KXWebService40Soap)(this)).UpdateProcess(inValue);
    }
    
    /// <summary>
    /// Asynchronous explicit member returning the channel's task of the response.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<UpdateProcessResponse> KXWebService40Soap.UpdateProcessAsync(UpdateProcessRequest request) {
        return base.Channel.UpdateProcessAsync(request);
    }
    
    /// <summary>
    /// Unlike the void synchronous overload, this returns a task of UpdateProcessResponse, so
    /// awaiting it also yields the response wrapper.
    /// </summary>
    public System.Threading.Tasks.Task<UpdateProcessResponse> UpdateProcessAsync(string userGuid, string processID, string protectionDomainID, string[] recipientIDs, SComment[] processComments, string processDueDate, string priority, string taskReminder, string taskDueDate, SComment[] taskComments, SDocumentProperty[] properties, SCustomProperty[] customProperties, byte[] pluginStream) {
        UpdateProcessRequest inValue = new UpdateProcessRequest();
        inValue.userGuid = userGuid;
        inValue.processID = processID;
        inValue.protectionDomainID = protectionDomainID;
        inValue.recipientIDs = recipientIDs;
        inValue.processComments = processComments;
        inValue.processDueDate = processDueDate;
        inValue.priority = priority;
        inValue.taskReminder = taskReminder;
        inValue.taskDueDate = taskDueDate;
        inValue.taskComments = taskComments;
        inValue.properties = properties;
        inValue.customProperties = customProperties;
        inValue.pluginStream = pluginStream;
        return ((KXWebService40Soap)(this)).UpdateProcessAsync(inValue);
    }
    
    /// <summary>
    /// Explicit interface member for the extended process update, forwarding the request to the
    /// channel.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    UpdateProcessExtResponse KXWebService40Soap.UpdateProcessExt(UpdateProcessExtRequest request) {
        return base.Channel.UpdateProcessExt(request);
    }
    
    /// <summary>
    /// The same thirteen fields as UpdateProcess, plus formatCulture and schemaCulture at the end.
    /// As in UpdateProcess, the synchronous form discards the response.
    /// </summary>
    public void UpdateProcessExt(string userGuid, string processID, string protectionDomainID, string[] recipientIDs, SComment[] processComments, string processDueDate, string priority, string taskReminder, string taskDueDate, SComment[] taskComments, SDocumentProperty[] properties, SCustomProperty[] customProperties, byte[] pluginStream, string formatCulture, string schemaCulture) {
        UpdateProcessExtRequest inValue = new UpdateProcessExtRequest();
        inValue.userGuid = userGuid;
        inValue.processID = processID;
        inValue.protectionDomainID = protectionDomainID;
        inValue.recipientIDs = recipientIDs;
        inValue.processComments = processComments;
        inValue.processDueDate = processDueDate;
        inValue.priority = priority;
        inValue.taskReminder = taskReminder;
        inValue.taskDueDate = taskDueDate;
        inValue.taskComments = taskComments;
        inValue.properties = properties;
        inValue.customProperties = customProperties;
        inValue.pluginStream = pluginStream;
        inValue.formatCulture = formatCulture;
        inValue.schemaCulture = schemaCulture;
        ((KXWebService40Soap)(this)).UpdateProcessExt(inValue);
    }
    
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<UpdateProcessExtResponse> KXWebService40Soap.UpdateProcessExtAsync(UpdateProcessExtRequest request) {
        return base.Channel.UpdateProcessExtAsync(request);
    }
    
    /// <summary>
    /// Asynchronous extended update returning the full UpdateProcessExtResponse task.
    /// </summary>
    public System.Threading.Tasks.Task<UpdateProcessExtResponse> UpdateProcessExtAsync(string userGuid, string processID, string protectionDomainID, string[] recipientIDs, SComment[] processComments, string processDueDate, string priority, string taskReminder, string taskDueDate, SComment[] taskComments, SDocumentProperty[] properties, SCustomProperty[] customProperties, byte[] pluginStream, string formatCulture, string schemaCulture) {
        UpdateProcessExtRequest inValue = new UpdateProcessExtRequest();
        inValue.userGuid = userGuid;
        inValue.processID = processID;
        inValue.protectionDomainID = protectionDomainID;
        inValue.recipientIDs = recipientIDs;
        inValue.processComments = processComments;
        inValue.processDueDate = processDueDate;
        inValue.priority = priority;
        inValue.taskReminder = taskReminder;
        inValue.taskDueDate = taskDueDate;
        inValue.taskComments = taskComments;
        inValue.properties = properties;
        inValue.customProperties = customProperties;
        inValue.pluginStream = pluginStream;
        inValue.formatCulture = formatCulture;
        inValue.schemaCulture = schemaCulture;
        return ((KXWebService40Soap)(this)).UpdateProcessExtAsync(inValue);
    }
    
    /// <summary>
    /// Explicit interface member forwarding an UpdateDocumentPropertiesRequest to the channel.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    UpdateDocumentPropertiesResponse KXWebService40Soap.UpdateDocumentProperties(UpdateDocumentPropertiesRequest request) {
        return base.Channel.UpdateDocumentProperties(request);
    }
    
    /// <summary>
    /// Targets a document by documentID and storeID and sends the property updates, folders,
    /// protection domain, life cycle and start date together in one request. It returns only the
    /// bool result from the response.
    /// </summary>
    public bool UpdateDocumentProperties(string userGuid, string currentCulture, string currentUICulture, string documentID, string storeID, SDocumentPropertyUpdate[] docProperties, string[] folders, string protectionDomain, string lifeCycle, string startDate) {
        UpdateDocumentPropertiesRequest inValue = new UpdateDocumentPropertiesRequest();
        inValue.userGuid = userGuid;
        inValue.currentCulture = currentCulture;
        inValue.currentUICulture = currentUICulture;
        inValue.documentID = documentID;
        inValue.storeID = storeID;
        inValue.docProperties = docProperties;
        inValue.folders = folders;
        inValue.protectionDomain = protectionDomain;
        inValue.lifeCycle = lifeCycle;
        inValue.startDate = startDate;
        return ((KXWebService40Soap)(this)).UpdateDocumentProperties(inValue).UpdateDocumentPropertiesResult;
    }
    
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<UpdateDocumentPropertiesResponse> KXWebService40Soap.UpdateDocumentPropertiesAsync(UpdateDocumentPropertiesRequest request) {
        return base.Channel.UpdateDocumentPropertiesAsync(request);
    }
    
    /// <summary>
    /// The asynchronous overload returns the full response task. The caller reads
    /// UpdateDocumentPropertiesResult from it.
    /// </summary>
    public System.Threading.Tasks.Task<UpdateDocumentPropertiesResponse> UpdateDocumentPropertiesAsync(string userGuid, string currentCulture, string currentUICulture, string documentID, string storeID, SDocumentPropertyUpdate[] docProperties, string[] folders, string protectionDomain, string lifeCycle, string startDate) {
        UpdateDocumentPropertiesRequest inValue = new UpdateDocumentPropertiesRequest();
        inValue.userGuid = userGuid;
        inValue.currentCulture = currentCulture;
        inValue.currentUICulture = currentUICulture;
        inValue.documentID = documentID;
        inValue.storeID = storeID;
        inValue.docProperties = docProperties;
        inValue.folders = folders;
        inValue.protectionDomain = protectionDomain;
        inValue.lifeCycle = lifeCycle;
        inValue.startDate = startDate;
        return ((KXWebService40Soap)(this)).UpdateDocumentPropertiesAsync(inValue);
    }
    
    /// <summary>
    /// A direct channel call taking only a culture string and returning the channel's
    /// RelationObject array.
    /// </summary>
    public RelationObject[] GetAllRelations(string currentCulture) {
        return base.Channel.GetAllRelations(currentCulture);
    }
    
    public System.Threading.Tasks.Task<RelationObject[]> GetAllRelationsAsync(string currentCulture) {
        return base.Channel.GetAllRelationsAsync(currentCulture);
    }
    
    /// <summary>
    /// A direct channel call returning the OperationObjectExt array for the given culture.
    /// </summary>
    public OperationObjectExt[] GetAllOperations(string currentCulture) {
        return base.Channel.GetAllOperations(currentCulture);
    }
    
    public System.Threading.Tasks.Task<OperationObjectExt[]> GetAllOperationsAsync(string currentCulture) {
        return base.Channel.GetAllOperationsAsync(currentCulture);
    }
    
    /// <summary>
    /// A parameterless direct call. The string comes back from the service as is.
    /// </summary>
    public string GetConnectionPoolConfiguration() {
        return base.Channel.GetConnectionPoolConfiguration();
    }
    
    public System.Threading.Tasks.Task<string> GetConnectionPoolConfigurationAsync() {
        return base.Channel.GetConnectionPoolConfigurationAsync();
    }
    
    /// <summary>
    /// Explicit interface member forwarding a CheckInRequest to the channel.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    CheckInResponse KXWebService40Soap.CheckIn(CheckInRequest request) {
        return base.Channel.CheckIn(request);
    }
    
    /// <summary>
    /// The file content travels as the data byte array inside the request, so the whole content
    /// sits in memory while the message is built and sent. versionNumber is a string and overwrite
    /// a bool, both sent unchanged. The method returns only the bool result.
    /// </summary>
    public bool CheckIn(string userGuid, string documentID, string storeID, byte[] data, string comment, string versionNumber, bool overwrite, string fileName, SSignature[] signatures, SLifeCycleState nextLifeCycleState, string currentCulture, string currentUICulture) {
        CheckInRequest inValue = new CheckInRequest();
        inValue.userGuid = userGuid;
        inValue.documentID = documentID;
        inValue.storeID = storeID;
        inValue.data = data;
        inValue.comment = comment;
        inValue.versionNumber = versionNumber;
        inValue.overwrite = overwrite;
        inValue.fileName = fileName;
        inValue.signatures = signatures;
        inValue.nextLifeCycleState = nextLifeCycleState;
        inValue.currentCulture = currentCulture;
        inValue.currentUICulture = currentUICulture;
        // Goes through the interface cast like the other wrapped calls and unwraps CheckInResult
        // from the response.
        return ((KXWebService40Soap)(this)).CheckIn(inValue).CheckInResult;
    }
    
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<CheckInResponse> KXWebService40Soap.CheckInAsync(CheckInRequest request) {
        return base.Channel.CheckInAsync(request);
    }
    
    /// <summary>
    /// The asynchronous check-in builds the same twelve-field request and returns the full
    /// CheckInResponse task.
    /// </summary>
    public System.Threading.Tasks.Task<CheckInResponse> CheckInAsync(string userGuid, string documentID, string storeID, byte[] data, string comment, string versionNumber, bool overwrite, string fileName, SSignature[] signatures, SLifeCycleState nextLifeCycleState, string currentCulture, string currentUICulture) {
        CheckInRequest inValue = new CheckInRequest();
        inValue.userGuid = userGuid;
        inValue.documentID = documentID;
        inValue.storeID = storeID;
        inValue.data = data;
        inValue.comment = comment;
        inValue.versionNumber = versionNumber;
        inValue.overwrite = overwrite;
        inValue.fileName = fileName;
        inValue.signatures = signatures;
        inValue.nextLifeCycleState = nextLifeCycleState;
        inValue.currentCulture = currentCulture;
        inValue.currentUICulture = currentUICulture;
        return ((KXWebService40Soap)(this)).CheckInAsync(inValue);
    }
    
    /// <summary>
    /// Explicit interface member forwarding a CheckInWithLifeCycleRequest to the channel.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    CheckInWithLifeCycleResponse KXWebService40Soap.CheckInWithLifeCycle(CheckInWithLifeCycleRequest request) {
        return base.Channel.CheckInWithLifeCycle(request);
    }
    
    /// <summary>
    /// The same fields as CheckIn, except that the next life-cycle step is named by the
    /// lifeCycleName string rather than given as an SLifeCycleState value.
    /// </summary>
    public bool CheckInWithLifeCycle(string userGuid, string documentID, string storeID, byte[] data, string comment, string versionNumber, bool overwrite, string fileName, SSignature[] signatures, string lifeCycleName, string currentCulture, string currentUICulture) {
        CheckInWithLifeCycleRequest inValue = new CheckInWithLifeCycleRequest();
        inValue.userGuid = userGuid;
        inValue.documentID = documentID;
        inValue.storeID = storeID;
        inValue.data = data;
        inValue.comment = comment;
        inValue.versionNumber = versionNumber;
        inValue.overwrite = overwrite;
        inValue.fileName = fileName;
        inValue.signatures = signatures;
        inValue.lifeCycleName = lifeCycleName;
        inValue.currentCulture = currentCulture;
        inValue.currentUICulture = currentUICulture;
        return ((KXWebService40Soap)(this)).CheckInWithLifeCycle(inValue).CheckInWithLifeCycleResult;
    }
    
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<CheckInWithLifeCycleResponse> KXWebService40Soap.CheckInWithLifeCycleAsync(CheckInWithLifeCycleRequest request) {
        return base.Channel.CheckInWithLifeCycleAsync(request);
    }
    
    /// <summary>
    /// The asynchronous form with the lifeCycleName string, returning the full response task.
    /// </summary>
    public System.Threading.Tasks.Task<CheckInWithLifeCycleResponse> CheckInWithLifeCycleAsync(string userGuid, string documentID, string storeID, byte[] data, string comment, string versionNumber, bool overwrite, string fileName, SSignature[] signatures, string lifeCycleName, string currentCulture, string currentUICulture) {
        CheckInWithLifeCycleRequest inValue = new CheckInWithLifeCycleRequest();
        inValue.userGuid = userGuid;
        inValue.documentID = documentID;
        inValue.storeID = storeID;
        inValue.data = data;
        inValue.comment = comment;
        inValue.versionNumber = versionNumber;
        inValue.overwrite = overwrite;
        inValue.fileName = fileName;
        inValue.signatures = signatures;
        inValue.lifeCycleName = lifeCycleName;
        inValue.currentCulture = currentCulture;
        inValue.currentUICulture = currentUICulture;
        return ((KXWebService40Soap)(this)).CheckInWithLifeCycleAsync(inValue);
    }
    
    /// <summary>
    /// Explicit interface member forwarding a CheckInWithPropertiesRequest to the channel.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    CheckInWithPropertiesResponse KXWebService40Soap.CheckInWithProperties(CheckInWithPropertiesRequest request) {
        return base.Channel.CheckInWithProperties(request);
    }
    
    /// <summary>
    /// The same as CheckIn plus docProperties, so content and property updates are sent together in
    /// one request rather than as two calls.
    /// </summary>
    public bool CheckInWithProperties(string userGuid, string documentID, string storeID, byte[] data, string comment, string versionNumber, bool overwrite, string fileName, SSignature[] signatures, SLifeCycleState nextLifeCycleState, SDocumentPropertyUpdate[] docProperties, string currentCulture, string currentUICulture) {
        CheckInWithPropertiesRequest inValue = new CheckInWithPropertiesRequest();
        inValue.userGuid = userGuid;
        inValue.documentID = documentID;
        inValue.storeID = storeID;
        inValue.data = data;
        inValue.comment = comment;
        inValue.versionNumber = versionNumber;
        inValue.overwrite = overwrite;
        inValue.fileName = fileName;
        inValue.signatures = signatures;
        inValue.nextLifeCycleState = nextLifeCycleState;
        inValue.docProperties = docProperties;
        inValue.currentCulture = currentCulture;
        inValue.currentUICulture = currentUICulture;
        return ((KXWebService40Soap)(this)).CheckInWithProperties(inValue).CheckInWithPropertiesResult;
    }
    
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<CheckInWithPropertiesResponse> KXWebService40Soap.CheckInWithPropertiesAsync(CheckInWithPropertiesRequest request) {
        return base.Channel.CheckInWithPropertiesAsync(request);
    }
    
    /// <summary>
    /// The asynchronous form of the check-in with properties, returning the full response task.
    /// </summary>
    public System.Threading.Tasks.Task<CheckInWithPropertiesResponse> CheckInWithPropertiesAsync(string userGuid, string documentID, string storeID, byte[] data, string comment, string versionNumber, bool overwrite, string fileName, SSignature[] signatures, SLifeCycleState nextLifeCycleState, SDocumentPropertyUpdate[] docProperties, string currentCulture, string currentUICulture) {
        CheckInWithPropertiesRequest inValue = new CheckInWithPropertiesRequest();
        inValue.userGuid = userGuid;
        inValue.documentID = documentID;
        inValue.storeID = storeID;
        inValue.data = data;
        inValue.comment = comment;
        inValue.versionNumber = versionNumber;
        inValue.overwrite = overwrite;
        inValue.fileName = fileName;
        inValue.signatures = signatures;
        inValue.nextLifeCycleState = nextLifeCycleState;
        inValue.docProperties = docProperties;
        inValue.currentCulture = currentCulture;
        inValue.currentUICulture = currentUICulture;
        return ((KXWebService40Soap)(this)).CheckInWithPropertiesAsync(inValue);
    }
    
    /// <summary>
    /// Explicit interface member forwarding a CheckInWithTransactionRequest to the channel.
    /// </summary>
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    CheckInWithTransactionResponse KXWebService40Soap.CheckInWithTransaction(CheckInWithTransactionRequest request) {
        return base.Channel.CheckInWithTransaction(request);
    }
    
    /// <summary>
    /// Carries a transactionID in place of a data byte array, so no file content is part of this
    /// message. The method returns only the bool result.
    /// </summary>
    public bool CheckInWithTransaction(string userGuid, string documentID, string storeID, string transactionID, string comment, string versionNumber, bool overwrite, string fileName, SSignature[] signatures, SLifeCycleState nextLifeCycleState, string currentCulture, string currentUICulture) {
        CheckInWithTransactionRequest inValue = new CheckInWithTransactionRequest();
        inValue.userGuid = userGuid;
        inValue.documentID = documentID;
        inValue.storeID = storeID;
        inValue.transactionID = transactionID;
        inValue.comment = comment;
        inValue.versionNumber = versionNumber;
        inValue.overwrite = overwrite;
        inValue.fileName = fileName;
        inValue.signatures = signatures;
        inValue.nextLifeCycleState = nextLifeCycleState;
        inValue.currentCulture = currentCulture;
        inValue.currentUICulture = currentUICulture;
        return ((KXWebService40Soap)(this)).CheckInWithTransaction(inValue).CheckInWithTransactionResult;
    }
    
    [EditorBrowsableAttribute(EditorBrowsableState.Advanced)]
    System.Threading.Tasks.Task<CheckInWithTransactionResponse> KXWebService40Soap.CheckInWithTransactionAsync(CheckInWithTransactionRequest request) {
        // Asynchronous explicit member for the transactional check-in. It takes a prebuilt request
        // and returns the channel's task of the full response.
        return base.Channel.CheckInWithTransactionAsync(request);
    }
}
