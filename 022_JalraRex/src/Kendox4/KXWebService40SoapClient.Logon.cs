/*
 * Exposes a SOAP service's logon, token, two-factor, document, role, user and
 * connection-statistics operations as typed methods on a WCF client, each in a blocking and a
 * Task-returning form. Most methods pass their arguments straight to base.Channel, the proxy that
 * ClientBase builds from the KXWebService40Soap contract. Where the contract uses wrapped
 * messages, a public overload copies the separate arguments into a request object and sends it
 * through an explicit interface member that forwards it to the channel. The blocking form then
 * returns the single result field. This code keeps no fields, so the only shared state is the
 * channel owned by the base class, and it imposes no call order on any operation.
 */
namespace JalraRex.Kendox4 {
    public partial class KXWebService40SoapClient : System.ServiceModel.ClientBase<KXWebService40Soap>, KXWebService40Soap {
        /// <summary>
        /// Explicit implementation of the contract member that takes the whole request envelope.
        /// EditorBrowsable Advanced keeps it out of default IntelliSense lists, so callers normally
        /// use the overload with separate arguments, which routes through here.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateADFSTokenResponse KXWebService40Soap.CreateADFSToken(CreateADFSTokenRequest request) {
            return base.Channel.CreateADFSToken(request);
        }

