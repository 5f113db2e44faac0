/*
 * Exposes remote document-management operations as methods on a WCF client. These cover life
 * cycles, protection domains, processes and tasks, documents, mail, subscriptions, folder paths,
 * client settings and licensing, and each forwards to base.Channel, the proxy that ClientBase
 * builds for the contract. Operations whose contract takes flat arguments pass straight through.
 * Operations described by request and response message types go through two layers: a public
 * method copies its arguments into a new request object and casts this to the contract interface
 * to reach the explicit implementation, which hands the request to the channel; the public method
 * then unwraps the result field and any out values. Async forms return the channel's Task
 * unawaited, and the wrapped ones yield the whole response object rather than the unwrapped
 * result. No state is kept here beyond what ClientBase owns, so these methods need no call order
 * among themselves.
 */
namespace JalraRex.Kendox4 {

    public partial class KXWebService40SoapClient : System.ServiceModel.ClientBase<KXWebService40Soap>, KXWebService40Soap {
        /// <remarks/>
        public SLifeCycle GetLifeCycle(string userGuid, string documentID, string storeID, string currentCulture, string currentUICulture) {
            // The contract takes the five strings directly, so nothing is wrapped. The life cycle
            // comes back exactly as the channel returns it, with no null check, and a service
            // fault surfaces as an exception from the channel call.
            return base.Channel.GetLifeCycle(userGuid, documentID, storeID, currentCulture, currentUICulture);
        }

