/*
 * Forwards a series of remote service operations over the WCF channel that ClientBase owns. Each
 * operation follows one of two patterns. Unwrapped operations pass their arguments straight to
 * Channel and return whatever the channel returns. Wrapped operations use a request message type;
 * a public flattened overload builds the request from its parameters, calls the explicit interface
 * implementation by casting this, and returns the response's Result field plus any out values.
 * Async flattened overloads stop before unwrapping and return the task of the whole response
 * message. The channel is the only shared state used, and nothing here enforces an order between
 * calls.
 */
namespace JalraRex.Kendox4 {
    public partial class KXWebService40SoapClient : System.ServiceModel.ClientBase<JalraRex.Kendox4.KXWebService40Soap>, JalraRex.Kendox4.KXWebService40Soap {
        /// <summary>
        /// Explicit interface implementation for the wrapped async search-folder-data call. It
        /// passes the request message to the channel unchanged and returns the channel's task.
        /// Because it is explicit, only code that holds the interface type, or the flattened
        /// overload below, can reach it. The attribute marks it as an advanced member for editor
        /// tooling.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<JalraRex.Kendox4.GetAllSearchFolderDataResponse> JalraRex.Kendox4.KXWebService40Soap.GetAllSearchFolderDataAsync(JalraRex.Kendox4.GetAllSearchFolderDataRequest request) {
            return base.Channel.GetAllSearchFolderDataAsync(request);
        }
        
        /// <summary>
        /// Builds a GetAllSearchFolderDataRequest from the four strings, copying each one with no
        /// checks or defaults, and starts the call. The task yields the full response message
        /// rather than an unwrapped result, so callers must read the result member from the awaited
        /// response themselves.
        /// </summary>
        public System.Threading.Tasks.Task<JalraRex.Kendox4.GetAllSearchFolderDataResponse> GetAllSearchFolderDataAsync(string userGuid, string folderPath, string currentCulture, string currentUICulture) {
            JalraRex.Kendox4.GetAllSearchFolderDataRequest inValue = new JalraRex.Kendox4.GetAllSearchFolderDataRequest();
            inValue.userGuid = userGuid;
            inValue.folderPath = folderPath;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            // The cast to the interface is required because the request-taking method is
            // implemented explicitly. Without the cast, this call would not compile, since the
            // class type only exposes this four-string overload.
            return ((JalraRex.Kendox4.KXWebService40Soap)(this)).GetAllSearchFolderDataAsync(inValue);
        }
        