        /// <summary>
        /// Blocking form: fills a CreateADFSTokenRequest field by field, sends it, and returns only
        /// the CreateADFSTokenResult string. No argument is checked here. The hashValue array
        /// reference is stored in the request as is, not copied, and a null or empty array goes out
        /// unchanged.
        /// </summary>
        public string CreateADFSToken(string serverName, int serverPort, string tenantName, string userName, string domain, byte[] hashValue, int tokenLifeTime) {
            CreateADFSTokenRequest inValue = new CreateADFSTokenRequest();
            inValue.serverName = serverName;
            inValue.serverPort = serverPort;
            inValue.tenantName = tenantName;
            inValue.userName = userName;
            inValue.domain = domain;
            inValue.hashValue = hashValue;
            inValue.tokenLifeTime = tokenLifeTime;
            // The cast to the contract interface is required. The envelope-taking member is
            // implemented explicitly, so it cannot be reached through a class reference, and no
            // public overload accepts a request object. Any exception raised by the channel
            // propagates out of this method, because nothing here catches it.
            CreateADFSTokenResponse retVal = ((KXWebService40Soap)(this)).CreateADFSToken(inValue);
            // The result field is returned exactly as the response deserialized it, null included.
            return retVal.CreateADFSTokenResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CreateADFSTokenResponse> KXWebService40Soap.CreateADFSTokenAsync(CreateADFSTokenRequest request) {
            return base.Channel.CreateADFSTokenAsync(request);
        }

        /// <summary>
        /// Unlike the blocking form, this Task-returning form hands back the whole
        /// CreateADFSTokenResponse. After awaiting, callers must read CreateADFSTokenResult
        /// themselves.
        /// </summary>
        public System.Threading.Tasks.Task<CreateADFSTokenResponse> CreateADFSTokenAsync(string serverName, int serverPort, string tenantName, string userName, string domain, byte[] hashValue, int tokenLifeTime) {
            CreateADFSTokenRequest inValue = new CreateADFSTokenRequest();
            inValue.serverName = serverName;
            inValue.serverPort = serverPort;
            inValue.tenantName = tenantName;
            inValue.userName = userName;
            inValue.domain = domain;
            inValue.hashValue = hashValue;
            inValue.tokenLifeTime = tokenLifeTime;
            // The Task is returned without being awaited. A fault during the exchange surfaces
            // when the caller awaits it, while an exception thrown while the call is being started
            // leaves this method directly.
            return ((KXWebService40Soap)(this)).CreateADFSTokenAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateApplicationTokenResponse KXWebService40Soap.CreateApplicationToken(CreateApplicationTokenRequest request) {
            return base.Channel.CreateApplicationToken(request);
        }

        /// <summary>
        /// Same flow as CreateADFSToken, with two more fields, userPassword and applicationID, nine
        /// in all. The password goes into the request as a plain string, and its protection on the
        /// wire depends on the binding configured for this client.
        /// </summary>
        public string CreateApplicationToken(string serverName, int serverPort, string tenantName, string userName, string userPassword, string domain, byte[] hashValue, string applicationID, int tokenLifeTime) {
            CreateApplicationTokenRequest inValue = new CreateApplicationTokenRequest();
            inValue.serverName = serverName;
            inValue.serverPort = serverPort;
            inValue.tenantName = tenantName;
            inValue.userName = userName;
            inValue.userPassword = userPassword;
            inValue.domain = domain;
            inValue.hashValue = hashValue;
            inValue.applicationID = applicationID;
            inValue.tokenLifeTime = tokenLifeTime;
            // Sent through the explicit member for the same reason as in CreateADFSToken. Argument
            // order matters only in this method's signature, because each value is copied by name
            // into its request field.
            CreateApplicationTokenResponse retVal = ((KXWebService40Soap)(this)).CreateApplicationToken(inValue);
            // Only the string result reaches the caller. The rest of the response envelope is
            // dropped.
            return retVal.CreateApplicationTokenResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CreateApplicationTokenResponse> KXWebService40Soap.CreateApplicationTokenAsync(CreateApplicationTokenRequest request) {
            return base.Channel.CreateApplicationTokenAsync(request);
        }

        /// <summary>
        /// Returns the full CreateApplicationTokenResponse rather than the string. Awaiting code
        /// reads CreateApplicationTokenResult from it.
        /// </summary>
        public System.Threading.Tasks.Task<CreateApplicationTokenResponse> CreateApplicationTokenAsync(string serverName, int serverPort, string tenantName, string userName, string userPassword, string domain, byte[] hashValue, string applicationID, int tokenLifeTime) {
            CreateApplicationTokenRequest inValue = new CreateApplicationTokenRequest();
            inValue.serverName = serverName;
            inValue.serverPort = serverPort;
            inValue.tenantName = tenantName;
            inValue.userName = userName;
            inValue.userPassword = userPassword;
            inValue.domain = domain;
            inValue.hashValue = hashValue;
            inValue.applicationID = applicationID;
            inValue.tokenLifeTime = tokenLifeTime;
            // Started without awaiting, so the caller controls when faults from the channel are
            // observed.
            return ((KXWebService40Soap)(this)).CreateApplicationTokenAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateApplicationToken2FAResponse KXWebService40Soap.CreateApplicationToken2FA(CreateApplicationToken2FARequest request) {
            return base.Channel.CreateApplicationToken2FA(request);
        }

        /// <summary>
        /// Takes a userGuid in place of the server, port, tenant, user name, password and domain
        /// arguments used by the other two token creators. The remaining fields, hashValue,
        /// applicationID and tokenLifeTime, are copied as in those methods.
        /// </summary>
        public string CreateApplicationToken2FA(string userGuid, byte[] hashValue, string applicationID, int tokenLifeTime) {
            CreateApplicationToken2FARequest inValue = new CreateApplicationToken2FARequest();
            inValue.userGuid = userGuid;
            inValue.hashValue = hashValue;
            inValue.applicationID = applicationID;
            inValue.tokenLifeTime = tokenLifeTime;
            // The request must pass through the interface cast, because
            // CreateApplicationToken2FA(CreateApplicationToken2FARequest) is only reachable as an
            // explicit interface member.
            CreateApplicationToken2FAResponse retVal = ((KXWebService40Soap)(this)).CreateApplicationToken2FA(inValue);
            return retVal.CreateApplicationToken2FAResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CreateApplicationToken2FAResponse> KXWebService40Soap.CreateApplicationToken2FAAsync(CreateApplicationToken2FARequest request) {
            return base.Channel.CreateApplicationToken2FAAsync(request);
        }

        /// <summary>
        /// Task form of the call above. It yields the CreateApplicationToken2FAResponse envelope,
        /// not its CreateApplicationToken2FAResult string.
        /// </summary>
        public System.Threading.Tasks.Task<CreateApplicationToken2FAResponse> CreateApplicationToken2FAAsync(string userGuid, byte[] hashValue, string applicationID, int tokenLifeTime) {
            CreateApplicationToken2FARequest inValue = new CreateApplicationToken2FARequest();
            inValue.userGuid = userGuid;
            inValue.hashValue = hashValue;
            inValue.applicationID = applicationID;
            inValue.tokenLifeTime = tokenLifeTime;
            return ((KXWebService40Soap)(this)).CreateApplicationToken2FAAsync(inValue);
        }

        /// <summary>
        /// From here the logon operations are not wrapped. The contract member takes the separate
        /// arguments directly, so the call goes straight to the channel with no request object and
        /// no unwrapping.
        /// </summary>
        public string LogonForApplicationWithToken(string tokenString, SProduct product, string currentCulture, string currentUICulture) {
            return base.Channel.LogonForApplicationWithToken(tokenString, product, currentCulture, currentUICulture);
        }

        /// <summary>
        /// Same forwarding as the blocking form. The channel's Task is returned as is.
        /// </summary>
        public System.Threading.Tasks.Task<string> LogonForApplicationWithTokenAsync(string tokenString, SProduct product, string currentCulture, string currentUICulture) {
            return base.Channel.LogonForApplicationWithTokenAsync(tokenString, product, currentCulture, currentUICulture);
        }

        /// <summary>
        /// Takes the token plus the two culture strings and returns the service's string result
        /// unchanged.
        /// </summary>
        public string LogonWithToken(string tokenString, string currentCulture, string currentUICulture) {
            return base.Channel.LogonWithToken(tokenString, currentCulture, currentUICulture);
        }

        public System.Threading.Tasks.Task<string> LogonWithTokenAsync(string tokenString, string currentCulture, string currentUICulture) {
            return base.Channel.LogonWithTokenAsync(tokenString, currentCulture, currentUICulture);
        }

        /// <summary>
        /// Same argument list and types as LogonWithToken but a separate service operation.
        /// Swapping the two calls would still compile and would send the token to the other
        /// operation.
        /// </summary>
        public string LogonWithApplicationToken(string tokenString, string currentCulture, string currentUICulture) {
            return base.Channel.LogonWithApplicationToken(tokenString, currentCulture, currentUICulture);
        }

        public System.Threading.Tasks.Task<string> LogonWithApplicationTokenAsync(string tokenString, string currentCulture, string currentUICulture) {
            return base.Channel.LogonWithApplicationTokenAsync(tokenString, currentCulture, currentUICulture);
        }

        /// <summary>
        /// No user name, password or token is among the arguments. Only server, port, tenant and
        /// the two culture strings are sent.
        /// </summary>
        public string LogonWithSingleSignOn(string serverName, int serverPort, string tenantName, string currentCulture, string currentUICulture) {
            return base.Channel.LogonWithSingleSignOn(serverName, serverPort, tenantName, currentCulture, currentUICulture);
        }

        public System.Threading.Tasks.Task<string> LogonWithSingleSignOnAsync(string serverName, int serverPort, string tenantName, string currentCulture, string currentUICulture) {
            return base.Channel.LogonWithSingleSignOnAsync(serverName, serverPort, tenantName, currentCulture, currentUICulture);
        }

        /// <summary>
        /// The argument order differs from LogonForApplicationWithToken. Here product comes last,
        /// after the culture strings, so positional calls copied between the two will not compile
        /// or will mismatch.
        /// </summary>
        public string LogonForApplicationWithSingleSignOn(string serverName, int serverPort, string tenantName, string currentCulture, string currentUICulture, SProduct product) {
            return base.Channel.LogonForApplicationWithSingleSignOn(serverName, serverPort, tenantName, currentCulture, currentUICulture, product);
        }

        public System.Threading.Tasks.Task<string> LogonForApplicationWithSingleSignOnAsync(string serverName, int serverPort, string tenantName, string currentCulture, string currentUICulture, SProduct product) {
            return base.Channel.LogonForApplicationWithSingleSignOnAsync(serverName, serverPort, tenantName, currentCulture, currentUICulture, product);
        }

        /// <summary>
        /// The first of the two-factor methods, and the only one that returns an
        /// STwoFactorAuthentication instead of a string. It carries the full credential set plus
        /// cultures, like a normal logon.
        /// </summary>
        public STwoFactorAuthentication LogonTwoFactorAuthenticationBegin(string serverName, int serverPort, string tenantName, string userName, string userPassword, string domain, string currentCulture, string currentUICulture) {
            return base.Channel.LogonTwoFactorAuthenticationBegin(serverName, serverPort, tenantName, userName, userPassword, domain, currentCulture, currentUICulture);
        }

        public System.Threading.Tasks.Task<STwoFactorAuthentication> LogonTwoFactorAuthenticationBeginAsync(string serverName, int serverPort, string tenantName, string userName, string userPassword, string domain, string currentCulture, string currentUICulture) {
            return base.Channel.LogonTwoFactorAuthenticationBeginAsync(serverName, serverPort, tenantName, userName, userPassword, domain, currentCulture, currentUICulture);
        }

        /// <summary>
        /// Takes a connectionGuid rather than credentials. This client stores nothing between
        /// two-factor calls, so the caller must supply that value on every step. Unlike SendSMS it
        /// returns nothing.
        /// </summary>
        public void LogonTwoFactorAuthenticationSendEmail(string connectionGuid, string currentCulture, string currentUICulture) {
            base.Channel.LogonTwoFactorAuthenticationSendEmail(connectionGuid, currentCulture, currentUICulture);
        }

        public System.Threading.Tasks.Task LogonTwoFactorAuthenticationSendEmailAsync(string connectionGuid, string currentCulture, string currentUICulture) {
            return base.Channel.LogonTwoFactorAuthenticationSendEmailAsync(connectionGuid, currentCulture, currentUICulture);
        }

        /// <summary>
        /// Same arguments as SendEmail, but the service returns a string, which is passed back
        /// untouched.
        /// </summary>
        public string LogonTwoFactorAuthenticationSendSMS(string connectionGuid, string currentCulture, string currentUICulture) {
            return base.Channel.LogonTwoFactorAuthenticationSendSMS(connectionGuid, currentCulture, currentUICulture);
        }

        public System.Threading.Tasks.Task<string> LogonTwoFactorAuthenticationSendSMSAsync(string connectionGuid, string currentCulture, string currentUICulture) {
            return base.Channel.LogonTwoFactorAuthenticationSendSMSAsync(connectionGuid, currentCulture, currentUICulture);
        }

        /// <summary>
        /// Closes the two-factor sequence with the connectionGuid and the code the user entered. No
        /// culture strings are sent here.
        /// </summary>
        public string LogonTwoFactorAuthenticationEnd(string connectionGuid, string verificationCode) {
            return base.Channel.LogonTwoFactorAuthenticationEnd(connectionGuid, verificationCode);
        }

        public System.Threading.Tasks.Task<string> LogonTwoFactorAuthenticationEndAsync(string connectionGuid, string verificationCode) {
            return base.Channel.LogonTwoFactorAuthenticationEndAsync(connectionGuid, verificationCode);
        }

        /// <summary>
        /// Takes only userGuid and returns nothing. This method does not close or dispose the
        /// client, so the channel remains usable for further calls.
        /// </summary>
        public void Logoff(string userGuid) {
            base.Channel.Logoff(userGuid);
        }

        public System.Threading.Tasks.Task LogoffAsync(string userGuid) {
            return base.Channel.LogoffAsync(userGuid);
        }

        /// <summary>
        /// editMode and forView are forwarded unchanged. This client does not interpret them.
        /// </summary>
        public SDocument GetProperties(string userGuid, string documentID, string storeID, string currentCulture, string currentUICulture, PropertyTypeEditEnum editMode, bool forView) {
            return base.Channel.GetProperties(userGuid, documentID, storeID, currentCulture, currentUICulture, editMode, forView);
        }

        public System.Threading.Tasks.Task<SDocument> GetPropertiesAsync(string userGuid, string documentID, string storeID, string currentCulture, string currentUICulture, PropertyTypeEditEnum editMode, bool forView) {
            return base.Channel.GetPropertiesAsync(userGuid, documentID, storeID, currentCulture, currentUICulture, editMode, forView);
        }

        /// <summary>
        /// Same as GetProperties with a versionID inserted after storeID. The two signatures are
        /// easy to confuse positionally, since every argument before editMode is a string.
        /// </summary>
        public SDocument GetVersionProperties(string userGuid, string documentID, string storeID, string versionID, string currentCulture, string currentUICulture, PropertyTypeEditEnum editMode, bool forView) {
            return base.Channel.GetVersionProperties(userGuid, documentID, storeID, versionID, currentCulture, currentUICulture, editMode, forView);
        }

        public System.Threading.Tasks.Task<SDocument> GetVersionPropertiesAsync(string userGuid, string documentID, string storeID, string versionID, string currentCulture, string currentUICulture, PropertyTypeEditEnum editMode, bool forView) {
            return base.Channel.GetVersionPropertiesAsync(userGuid, documentID, storeID, versionID, currentCulture, currentUICulture, editMode, forView);
        }

        /// <summary>
        /// Returns an SActionsAllowed object for one document, while the process and folder
        /// variants below return plain string arrays.
        /// </summary>
        public SActionsAllowed GetDocumentActionsAllowed(string userGuid, string documentID, string storeID) {
            return base.Channel.GetDocumentActionsAllowed(userGuid, documentID, storeID);
        }

        public System.Threading.Tasks.Task<SActionsAllowed> GetDocumentActionsAllowedAsync(string userGuid, string documentID, string storeID) {
            return base.Channel.GetDocumentActionsAllowedAsync(userGuid, documentID, storeID);
        }

        /// <summary>
        /// Identifies the target by processID alone, with no store identifier.
        /// </summary>
        public string[] GetProcessActionsAllowed(string userGuid, string processID) {
            return base.Channel.GetProcessActionsAllowed(userGuid, processID);
        }

        public System.Threading.Tasks.Task<string[]> GetProcessActionsAllowedAsync(string userGuid, string processID) {
            return base.Channel.GetProcessActionsAllowedAsync(userGuid, processID);
        }

        /// <summary>
        /// Addresses a folder by path and takes a single schemaLanguage string instead of the
        /// culture pair used elsewhere.
        /// </summary>
        public string[] GetFolderActionsAllowed(string userGuid, string folderPath, string schemaLanguage) {
            return base.Channel.GetFolderActionsAllowed(userGuid, folderPath, schemaLanguage);
        }

        public System.Threading.Tasks.Task<string[]> GetFolderActionsAllowedAsync(string userGuid, string folderPath, string schemaLanguage) {
            return base.Channel.GetFolderActionsAllowedAsync(userGuid, folderPath, schemaLanguage);
        }

        /// <summary>
        /// Returns the annotations of one version as a single string. SaveDocumentAnnotations below
        /// accepts its input as annotationsAsXml and takes no versionID.
        /// </summary>
        public string GetDocumentAnnotations(string userGuid, string documentID, string storeID, string versionID) {
            return base.Channel.GetDocumentAnnotations(userGuid, documentID, storeID, versionID);
        }

        public System.Threading.Tasks.Task<string> GetDocumentAnnotationsAsync(string userGuid, string documentID, string storeID, string versionID) {
            return base.Channel.GetDocumentAnnotationsAsync(userGuid, documentID, storeID, versionID);
        }

        /// <summary>
        /// The service's bool result is returned as is. Whatever it signals is decided by the
        /// service, not checked here.
        /// </summary>
        public bool MoveDocumentToInfoStore(string userGuid, string documentID, string storeID, string targetStoreID) {
            return base.Channel.MoveDocumentToInfoStore(userGuid, documentID, storeID, targetStoreID);
        }

        public System.Threading.Tasks.Task<bool> MoveDocumentToInfoStoreAsync(string userGuid, string documentID, string storeID, string targetStoreID) {
            return base.Channel.MoveDocumentToInfoStoreAsync(userGuid, documentID, storeID, targetStoreID);
        }

        /// <summary>
        /// Returns the array from the channel directly. A null or empty array reaches the caller
        /// unchanged.
        /// </summary>
        public string[] GetFilingCabinetPaths(string userGuid, string documentID, string storeID) {
            return base.Channel.GetFilingCabinetPaths(userGuid, documentID, storeID);
        }

        public System.Threading.Tasks.Task<string[]> GetFilingCabinetPathsAsync(string userGuid, string documentID, string storeID) {
            return base.Channel.GetFilingCabinetPathsAsync(userGuid, documentID, storeID);
        }

        /// <summary>
        /// GetBlogList is wrapped in the contract, so this explicit member carries the request
        /// envelope and the overload below builds it.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetBlogListResponse KXWebService40Soap.GetBlogList(GetBlogListRequest request) {
            return base.Channel.GetBlogList(request);
        }

        /// <summary>
        /// Packs the five arguments into GetBlogListRequest and unwraps GetBlogListResult, an
        /// SBlogEntry array, from the response.
        /// </summary>
        public SBlogEntry[] GetBlogList(string userGuid, string documentID, string storeID, string currentCulture, string currentUICulture) {
            GetBlogListRequest inValue = new GetBlogListRequest();
            inValue.userGuid = userGuid;
            inValue.documentID = documentID;
            inValue.storeID = storeID;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            // Goes through the interface cast because the envelope overload of GetBlogList is an
            // explicit interface member only.
            GetBlogListResponse retVal = ((KXWebService40Soap)(this)).GetBlogList(inValue);
            return retVal.GetBlogListResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetBlogListResponse> KXWebService40Soap.GetBlogListAsync(GetBlogListRequest request) {
            return base.Channel.GetBlogListAsync(request);
        }

        /// <summary>
        /// Returns the GetBlogListResponse envelope. The entries are in its GetBlogListResult after
        /// awaiting.
        /// </summary>
        public System.Threading.Tasks.Task<GetBlogListResponse> GetBlogListAsync(string userGuid, string documentID, string storeID, string currentCulture, string currentUICulture) {
            GetBlogListRequest inValue = new GetBlogListRequest();
            inValue.userGuid = userGuid;
            inValue.documentID = documentID;
            inValue.storeID = storeID;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            return ((KXWebService40Soap)(this)).GetBlogListAsync(inValue);
        }

        /// <summary>
        /// Not wrapped, so it forwards directly. It takes formatCulture and schemaCulture rather
        /// than the currentCulture and currentUICulture pair, and returns nothing.
        /// </summary>
        public void AddBlog(string userGuid, string documentID, string storeID, string formatCulture, string schemaCulture, string blogText) {
            base.Channel.AddBlog(userGuid, documentID, storeID, formatCulture, schemaCulture, blogText);
        }

        public System.Threading.Tasks.Task AddBlogAsync(string userGuid, string documentID, string storeID, string formatCulture, string schemaCulture, string blogText) {
            return base.Channel.AddBlogAsync(userGuid, documentID, storeID, formatCulture, schemaCulture, blogText);
        }

        /// <summary>
        /// checkInDocumentOnSuccess is only forwarded. Any check-in happens in the service, and the
        /// string result comes back untouched.
        /// </summary>
        public string SaveDocumentAnnotations(string userGuid, string documentID, string storeID, string annotationsAsXml, bool checkInDocumentOnSuccess) {
            return base.Channel.SaveDocumentAnnotations(userGuid, documentID, storeID, annotationsAsXml, checkInDocumentOnSuccess);
        }

        public System.Threading.Tasks.Task<string> SaveDocumentAnnotationsAsync(string userGuid, string documentID, string storeID, string annotationsAsXml, bool checkInDocumentOnSuccess) {
            return base.Channel.SaveDocumentAnnotationsAsync(userGuid, documentID, storeID, annotationsAsXml, checkInDocumentOnSuccess);
        }

        /// <summary>
        /// Takes no arguments, not even a userGuid, and returns nothing. It is a bare forward to
        /// the channel.
        /// </summary>
        public void GarbageCollector() {
            base.Channel.GarbageCollector();
        }

        public System.Threading.Tasks.Task GarbageCollectorAsync() {
            return base.Channel.GarbageCollectorAsync();
        }

        /// <summary>
        /// This and the following counters take no arguments and return the channel's value
        /// directly.
        /// </summary>
        public int CurrentOpenConnections() {
            return base.Channel.CurrentOpenConnections();
        }

        public System.Threading.Tasks.Task<int> CurrentOpenConnectionsAsync() {
            return base.Channel.CurrentOpenConnectionsAsync();
        }

        /// <summary>
        /// Unlike the neighbouring counters, this one returns a string rather than an int, so
        /// callers that want a number must parse it.
        /// </summary>
        public string CurrentOpenIdleConnectionCount() {
            return base.Channel.CurrentOpenIdleConnectionCount();
        }

        public System.Threading.Tasks.Task<string> CurrentOpenIdleConnectionCountAsync() {
            return base.Channel.CurrentOpenIdleConnectionCountAsync();
        }

        /// <summary>
        /// Returns an int with no userGuid argument, like the other counters.
        /// </summary>
        public int CurrentStoredUsers() {
            return base.Channel.CurrentStoredUsers();
        }

        public System.Threading.Tasks.Task<int> CurrentStoredUsersAsync() {
            return base.Channel.CurrentStoredUsersAsync();
        }

        /// <summary>
        /// Int result, forwarded as is.
        /// </summary>
        public int CurrentOpenActiveConnections() {
            return base.Channel.CurrentOpenActiveConnections();
        }

        public System.Threading.Tasks.Task<int> CurrentOpenActiveConnectionsAsync() {
            return base.Channel.CurrentOpenActiveConnectionsAsync();
        }

        /// <summary>
        /// Int result, forwarded as is.
        /// </summary>
        public int CurrentPoolSize() {
            return base.Channel.CurrentPoolSize();
        }

        public System.Threading.Tasks.Task<int> CurrentPoolSizeAsync() {
            return base.Channel.CurrentPoolSizeAsync();
        }

        /// <summary>
        /// Takes no userGuid. The int is whatever the service reports, and its unit is not defined
        /// in this client.
        /// </summary>
        public int GetUserCredentialLifetime() {
            return base.Channel.GetUserCredentialLifetime();
        }

        public System.Threading.Tasks.Task<int> GetUserCredentialLifetimeAsync() {
            return base.Channel.GetUserCredentialLifetimeAsync();
        }

        /// <summary>
        /// Returns SUserInfoExt, the same type as GetUserInfoExt, which additionally sends
        /// formatLanguage and schemaLanguage.
        /// </summary>
        public SUserInfoExt GetUserInfo(string userGuid) {
            return base.Channel.GetUserInfo(userGuid);
        }

        public System.Threading.Tasks.Task<SUserInfoExt> GetUserInfoAsync(string userGuid) {
            return base.Channel.GetUserInfoAsync(userGuid);
        }

        /// <summary>
        /// The two language strings are forwarded unchanged after userGuid.
        /// </summary>
        public SUserInfoExt GetUserInfoExt(string userGuid, string formatLanguage, string schemaLanguage) {
            return base.Channel.GetUserInfoExt(userGuid, formatLanguage, schemaLanguage);
        }

        public System.Threading.Tasks.Task<SUserInfoExt> GetUserInfoExtAsync(string userGuid, string formatLanguage, string schemaLanguage) {
            return base.Channel.GetUserInfoExtAsync(userGuid, formatLanguage, schemaLanguage);
        }

        /// <summary>
        /// Returns an SUserActionsAllowed for the session's user. It differs from the per-document
        /// and per-process action queries above.
        /// </summary>
        public SUserActionsAllowed GetUserActionsAllowed(string userGuid) {
            return base.Channel.GetUserActionsAllowed(userGuid);
        }

        public System.Threading.Tasks.Task<SUserActionsAllowed> GetUserActionsAllowedAsync(string userGuid) {
            return base.Channel.GetUserActionsAllowedAsync(userGuid);
        }

        /// <summary>
        /// GetAllRoles is wrapped in the contract, so role listing goes through a request envelope
        /// like GetBlogList.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAllRolesResponse KXWebService40Soap.GetAllRoles(GetAllRolesRequest request) {
            return base.Channel.GetAllRoles(request);
        }

        /// <summary>
        /// Copies userGuid and the two culture strings into GetAllRolesRequest, then returns the
        /// SRole array taken from GetAllRolesResult.
        /// </summary>
        public SRole[] GetAllRoles(string userGuid, string currentCulture, string currentUICulture) {
            GetAllRolesRequest inValue = new GetAllRolesRequest();
            inValue.userGuid = userGuid;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            GetAllRolesResponse retVal = ((KXWebService40Soap)(this)).GetAllRoles(inValue);
            return retVal.GetAllRolesResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAllRolesResponse> KXWebService40Soap.GetAllRolesAsync(GetAllRolesRequest request) {
            return base.Channel.GetAllRolesAsync(request);
        }

        /// <summary>
        /// The Task form yields GetAllRolesResponse, and the roles are in its GetAllRolesResult.
        /// </summary>
        public System.Threading.Tasks.Task<GetAllRolesResponse> GetAllRolesAsync(string userGuid, string currentCulture, string currentUICulture) {
            GetAllRolesRequest inValue = new GetAllRolesRequest();
            inValue.userGuid = userGuid;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            return ((KXWebService40Soap)(this)).GetAllRolesAsync(inValue);
        }

        /// <summary>
        /// Explicit envelope member for role creation. The public overload below is the usual entry
        /// point.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateRoleResponse KXWebService40Soap.CreateRole(CreateRoleRequest request) {
            return base.Channel.CreateRole(request);
        }

        /// <summary>
        /// The group, user and protectiondDomainIDs arrays and the access categories are stored in
        /// the request by reference, not copied here. Null arrays are passed on without a check,
        /// and the created role's string result is returned.
        /// </summary>
        public string CreateRole(string userGuid, string roleName, string[] groupIDs, string[] userIDs, string[] protectiondDomainIDs, SAccessOperationCategory[] accessOperationCategories, string currentCulture, string currentUICulture) {
            CreateRoleRequest inValue = new CreateRoleRequest();
            inValue.userGuid = userGuid;
            inValue.roleName = roleName;
            inValue.groupIDs = groupIDs;
            inValue.userIDs = userIDs;
            inValue.protectiondDomainIDs = protectiondDomainIDs;
            inValue.accessOperationCategories = accessOperationCategories;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            // Sent through the interface cast, and the string in CreateRoleResult is the only part
            // of the response handed back.
            CreateRoleResponse retVal = ((KXWebService40Soap)(this)).CreateRole(inValue);
            return retVal.CreateRoleResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CreateRoleResponse> KXWebService40Soap.CreateRoleAsync(CreateRoleRequest request) {
            return base.Channel.CreateRoleAsync(request);
        }

        /// <summary>
        /// Returns the CreateRoleResponse envelope instead of the string in CreateRoleResult.
        /// </summary>
        public System.Threading.Tasks.Task<CreateRoleResponse> CreateRoleAsync(string userGuid, string roleName, string[] groupIDs, string[] userIDs, string[] protectiondDomainIDs, SAccessOperationCategory[] accessOperationCategories, string currentCulture, string currentUICulture) {
            CreateRoleRequest inValue = new CreateRoleRequest();
            inValue.userGuid = userGuid;
            inValue.roleName = roleName;
            inValue.groupIDs = groupIDs;
            inValue.userIDs = userIDs;
            inValue.protectiondDomainIDs = protectiondDomainIDs;
            inValue.accessOperationCategories = accessOperationCategories;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            return ((KXWebService40Soap)(this)).CreateRoleAsync(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        EditRoleResponse KXWebService40Soap.EditRole(EditRoleRequest request) {
            return base.Channel.EditRole(request);
        }

        /// <summary>
        /// Mirrors CreateRole but identifies the role by roleID and sends newRoleName. The explicit
        /// member returns an EditRoleResponse, which this blocking form discards, so it returns
        /// void.
        /// </summary>
        public void EditRole(string userGuid, string roleID, string newRoleName, string[] groupIDs, string[] userIDs, string[] protectiondDomainIDs, SAccessOperationCategory[] accessOperationCategories, string currentCulture, string currentUICulture) {
            EditRoleRequest inValue = new EditRoleRequest();
            inValue.userGuid = userGuid;
            inValue.roleID = roleID;
            inValue.newRoleName = newRoleName;
            inValue.groupIDs = groupIDs;
            inValue.userIDs = userIDs;
            inValue.protectiondDomainIDs = protectiondDomainIDs;
            inValue.accessOperationCategories = accessOperationCategories;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            ((KXWebService40Soap)(this)).EditRole(inValue);
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EditRoleResponse> KXWebService40Soap.EditRoleAsync(EditRoleRequest request) {
            return base.Channel.EditRoleAsync(request);
        }

        /// <summary>
        /// Unlike the blocking form, the Task form keeps the EditRoleResponse, so awaiting code can
        /// inspect it.
        /// </summary>
        public System.Threading.Tasks.Task<EditRoleResponse> EditRoleAsync(string userGuid, string roleID, string newRoleName, string[] groupIDs, string[] userIDs, string[] protectiondDomainIDs, SAccessOperationCategory[] accessOperationCategories, string currentCulture, string currentUICulture) {
            EditRoleRequest inValue = new EditRoleRequest();
            inValue.userGuid = userGuid;
            inValue.roleID = roleID;
            inValue.newRoleName = newRoleName;
            inValue.groupIDs = groupIDs;
            inValue.userIDs = userIDs;
            inValue.protectiondDomainIDs = protectiondDomainIDs;
            inValue.accessOperationCategories = accessOperationCategories;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            return ((KXWebService40Soap)(this)).EditRoleAsync(inValue);
        }

        /// <summary>
        /// Not wrapped. It copies by roleToCopyID under newRoleName and returns the service's
        /// string.
        /// </summary>
        public string CopyRole(string userGuid, string roleToCopyID, string newRoleName, string currentCulture, string currentUICulture) {
            return base.Channel.CopyRole(userGuid, roleToCopyID, newRoleName, currentCulture, currentUICulture);
        }

        public System.Threading.Tasks.Task<string> CopyRoleAsync(string userGuid, string roleToCopyID, string newRoleName, string currentCulture, string currentUICulture) {
            return base.Channel.CopyRoleAsync(userGuid, roleToCopyID, newRoleName, currentCulture, currentUICulture);
        }

        /// <summary>
        /// The role is named by the roleToDelete string. Nothing is returned.
        /// </summary>
        public void DeleteRole(string userGuid, string roleToDelete) {
            base.Channel.DeleteRole(userGuid, roleToDelete);
        }

        public System.Threading.Tasks.Task DeleteRoleAsync(string userGuid, string roleToDelete) {
            return base.Channel.DeleteRoleAsync(userGuid, roleToDelete);
        }

        /// <summary>
        /// Sends the SUserInfoExt object and the password as separate arguments, and returns the
        /// service's SUserInfoExt result.
        /// </summary>
        public SUserInfoExt CreateUser(string userGuid, SUserInfoExt newUser, string password, string currentCulture, string currentUICulture) {
            return base.Channel.CreateUser(userGuid, newUser, password, currentCulture, currentUICulture);
        }

        public System.Threading.Tasks.Task<SUserInfoExt> CreateUserAsync(string userGuid, SUserInfoExt newUser, string password, string currentCulture, string currentUICulture) {
            return base.Channel.CreateUserAsync(userGuid, newUser, password, currentCulture, currentUICulture);
        }

        /// <summary>
        /// Sends the edited SUserInfoExt and returns the one the service sends back. This client
        /// does not merge the two.
        /// </summary>
        public SUserInfoExt EditUser(string userGuid, SUserInfoExt user, string currentCulture, string currentUICulture) {
            return base.Channel.EditUser(userGuid, user, currentCulture, currentUICulture);
        }

        public System.Threading.Tasks.Task<SUserInfoExt> EditUserAsync(string userGuid, SUserInfoExt user, string currentCulture, string currentUICulture) {
            return base.Channel.EditUserAsync(userGuid, user, currentCulture, currentUICulture);
        }

        /// <summary>
        /// Uses formatCulture and schemaLanguage rather than the culture pair. Nothing is returned.
        /// </summary>
        public void SetSearchMaskOptions(string userGuid, SSearchMaskOptions searchMaskOptions, string formatCulture, string schemaLanguage) {
            base.Channel.SetSearchMaskOptions(userGuid, searchMaskOptions, formatCulture, schemaLanguage);
        }

        public System.Threading.Tasks.Task SetSearchMaskOptionsAsync(string userGuid, SSearchMaskOptions searchMaskOptions, string formatCulture, string schemaLanguage) {
            return base.Channel.SetSearchMaskOptionsAsync(userGuid, searchMaskOptions, formatCulture, schemaLanguage);
        }

        /// <summary>
        /// Passes both userLogonName and userID. This client does not check which is set, and it
        /// returns an SUserInfoExt.
        /// </summary>
        public SUserInfoExt DeleteUser(string userGuid, string userLogonName, string userID, string currentCulture, string currentUICulture) {
            return base.Channel.DeleteUser(userGuid, userLogonName, userID, currentCulture, currentUICulture);
        }

        public System.Threading.Tasks.Task<SUserInfoExt> DeleteUserAsync(string userGuid, string userLogonName, string userID, string currentCulture, string currentUICulture) {
            return base.Channel.DeleteUserAsync(userGuid, userLogonName, userID, currentCulture, currentUICulture);
        }

        /// <summary>
        /// GetAllUsers is wrapped, so user listing goes through GetAllUsersRequest and
        /// GetAllUsersResponse.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAllUsersResponse KXWebService40Soap.GetAllUsers(GetAllUsersRequest request) {
            return base.Channel.GetAllUsers(request);
        }

        /// <summary>
        /// includeDeletedUsers is copied into the request with the session and culture strings, and
        /// the SUserInfoExt array is unwrapped from GetAllUsersResult.
        /// </summary>
        public SUserInfoExt[] GetAllUsers(string userGuid, string currentCulture, string currentUICulture, bool includeDeletedUsers) {
            GetAllUsersRequest inValue = new GetAllUsersRequest();
            inValue.userGuid = userGuid;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            inValue.includeDeletedUsers = includeDeletedUsers;
            GetAllUsersResponse retVal = ((KXWebService40Soap)(this)).GetAllUsers(inValue);
            return retVal.GetAllUsersResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAllUsersResponse> KXWebService40Soap.GetAllUsersAsync(GetAllUsersRequest request) {
            return base.Channel.GetAllUsersAsync(request);
        }

        /// <summary>
        /// The Task form yields GetAllUsersResponse, and the users are in its GetAllUsersResult.
        /// </summary>
        public System.Threading.Tasks.Task<GetAllUsersResponse> GetAllUsersAsync(string userGuid, string currentCulture, string currentUICulture, bool includeDeletedUsers) {
            GetAllUsersRequest inValue = new GetAllUsersRequest();
            inValue.userGuid = userGuid;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            inValue.includeDeletedUsers = includeDeletedUsers;
            return ((KXWebService40Soap)(this)).GetAllUsersAsync(inValue);
        }

        /// <summary>
        /// Explicit envelope member for the filtered user listing below.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAllUsersWithRightsResponse KXWebService40Soap.GetAllUsersWithRights(GetAllUsersWithRightsRequest request) {
            return base.Channel.GetAllUsersWithRights(request);
        }

        /// <summary>
        /// Takes a single schemaLanguage instead of the culture pair, plus a protection domain name
        /// and an array of access operation IDs. The array is stored by reference, and the
        /// SUserInfoExt array comes from GetAllUsersWithRightsResult.
        /// </summary>
        public SUserInfoExt[] GetAllUsersWithRights(string userGuid, string schemaLanguage, bool includeDeletedUsers, string protectionDomainName, string[] accessOperationIDs) {
            GetAllUsersWithRightsRequest inValue = new GetAllUsersWithRightsRequest();
            inValue.userGuid = userGuid;
            inValue.schemaLanguage = schemaLanguage;
            inValue.includeDeletedUsers = includeDeletedUsers;
            inValue.protectionDomainName = protectionDomainName;
            inValue.accessOperationIDs = accessOperationIDs;
            GetAllUsersWithRightsResponse retVal = ((KXWebService40Soap)(this)).GetAllUsersWithRights(inValue);
            return retVal.GetAllUsersWithRightsResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAllUsersWithRightsResponse> KXWebService40Soap.GetAllUsersWithRightsAsync(GetAllUsersWithRightsRequest request) {
            return base.Channel.GetAllUsersWithRightsAsync(request);
        }

        /// <summary>
        /// Builds the same request as the blocking form but returns the
        /// GetAllUsersWithRightsResponse envelope unawaited.
        /// </summary>
        public System.Threading.Tasks.Task<GetAllUsersWithRightsResponse> GetAllUsersWithRightsAsync(string userGuid, string schemaLanguage, bool includeDeletedUsers, string protectionDomainName, string[] accessOperationIDs) {
            GetAllUsersWithRightsRequest inValue = new GetAllUsersWithRightsRequest();
            inValue.userGuid = userGuid;
            inValue.schemaLanguage = schemaLanguage;
            inValue.includeDeletedUsers = includeDeletedUsers;
            inValue.protectionDomainName = protectionDomainName;
            inValue.accessOperationIDs = accessOperationIDs;
            return ((KXWebService40Soap)(this)).GetAllUsersWithRightsAsync(inValue);
        }
    }
}