        /// <remarks/>
        public System.Threading.Tasks.Task<SLifeCycle> GetLifeCycleAsync(string userGuid, string documentID, string storeID, string currentCulture, string currentUICulture) {
            // The task is handed back without awaiting, so the caller observes completion and any
            // fault when it awaits the result.
            return base.Channel.GetLifeCycleAsync(userGuid, documentID, storeID, currentCulture, currentUICulture);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetSuccessorLifeCycleStatesResponse KXWebService40Soap.GetSuccessorLifeCycleStates(GetSuccessorLifeCycleStatesRequest request) {
            // This is an explicit interface implementation, so it can only be reached through a
            // KXWebService40Soap reference. The flat-argument overload below reaches it through
            // such a cast, and it passes the request on to the channel unchanged.
            return base.Channel.GetSuccessorLifeCycleStates(request);
        }

        /// <remarks/>
        public SLifeCycleState[] GetSuccessorLifeCycleStates(string userGuid, string documentID, string storeID, string currentCulture, string currentUICulture) {
            // Each argument is copied into the same-named request field with no validation, so a
            // null documentID or storeID is sent to the service as it stands.
            JalraRex.Kendox4.GetSuccessorLifeCycleStatesRequest inValue = new JalraRex.Kendox4.GetSuccessorLifeCycleStatesRequest();
            inValue.userGuid = userGuid;
            inValue.documentID = documentID;
            inValue.storeID = storeID;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            // The cast to the interface is required here. Without it the call would bind to a
            // public overload of the same name that takes five strings, and a single request
            // argument would not compile against that.
            JalraRex.Kendox4.GetSuccessorLifeCycleStatesResponse retVal = ((JalraRex.Kendox4.KXWebService40Soap)(this)).GetSuccessorLifeCycleStates(inValue);
            // Only the result field is passed back; any other member of the response object is
            // dropped at this point.
            return retVal.GetSuccessorLifeCycleStatesResult;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<JalraRex.Kendox4.GetSuccessorLifeCycleStatesResponse> KXWebService40Soap.GetSuccessorLifeCycleStatesAsync(GetSuccessorLifeCycleStatesRequest request) {
            // The explicit async counterpart forwards the prepared request and returns the
            // channel's task as is.
            return base.Channel.GetSuccessorLifeCycleStatesAsync(request);
        }

        /// <remarks/>
        public System.Threading.Tasks.Task<GetSuccessorLifeCycleStatesResponse> GetSuccessorLifeCycleStatesAsync(string userGuid, string documentID, string storeID, string currentCulture, string currentUICulture) {
            // The request is filled the same way as in the synchronous overload, so both forms
            // send identical messages for identical arguments.
            JalraRex.Kendox4.GetSuccessorLifeCycleStatesRequest inValue = new JalraRex.Kendox4.GetSuccessorLifeCycleStatesRequest();
            inValue.userGuid = userGuid;
            inValue.documentID = documentID;
            inValue.storeID = storeID;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            // Unlike the synchronous form, this returns the whole response, so after awaiting, the
            // caller must read GetSuccessorLifeCycleStatesResult itself.
            return ((JalraRex.Kendox4.KXWebService40Soap)(this)).GetSuccessorLifeCycleStatesAsync(inValue);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAllProtectionDomainsResponse KXWebService40Soap.GetAllProtectionDomains(GetAllProtectionDomainsRequest request) {
            // Reached only through the interface cast in the overload below; the request goes to
            // the channel untouched.
            return base.Channel.GetAllProtectionDomains(request);
        }

        /// <remarks/>
        public SProtectionDomain[] GetAllProtectionDomains(string userGuid, bool forImport, string currentCulture, string currentUICulture) {
            // Because forImport is a bool, it always carries a value (false when the caller means
            // no import context); only the string fields can be null.
            JalraRex.Kendox4.GetAllProtectionDomainsRequest inValue = new JalraRex.Kendox4.GetAllProtectionDomainsRequest();
            inValue.userGuid = userGuid;
            inValue.forImport = forImport;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            // The explicit implementation is invoked through the interface cast because the public
            // overload of the same name takes flat arguments instead of a request object.
            JalraRex.Kendox4.GetAllProtectionDomainsResponse retVal = ((JalraRex.Kendox4.KXWebService40Soap)(this)).GetAllProtectionDomains(inValue);
            // The array of protection domains is taken from the response's result field, and
            // nothing else from the response reaches the caller.
            return retVal.GetAllProtectionDomainsResult;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<JalraRex.Kendox4.GetAllProtectionDomainsResponse> KXWebService40Soap.GetAllProtectionDomainsAsync(GetAllProtectionDomainsRequest request) {
            // Returns the channel's task for the wrapped request without awaiting it.
            return base.Channel.GetAllProtectionDomainsAsync(request);
        }

        /// <remarks/>
        public System.Threading.Tasks.Task<GetAllProtectionDomainsResponse> GetAllProtectionDomainsAsync(string userGuid, bool forImport, string currentCulture, string currentUICulture) {
            // This builds the same request as the synchronous overload; only the way the reply is
            // returned differs.
            JalraRex.Kendox4.GetAllProtectionDomainsRequest inValue = new JalraRex.Kendox4.GetAllProtectionDomainsRequest();
            inValue.userGuid = userGuid;
            inValue.forImport = forImport;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            // The caller gets the full response task and must read GetAllProtectionDomainsResult
            // from it after awaiting.
            return ((JalraRex.Kendox4.KXWebService40Soap)(this)).GetAllProtectionDomainsAsync(inValue);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAllProtectionDomainsWithRightsResponse KXWebService40Soap.GetAllProtectionDomainsWithRights(GetAllProtectionDomainsWithRightsRequest request) {
            // The channel receives the request object exactly as the public overload built it.
            return base.Channel.GetAllProtectionDomainsWithRights(request);
        }

        /// <remarks/>
        public SProtectionDomain[] GetAllProtectionDomainsWithRights(string userGuid, string schemaLanguage, string[] accessOperationIDs) {
            // Unlike the culture pair used by other calls, this request carries a single
            // schemaLanguage alongside the user and the access-operation list.
            JalraRex.Kendox4.GetAllProtectionDomainsWithRightsRequest inValue = new JalraRex.Kendox4.GetAllProtectionDomainsWithRightsRequest();
            inValue.userGuid = userGuid;
            inValue.schemaLanguage = schemaLanguage;
            // The array reference itself is stored, so if the caller changes the array after this
            // line and before the channel call on the next lines, the changed contents are what
            // gets sent.
            inValue.accessOperationIDs = accessOperationIDs;
            JalraRex.Kendox4.GetAllProtectionDomainsWithRightsResponse retVal = ((JalraRex.Kendox4.KXWebService40Soap)(this)).GetAllProtectionDomainsWithRights(inValue);
            // The protection domains are returned from the result field alone.
            return retVal.GetAllProtectionDomainsWithRightsResult;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<JalraRex.Kendox4.GetAllProtectionDomainsWithRightsResponse> KXWebService40Soap.GetAllProtectionDomainsWithRightsAsync(GetAllProtectionDomainsWithRightsRequest request) {
            // Forwards the request and hands back the unawaited task.
            return base.Channel.GetAllProtectionDomainsWithRightsAsync(request);
        }

        /// <remarks/>
        public System.Threading.Tasks.Task<GetAllProtectionDomainsWithRightsResponse> GetAllProtectionDomainsWithRightsAsync(string userGuid, string schemaLanguage, string[] accessOperationIDs) {
            // This fills the request exactly as the synchronous overload does, including storing
            // the caller's accessOperationIDs array reference rather than a copy.
            JalraRex.Kendox4.GetAllProtectionDomainsWithRightsRequest inValue = new JalraRex.Kendox4.GetAllProtectionDomainsWithRightsRequest();
            inValue.userGuid = userGuid;
            inValue.schemaLanguage = schemaLanguage;
            inValue.accessOperationIDs = accessOperationIDs;
            // The returned task yields the whole response, so
            // GetAllProtectionDomainsWithRightsResult must be read by the caller.
            return ((JalraRex.Kendox4.KXWebService40Soap)(this)).GetAllProtectionDomainsWithRightsAsync(inValue);
        }

        /// <remarks/>
        public string GetNextVersionNumber(string userGuid, string documentID, string storeID) {
            // The version number is returned as a string in whatever form the service sends. No
            // parsing or formatting happens here, so callers that need a numeric value must
            // convert it themselves.
            return base.Channel.GetNextVersionNumber(userGuid, documentID, storeID);
        }

        /// <remarks/>
        public System.Threading.Tasks.Task<string> GetNextVersionNumberAsync(string userGuid, string documentID, string storeID) {
            // Returns the channel task unawaited; the string result is only available after the
            // caller awaits it.
            return base.Channel.GetNextVersionNumberAsync(userGuid, documentID, storeID);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetOverlayDocumentResponse KXWebService40Soap.GetOverlayDocument(GetOverlayDocumentRequest request) {
            // Reached through the interface cast in the public overload that has an out parameter;
            // the channel gets the request unchanged.
            return base.Channel.GetOverlayDocument(request);
        }

        /// <remarks/>
        public byte[] GetOverlayDocument(string userGuid, string documentID, string storeID, out OverlayDocument overlayInfo) {
            // Only the user, document and store identifiers go into the request; no culture values
            // are sent for this operation.
            JalraRex.Kendox4.GetOverlayDocumentRequest inValue = new JalraRex.Kendox4.GetOverlayDocumentRequest();
            inValue.userGuid = userGuid;
            inValue.documentID = documentID;
            inValue.storeID = storeID;
            // After this call both outputs of the operation sit in retVal: the document bytes in
            // the result field and the overlay description in overlayInfo.
            JalraRex.Kendox4.GetOverlayDocumentResponse retVal = ((JalraRex.Kendox4.KXWebService40Soap)(this)).GetOverlayDocument(inValue);
            // The out parameter is assigned only after the channel call returns. If that call
            // throws, the method exits by exception and the caller never reads overlayInfo.
            overlayInfo = retVal.overlayInfo;
            // The returned byte array is the service's result field as is, so an absent document
            // could reach the caller as null or empty depending on what the service sends.
            return retVal.GetOverlayDocumentResult;
        }

        /// <remarks/>
        public System.Threading.Tasks.Task<GetOverlayDocumentResponse> GetOverlayDocumentAsync(GetOverlayDocumentRequest request) {
            // This async form takes the request object itself, so the caller fills userGuid,
            // documentID and storeID and, after awaiting, reads both the bytes and overlayInfo
            // from the response.
            return base.Channel.GetOverlayDocumentAsync(request);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetOverlayDocumentConvertedResponse KXWebService40Soap.GetOverlayDocumentConverted(GetOverlayDocumentConvertedRequest request) {
            // The request is forwarded unchanged; the public overload below reaches this through
            // the interface cast.
            return base.Channel.GetOverlayDocumentConverted(request);
        }

        /// <remarks/>
        public byte[] GetOverlayDocumentConverted(string userGuid, string documentID, string storeID, string profileName, out OverlayDocument overlayInfo) {
            // This differs from GetOverlayDocument's request only by profileName, which is passed
            // through without any check.
            JalraRex.Kendox4.GetOverlayDocumentConvertedRequest inValue = new JalraRex.Kendox4.GetOverlayDocumentConvertedRequest();
            inValue.userGuid = userGuid;
            inValue.documentID = documentID;
            inValue.storeID = storeID;
            inValue.profileName = profileName;
            // The reply carries the converted bytes in the result field and the overlay
            // description in overlayInfo, and both are unpacked below.
            JalraRex.Kendox4.GetOverlayDocumentConvertedResponse retVal = ((JalraRex.Kendox4.KXWebService40Soap)(this)).GetOverlayDocumentConverted(inValue);
            // The out value is set before the return, so on a successful call the caller always
            // has whatever overlayInfo the response held, even if that is null.
            overlayInfo = retVal.overlayInfo;
            // The bytes from the result field become the return value.
            return retVal.GetOverlayDocumentConvertedResult;
        }

        /// <remarks/>
        public System.Threading.Tasks.Task<GetOverlayDocumentConvertedResponse> GetOverlayDocumentConvertedAsync(GetOverlayDocumentConvertedRequest request) {
            // As with the unconverted overlay call, this async form works on request and response
            // objects directly, so the caller handles profileName and both outputs.
            return base.Channel.GetOverlayDocumentConvertedAsync(request);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAllProcessTemplatesResponse KXWebService40Soap.GetAllProcessTemplates(GetAllProcessTemplatesRequest request) {
            // The channel gets the template request exactly as built by the public overload.
            return base.Channel.GetAllProcessTemplates(request);
        }

        /// <remarks/>
        public SProcessTemplateExt[] GetAllProcessTemplates(string userGuid, bool forCreation, bool includeExpired, string formatCulture, string schemaCulture, string uiCulture) {
            // The two flags and three culture strings are copied one to one. forCreation and
            // includeExpired always carry a value, since they are bools, while any culture string
            // may be null.
            JalraRex.Kendox4.GetAllProcessTemplatesRequest inValue = new JalraRex.Kendox4.GetAllProcessTemplatesRequest();
            inValue.userGuid = userGuid;
            inValue.forCreation = forCreation;
            inValue.includeExpired = includeExpired;
            inValue.formatCulture = formatCulture;
            inValue.schemaCulture = schemaCulture;
            inValue.uiCulture = uiCulture;
            // The interface cast selects the explicit implementation, because the public method of
            // the same name has a six-argument signature.
            JalraRex.Kendox4.GetAllProcessTemplatesResponse retVal = ((JalraRex.Kendox4.KXWebService40Soap)(this)).GetAllProcessTemplates(inValue);
            // Only the array of extended process templates is handed back.
            return retVal.GetAllProcessTemplatesResult;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<JalraRex.Kendox4.GetAllProcessTemplatesResponse> KXWebService40Soap.GetAllProcessTemplatesAsync(GetAllProcessTemplatesRequest request) {
            // Returns the channel task for the template request without awaiting.
            return base.Channel.GetAllProcessTemplatesAsync(request);
        }

        /// <remarks/>
        public System.Threading.Tasks.Task<GetAllProcessTemplatesResponse> GetAllProcessTemplatesAsync(string userGuid, bool forCreation, bool includeExpired, string formatCulture, string schemaCulture, string uiCulture) {
            // The request is filled the same way as in the synchronous overload, so both produce
            // the same message.
            JalraRex.Kendox4.GetAllProcessTemplatesRequest inValue = new JalraRex.Kendox4.GetAllProcessTemplatesRequest();
            inValue.userGuid = userGuid;
            inValue.forCreation = forCreation;
            inValue.includeExpired = includeExpired;
            inValue.formatCulture = formatCulture;
            inValue.schemaCulture = schemaCulture;
            inValue.uiCulture = uiCulture;
            // The caller awaits the whole response and must take GetAllProcessTemplatesResult from
            // it.
            return ((JalraRex.Kendox4.KXWebService40Soap)(this)).GetAllProcessTemplatesAsync(inValue);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateProcessResponse KXWebService40Soap.CreateProcess(CreateProcessRequest request) {
            // Forwards the process-creation request unchanged to the channel.
            return base.Channel.CreateProcess(request);
        }

        /// <remarks/>
        public string CreateProcess(string userGuid, string currentCulture, string currentUICulture, SProcessTemplateExt processTemplate, string name, int daysDue, SComment[] comments, PriorityEnum priority, string[] userIDsForFirstTask, bool editingByAll, SDocumentProperty[] properties, string protectionDomainID) {
            // All twelve arguments are copied into the request. Reference-typed ones such as
            // processTemplate, comments, userIDsForFirstTask and properties are stored as
            // references, so the caller's objects are what gets serialized.
            JalraRex.Kendox4.CreateProcessRequest inValue = new JalraRex.Kendox4.CreateProcessRequest();
            inValue.userGuid = userGuid;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            inValue.processTemplate = processTemplate;
            inValue.name = name;
            // daysDue is copied with no range check, so zero or negative values reach the service
            // as given.
            inValue.daysDue = daysDue;
            inValue.comments = comments;
            inValue.priority = priority;
            // userIDsForFirstTask and editingByAll are what distinguish this request from
            // CreateProcessWithoutTasks, which sends neither.
            inValue.userIDsForFirstTask = userIDsForFirstTask;
            inValue.editingByAll = editingByAll;
            inValue.properties = properties;
            inValue.protectionDomainID = protectionDomainID;
            // The explicit implementation is reached through the interface cast, which separates
            // it from this twelve-argument public overload.
            JalraRex.Kendox4.CreateProcessResponse retVal = ((JalraRex.Kendox4.KXWebService40Soap)(this)).CreateProcess(inValue);
            // The new process is identified by the string in CreateProcessResult, and that string
            // is returned without interpretation.
            return retVal.CreateProcessResult;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<JalraRex.Kendox4.CreateProcessResponse> KXWebService40Soap.CreateProcessAsync(CreateProcessRequest request) {
            // Returns the unawaited channel task for process creation.
            return base.Channel.CreateProcessAsync(request);
        }

        /// <remarks/>
        public System.Threading.Tasks.Task<CreateProcessResponse> CreateProcessAsync(string userGuid, string currentCulture, string currentUICulture, SProcessTemplateExt processTemplate, string name, int daysDue, SComment[] comments, PriorityEnum priority, string[] userIDsForFirstTask, bool editingByAll, SDocumentProperty[] properties, string protectionDomainID) {
            // This builds the same request as the synchronous overload, field for field.
            JalraRex.Kendox4.CreateProcessRequest inValue = new JalraRex.Kendox4.CreateProcessRequest();
            inValue.userGuid = userGuid;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            inValue.processTemplate = processTemplate;
            inValue.name = name;
            inValue.daysDue = daysDue;
            inValue.comments = comments;
            inValue.priority = priority;
            inValue.userIDsForFirstTask = userIDsForFirstTask;
            inValue.editingByAll = editingByAll;
            inValue.properties = properties;
            inValue.protectionDomainID = protectionDomainID;
            // The awaited response holds CreateProcessResult, which the caller must extract
            // itself.
            return ((JalraRex.Kendox4.KXWebService40Soap)(this)).CreateProcessAsync(inValue);
        }

        /// <remarks/>
        public string CreatePropertyCategory(string userGuid, string currentCulture, string currentUICulture, SPropertyCategory propertyCategory) {
            // The property category is passed directly because this contract operation takes flat
            // arguments; the returned string comes straight from the service.
            return base.Channel.CreatePropertyCategory(userGuid, currentCulture, currentUICulture, propertyCategory);
        }

        /// <remarks/>
        public System.Threading.Tasks.Task<string> CreatePropertyCategoryAsync(string userGuid, string currentCulture, string currentUICulture, SPropertyCategory propertyCategory) {
            // Hands back the channel task; the created category's string result is available only
            // after awaiting.
            return base.Channel.CreatePropertyCategoryAsync(userGuid, currentCulture, currentUICulture, propertyCategory);
        }

        /// <remarks/>
        public void StartProcessTasks(string userGuid, string processID, string[] userIDsForFirstTask, bool editingByAll) {
            // Nothing is returned, so success is signalled only by the absence of an exception.
            // The processID would typically come from a process created without tasks.
            base.Channel.StartProcessTasks(userGuid, processID, userIDsForFirstTask, editingByAll);
        }

        /// <remarks/>
        public System.Threading.Tasks.Task StartProcessTasksAsync(string userGuid, string processID, string[] userIDsForFirstTask, bool editingByAll) {
            // The returned Task carries no value; awaiting it surfaces any service fault.
            return base.Channel.StartProcessTasksAsync(userGuid, processID, userIDsForFirstTask, editingByAll);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateProcessWithoutTasksResponse KXWebService40Soap.CreateProcessWithoutTasks(CreateProcessWithoutTasksRequest request) {
            // Forwards the request for creating a process without tasks to the channel unchanged.
            return base.Channel.CreateProcessWithoutTasks(request);
        }

        /// <remarks/>
        public string CreateProcessWithoutTasks(string userGuid, string currentCulture, string currentUICulture, SProcessTemplateExt processTemplate, string name, int daysDue, SComment[] comments, PriorityEnum priority, SDocumentProperty[] properties, string protectionDomainID) {
            // The fields match CreateProcess minus userIDsForFirstTask and editingByAll. Tasks can
            // be started later by passing those same two values to StartProcessTasks with the
            // returned process ID.
            JalraRex.Kendox4.CreateProcessWithoutTasksRequest inValue = new JalraRex.Kendox4.CreateProcessWithoutTasksRequest();
            inValue.userGuid = userGuid;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            inValue.processTemplate = processTemplate;
            inValue.name = name;
            inValue.daysDue = daysDue;
            inValue.comments = comments;
            inValue.priority = priority;
            inValue.properties = properties;
            inValue.protectionDomainID = protectionDomainID;
            // The interface cast is needed because the public overload shares this name but takes
            // ten flat arguments.
            JalraRex.Kendox4.CreateProcessWithoutTasksResponse retVal = ((JalraRex.Kendox4.KXWebService40Soap)(this)).CreateProcessWithoutTasks(inValue);
            // Returns the string from CreateProcessWithoutTasksResult, which StartProcessTasks can
            // later take as its processID.
            return retVal.CreateProcessWithoutTasksResult;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<JalraRex.Kendox4.CreateProcessWithoutTasksResponse> KXWebService40Soap.CreateProcessWithoutTasksAsync(CreateProcessWithoutTasksRequest request) {
            // Returns the channel task without awaiting.
            return base.Channel.CreateProcessWithoutTasksAsync(request);
        }

        /// <remarks/>
        public System.Threading.Tasks.Task<CreateProcessWithoutTasksResponse> CreateProcessWithoutTasksAsync(string userGuid, string currentCulture, string currentUICulture, SProcessTemplateExt processTemplate, string name, int daysDue, SComment[] comments, PriorityEnum priority, SDocumentProperty[] properties, string protectionDomainID) {
            // This fills the request identically to the synchronous overload.
            JalraRex.Kendox4.CreateProcessWithoutTasksRequest inValue = new JalraRex.Kendox4.CreateProcessWithoutTasksRequest();
            inValue.userGuid = userGuid;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            inValue.processTemplate = processTemplate;
            inValue.name = name;
            inValue.daysDue = daysDue;
            inValue.comments = comments;
            inValue.priority = priority;
            inValue.properties = properties;
            inValue.protectionDomainID = protectionDomainID;
            // The full response is returned, so CreateProcessWithoutTasksResult has to be read by
            // the caller after awaiting.
            return ((JalraRex.Kendox4.KXWebService40Soap)(this)).CreateProcessWithoutTasksAsync(inValue);
        }

        /// <remarks/>
        public void AssumeAssignedTask(string userGuid, string processID) {
            // Sends only the user and process identifiers; the void return means a failure shows
            // up only as an exception.
            base.Channel.AssumeAssignedTask(userGuid, processID);
        }

        /// <remarks/>
        public System.Threading.Tasks.Task AssumeAssignedTaskAsync(string userGuid, string processID) {
            // The task completes when the service call does and carries no result.
            return base.Channel.AssumeAssignedTaskAsync(userGuid, processID);
        }

        /// <remarks/>
        public void TakeActiveAction(string userGuid, string processID, bool resumeAll, string[] userIDs) {
            // resumeAll and userIDs are passed through together without any check here, so
            // whatever the service requires of their combination is enforced only on the service
            // side.
            base.Channel.TakeActiveAction(userGuid, processID, resumeAll, userIDs);
        }

        /// <remarks/>
        public System.Threading.Tasks.Task TakeActiveActionAsync(string userGuid, string processID, bool resumeAll, string[] userIDs) {
            // Returns the channel task for the active action unawaited.
            return base.Channel.TakeActiveActionAsync(userGuid, processID, resumeAll, userIDs);
        }

        /// <remarks/>
        public SProcess GetProcess(string userGuid, string processID, string formatCulture, string schemaCulture) {
            // The process is returned exactly as the channel delivers it; the two culture strings
            // are only forwarded.
            return base.Channel.GetProcess(userGuid, processID, formatCulture, schemaCulture);
        }

        /// <remarks/>
        public System.Threading.Tasks.Task<SProcess> GetProcessAsync(string userGuid, string processID, string formatCulture, string schemaCulture) {
            // The caller receives the process object only after awaiting the task.
            return base.Channel.GetProcessAsync(userGuid, processID, formatCulture, schemaCulture);
        }

        /// <remarks/>
        public bool CompleteCurrentTask(string userGuid, string processID, string taskComment, string processComment) {
            // The bool result comes directly from the service, and this method adds no meaning to
            // it.
            return base.Channel.CompleteCurrentTask(userGuid, processID, taskComment, processComment);
        }

        /// <remarks/>
        public System.Threading.Tasks.Task<bool> CompleteCurrentTaskAsync(string userGuid, string processID, string taskComment, string processComment) {
            // Returns the channel task whose bool result the caller reads after awaiting.
            return base.Channel.CompleteCurrentTaskAsync(userGuid, processID, taskComment, processComment);
        }

        /// <remarks/>
        public void CompleteProcess(string userGuid, string processID, string comment) {
            // Forwards the process ID and comment; completion is confirmed only by the call
            // returning without an exception.
            base.Channel.CompleteProcess(userGuid, processID, comment);
        }

        /// <remarks/>
        public System.Threading.Tasks.Task CompleteProcessAsync(string userGuid, string processID, string comment) {
            // The unawaited task carries no value; faults surface on await.
            return base.Channel.CompleteProcessAsync(userGuid, processID, comment);
        }

        /// <remarks/>
        public void CompleteOngoingProcess(string userGuid, string processID, string comment) {
            // Uses the same flat arguments as CompleteProcess but calls a separate service
            // operation, so the two are not interchangeable here.
            base.Channel.CompleteOngoingProcess(userGuid, processID, comment);
        }

        /// <remarks/>
        public System.Threading.Tasks.Task CompleteOngoingProcessAsync(string userGuid, string processID, string comment) {
            // Returns the channel task for the ongoing-process completion without awaiting.
            return base.Channel.CompleteOngoingProcessAsync(userGuid, processID, comment);
        }

        /// <remarks/>
        public void AssignTask(string userGuid, string processID, string dueDate, string[] userAndGroupIDs, string description, bool editionByAll, bool removeCurrentUsers, bool assignedUsersOnly, string formatCulture) {
            // dueDate travels as a string next to formatCulture, and no date parsing happens on
            // this side. The three bool switches and the user-and-group ID array are sent exactly
            // as given.
            base.Channel.AssignTask(userGuid, processID, dueDate, userAndGroupIDs, description, editionByAll, removeCurrentUsers, assignedUsersOnly, formatCulture);
        }

        /// <remarks/>
        public System.Threading.Tasks.Task AssignTaskAsync(string userGuid, string processID, string dueDate, string[] userAndGroupIDs, string description, bool editionByAll, bool removeCurrentUsers, bool assignedUsersOnly, string formatCulture) {
            // Passes the same nine arguments as the synchronous form and returns the channel task
            // unawaited.
            return base.Channel.AssignTaskAsync(userGuid, processID, dueDate, userAndGroupIDs, description, editionByAll, removeCurrentUsers, assignedUsersOnly, formatCulture);
        }

        /// <remarks/>
        public bool AddDocumentsToProcess(string userGuid, string formatCulture, string schemaCulture, string[] documentIDs, string processID) {
            // The document ID array is forwarded as the caller's reference, and the service's bool
            // result is returned untouched.
            return base.Channel.AddDocumentsToProcess(userGuid, formatCulture, schemaCulture, documentIDs, processID);
        }

        /// <remarks/>
        public System.Threading.Tasks.Task<bool> AddDocumentsToProcessAsync(string userGuid, string formatCulture, string schemaCulture, string[] documentIDs, string processID) {
            // The bool result becomes available only once the returned task is awaited.
            return base.Channel.AddDocumentsToProcessAsync(userGuid, formatCulture, schemaCulture, documentIDs, processID);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetDocumentsFromProcessResponse KXWebService40Soap.GetDocumentsFromProcess(GetDocumentsFromProcessRequest request) {
            // Reached through the interface cast in the overload with an out parameter; the
            // request goes to the channel unchanged.
            return base.Channel.GetDocumentsFromProcess(request);
        }

        /// <remarks/>
        public SDocument[] GetDocumentsFromProcess(string userGuid, string formatCulture, string schemaCulture, string processID, out SSearchFolderColumnsConfig searchFolderConfig) {
            // Only the user, the two cultures and the process ID are sent; the documents and the
            // column configuration both come back in the response.
            JalraRex.Kendox4.GetDocumentsFromProcessRequest inValue = new JalraRex.Kendox4.GetDocumentsFromProcessRequest();
            inValue.userGuid = userGuid;
            inValue.formatCulture = formatCulture;
            inValue.schemaCulture = schemaCulture;
            inValue.processID = processID;
            // After this call the response holds two outputs: the document array in the result
            // field and the column configuration in searchFolderConfig.
            JalraRex.Kendox4.GetDocumentsFromProcessResponse retVal = ((JalraRex.Kendox4.KXWebService40Soap)(this)).GetDocumentsFromProcess(inValue);
            // The out parameter is assigned before the return, so on a successful call the caller
            // always receives whatever configuration the response carried.
            searchFolderConfig = retVal.searchFolderConfig;
            // The documents attached to the process are returned from the result field.
            return retVal.GetDocumentsFromProcessResult;
        }

        /// <remarks/>
        public System.Threading.Tasks.Task<GetDocumentsFromProcessResponse> GetDocumentsFromProcessAsync(GetDocumentsFromProcessRequest request) {
            // This async form takes the request object directly, so the caller fills processID and
            // the cultures and reads both the documents and searchFolderConfig from the awaited
            // response.
            return base.Channel.GetDocumentsFromProcessAsync(request);
        }

        /// <remarks/>
        public bool RemoveDocumentFromProcess(string userGuid, string currentCulture, string currentUICulture, string documentID, string processID) {
            // Removes a single document per call, in contrast to AddDocumentsToProcess, which
            // takes an array; the bool comes straight from the service.
            return base.Channel.RemoveDocumentFromProcess(userGuid, currentCulture, currentUICulture, documentID, processID);
        }

        /// <remarks/>
        public System.Threading.Tasks.Task<bool> RemoveDocumentFromProcessAsync(string userGuid, string currentCulture, string currentUICulture, string documentID, string processID) {
            // Returns the channel task, whose bool result is read after awaiting.
            return base.Channel.RemoveDocumentFromProcessAsync(userGuid, currentCulture, currentUICulture, documentID, processID);
        }

        /// <remarks/>
        public bool MoveDocument(string userGuid, string currentCulture, string currentUICulture, string sourcePath, string targetPath) {
            // Source and target are given as paths rather than IDs and are sent unchanged; the
            // bool result is the service's own.
            return base.Channel.MoveDocument(userGuid, currentCulture, currentUICulture, sourcePath, targetPath);
        }

        /// <remarks/>
        public System.Threading.Tasks.Task<bool> MoveDocumentAsync(string userGuid, string currentCulture, string currentUICulture, string sourcePath, string targetPath) {
            // Returns the unawaited task for the move.
            return base.Channel.MoveDocumentAsync(userGuid, currentCulture, currentUICulture, sourcePath, targetPath);
        }

        /// <remarks/>
        public void SendDocumentsByEmail(string userGuid, string culture, string uiCulture, string[] documentIDs, bool includeAnnotations, bool includeSignatures, SMailItem mailItem) {
            // The two bool flags and the mail item are forwarded together with the document IDs.
            // Nothing is returned, so only an exception signals failure.
            base.Channel.SendDocumentsByEmail(userGuid, culture, uiCulture, documentIDs, includeAnnotations, includeSignatures, mailItem);
        }

        /// <remarks/>
        public System.Threading.Tasks.Task SendDocumentsByEmailAsync(string userGuid, string culture, string uiCulture, string[] documentIDs, bool includeAnnotations, bool includeSignatures, SMailItem mailItem) {
            // Returns the channel task for sending documents by email; it completes with no value.
            return base.Channel.SendDocumentsByEmailAsync(userGuid, culture, uiCulture, documentIDs, includeAnnotations, includeSignatures, mailItem);
        }

        /// <remarks/>
        public bool SendEmail(string userGuid, string culture, string uiCulture, SMailItem mailItem) {
            // Unlike SendDocumentsByEmail, this reports a bool from the service and attaches no
            // document IDs.
            return base.Channel.SendEmail(userGuid, culture, uiCulture, mailItem);
        }

        /// <remarks/>
        public System.Threading.Tasks.Task<bool> SendEmailAsync(string userGuid, string culture, string uiCulture, SMailItem mailItem) {
            // The bool result is available once the caller awaits the returned task.
            return base.Channel.SendEmailAsync(userGuid, culture, uiCulture, mailItem);
        }

        /// <remarks/>
        public void AddAccessLogEntry(string userGuid, string documentID, string storeID, string accessType) {
            // accessType is a free string passed to the service as given; no set of allowed values
            // is checked here.
            base.Channel.AddAccessLogEntry(userGuid, documentID, storeID, accessType);
        }

        /// <remarks/>
        public System.Threading.Tasks.Task AddAccessLogEntryAsync(string userGuid, string documentID, string storeID, string accessType) {
            // Returns the channel task for the log entry without awaiting.
            return base.Channel.AddAccessLogEntryAsync(userGuid, documentID, storeID, accessType);
        }

        /// <remarks/>
        public void AddSubscription(string userGuid, string documentID, string storeID, SSubscription subscription) {
            // The subscription object is sent with the document and store IDs; the void return
            // means success is only the absence of an exception.
            base.Channel.AddSubscription(userGuid, documentID, storeID, subscription);
        }

        /// <remarks/>
        public System.Threading.Tasks.Task AddSubscriptionAsync(string userGuid, string documentID, string storeID, SSubscription subscription) {
            // Returns the unawaited channel task for adding the subscription.
            return base.Channel.AddSubscriptionAsync(userGuid, documentID, storeID, subscription);
        }

        /// <remarks/>
        public void RemoveSubscription(string userGuid, string documentID, string storeID, string userID) {
            // Removal is keyed by userID rather than by a subscription object, so the caller must
            // know whose subscription to drop.
            base.Channel.RemoveSubscription(userGuid, documentID, storeID, userID);
        }

        /// <remarks/>
        public System.Threading.Tasks.Task RemoveSubscriptionAsync(string userGuid, string documentID, string storeID, string userID) {
            // Returns the channel task for the removal; it carries no value.
            return base.Channel.RemoveSubscriptionAsync(userGuid, documentID, storeID, userID);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateDocumentFromTemplateResponse KXWebService40Soap.CreateDocumentFromTemplate(CreateDocumentFromTemplateRequest request) {
            // Forwards the template request unchanged; the public overload reaches this through
            // the interface cast.
            return base.Channel.CreateDocumentFromTemplate(request);
        }

        /// <remarks/>
        public byte[] CreateDocumentFromTemplate(string userGuid, string currentCulture, string currentUICulture, bool isDossierFile, string documentID, string urlRiaClient, SDocument template, SDocument[] module, out SDocument docInformation) {
            // All eight inputs go into the request. The template and module documents are stored
            // as references, and isDossierFile always carries a value because it is a bool.
            JalraRex.Kendox4.CreateDocumentFromTemplateRequest inValue = new JalraRex.Kendox4.CreateDocumentFromTemplateRequest();
            inValue.userGuid = userGuid;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            inValue.isDossierFile = isDossierFile;
            inValue.documentID = documentID;
            inValue.urlRiaClient = urlRiaClient;
            inValue.template = template;
            inValue.module = module;
            // The reply holds the produced bytes in the result field and the document description
            // in docInformation, and both are unpacked below.
            JalraRex.Kendox4.CreateDocumentFromTemplateResponse retVal = ((JalraRex.Kendox4.KXWebService40Soap)(this)).CreateDocumentFromTemplate(inValue);
            // The out value is set before returning, so it is only observed when the channel call
            // succeeds.
            docInformation = retVal.docInformation;
            // The created document's bytes are returned from the result field.
            return retVal.CreateDocumentFromTemplateResult;
        }

        /// <remarks/>
        public System.Threading.Tasks.Task<CreateDocumentFromTemplateResponse> CreateDocumentFromTemplateAsync(CreateDocumentFromTemplateRequest request) {
            // This async form works on the request object directly, so the caller builds it and
            // reads both the bytes and docInformation from the awaited response.
            return base.Channel.CreateDocumentFromTemplateAsync(request);
        }

        /// <remarks/>
        public string GetLicensedApplicationIntegrationUser(string userGuid) {
            // Returns the service's string for this license lookup without interpreting it.
            return base.Channel.GetLicensedApplicationIntegrationUser(userGuid);
        }

        /// <remarks/>
        public System.Threading.Tasks.Task<string> GetLicensedApplicationIntegrationUserAsync(string userGuid) {
            // Returns the unawaited task; the string is read after awaiting.
            return base.Channel.GetLicensedApplicationIntegrationUserAsync(userGuid);
        }

        /// <remarks/>
        public string GetLicensedNamedUser(string userGuid) {
            // Forwards the user GUID alone and returns the service's string unchanged.
            return base.Channel.GetLicensedNamedUser(userGuid);
        }

        /// <remarks/>
        public System.Threading.Tasks.Task<string> GetLicensedNamedUserAsync(string userGuid) {
            // Returns the channel task for the named-user lookup.
            return base.Channel.GetLicensedNamedUserAsync(userGuid);
        }

        /// <remarks/>
        public string GetTemplateFolderPath(string userGuid, string currentCulture, string currentUICulture) {
            // The folder path comes back as a plain string; the two culture values are only
            // forwarded.
            return base.Channel.GetTemplateFolderPath(userGuid, currentCulture, currentUICulture);
        }

        /// <remarks/>
        public System.Threading.Tasks.Task<string> GetTemplateFolderPathAsync(string userGuid, string currentCulture, string currentUICulture) {
            // Returns the unawaited task for the template folder path.
            return base.Channel.GetTemplateFolderPathAsync(userGuid, currentCulture, currentUICulture);
        }

        /// <remarks/>
        public void SetTemplateFolderPath(string userGuid, string folderPath, string schemaLanguage) {
            // Stores a path through the service. Unlike the getter, it sends schemaLanguage
            // instead of the culture pair.
            base.Channel.SetTemplateFolderPath(userGuid, folderPath, schemaLanguage);
        }

        /// <remarks/>
        public System.Threading.Tasks.Task SetTemplateFolderPathAsync(string userGuid, string folderPath, string schemaLanguage) {
            // Returns the channel task for setting the template folder; it has no result.
            return base.Channel.SetTemplateFolderPathAsync(userGuid, folderPath, schemaLanguage);
        }

        /// <remarks/>
        public string GetModuleFolderPath(string userGuid, string currentCulture, string currentUICulture) {
            // This has the same shape as GetTemplateFolderPath but calls a separate operation for
            // the module folder.
            return base.Channel.GetModuleFolderPath(userGuid, currentCulture, currentUICulture);
        }

        /// <remarks/>
        public System.Threading.Tasks.Task<string> GetModuleFolderPathAsync(string userGuid, string currentCulture, string currentUICulture) {
            // Returns the unawaited task for the module folder path.
            return base.Channel.GetModuleFolderPathAsync(userGuid, currentCulture, currentUICulture);
        }

        /// <remarks/>
        public void SetModuleFolderPath(string userGuid, string folderPath, string schemaLanguage) {
            // Forwards the module folder path with schemaLanguage; only an exception signals
            // failure.
            base.Channel.SetModuleFolderPath(userGuid, folderPath, schemaLanguage);
        }

        /// <remarks/>
        public System.Threading.Tasks.Task SetModuleFolderPathAsync(string userGuid, string folderPath, string schemaLanguage) {
            // Returns the channel task for setting the module folder.
            return base.Channel.SetModuleFolderPathAsync(userGuid, folderPath, schemaLanguage);
        }

        /// <remarks/>
        public string GetLastSelectedFolderPath(string userGuid, string schemaLanguage) {
            // Unlike the template and module getters, this takes schemaLanguage rather than the
            // culture pair.
            return base.Channel.GetLastSelectedFolderPath(userGuid, schemaLanguage);
        }

        /// <remarks/>
        public System.Threading.Tasks.Task<string> GetLastSelectedFolderPathAsync(string userGuid, string schemaLanguage) {
            // Returns the unawaited task for the last selected folder path.
            return base.Channel.GetLastSelectedFolderPathAsync(userGuid, schemaLanguage);
        }

        /// <remarks/>
        public void SetLastSelectedFolderPath(string userGuid, string folderPath, string schemaLanguage) {
            // Forwards the new last-selected path; the value is sent as given, with no path checks
            // here.
            base.Channel.SetLastSelectedFolderPath(userGuid, folderPath, schemaLanguage);
        }

        /// <remarks/>
        public System.Threading.Tasks.Task SetLastSelectedFolderPathAsync(string userGuid, string folderPath, string schemaLanguage) {
            // Returns the channel task for setting the last selected folder.
            return base.Channel.SetLastSelectedFolderPathAsync(userGuid, folderPath, schemaLanguage);
        }

        /// <remarks/>
        public SClientSettings GetClientSettings(string userGuid) {
            // The settings object is returned just as the channel delivers it, keyed only by the
            // user GUID.
            return base.Channel.GetClientSettings(userGuid);
        }

        /// <remarks/>
        public System.Threading.Tasks.Task<SClientSettings> GetClientSettingsAsync(string userGuid) {
            // Returns the unawaited task for the client settings.
            return base.Channel.GetClientSettingsAsync(userGuid);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateProtectionDomainResponse KXWebService40Soap.CreateProtectionDomain(CreateProtectionDomainRequest request) {
            // Forwards the protection domain request to the channel unchanged.
            return base.Channel.CreateProtectionDomain(request);
        }

        /// <remarks/>
        public string CreateProtectionDomain(string userGuid, string protectionDomainName, SRole[] roles, string currentCulture, string currentUICulture) {
            // The role array is stored by reference, so the caller's SRole objects are what gets
            // serialized when the channel call runs.
            JalraRex.Kendox4.CreateProtectionDomainRequest inValue = new JalraRex.Kendox4.CreateProtectionDomainRequest();
            inValue.userGuid = userGuid;
            inValue.protectionDomainName = protectionDomainName;
            inValue.roles = roles;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            // The interface cast selects the explicit implementation rather than this
            // five-argument public overload.
            JalraRex.Kendox4.CreateProtectionDomainResponse retVal = ((JalraRex.Kendox4.KXWebService40Soap)(this)).CreateProtectionDomain(inValue);
            // Returns the string from CreateProtectionDomainResult without interpretation.
            return retVal.CreateProtectionDomainResult;
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<JalraRex.Kendox4.CreateProtectionDomainResponse> KXWebService40Soap.CreateProtectionDomainAsync(CreateProtectionDomainRequest request) {
            // Returns the unawaited channel task for creating the domain.
            return base.Channel.CreateProtectionDomainAsync(request);
        }

        /// <remarks/>
        public System.Threading.Tasks.Task<CreateProtectionDomainResponse> CreateProtectionDomainAsync(string userGuid, string protectionDomainName, SRole[] roles, string currentCulture, string currentUICulture) {
            // This fills the request exactly as the synchronous overload does.
            JalraRex.Kendox4.CreateProtectionDomainRequest inValue = new JalraRex.Kendox4.CreateProtectionDomainRequest();
            inValue.userGuid = userGuid;
            inValue.protectionDomainName = protectionDomainName;
            inValue.roles = roles;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            // The caller gets the whole response and must read CreateProtectionDomainResult after
            // awaiting.
            return ((JalraRex.Kendox4.KXWebService40Soap)(this)).CreateProtectionDomainAsync(inValue);
        }

        /// <remarks/>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EditProtectionDomainResponse KXWebService40Soap.EditProtectionDomain(EditProtectionDomainRequest request) {
            // The edit request is forwarded unchanged, and this method is reachable only through a
            // KXWebService40Soap reference.
            return base.Channel.EditProtectionDomain(request);
        }
    }
}