        /// <summary>
        /// Synchronous explicit implementation for the wrapped folder-info operation. It blocks on
        /// the channel call and returns the whole GetAllFolderInfoResponse. The flattened overload
        /// below is the usual way in.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalraRex.Kendox4.GetAllFolderInfoResponse JalraRex.Kendox4.KXWebService40Soap.GetAllFolderInfo(JalraRex.Kendox4.GetAllFolderInfoRequest request) {
            return base.Channel.GetAllFolderInfo(request);
        }
        
        /// <summary>
        /// Copies all six arguments into a new request, including the two include flags, and sends
        /// it through the explicit implementation. Only the GetAllFolderInfoResult array is
        /// returned. For example, includeSearchFolders true and includePrivateFolders false produce
        /// a request carrying exactly those two values, because no argument is adjusted on the way
        /// through.
        /// </summary>
        public JalraRex.Kendox4.SFolderInfo[] GetAllFolderInfo(string userGuid, string folderPath, string currentCulture, string currentUICulture, bool includeSearchFolders, bool includePrivateFolders) {
            JalraRex.Kendox4.GetAllFolderInfoRequest inValue = new JalraRex.Kendox4.GetAllFolderInfoRequest();
            inValue.userGuid = userGuid;
            inValue.folderPath = folderPath;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            inValue.includeSearchFolders = includeSearchFolders;
            inValue.includePrivateFolders = includePrivateFolders;
            // The response message is not kept. Only its result array reaches the caller, and it
            // is read from the response without any check.
            return ((JalraRex.Kendox4.KXWebService40Soap)(this)).GetAllFolderInfo(inValue).GetAllFolderInfoResult;
        }
        
        /// <summary>
        /// Async explicit implementation for the folder-info operation. It returns the channel's
        /// task of the full response unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<JalraRex.Kendox4.GetAllFolderInfoResponse> JalraRex.Kendox4.KXWebService40Soap.GetAllFolderInfoAsync(JalraRex.Kendox4.GetAllFolderInfoRequest request) {
            return base.Channel.GetAllFolderInfoAsync(request);
        }
        
        /// <summary>
        /// Builds the request exactly as the synchronous overload above does. The difference is
        /// that the task resolves to the whole response, so the caller reads GetAllFolderInfoResult
        /// after awaiting it.
        /// </summary>
        public System.Threading.Tasks.Task<JalraRex.Kendox4.GetAllFolderInfoResponse> GetAllFolderInfoAsync(string userGuid, string folderPath, string currentCulture, string currentUICulture, bool includeSearchFolders, bool includePrivateFolders) {
            JalraRex.Kendox4.GetAllFolderInfoRequest inValue = new JalraRex.Kendox4.GetAllFolderInfoRequest();
            inValue.userGuid = userGuid;
            inValue.folderPath = folderPath;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            inValue.includeSearchFolders = includeSearchFolders;
            inValue.includePrivateFolders = includePrivateFolders;
            return ((JalraRex.Kendox4.KXWebService40Soap)(this)).GetAllFolderInfoAsync(inValue);
        }
        
        /// <summary>
        /// Unwrapped operation with no request message and no return value. The four arguments go
        /// to the channel in the order received. Success means only that the call returned; a
        /// failure reported by the channel surfaces as an exception thrown from here.
        /// </summary>
        public void RemoveDocumentsFromFolder(string userGuid, string currentUICulture, string[] documentIDs, string folderPath) {
            base.Channel.RemoveDocumentsFromFolder(userGuid, currentUICulture, documentIDs, folderPath);
        }
        
        /// <summary>
        /// Async form of RemoveDocumentsFromFolder. The returned Task carries no value, so
        /// completing without a fault is the only result the caller gets.
        /// </summary>
        public System.Threading.Tasks.Task RemoveDocumentsFromFolderAsync(string userGuid, string currentUICulture, string[] documentIDs, string folderPath) {
            return base.Channel.RemoveDocumentsFromFolderAsync(userGuid, currentUICulture, documentIDs, folderPath);
        }
        
        /// <summary>
        /// Synchronous explicit implementation for the wrapped search-folder-info-from-folder
        /// operation. It hands the request to the channel and returns the full response.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalraRex.Kendox4.GetAllSearchFolderInfoFromFolderResponse JalraRex.Kendox4.KXWebService40Soap.GetAllSearchFolderInfoFromFolder(JalraRex.Kendox4.GetAllSearchFolderInfoFromFolderRequest request) {
            return base.Channel.GetAllSearchFolderInfoFromFolder(request);
        }
        
        /// <summary>
        /// Unlike the folder-info calls above, which send a culture pair, this one sends
        /// schemaLanguage and simpleSearchOnly. It copies both into the request next to userGuid
        /// and folderPath, then returns the unwrapped GetAllSearchFolderInfoFromFolderResult array.
        /// </summary>
        public JalraRex.Kendox4.SFolderInfo[] GetAllSearchFolderInfoFromFolder(string userGuid, string folderPath, string schemaLanguage, bool simpleSearchOnly) {
            JalraRex.Kendox4.GetAllSearchFolderInfoFromFolderRequest inValue = new JalraRex.Kendox4.GetAllSearchFolderInfoFromFolderRequest();
            inValue.userGuid = userGuid;
            inValue.folderPath = folderPath;
            inValue.schemaLanguage = schemaLanguage;
            inValue.simpleSearchOnly = simpleSearchOnly;
            return ((JalraRex.Kendox4.KXWebService40Soap)(this)).GetAllSearchFolderInfoFromFolder(inValue).GetAllSearchFolderInfoFromFolderResult;
        }
        
        /// <summary>
        /// Async explicit implementation. It returns the channel's task of the whole
        /// GetAllSearchFolderInfoFromFolderResponse.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<JalraRex.Kendox4.GetAllSearchFolderInfoFromFolderResponse> JalraRex.Kendox4.KXWebService40Soap.GetAllSearchFolderInfoFromFolderAsync(JalraRex.Kendox4.GetAllSearchFolderInfoFromFolderRequest request) {
            return base.Channel.GetAllSearchFolderInfoFromFolderAsync(request);
        }
        
        /// <summary>
        /// Async flattened overload with the same request construction as the synchronous version.
        /// The caller reads the result array from the awaited response.
        /// </summary>
        public System.Threading.Tasks.Task<JalraRex.Kendox4.GetAllSearchFolderInfoFromFolderResponse> GetAllSearchFolderInfoFromFolderAsync(string userGuid, string folderPath, string schemaLanguage, bool simpleSearchOnly) {
            JalraRex.Kendox4.GetAllSearchFolderInfoFromFolderRequest inValue = new JalraRex.Kendox4.GetAllSearchFolderInfoFromFolderRequest();
            inValue.userGuid = userGuid;
            inValue.folderPath = folderPath;
            inValue.schemaLanguage = schemaLanguage;
            inValue.simpleSearchOnly = simpleSearchOnly;
            return ((JalraRex.Kendox4.KXWebService40Soap)(this)).GetAllSearchFolderInfoFromFolderAsync(inValue);
        }
        
        /// <summary>
        /// Synchronous explicit implementation for the wrapped folder-info-from-folder operation.
        /// It forwards the request and returns the full response.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalraRex.Kendox4.GetAllFolderInfoFromFolderResponse JalraRex.Kendox4.KXWebService40Soap.GetAllFolderInfoFromFolder(JalraRex.Kendox4.GetAllFolderInfoFromFolderRequest request) {
            return base.Channel.GetAllFolderInfoFromFolder(request);
        }
        
        /// <summary>
        /// Copies seven arguments into the request one to one; four of them are positional
        /// booleans. For example, a call of (u, p, l, true, false, true, false) sets
        /// includeSearchFolder true, includeFolder false, includePrivate true and simpleSearchOnly
        /// false. Swapping two bool arguments at a call site still compiles and quietly changes the
        /// request. Returns the unwrapped GetAllFolderInfoFromFolderResult array.
        /// </summary>
        public JalraRex.Kendox4.SFolderInfo[] GetAllFolderInfoFromFolder(string userGuid, string folderPath, string schemaLanguage, bool includeSearchFolder, bool includeFolder, bool includePrivate, bool simpleSearchOnly) {
            JalraRex.Kendox4.GetAllFolderInfoFromFolderRequest inValue = new JalraRex.Kendox4.GetAllFolderInfoFromFolderRequest();
            inValue.userGuid = userGuid;
            inValue.folderPath = folderPath;
            inValue.schemaLanguage = schemaLanguage;
            inValue.includeSearchFolder = includeSearchFolder;
            inValue.includeFolder = includeFolder;
            inValue.includePrivate = includePrivate;
            inValue.simpleSearchOnly = simpleSearchOnly;
            return ((JalraRex.Kendox4.KXWebService40Soap)(this)).GetAllFolderInfoFromFolder(inValue).GetAllFolderInfoFromFolderResult;
        }
        
        /// <summary>
        /// Async explicit implementation that returns the channel's task of the full
        /// GetAllFolderInfoFromFolderResponse.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<JalraRex.Kendox4.GetAllFolderInfoFromFolderResponse> JalraRex.Kendox4.KXWebService40Soap.GetAllFolderInfoFromFolderAsync(JalraRex.Kendox4.GetAllFolderInfoFromFolderRequest request) {
            return base.Channel.GetAllFolderInfoFromFolderAsync(request);
        }
        
        /// <summary>
        /// Async flattened overload with the same seven-field request as the synchronous one. The
        /// four booleans must be passed in the same positional order, and the awaited value is the
        /// whole response message.
        /// </summary>
        public System.Threading.Tasks.Task<JalraRex.Kendox4.GetAllFolderInfoFromFolderResponse> GetAllFolderInfoFromFolderAsync(string userGuid, string folderPath, string schemaLanguage, bool includeSearchFolder, bool includeFolder, bool includePrivate, bool simpleSearchOnly) {
            JalraRex.Kendox4.GetAllFolderInfoFromFolderRequest inValue = new JalraRex.Kendox4.GetAllFolderInfoFromFolderRequest();
            inValue.userGuid = userGuid;
            inValue.folderPath = folderPath;
            inValue.schemaLanguage = schemaLanguage;
            inValue.includeSearchFolder = includeSearchFolder;
            inValue.includeFolder = includeFolder;
            inValue.includePrivate = includePrivate;
            inValue.simpleSearchOnly = simpleSearchOnly;
            return ((JalraRex.Kendox4.KXWebService40Soap)(this)).GetAllFolderInfoFromFolderAsync(inValue);
        }
        
        /// <summary>
        /// Unwrapped operation that passes three strings directly to the channel. It returns a
        /// single SFolderInfo rather than an array, with no request or response message involved.
        /// </summary>
        public JalraRex.Kendox4.SFolderInfo GetAllFolderInfoAlongFolderPath(string userGuid, string folderPath, string schemaLanguage) {
            return base.Channel.GetAllFolderInfoAlongFolderPath(userGuid, folderPath, schemaLanguage);
        }
        
        /// <summary>
        /// Async form of GetAllFolderInfoAlongFolderPath. The task's value is the channel's
        /// SFolderInfo unchanged.
        /// </summary>
        public System.Threading.Tasks.Task<JalraRex.Kendox4.SFolderInfo> GetAllFolderInfoAlongFolderPathAsync(string userGuid, string folderPath, string schemaLanguage) {
            return base.Channel.GetAllFolderInfoAlongFolderPathAsync(userGuid, folderPath, schemaLanguage);
        }
        
        /// <summary>
        /// Unwrapped: the eight arguments are forwarded in the order received and the channel's
        /// string is returned as is. The four trailing booleans come in the same sequence as in
        /// GetAllFolderInfoFromFolder, so the same risk from reordering positional flags applies
        /// here.
        /// </summary>
        public string FindNextFolder(string userGuid, string startFolderPath, string schemaLanguage, string searchString, bool includeSearchFolder, bool includeFolder, bool includePrivate, bool simpleSearchOnly) {
            return base.Channel.FindNextFolder(userGuid, startFolderPath, schemaLanguage, searchString, includeSearchFolder, includeFolder, includePrivate, simpleSearchOnly);
        }
        
        /// <summary>
        /// Async form of FindNextFolder. It forwards the same eight arguments and returns the
        /// channel's task of string.
        /// </summary>
        public System.Threading.Tasks.Task<string> FindNextFolderAsync(string userGuid, string startFolderPath, string schemaLanguage, string searchString, bool includeSearchFolder, bool includeFolder, bool includePrivate, bool simpleSearchOnly) {
            return base.Channel.FindNextFolderAsync(userGuid, startFolderPath, schemaLanguage, searchString, includeSearchFolder, includeFolder, includePrivate, simpleSearchOnly);
        }
        
        /// <summary>
        /// Synchronous explicit implementation for the wrapped search-folder-data-from-folder
        /// operation. It returns the full response.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalraRex.Kendox4.GetAllSearchFolderDataFromFolderResponse JalraRex.Kendox4.KXWebService40Soap.GetAllSearchFolderDataFromFolder(JalraRex.Kendox4.GetAllSearchFolderDataFromFolderRequest request) {
            return base.Channel.GetAllSearchFolderDataFromFolder(request);
        }
        
        /// <summary>
        /// Builds the request from userGuid, folderPath and the culture pair, then returns only the
        /// SSearchFolderData array taken from GetAllSearchFolderDataFromFolderResult.
        /// </summary>
        public JalraRex.Kendox4.SSearchFolderData[] GetAllSearchFolderDataFromFolder(string userGuid, string folderPath, string currentCulture, string currentUICulture) {
            JalraRex.Kendox4.GetAllSearchFolderDataFromFolderRequest inValue = new JalraRex.Kendox4.GetAllSearchFolderDataFromFolderRequest();
            inValue.userGuid = userGuid;
            inValue.folderPath = folderPath;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            return ((JalraRex.Kendox4.KXWebService40Soap)(this)).GetAllSearchFolderDataFromFolder(inValue).GetAllSearchFolderDataFromFolderResult;
        }
        
        /// <summary>
        /// Async explicit implementation that hands the request to the channel and returns its task
        /// unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<JalraRex.Kendox4.GetAllSearchFolderDataFromFolderResponse> JalraRex.Kendox4.KXWebService40Soap.GetAllSearchFolderDataFromFolderAsync(JalraRex.Kendox4.GetAllSearchFolderDataFromFolderRequest request) {
            return base.Channel.GetAllSearchFolderDataFromFolderAsync(request);
        }
        
        /// <summary>
        /// Async flattened overload matching the synchronous one. The task yields the full
        /// response, and the array sits in its result member.
        /// </summary>
        public System.Threading.Tasks.Task<JalraRex.Kendox4.GetAllSearchFolderDataFromFolderResponse> GetAllSearchFolderDataFromFolderAsync(string userGuid, string folderPath, string currentCulture, string currentUICulture) {
            JalraRex.Kendox4.GetAllSearchFolderDataFromFolderRequest inValue = new JalraRex.Kendox4.GetAllSearchFolderDataFromFolderRequest();
            inValue.userGuid = userGuid;
            inValue.folderPath = folderPath;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            return ((JalraRex.Kendox4.KXWebService40Soap)(this)).GetAllSearchFolderDataFromFolderAsync(inValue);
        }
        
        /// <summary>
        /// Unwrapped operation that returns one SSearchFolderData straight from the channel for the
        /// given folder path and cultures.
        /// </summary>
        public JalraRex.Kendox4.SSearchFolderData GetSearchFolderData(string userGuid, string folderPath, string currentCulture, string currentUICulture) {
            return base.Channel.GetSearchFolderData(userGuid, folderPath, currentCulture, currentUICulture);
        }
        
        /// <summary>
        /// Async form of GetSearchFolderData. The arguments go directly to the channel.
        /// </summary>
        public System.Threading.Tasks.Task<JalraRex.Kendox4.SSearchFolderData> GetSearchFolderDataAsync(string userGuid, string folderPath, string currentCulture, string currentUICulture) {
            return base.Channel.GetSearchFolderDataAsync(userGuid, folderPath, currentCulture, currentUICulture);
        }
        
        /// <summary>
        /// Like GetSearchFolderData but takes no folderPath. Only the user and culture values are
        /// sent to the channel.
        /// </summary>
        public JalraRex.Kendox4.SSearchFolderData GetDefaultSearchFolderData(string userGuid, string currentCulture, string currentUICulture) {
            return base.Channel.GetDefaultSearchFolderData(userGuid, currentCulture, currentUICulture);
        }
        
        /// <summary>
        /// Async form of GetDefaultSearchFolderData. It returns the channel's task unchanged.
        /// </summary>
        public System.Threading.Tasks.Task<JalraRex.Kendox4.SSearchFolderData> GetDefaultSearchFolderDataAsync(string userGuid, string currentCulture, string currentUICulture) {
            return base.Channel.GetDefaultSearchFolderDataAsync(userGuid, currentCulture, currentUICulture);
        }
        
        /// <summary>
        /// Synchronous explicit implementation for the wrapped info-store listing. It forwards the
        /// request and returns the full response.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalraRex.Kendox4.GetAllInfoStoresResponse JalraRex.Kendox4.KXWebService40Soap.GetAllInfoStores(JalraRex.Kendox4.GetAllInfoStoresRequest request) {
            return base.Channel.GetAllInfoStores(request);
        }
        
        /// <summary>
        /// Copies userGuid, the culture pair and the forImport flag into a new request, then
        /// returns the SInfoStore array from GetAllInfoStoresResult. No argument is validated here.
        /// </summary>
        public JalraRex.Kendox4.SInfoStore[] GetAllInfoStores(string userGuid, string currentCulture, string currentUICulture, bool forImport) {
            JalraRex.Kendox4.GetAllInfoStoresRequest inValue = new JalraRex.Kendox4.GetAllInfoStoresRequest();
            inValue.userGuid = userGuid;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            inValue.forImport = forImport;
            return ((JalraRex.Kendox4.KXWebService40Soap)(this)).GetAllInfoStores(inValue).GetAllInfoStoresResult;
        }
        
        /// <summary>
        /// Async explicit implementation that returns the channel's task of the full
        /// GetAllInfoStoresResponse.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<JalraRex.Kendox4.GetAllInfoStoresResponse> JalraRex.Kendox4.KXWebService40Soap.GetAllInfoStoresAsync(JalraRex.Kendox4.GetAllInfoStoresRequest request) {
            return base.Channel.GetAllInfoStoresAsync(request);
        }
        
        /// <summary>
        /// Async flattened overload with the same four-field request as the synchronous version.
        /// Callers read GetAllInfoStoresResult after awaiting.
        /// </summary>
        public System.Threading.Tasks.Task<JalraRex.Kendox4.GetAllInfoStoresResponse> GetAllInfoStoresAsync(string userGuid, string currentCulture, string currentUICulture, bool forImport) {
            JalraRex.Kendox4.GetAllInfoStoresRequest inValue = new JalraRex.Kendox4.GetAllInfoStoresRequest();
            inValue.userGuid = userGuid;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            inValue.forImport = forImport;
            return ((JalraRex.Kendox4.KXWebService40Soap)(this)).GetAllInfoStoresAsync(inValue);
        }
        
        /// <summary>
        /// Unwrapped operation that returns a single SInfoStore for the user and cultures directly
        /// from the channel.
        /// </summary>
        public JalraRex.Kendox4.SInfoStore GetProcessStore(string userGuid, string currentCulture, string currentUICulture) {
            return base.Channel.GetProcessStore(userGuid, currentCulture, currentUICulture);
        }
        
        /// <summary>
        /// Async form of GetProcessStore, forwarded to the channel unchanged.
        /// </summary>
        public System.Threading.Tasks.Task<JalraRex.Kendox4.SInfoStore> GetProcessStoreAsync(string userGuid, string currentCulture, string currentUICulture) {
            return base.Channel.GetProcessStoreAsync(userGuid, currentCulture, currentUICulture);
        }
        
        /// <summary>
        /// Synchronous explicit implementation for the wrapped signature-file operation. Its
        /// response carries both the file bytes and a path.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalraRex.Kendox4.GetSignatureFileResponse JalraRex.Kendox4.KXWebService40Soap.GetSignatureFile(JalraRex.Kendox4.GetSignatureFileRequest request) {
            return base.Channel.GetSignatureFile(request);
        }
        
        /// <summary>
        /// Returns two values: the bytes as the return value and the path through the out
        /// parameter. Both come from one response. If the channel call throws, the exception
        /// propagates and the caller gets neither value. For example, a response holding a
        /// three-byte result and sigFilePath "a" yields that three-byte array and sets sigFilePath
        /// to "a".
        /// </summary>
        public byte[] GetSignatureFile(string userGuid, string documentID, string storeID, out string sigFilePath) {
            JalraRex.Kendox4.GetSignatureFileRequest inValue = new JalraRex.Kendox4.GetSignatureFileRequest();
            inValue.userGuid = userGuid;
            inValue.documentID = documentID;
            inValue.storeID = storeID;
            // The response is held in a local because two of its members are read from it.
            JalraRex.Kendox4.GetSignatureFileResponse retVal = ((JalraRex.Kendox4.KXWebService40Soap)(this)).GetSignatureFile(inValue);
            // C# requires the out parameter to be assigned before the method returns normally. It
            // is set here from the response, before the result is returned.
            sigFilePath = retVal.sigFilePath;
            return retVal.GetSignatureFileResult;
        }
        
        /// <summary>
        /// Unlike the other async overloads, this one is public, takes the request message itself,
        /// and calls the channel directly. The caller builds GetSignatureFileRequest and reads both
        /// the result bytes and sigFilePath from the awaited response.
        /// </summary>
        public System.Threading.Tasks.Task<JalraRex.Kendox4.GetSignatureFileResponse> GetSignatureFileAsync(JalraRex.Kendox4.GetSignatureFileRequest request) {
            return base.Channel.GetSignatureFileAsync(request);
        }
        
        /// <summary>
        /// Unwrapped operation that returns the channel's bool for the given document and store
        /// IDs.
        /// </summary>
        public bool HasSignatureReport(string userGuid, string documentID, string storeID) {
            return base.Channel.HasSignatureReport(userGuid, documentID, storeID);
        }
        
        /// <summary>
        /// Async form of HasSignatureReport. The task's bool comes straight from the channel.
        /// </summary>
        public System.Threading.Tasks.Task<bool> HasSignatureReportAsync(string userGuid, string documentID, string storeID) {
            return base.Channel.HasSignatureReportAsync(userGuid, documentID, storeID);
        }
        
        /// <summary>
        /// Synchronous explicit implementation for the wrapped signature-report operation. It
        /// returns the full response with its bytes and path.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalraRex.Kendox4.GetSignatureReportResponse JalraRex.Kendox4.KXWebService40Soap.GetSignatureReport(JalraRex.Kendox4.GetSignatureReportRequest request) {
            return base.Channel.GetSignatureReport(request);
        }
        
        /// <summary>
        /// Same pattern as GetSignatureFile. The request gets userGuid, documentID and storeID, the
        /// report bytes are returned, and sigReportFilePath is copied out of the same response.
        /// </summary>
        public byte[] GetSignatureReport(string userGuid, string documentID, string storeID, out string sigReportFilePath) {
            JalraRex.Kendox4.GetSignatureReportRequest inValue = new JalraRex.Kendox4.GetSignatureReportRequest();
            inValue.userGuid = userGuid;
            inValue.documentID = documentID;
            inValue.storeID = storeID;
            JalraRex.Kendox4.GetSignatureReportResponse retVal = ((JalraRex.Kendox4.KXWebService40Soap)(this)).GetSignatureReport(inValue);
            // Assigns the out path before returning the bytes, which satisfies the
            // definite-assignment rule for out parameters.
            sigReportFilePath = retVal.sigReportFilePath;
            return retVal.GetSignatureReportResult;
        }
        
        /// <summary>
        /// Takes the request message directly and returns the channel's task. Both the bytes and
        /// sigReportFilePath are read from the awaited response.
        /// </summary>
        public System.Threading.Tasks.Task<JalraRex.Kendox4.GetSignatureReportResponse> GetSignatureReportAsync(JalraRex.Kendox4.GetSignatureReportRequest request) {
            return base.Channel.GetSignatureReportAsync(request);
        }
        
        /// <summary>
        /// Unwrapped operation that sends six strings, including versionID, and returns the
        /// channel's string unchanged.
        /// </summary>
        public string GetSignatures(string userGuid, string currentCulture, string currentUICulture, string documentID, string storeID, string versionID) {
            return base.Channel.GetSignatures(userGuid, currentCulture, currentUICulture, documentID, storeID, versionID);
        }
        
        /// <summary>
        /// Async form of GetSignatures, forwarded with the same six arguments.
        /// </summary>
        public System.Threading.Tasks.Task<string> GetSignaturesAsync(string userGuid, string currentCulture, string currentUICulture, string documentID, string storeID, string versionID) {
            return base.Channel.GetSignaturesAsync(userGuid, currentCulture, currentUICulture, documentID, storeID, versionID);
        }
        
        /// <summary>
        /// Unwrapped document fetch that returns an SDocumentResult. The annotation specifier and
        /// access type reach the channel as given, with no message wrapping.
        /// </summary>
        public JalraRex.Kendox4.SDocumentResult GetDocumentFileJSON(string userGuid, string currentCulture, string currentUICulture, string documentID, string storeID, JalraRex.Kendox4.SAnnotationSpecifier annotations, JalraRex.Kendox4.AccessTypesEnum accessType) {
            return base.Channel.GetDocumentFileJSON(userGuid, currentCulture, currentUICulture, documentID, storeID, annotations, accessType);
        }
        
        /// <summary>
        /// Async form of GetDocumentFileJSON. It forwards all seven arguments and returns the
        /// channel's task.
        /// </summary>
        public System.Threading.Tasks.Task<JalraRex.Kendox4.SDocumentResult> GetDocumentFileJSONAsync(string userGuid, string currentCulture, string currentUICulture, string documentID, string storeID, JalraRex.Kendox4.SAnnotationSpecifier annotations, JalraRex.Kendox4.AccessTypesEnum accessType) {
            return base.Channel.GetDocumentFileJSONAsync(userGuid, currentCulture, currentUICulture, documentID, storeID, annotations, accessType);
        }
        
        /// <summary>
        /// Synchronous explicit implementation for the wrapped document-file operation. The
        /// response carries both the bytes and an SDocument.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalraRex.Kendox4.GetDocumentFileResponse JalraRex.Kendox4.KXWebService40Soap.GetDocumentFile(JalraRex.Kendox4.GetDocumentFileRequest request) {
            return base.Channel.GetDocumentFile(request);
        }
        
        /// <summary>
        /// Copies seven arguments into the request, including the annotations object and
        /// accessType. It then returns GetDocumentFileResult as bytes and sets docInformation from
        /// the same response. If the call fails, the exception propagates before the out value is
        /// written.
        /// </summary>
        public byte[] GetDocumentFile(string userGuid, string currentCulture, string currentUICulture, string documentID, string storeID, JalraRex.Kendox4.SAnnotationSpecifier annotations, JalraRex.Kendox4.AccessTypesEnum accessType, out JalraRex.Kendox4.SDocument docInformation) {
            JalraRex.Kendox4.GetDocumentFileRequest inValue = new JalraRex.Kendox4.GetDocumentFileRequest();
            inValue.userGuid = userGuid;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            inValue.documentID = documentID;
            inValue.storeID = storeID;
            inValue.annotations = annotations;
            inValue.accessType = accessType;
            JalraRex.Kendox4.GetDocumentFileResponse retVal = ((JalraRex.Kendox4.KXWebService40Soap)(this)).GetDocumentFile(inValue);
            docInformation = retVal.docInformation;
            return retVal.GetDocumentFileResult;
        }
        
        /// <summary>
        /// Takes the request message directly. The caller reads the file bytes and docInformation
        /// from the awaited GetDocumentFileResponse.
        /// </summary>
        public System.Threading.Tasks.Task<JalraRex.Kendox4.GetDocumentFileResponse> GetDocumentFileAsync(JalraRex.Kendox4.GetDocumentFileRequest request) {
            return base.Channel.GetDocumentFileAsync(request);
        }
        
        /// <summary>
        /// Synchronous explicit implementation for the wrapped encoded-document operation. It
        /// returns the full response.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalraRex.Kendox4.GetDocumentFileEncodedResponse JalraRex.Kendox4.KXWebService40Soap.GetDocumentFileEncoded(JalraRex.Kendox4.GetDocumentFileEncodedRequest request) {
            return base.Channel.GetDocumentFileEncoded(request);
        }
        
        /// <summary>
        /// Same flow as GetDocumentFile, except an encodingName string replaces the annotations
        /// argument. The bytes come from GetDocumentFileEncodedResult and docInformation from the
        /// same response.
        /// </summary>
        public byte[] GetDocumentFileEncoded(string userGuid, string currentCulture, string currentUICulture, string documentID, string storeID, string encodingName, JalraRex.Kendox4.AccessTypesEnum accessType, out JalraRex.Kendox4.SDocument docInformation) {
            JalraRex.Kendox4.GetDocumentFileEncodedRequest inValue = new JalraRex.Kendox4.GetDocumentFileEncodedRequest();
            inValue.userGuid = userGuid;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            inValue.documentID = documentID;
            inValue.storeID = storeID;
            inValue.encodingName = encodingName;
            inValue.accessType = accessType;
            JalraRex.Kendox4.GetDocumentFileEncodedResponse retVal = ((JalraRex.Kendox4.KXWebService40Soap)(this)).GetDocumentFileEncoded(inValue);
            docInformation = retVal.docInformation;
            return retVal.GetDocumentFileEncodedResult;
        }
        
        /// <summary>
        /// Request-taking async overload. The bytes and docInformation are both in the awaited
        /// response.
        /// </summary>
        public System.Threading.Tasks.Task<JalraRex.Kendox4.GetDocumentFileEncodedResponse> GetDocumentFileEncodedAsync(JalraRex.Kendox4.GetDocumentFileEncodedRequest request) {
            return base.Channel.GetDocumentFileEncodedAsync(request);
        }
        
        /// <summary>
        /// Synchronous explicit implementation for the wrapped converted-document operation. It
        /// returns the full response.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalraRex.Kendox4.GetDocumentFileConvertedResponse JalraRex.Kendox4.KXWebService40Soap.GetDocumentFileConverted(JalraRex.Kendox4.GetDocumentFileConvertedRequest request) {
            return base.Channel.GetDocumentFileConverted(request);
        }
        
        /// <summary>
        /// Copies profileName, includeAnnotations and pageNumber into the request alongside the
        /// identity and culture values. For example, pageNumber 2 is sent as 2 with no range check
        /// here; how it is interpreted is left to the service. Returns
        /// GetDocumentFileConvertedResult and sets docInformation from the response.
        /// </summary>
        public byte[] GetDocumentFileConverted(string userGuid, string currentCulture, string currentUICulture, string documentID, string storeID, string profileName, bool includeAnnotations, int pageNumber, out JalraRex.Kendox4.SDocument docInformation) {
            JalraRex.Kendox4.GetDocumentFileConvertedRequest inValue = new JalraRex.Kendox4.GetDocumentFileConvertedRequest();
            inValue.userGuid = userGuid;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            inValue.documentID = documentID;
            inValue.storeID = storeID;
            inValue.profileName = profileName;
            inValue.includeAnnotations = includeAnnotations;
            inValue.pageNumber = pageNumber;
            JalraRex.Kendox4.GetDocumentFileConvertedResponse retVal = ((JalraRex.Kendox4.KXWebService40Soap)(this)).GetDocumentFileConverted(inValue);
            docInformation = retVal.docInformation;
            return retVal.GetDocumentFileConvertedResult;
        }
        
        /// <summary>
        /// Takes the request message directly and returns the channel's task of the whole
        /// converted-document response.
        /// </summary>
        public System.Threading.Tasks.Task<JalraRex.Kendox4.GetDocumentFileConvertedResponse> GetDocumentFileConvertedAsync(JalraRex.Kendox4.GetDocumentFileConvertedRequest request) {
            return base.Channel.GetDocumentFileConvertedAsync(request);
        }
        
        /// <summary>
        /// Synchronous explicit implementation for the wrapped file-conversion operation. Its
        /// response carries the converted bytes and a page count.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalraRex.Kendox4.ConvertFileResponse JalraRex.Kendox4.KXWebService40Soap.ConvertFile(JalraRex.Kendox4.ConvertFileRequest request) {
            return base.Channel.ConvertFile(request);
        }
        
        /// <summary>
        /// Sends the caller's raw bytes along with fileName, profileName and pageNumber, and gets
        /// converted bytes back. The array reference is placed in the request as is. The page count
        /// reported by the response is copied into the out parameter.
        /// </summary>
        public byte[] ConvertFile(string userGuid, string fileName, byte[] fileAsBytes, string profileName, int pageNumber, out int pageCount) {
            JalraRex.Kendox4.ConvertFileRequest inValue = new JalraRex.Kendox4.ConvertFileRequest();
            inValue.userGuid = userGuid;
            inValue.fileName = fileName;
            inValue.fileAsBytes = fileAsBytes;
            inValue.profileName = profileName;
            inValue.pageNumber = pageNumber;
            JalraRex.Kendox4.ConvertFileResponse retVal = ((JalraRex.Kendox4.KXWebService40Soap)(this)).ConvertFile(inValue);
            // pageCount is written from the response before the result is returned. A thrown
            // channel exception skips both.
            pageCount = retVal.pageCount;
            return retVal.ConvertFileResult;
        }
        
        /// <summary>
        /// Request-taking async overload. The converted bytes and pageCount are read from the
        /// awaited ConvertFileResponse.
        /// </summary>
        public System.Threading.Tasks.Task<JalraRex.Kendox4.ConvertFileResponse> ConvertFileAsync(JalraRex.Kendox4.ConvertFileRequest request) {
            return base.Channel.ConvertFileAsync(request);
        }
        
        /// <summary>
        /// Synchronous explicit implementation for the wrapped converter-profile lookup. It returns
        /// the full response.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalraRex.Kendox4.GetConverterProfilesResponse JalraRex.Kendox4.KXWebService40Soap.GetConverterProfiles(JalraRex.Kendox4.GetConverterProfilesRequest request) {
            return base.Channel.GetConverterProfiles(request);
        }
        
        /// <summary>
        /// Wraps the single inputExtension string in a request and returns the SProfile array from
        /// GetConverterProfilesResult.
        /// </summary>
        public JalraRex.Kendox4.SProfile[] GetConverterProfiles(string inputExtension) {
            JalraRex.Kendox4.GetConverterProfilesRequest inValue = new JalraRex.Kendox4.GetConverterProfilesRequest();
            inValue.inputExtension = inputExtension;
            return ((JalraRex.Kendox4.KXWebService40Soap)(this)).GetConverterProfiles(inValue).GetConverterProfilesResult;
        }
        
        /// <summary>
        /// Async explicit implementation that forwards the request and returns the channel's task.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<JalraRex.Kendox4.GetConverterProfilesResponse> JalraRex.Kendox4.KXWebService40Soap.GetConverterProfilesAsync(JalraRex.Kendox4.GetConverterProfilesRequest request) {
            return base.Channel.GetConverterProfilesAsync(request);
        }
        
        /// <summary>
        /// Async flattened overload. The task yields the whole GetConverterProfilesResponse, not
        /// the array.
        /// </summary>
        public System.Threading.Tasks.Task<JalraRex.Kendox4.GetConverterProfilesResponse> GetConverterProfilesAsync(string inputExtension) {
            JalraRex.Kendox4.GetConverterProfilesRequest inValue = new JalraRex.Kendox4.GetConverterProfilesRequest();
            inValue.inputExtension = inputExtension;
            return ((JalraRex.Kendox4.KXWebService40Soap)(this)).GetConverterProfilesAsync(inValue);
        }
        
        /// <summary>
        /// Synchronous explicit implementation for the wrapped transactional document fetch. It
        /// returns the full response.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalraRex.Kendox4.GetDocumentFileWithTransactionResponse JalraRex.Kendox4.KXWebService40Soap.GetDocumentFileWithTransaction(JalraRex.Kendox4.GetDocumentFileWithTransactionRequest request) {
            return base.Channel.GetDocumentFileWithTransaction(request);
        }
        
        /// <summary>
        /// Returns a string result rather than bytes, and reports fileSize as a long through the
        /// out parameter. Both are read from one response after the call completes.
        /// </summary>
        public string GetDocumentFileWithTransaction(string userGuid, string currentCulture, string currentUICulture, string documentID, string storeID, out long fileSize) {
            JalraRex.Kendox4.GetDocumentFileWithTransactionRequest inValue = new JalraRex.Kendox4.GetDocumentFileWithTransactionRequest();
            inValue.userGuid = userGuid;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            inValue.documentID = documentID;
            inValue.storeID = storeID;
            JalraRex.Kendox4.GetDocumentFileWithTransactionResponse retVal = ((JalraRex.Kendox4.KXWebService40Soap)(this)).GetDocumentFileWithTransaction(inValue);
            fileSize = retVal.fileSize;
            return retVal.GetDocumentFileWithTransactionResult;
        }
        
        /// <summary>
        /// Request-taking async overload. The string result and fileSize are both read from the
        /// awaited response.
        /// </summary>
        public System.Threading.Tasks.Task<JalraRex.Kendox4.GetDocumentFileWithTransactionResponse> GetDocumentFileWithTransactionAsync(JalraRex.Kendox4.GetDocumentFileWithTransactionRequest request) {
            return base.Channel.GetDocumentFileWithTransactionAsync(request);
        }
        
        /// <summary>
        /// Synchronous explicit implementation for the wrapped transactional fetch of a specific
        /// version. It returns the full response.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalraRex.Kendox4.GetDocumentFileVersionWithTransactionResponse JalraRex.Kendox4.KXWebService40Soap.GetDocumentFileVersionWithTransaction(JalraRex.Kendox4.GetDocumentFileVersionWithTransactionRequest request) {
            return base.Channel.GetDocumentFileVersionWithTransaction(request);
        }
        
        /// <summary>
        /// Same flow as GetDocumentFileWithTransaction with an extra versionID copied into the
        /// request. fileSize is set from the response before the string result is returned.
        /// </summary>
        public string GetDocumentFileVersionWithTransaction(string userGuid, string currentCulture, string currentUICulture, string documentID, string storeID, string versionID, out long fileSize) {
            JalraRex.Kendox4.GetDocumentFileVersionWithTransactionRequest inValue = new JalraRex.Kendox4.GetDocumentFileVersionWithTransactionRequest();
            inValue.userGuid = userGuid;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            inValue.documentID = documentID;
            inValue.storeID = storeID;
            inValue.versionID = versionID;
            JalraRex.Kendox4.GetDocumentFileVersionWithTransactionResponse retVal = ((JalraRex.Kendox4.KXWebService40Soap)(this)).GetDocumentFileVersionWithTransaction(inValue);
            fileSize = retVal.fileSize;
            return retVal.GetDocumentFileVersionWithTransactionResult;
        }
        
        /// <summary>
        /// Takes the request message directly. The caller reads the string result and fileSize from
        /// the awaited response.
        /// </summary>
        public System.Threading.Tasks.Task<JalraRex.Kendox4.GetDocumentFileVersionWithTransactionResponse> GetDocumentFileVersionWithTransactionAsync(JalraRex.Kendox4.GetDocumentFileVersionWithTransactionRequest request) {
            return base.Channel.GetDocumentFileVersionWithTransactionAsync(request);
        }
        
        /// <summary>
        /// Unwrapped operation that passes the export path and file name strings to the channel
        /// with the document and store IDs. It returns the channel's string.
        /// </summary>
        public string GetDocumentFileSimpleWithSession(string userGuid, string documentID, string storeID, string exportPath, string exportFileName) {
            return base.Channel.GetDocumentFileSimpleWithSession(userGuid, documentID, storeID, exportPath, exportFileName);
        }
        
        /// <summary>
        /// Async form of GetDocumentFileSimpleWithSession, forwarded unchanged.
        /// </summary>
        public System.Threading.Tasks.Task<string> GetDocumentFileSimpleWithSessionAsync(string userGuid, string documentID, string storeID, string exportPath, string exportFileName) {
            return base.Channel.GetDocumentFileSimpleWithSessionAsync(userGuid, documentID, storeID, exportPath, exportFileName);
        }
        
        /// <summary>
        /// Takes server name, port, tenant, user name, password and domain as plain arguments in
        /// place of a userGuid. All ten values are forwarded to the channel in the order received.
        /// </summary>
        public string GetDocumentFileSimple(string serverName, int serverPort, string tenantName, string userName, string userPassword, string domain, string documentID, string storeID, string exportPath, string exportFileName) {
            return base.Channel.GetDocumentFileSimple(serverName, serverPort, tenantName, userName, userPassword, domain, documentID, storeID, exportPath, exportFileName);
        }
        
        /// <summary>
        /// Async form of GetDocumentFileSimple. It forwards the same ten arguments, including the
        /// credential strings, unchanged.
        /// </summary>
        public System.Threading.Tasks.Task<string> GetDocumentFileSimpleAsync(string serverName, int serverPort, string tenantName, string userName, string userPassword, string domain, string documentID, string storeID, string exportPath, string exportFileName) {
            return base.Channel.GetDocumentFileSimpleAsync(serverName, serverPort, tenantName, userName, userPassword, domain, documentID, storeID, exportPath, exportFileName);
        }
        
        /// <summary>
        /// Variant of GetDocumentFileSimple without the user name, password and domain arguments.
        /// Only server, port, tenant and the document and export values are forwarded.
        /// </summary>
        public string GetDocumentFileSimpleWithSingleSignOn(string serverName, int serverPort, string tenantName, string documentID, string storeID, string exportPath, string exportFileName) {
            return base.Channel.GetDocumentFileSimpleWithSingleSignOn(serverName, serverPort, tenantName, documentID, storeID, exportPath, exportFileName);
        }
        
        /// <summary>
        /// Async form of GetDocumentFileSimpleWithSingleSignOn. It returns the channel's task of
        /// string.
        /// </summary>
        public System.Threading.Tasks.Task<string> GetDocumentFileSimpleWithSingleSignOnAsync(string serverName, int serverPort, string tenantName, string documentID, string storeID, string exportPath, string exportFileName) {
            return base.Channel.GetDocumentFileSimpleWithSingleSignOnAsync(serverName, serverPort, tenantName, documentID, storeID, exportPath, exportFileName);
        }
        
        /// <summary>
        /// Synchronous explicit implementation for the wrapped save operation that takes file
        /// content as a string. It returns the full response.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalraRex.Kendox4.SaveFileJSONResponse JalraRex.Kendox4.KXWebService40Soap.SaveFileJSON(JalraRex.Kendox4.SaveFileJSONRequest request) {
            return base.Channel.SaveFileJSON(request);
        }
        
        /// <summary>
        /// Copies all thirteen arguments into the request, with the file content passed as
        /// fileAsBase64String; no encoding or decoding happens here. Arrays and the SDocument are
        /// placed in the request by reference. Returns the SDocument from SaveFileJSONResult.
        /// </summary>
        public JalraRex.Kendox4.SDocument SaveFileJSON(string userGuid, string fileAsBase64String, string fileName, string importTemplateName, JalraRex.Kendox4.SDocument document, string[] folders, string protectionDomain, string lifeCycle, string startDate, JalraRex.Kendox4.SSignature[] signatures, string currentCulture, string currentUICulture, string storeID) {
            JalraRex.Kendox4.SaveFileJSONRequest inValue = new JalraRex.Kendox4.SaveFileJSONRequest();
            inValue.userGuid = userGuid;
            inValue.fileAsBase64String = fileAsBase64String;
            inValue.fileName = fileName;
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
            return ((JalraRex.Kendox4.KXWebService40Soap)(this)).SaveFileJSON(inValue).SaveFileJSONResult;
        }
        
        /// <summary>
        /// Async explicit implementation that hands the save request to the channel and returns its
        /// task.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<JalraRex.Kendox4.SaveFileJSONResponse> JalraRex.Kendox4.KXWebService40Soap.SaveFileJSONAsync(JalraRex.Kendox4.SaveFileJSONRequest request) {
            return base.Channel.SaveFileJSONAsync(request);
        }
        
        /// <summary>
        /// Async flattened overload that builds the same thirteen-field request. The awaited
        /// response holds the SDocument in SaveFileJSONResult.
        /// </summary>
        public System.Threading.Tasks.Task<JalraRex.Kendox4.SaveFileJSONResponse> SaveFileJSONAsync(string userGuid, string fileAsBase64String, string fileName, string importTemplateName, JalraRex.Kendox4.SDocument document, string[] folders, string protectionDomain, string lifeCycle, string startDate, JalraRex.Kendox4.SSignature[] signatures, string currentCulture, string currentUICulture, string storeID) {
            JalraRex.Kendox4.SaveFileJSONRequest inValue = new JalraRex.Kendox4.SaveFileJSONRequest();
            inValue.userGuid = userGuid;
            inValue.fileAsBase64String = fileAsBase64String;
            inValue.fileName = fileName;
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
            return ((JalraRex.Kendox4.KXWebService40Soap)(this)).SaveFileJSONAsync(inValue);
        }
        
        /// <summary>
        /// Synchronous explicit implementation for the wrapped byte-array save. Its response
        /// carries a string result and a new store ID.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalraRex.Kendox4.SaveFileResponse JalraRex.Kendox4.KXWebService40Soap.SaveFile(JalraRex.Kendox4.SaveFileRequest request) {
            return base.Channel.SaveFile(request);
        }
        
        /// <summary>
        /// Like SaveFileJSON, but the content travels as a byte array and the call returns a
        /// string, with newStoreID copied out of the same response. The storeID argument is sent as
        /// is; any new ID is whatever the response reports.
        /// </summary>
        public string SaveFile(string userGuid, byte[] fileAsByteArray, string fileName, string importTemplateName, JalraRex.Kendox4.SDocument document, string[] folders, string protectionDomain, string lifeCycle, string startDate, JalraRex.Kendox4.SSignature[] signatures, string currentCulture, string currentUICulture, string storeID, out string newStoreID) {
            JalraRex.Kendox4.SaveFileRequest inValue = new JalraRex.Kendox4.SaveFileRequest();
            inValue.userGuid = userGuid;
            inValue.fileAsByteArray = fileAsByteArray;
            inValue.fileName = fileName;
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
            JalraRex.Kendox4.SaveFileResponse retVal = ((JalraRex.Kendox4.KXWebService40Soap)(this)).SaveFile(inValue);
            // newStoreID is assigned from the response before the string result is returned, as
            // required for out parameters.
            newStoreID = retVal.newStoreID;
            return retVal.SaveFileResult;
        }
        
        /// <summary>
        /// Takes the request message directly. The caller reads SaveFileResult and newStoreID from
        /// the awaited response.
        /// </summary>
        public System.Threading.Tasks.Task<JalraRex.Kendox4.SaveFileResponse> SaveFileAsync(JalraRex.Kendox4.SaveFileRequest request) {
            return base.Channel.SaveFileAsync(request);
        }
    }
}
