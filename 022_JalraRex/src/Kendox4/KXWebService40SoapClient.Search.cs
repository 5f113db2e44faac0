/*
 * Provides a typed client for a SOAP web service, covering protection domains, document reminders,
 * thumbnails, release handlers, process templates, search, folders and user credentials. Every
 * operation comes as a synchronous method and a Task-returning method, and every call ends at
 * ClientBase's Channel proxy. Some operations take plain parameters and go straight to the
 * channel. Others use request/response message objects: a public overload copies its arguments
 * into a new request, calls the hidden explicit interface member, and either returns one field of
 * the response or the whole response in the async case. Any fault or communication exception from
 * the channel reaches the caller unchanged.
 */
using System.ServiceModel;
using System.Threading.Tasks;

namespace JalraRex.Kendox4
{
    public partial class KXWebService40SoapClient : System.ServiceModel.ClientBase<KXWebService40Soap>, KXWebService40Soap
    {
        /// <summary>
        /// Copies the six arguments into a new EditProtectionDomainRequest and sends it through the
        /// interface-typed call. The response is never read, so this method returns nothing, and a
        /// server fault is the only sign of failure it can pass on.
        /// </summary>
        public void EditProtectionDomain(string userGuid, string protectionDomainID, string newProtectionDomainName, SRole[] newRoles, string currentCulture, string currentUICulture)
        {
            // A new request object is built for each call, so separate calls share no state. Array
            // arguments such as newRoles are stored by reference in the request, not copied.
            EditProtectionDomainRequest temp = new EditProtectionDomainRequest();
            temp.userGuid = userGuid;
            temp.protectionDomainID = protectionDomainID;
            temp.newProtectionDomainName = newProtectionDomainName;
            temp.newRoles = newRoles;
            temp.currentCulture = currentCulture;
            temp.currentUICulture = currentUICulture;
            ((KXWebService40Soap)(this)).EditProtectionDomain(temp);
        }

        /// <summary>
        /// This explicit implementation can only be called through a KXWebService40Soap reference.
        /// The EditorBrowsable Advanced attribute hides it from ordinary IntelliSense listings, so
        /// callers normally use the flat-parameter overload below.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<EditProtectionDomainResponse> KXWebService40Soap.EditProtectionDomainAsync(EditProtectionDomainRequest request)
        {
            // Passes the request unchanged to the channel, and the returned Task completes when
            // the channel's asynchronous operation does.
            return base.Channel.EditProtectionDomainAsync(request);
        }

        /// <summary>
        /// Unlike the synchronous version, which discards the response, this returns the full
        /// EditProtectionDomainResponse wrapper, so the caller awaits it and reads any fields
        /// itself.
        /// </summary>
        public System.Threading.Tasks.Task<EditProtectionDomainResponse> EditProtectionDomainAsync(string userGuid, string protectionDomainID, string newProtectionDomainName, SRole[] newRoles, string currentCulture, string currentUICulture)
        {
            EditProtectionDomainRequest temp = new EditProtectionDomainRequest();
            temp.userGuid = userGuid;
            temp.protectionDomainID = protectionDomainID;
            temp.newProtectionDomainName = newProtectionDomainName;
            temp.newRoles = newRoles;
            temp.currentCulture = currentCulture;
            temp.currentUICulture = currentUICulture;
            // The cast to the interface is required because the explicit implementation is not
            // visible through the class type. Without it, the call would bind to this same
            // six-parameter overload's name and fail to compile, since the arguments do not match.
            return ((KXWebService40Soap)(this)).EditProtectionDomainAsync(temp);
        }

        /// <summary>
        /// The parameters go to the channel as they are, with no request wrapper, because this
        /// operation's interface method takes plain arguments.
        /// </summary>
        public void DeleteProtectionDomain(string userGuid, string protectionDomainID)
        {
            base.Channel.DeleteProtectionDomain(userGuid, protectionDomainID);
        }

        /// <summary>
        /// Returns the channel's non-generic Task, so there is no result to read, only completion
        /// or a fault.
        /// </summary>
        public System.Threading.Tasks.Task DeleteProtectionDomainAsync(string userGuid, string protectionDomainID)
        {
            return base.Channel.DeleteProtectionDomainAsync(userGuid, protectionDomainID);
        }

        /// <summary>
        /// Message-contract entry point for creating reminders; the public overload below builds
        /// the request and calls this through the interface.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CreateDocumentReminderResponse KXWebService40Soap.CreateDocumentReminder(CreateDocumentReminderRequest request)
        {
            return base.Channel.CreateDocumentReminder(request);
        }

        /// <summary>
        /// Bundles the documents, cultures and reminder into one request and returns only the
        /// boolean CreateDocumentReminderResult from the response. If the channel throws, no value
        /// is returned and the exception propagates.
        /// </summary>
        public bool CreateDocumentReminder(string userGuid, SDocument[] documentList, string currentCulture, string currentUICulture, SReminder reminder)
        {
            CreateDocumentReminderRequest temp = new CreateDocumentReminderRequest();
            temp.userGuid = userGuid;
            temp.documentList = documentList;
            temp.currentCulture = currentCulture;
            temp.currentUICulture = currentUICulture;
            temp.reminder = reminder;
            // The interface cast dispatches to the explicit member above; the response object is
            // used only to pull out its Result field and is then dropped.
            return ((KXWebService40Soap)(this)).CreateDocumentReminder(temp).CreateDocumentReminderResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CreateDocumentReminderResponse> KXWebService40Soap.CreateDocumentReminderAsync(CreateDocumentReminderRequest request)
        {
            return base.Channel.CreateDocumentReminderAsync(request);
        }

        /// <summary>
        /// Builds the same request as the synchronous overload but returns the unopened response
        /// Task, so the caller reads CreateDocumentReminderResult from the awaited response.
        /// </summary>
        public System.Threading.Tasks.Task<CreateDocumentReminderResponse> CreateDocumentReminderAsync(string userGuid, SDocument[] documentList, string currentCulture, string currentUICulture, SReminder reminder)
        {
            CreateDocumentReminderRequest temp = new CreateDocumentReminderRequest();
            temp.userGuid = userGuid;
            temp.documentList = documentList;
            temp.currentCulture = currentCulture;
            temp.currentUICulture = currentUICulture;
            temp.reminder = reminder;
            return ((KXWebService40Soap)(this)).CreateDocumentReminderAsync(temp);
        }

        /// <summary>
        /// Explicit message-contract implementation for thumbnail paging; it is used by the
        /// synchronous overload below and can also be reached by any code holding the interface
        /// type.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetThumbnailListResponse KXWebService40Soap.GetThumbnailList(GetThumbnailListRequest request)
        {
            return base.Channel.GetThumbnailList(request);
        }

        /// <summary>
        /// Turns the request/response exchange into ref and out parameters. The two ref counts are
        /// sent to the service and then overwritten with what it returns, the two out flags come
        /// only from the response, and the thumbnail array itself is the return value.
        /// </summary>
        public SThumbnail[] GetThumbnailList(string userGuid, SDocument[] documentList, int selectedDocumentIndex, SThumbnail firstThumbnail, SThumbnail lastThumbnail, ref int previousThumbnails, ref int nextThumbnails, out bool hasMorePreviousThumbnails, out bool hasMoreNextThumbnails)
        {
            GetThumbnailListRequest temp = new GetThumbnailListRequest();
            temp.userGuid = userGuid;
            temp.documentList = documentList;
            temp.selectedDocumentIndex = selectedDocumentIndex;
            temp.firstThumbnail = firstThumbnail;
            temp.lastThumbnail = lastThumbnail;
            // The caller's current ref values are copied into the request before the call, so
            // whatever the variables hold on entry is what the service receives.
            temp.previousThumbnails = previousThumbnails;
            temp.nextThumbnails = nextThumbnails;
            // Nothing is written back to the caller's variables until this call returns. If it
            // throws, previousThumbnails and nextThumbnails keep the values they had on entry.
            GetThumbnailListResponse retVal = ((KXWebService40Soap)(this)).GetThumbnailList(temp);
            // Overwrites the caller's counts with the service's values. For example, a caller
            // passing previousThumbnails = 5 ends up holding whatever number the response carries,
            // which may differ.
            previousThumbnails = retVal.previousThumbnails;
            nextThumbnails = retVal.nextThumbnails;
            hasMorePreviousThumbnails = retVal.hasMorePreviousThumbnails;
            hasMoreNextThumbnails = retVal.hasMoreNextThumbnails;
            return retVal.GetThumbnailListResult;
        }

        /// <summary>
        /// Only a request-object form exists for the asynchronous thumbnail call. The caller builds
        /// GetThumbnailListRequest directly and reads the counts and flags from the awaited
        /// response, because a Task method cannot have ref or out parameters.
        /// </summary>
        public System.Threading.Tasks.Task<GetThumbnailListResponse> GetThumbnailListAsync(GetThumbnailListRequest request)
        {
            return base.Channel.GetThumbnailListAsync(request);
        }

        /// <summary>
        /// Explicit message-contract implementation, reached from the public overload through the
        /// interface cast.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateRemindersForDocumentResponse KXWebService40Soap.UpdateRemindersForDocument(UpdateRemindersForDocumentRequest request)
        {
            return base.Channel.UpdateRemindersForDocument(request);
        }

        /// <summary>
        /// Sends the document ID, cultures and the reminder array as one request and returns the
        /// boolean UpdateRemindersForDocumentResult. The array goes by reference and is not copied
        /// here.
        /// </summary>
        public bool UpdateRemindersForDocument(string userGuid, string documentID, string currentCulture, string currentUICulture, SReminder[] reminders)
        {
            UpdateRemindersForDocumentRequest temp = new UpdateRemindersForDocumentRequest();
            temp.userGuid = userGuid;
            temp.documentID = documentID;
            temp.currentCulture = currentCulture;
            temp.currentUICulture = currentUICulture;
            temp.reminders = reminders;
            return ((KXWebService40Soap)(this)).UpdateRemindersForDocument(temp).UpdateRemindersForDocumentResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UpdateRemindersForDocumentResponse> KXWebService40Soap.UpdateRemindersForDocumentAsync(UpdateRemindersForDocumentRequest request)
        {
            return base.Channel.UpdateRemindersForDocumentAsync(request);
        }

        /// <summary>
        /// Asynchronous counterpart that builds the same request and returns the whole response
        /// Task instead of the unwrapped boolean.
        /// </summary>
        public System.Threading.Tasks.Task<UpdateRemindersForDocumentResponse> UpdateRemindersForDocumentAsync(string userGuid, string documentID, string currentCulture, string currentUICulture, SReminder[] reminders)
        {
            UpdateRemindersForDocumentRequest temp = new UpdateRemindersForDocumentRequest();
            temp.userGuid = userGuid;
            temp.documentID = documentID;
            temp.currentCulture = currentCulture;
            temp.currentUICulture = currentUICulture;
            temp.reminders = reminders;
            return ((KXWebService40Soap)(this)).UpdateRemindersForDocumentAsync(temp);
        }

        /// <summary>
        /// Explicit message-contract implementation used by the public GetAllRemindersForDocument
        /// overload.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAllRemindersForDocumentResponse KXWebService40Soap.GetAllRemindersForDocument(GetAllRemindersForDocumentRequest request)
        {
            return base.Channel.GetAllRemindersForDocument(request);
        }

        /// <summary>
        /// Fetches the reminders for one document and returns the array in
        /// GetAllRemindersForDocumentResult. Any null or empty handling of that array is left to
        /// the caller, because this method passes it through unchanged.
        /// </summary>
        public SReminder[] GetAllRemindersForDocument(string userGuid, string documentID, string currentCulture, string currentUICulture)
        {
            GetAllRemindersForDocumentRequest temp = new GetAllRemindersForDocumentRequest();
            temp.userGuid = userGuid;
            temp.documentID = documentID;
            temp.currentCulture = currentCulture;
            temp.currentUICulture = currentUICulture;
            return ((KXWebService40Soap)(this)).GetAllRemindersForDocument(temp).GetAllRemindersForDocumentResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAllRemindersForDocumentResponse> KXWebService40Soap.GetAllRemindersForDocumentAsync(GetAllRemindersForDocumentRequest request)
        {
            return base.Channel.GetAllRemindersForDocumentAsync(request);
        }

        /// <summary>
        /// Builds the same four-field request and returns the response Task; the reminder array is
        /// inside the awaited response.
        /// </summary>
        public System.Threading.Tasks.Task<GetAllRemindersForDocumentResponse> GetAllRemindersForDocumentAsync(string userGuid, string documentID, string currentCulture, string currentUICulture)
        {
            GetAllRemindersForDocumentRequest temp = new GetAllRemindersForDocumentRequest();
            temp.userGuid = userGuid;
            temp.documentID = documentID;
            temp.currentCulture = currentCulture;
            temp.currentUICulture = currentUICulture;
            return ((KXWebService40Soap)(this)).GetAllRemindersForDocumentAsync(temp);
        }

        /// <summary>
        /// Explicit message-contract implementation for deleting reminders.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeleteRemindersForDocumentResponse KXWebService40Soap.DeleteRemindersForDocument(DeleteRemindersForDocumentRequest request)
        {
            return base.Channel.DeleteRemindersForDocument(request);
        }

        /// <summary>
        /// Unlike the create, update and get reminder calls, this request carries no culture
        /// fields, only the user, document ID and reminders to remove. The boolean result is
        /// returned without change.
        /// </summary>
        public bool DeleteRemindersForDocument(string userGuid, string documentID, SReminder[] reminders)
        {
            DeleteRemindersForDocumentRequest temp = new DeleteRemindersForDocumentRequest();
            temp.userGuid = userGuid;
            temp.documentID = documentID;
            temp.reminders = reminders;
            return ((KXWebService40Soap)(this)).DeleteRemindersForDocument(temp).DeleteRemindersForDocumentResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DeleteRemindersForDocumentResponse> KXWebService40Soap.DeleteRemindersForDocumentAsync(DeleteRemindersForDocumentRequest request)
        {
            return base.Channel.DeleteRemindersForDocumentAsync(request);
        }

        /// <summary>
        /// Asynchronous form of the same three-field request, returning the response wrapper rather
        /// than the boolean.
        /// </summary>
        public System.Threading.Tasks.Task<DeleteRemindersForDocumentResponse> DeleteRemindersForDocumentAsync(string userGuid, string documentID, SReminder[] reminders)
        {
            DeleteRemindersForDocumentRequest temp = new DeleteRemindersForDocumentRequest();
            temp.userGuid = userGuid;
            temp.documentID = documentID;
            temp.reminders = reminders;
            return ((KXWebService40Soap)(this)).DeleteRemindersForDocumentAsync(temp);
        }

        /// <summary>
        /// Passes twelve plain parameters straight to the channel. Ten of them are strings, so
        /// swapping two of them, such as startDate and endDate, still compiles and is sent as
        /// given. The dates are not parsed or checked here.
        /// </summary>
        public bool CreateTemporaryReleasedDossierFiles(string userGuid, string[] documentIDs, string dossierGuid, string dossierPictureGuid, string dossierID, string dossierExtension, string startDate, string endDate, string[] userIDs, string[] groupIDs, string currentCulture, string currentUICulture)
        {
            return base.Channel.CreateTemporaryReleasedDossierFiles(userGuid, documentIDs, dossierGuid, dossierPictureGuid, dossierID, dossierExtension, startDate, endDate, userIDs, groupIDs, currentCulture, currentUICulture);
        }

        /// <summary>
        /// Same flat call, but it returns the channel's Task&lt;bool&gt; directly, because this
        /// operation has no response wrapper to unwrap.
        /// </summary>
        public System.Threading.Tasks.Task<bool> CreateTemporaryReleasedDossierFilesAsync(string userGuid, string[] documentIDs, string dossierGuid, string dossierPictureGuid, string dossierID, string dossierExtension, string startDate, string endDate, string[] userIDs, string[] groupIDs, string currentCulture, string currentUICulture)
        {
            return base.Channel.CreateTemporaryReleasedDossierFilesAsync(userGuid, documentIDs, dossierGuid, dossierPictureGuid, dossierID, dossierExtension, startDate, endDate, userIDs, groupIDs, currentCulture, currentUICulture);
        }

        /// <summary>
        /// Explicit message-contract implementation for reading release handlers of a dossier.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetReleaseHandlersForDossierResponse KXWebService40Soap.GetReleaseHandlersForDossier(GetReleaseHandlersForDossierRequest request)
        {
            return base.Channel.GetReleaseHandlersForDossier(request);
        }

        /// <summary>
        /// Builds a request from the dossier ID, extension and cultures and returns only the
        /// SReleaseHandler array from the response.
        /// </summary>
        public SReleaseHandler[] GetReleaseHandlersForDossier(string userGuid, string dossierID, string dossierExtension, string currentCulture, string currentUICulture)
        {
            GetReleaseHandlersForDossierRequest temp = new GetReleaseHandlersForDossierRequest();
            temp.userGuid = userGuid;
            temp.dossierID = dossierID;
            temp.dossierExtension = dossierExtension;
            temp.currentCulture = currentCulture;
            temp.currentUICulture = currentUICulture;
            return ((KXWebService40Soap)(this)).GetReleaseHandlersForDossier(temp).GetReleaseHandlersForDossierResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetReleaseHandlersForDossierResponse> KXWebService40Soap.GetReleaseHandlersForDossierAsync(GetReleaseHandlersForDossierRequest request)
        {
            return base.Channel.GetReleaseHandlersForDossierAsync(request);
        }

        /// <summary>
        /// Asynchronous form that returns the full GetReleaseHandlersForDossierResponse Task.
        /// </summary>
        public System.Threading.Tasks.Task<GetReleaseHandlersForDossierResponse> GetReleaseHandlersForDossierAsync(string userGuid, string dossierID, string dossierExtension, string currentCulture, string currentUICulture)
        {
            GetReleaseHandlersForDossierRequest temp = new GetReleaseHandlersForDossierRequest();
            temp.userGuid = userGuid;
            temp.dossierID = dossierID;
            temp.dossierExtension = dossierExtension;
            temp.currentCulture = currentCulture;
            temp.currentUICulture = currentUICulture;
            return ((KXWebService40Soap)(this)).GetReleaseHandlersForDossierAsync(temp);
        }

        /// <summary>
        /// Explicit message-contract implementation for removing release handlers.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        DeleteReleaseHandlersResponse KXWebService40Soap.DeleteReleaseHandlers(DeleteReleaseHandlersRequest request)
        {
            return base.Channel.DeleteReleaseHandlers(request);
        }

        /// <summary>
        /// Sends the handler array together with the IsDossier flag, which is copied as it is into
        /// the request, and returns the boolean result field.
        /// </summary>
        public bool DeleteReleaseHandlers(string userGuid, SReleaseHandler[] releaseHandlers, bool IsDossier)
        {
            DeleteReleaseHandlersRequest temp = new DeleteReleaseHandlersRequest();
            temp.userGuid = userGuid;
            temp.releaseHandlers = releaseHandlers;
            temp.IsDossier = IsDossier;
            return ((KXWebService40Soap)(this)).DeleteReleaseHandlers(temp).DeleteReleaseHandlersResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<DeleteReleaseHandlersResponse> KXWebService40Soap.DeleteReleaseHandlersAsync(DeleteReleaseHandlersRequest request)
        {
            return base.Channel.DeleteReleaseHandlersAsync(request);
        }

        /// <summary>
        /// Builds the same request as the synchronous delete and hands back the response Task.
        /// </summary>
        public System.Threading.Tasks.Task<DeleteReleaseHandlersResponse> DeleteReleaseHandlersAsync(string userGuid, SReleaseHandler[] releaseHandlers, bool IsDossier)
        {
            DeleteReleaseHandlersRequest temp = new DeleteReleaseHandlersRequest();
            temp.userGuid = userGuid;
            temp.releaseHandlers = releaseHandlers;
            temp.IsDossier = IsDossier;
            return ((KXWebService40Soap)(this)).DeleteReleaseHandlersAsync(temp);
        }

        /// <summary>
        /// Explicit message-contract implementation for updating release handlers.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        UpdateReleaseHandlersResponse KXWebService40Soap.UpdateReleaseHandlers(UpdateReleaseHandlersRequest request)
        {
            return base.Channel.UpdateReleaseHandlers(request);
        }

        /// <summary>
        /// Takes the same three inputs as DeleteReleaseHandlers, and only the operation invoked
        /// differs, so a call to the wrong one of the two still compiles and is sent.
        /// </summary>
        public bool UpdateReleaseHandlers(string userGuid, SReleaseHandler[] releaseHandlers, bool IsDossier)
        {
            UpdateReleaseHandlersRequest temp = new UpdateReleaseHandlersRequest();
            temp.userGuid = userGuid;
            temp.releaseHandlers = releaseHandlers;
            temp.IsDossier = IsDossier;
            return ((KXWebService40Soap)(this)).UpdateReleaseHandlers(temp).UpdateReleaseHandlersResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<UpdateReleaseHandlersResponse> KXWebService40Soap.UpdateReleaseHandlersAsync(UpdateReleaseHandlersRequest request)
        {
            return base.Channel.UpdateReleaseHandlersAsync(request);
        }

        /// <summary>
        /// Asynchronous update that returns the response wrapper; the boolean is read from
        /// UpdateReleaseHandlersResult after awaiting.
        /// </summary>
        public System.Threading.Tasks.Task<UpdateReleaseHandlersResponse> UpdateReleaseHandlersAsync(string userGuid, SReleaseHandler[] releaseHandlers, bool IsDossier)
        {
            UpdateReleaseHandlersRequest temp = new UpdateReleaseHandlersRequest();
            temp.userGuid = userGuid;
            temp.releaseHandlers = releaseHandlers;
            temp.IsDossier = IsDossier;
            return ((KXWebService40Soap)(this)).UpdateReleaseHandlersAsync(temp);
        }

        /// <summary>
        /// Forwards the URL and cultures to the channel and returns nothing. Any outcome other than
        /// normal completion has to arrive as an exception from the channel.
        /// </summary>
        public void TestURL(string url, string currentCulture, string currentUICulture)
        {
            base.Channel.TestURL(url, currentCulture, currentUICulture);
        }

        /// <summary>
        /// Task-returning form of the same void operation; awaiting it rethrows any fault.
        /// </summary>
        public System.Threading.Tasks.Task TestURLAsync(string url, string currentCulture, string currentUICulture)
        {
            return base.Channel.TestURLAsync(url, currentCulture, currentUICulture);
        }

        /// <summary>
        /// Passes the template object and cultures directly to the channel and returns the
        /// service's string unchanged.
        /// </summary>
        public string CreateProcessTemplate(string userGuid, SProcessTemplateExt newProcessTemplate, string currentCulture, string currentUICulture)
        {
            return base.Channel.CreateProcessTemplate(userGuid, newProcessTemplate, currentCulture, currentUICulture);
        }

        public System.Threading.Tasks.Task<string> CreateProcessTemplateAsync(string userGuid, SProcessTemplateExt newProcessTemplate, string currentCulture, string currentUICulture)
        {
            return base.Channel.CreateProcessTemplateAsync(userGuid, newProcessTemplate, currentCulture, currentUICulture);
        }

        /// <summary>
        /// Same shape as CreateProcessTemplate but calls the edit operation with an existing
        /// template; the returned string is passed through untouched.
        /// </summary>
        public string EditProcessTemplate(string userGuid, SProcessTemplateExt processTemplate, string currentCulture, string currentUICulture)
        {
            return base.Channel.EditProcessTemplate(userGuid, processTemplate, currentCulture, currentUICulture);
        }

        public System.Threading.Tasks.Task<string> EditProcessTemplateAsync(string userGuid, SProcessTemplateExt processTemplate, string currentCulture, string currentUICulture)
        {
            return base.Channel.EditProcessTemplateAsync(userGuid, processTemplate, currentCulture, currentUICulture);
        }

        /// <summary>
        /// Returns the CheckOutStateEnum value produced by the service for the given document and
        /// store, with no mapping in between.
        /// </summary>
        public CheckOutStateEnum GetCheckOutState(string userGuid, string documentID, string storeID)
        {
            return base.Channel.GetCheckOutState(userGuid, documentID, storeID);
        }

        public System.Threading.Tasks.Task<CheckOutStateEnum> GetCheckOutStateAsync(string userGuid, string documentID, string storeID)
        {
            return base.Channel.GetCheckOutStateAsync(userGuid, documentID, storeID);
        }

        /// <summary>
        /// Explicit message-contract implementation for property checking.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        CheckPropertiesResponse KXWebService40Soap.CheckProperties(CheckPropertiesRequest request)
        {
            return base.Channel.CheckProperties(request);
        }

        /// <summary>
        /// Wraps the properties to check with the cultures and returns the SDocumentPropertyChecked
        /// array from the response. The input array is referenced by the request, not copied.
        /// </summary>
        public SDocumentPropertyChecked[] CheckProperties(string userGuid, SDocumentProperty[] docPropertiesToCheck, string currentCulture, string currentUICulture)
        {
            CheckPropertiesRequest temp = new CheckPropertiesRequest();
            temp.userGuid = userGuid;
            temp.docPropertiesToCheck = docPropertiesToCheck;
            temp.currentCulture = currentCulture;
            temp.currentUICulture = currentUICulture;
            return ((KXWebService40Soap)(this)).CheckProperties(temp).CheckPropertiesResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<CheckPropertiesResponse> KXWebService40Soap.CheckPropertiesAsync(CheckPropertiesRequest request)
        {
            return base.Channel.CheckPropertiesAsync(request);
        }

        /// <summary>
        /// Asynchronous property check that returns the response Task; the checked array is read
        /// from CheckPropertiesResult.
        /// </summary>
        public System.Threading.Tasks.Task<CheckPropertiesResponse> CheckPropertiesAsync(string userGuid, SDocumentProperty[] docPropertiesToCheck, string currentCulture, string currentUICulture)
        {
            CheckPropertiesRequest temp = new CheckPropertiesRequest();
            temp.userGuid = userGuid;
            temp.docPropertiesToCheck = docPropertiesToCheck;
            temp.currentCulture = currentCulture;
            temp.currentUICulture = currentUICulture;
            return ((KXWebService40Soap)(this)).CheckPropertiesAsync(temp);
        }

        /// <summary>
        /// Explicit message-contract implementation for the search variant that returns an
        /// SSearchResult.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SearchJSONResponse KXWebService40Soap.SearchJSON(SearchJSONRequest request)
        {
            return base.Channel.SearchJSON(request);
        }

        /// <summary>
        /// Takes the same twelve search inputs as Search, but resumePoint is passed by value and
        /// there is no hasMore output, so nothing is written back to the caller's variables.
        /// Everything the service returns is inside the single SSearchResult.
        /// </summary>
        public SSearchResult SearchJSON(string userGuid, string formatLanguage, string schemaLanguage, string uiLanguage, SSearchCondition[] searchConditions, SInfoStore[] searchStores, string[] listProperties, string fullTextSearchWords, FulltextWordRelations fullTextSearchWordRelation, int pageSize, bool useWildCard, string resumePoint)
        {
            SearchJSONRequest temp = new SearchJSONRequest();
            temp.userGuid = userGuid;
            temp.formatLanguage = formatLanguage;
            temp.schemaLanguage = schemaLanguage;
            temp.uiLanguage = uiLanguage;
            temp.searchConditions = searchConditions;
            temp.searchStores = searchStores;
            temp.listProperties = listProperties;
            temp.fullTextSearchWords = fullTextSearchWords;
            temp.fullTextSearchWordRelation = fullTextSearchWordRelation;
            temp.pageSize = pageSize;
            temp.useWildCard = useWildCard;
            temp.resumePoint = resumePoint;
            return ((KXWebService40Soap)(this)).SearchJSON(temp).SearchJSONResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SearchJSONResponse> KXWebService40Soap.SearchJSONAsync(SearchJSONRequest request)
        {
            return base.Channel.SearchJSONAsync(request);
        }

        /// <summary>
        /// Asynchronous form of SearchJSON that builds an identical request and returns the
        /// response Task.
        /// </summary>
        public System.Threading.Tasks.Task<SearchJSONResponse> SearchJSONAsync(string userGuid, string formatLanguage, string schemaLanguage, string uiLanguage, SSearchCondition[] searchConditions, SInfoStore[] searchStores, string[] listProperties, string fullTextSearchWords, FulltextWordRelations fullTextSearchWordRelation, int pageSize, bool useWildCard, string resumePoint)
        {
            SearchJSONRequest temp = new SearchJSONRequest();
            temp.userGuid = userGuid;
            temp.formatLanguage = formatLanguage;
            temp.schemaLanguage = schemaLanguage;
            temp.uiLanguage = uiLanguage;
            temp.searchConditions = searchConditions;
            temp.searchStores = searchStores;
            temp.listProperties = listProperties;
            temp.fullTextSearchWords = fullTextSearchWords;
            temp.fullTextSearchWordRelation = fullTextSearchWordRelation;
            temp.pageSize = pageSize;
            temp.useWildCard = useWildCard;
            temp.resumePoint = resumePoint;
            return ((KXWebService40Soap)(this)).SearchJSONAsync(temp);
        }

        /// <summary>
        /// Explicit message-contract implementation for the paged document search.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SearchResponse KXWebService40Soap.Search(SearchRequest request)
        {
            return base.Channel.Search(request);
        }

        /// <summary>
        /// Returns the page of SDocument results and hands back two extra values from the response.
        /// The ref resumePoint is sent with the request and then replaced by the response's value,
        /// and hasMore is taken from the response.
        /// </summary>
        public SDocument[] Search(string userGuid, string formatLanguage, string schemaLanguage, string uiLanguage, SSearchCondition[] searchConditions, SInfoStore[] searchStores, string[] listProperties, string fullTextSearchWords, FulltextWordRelations fullTextSearchWordRelation, int pageSize, bool useWildCard, ref string resumePoint, out bool hasMore)
        {
            SearchRequest temp = new SearchRequest();
            temp.userGuid = userGuid;
            temp.formatLanguage = formatLanguage;
            temp.schemaLanguage = schemaLanguage;
            temp.uiLanguage = uiLanguage;
            temp.searchConditions = searchConditions;
            temp.searchStores = searchStores;
            temp.listProperties = listProperties;
            temp.fullTextSearchWords = fullTextSearchWords;
            temp.fullTextSearchWordRelation = fullTextSearchWordRelation;
            temp.pageSize = pageSize;
            temp.useWildCard = useWildCard;
            // The caller's current resumePoint is what the service receives, so reusing the same
            // variable across calls sends back the value the previous call stored in it.
            temp.resumePoint = resumePoint;
            // Until this call returns, the caller's resumePoint is unchanged. If it throws, the
            // variable keeps the value it had on entry.
            SearchResponse retVal = ((KXWebService40Soap)(this)).Search(temp);
            // Overwrites the caller's resumePoint with the service's value, which may be null or
            // empty if the response carries no value.
            resumePoint = retVal.resumePoint;
            hasMore = retVal.hasMore;
            return retVal.SearchResult;
        }

        /// <summary>
        /// Only a request-object form of the asynchronous search is exposed. The caller builds
        /// SearchRequest and reads resumePoint and hasMore from the awaited SearchResponse, because
        /// an async method cannot use ref or out.
        /// </summary>
        public System.Threading.Tasks.Task<SearchResponse> SearchAsync(SearchRequest request)
        {
            return base.Channel.SearchAsync(request);
        }

        /// <summary>
        /// Explicit message-contract implementation for auto-suggest.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAutoSuggestResponse KXWebService40Soap.GetAutoSuggest(GetAutoSuggestRequest request)
        {
            return base.Channel.GetAutoSuggest(request);
        }

        /// <summary>
        /// Uses currentCulture and currentUICulture rather than the three language strings of the
        /// search calls, and it has no list properties, page size or resume point. It returns the
        /// string array from the response.
        /// </summary>
        public string[] GetAutoSuggest(string userGuid, string currentCulture, string currentUICulture, SSearchCondition[] searchConditions, SInfoStore[] searchStores, string fullTextSearchWords, FulltextWordRelations fullTextSearchWordRelation, bool useWildCard)
        {
            GetAutoSuggestRequest temp = new GetAutoSuggestRequest();
            temp.userGuid = userGuid;
            temp.currentCulture = currentCulture;
            temp.currentUICulture = currentUICulture;
            temp.searchConditions = searchConditions;
            temp.searchStores = searchStores;
            temp.fullTextSearchWords = fullTextSearchWords;
            temp.fullTextSearchWordRelation = fullTextSearchWordRelation;
            temp.useWildCard = useWildCard;
            return ((KXWebService40Soap)(this)).GetAutoSuggest(temp).GetAutoSuggestResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<GetAutoSuggestResponse> KXWebService40Soap.GetAutoSuggestAsync(GetAutoSuggestRequest request)
        {
            return base.Channel.GetAutoSuggestAsync(request);
        }

        /// <summary>
        /// Builds the same eight-field auto-suggest request and returns the response Task.
        /// </summary>
        public System.Threading.Tasks.Task<GetAutoSuggestResponse> GetAutoSuggestAsync(string userGuid, string currentCulture, string currentUICulture, SSearchCondition[] searchConditions, SInfoStore[] searchStores, string fullTextSearchWords, FulltextWordRelations fullTextSearchWordRelation, bool useWildCard)
        {
            GetAutoSuggestRequest temp = new GetAutoSuggestRequest();
            temp.userGuid = userGuid;
            temp.currentCulture = currentCulture;
            temp.currentUICulture = currentUICulture;
            temp.searchConditions = searchConditions;
            temp.searchStores = searchStores;
            temp.fullTextSearchWords = fullTextSearchWords;
            temp.fullTextSearchWordRelation = fullTextSearchWordRelation;
            temp.useWildCard = useWildCard;
            return ((KXWebService40Soap)(this)).GetAutoSuggestAsync(temp);
        }

        /// <summary>
        /// Explicit message-contract implementation for counting search hits.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        SearchCountResponse KXWebService40Soap.SearchCount(SearchCountRequest request)
        {
            return base.Channel.SearchCount(request);
        }

        /// <summary>
        /// Takes the search inputs without listProperties, pageSize or resumePoint, since only a
        /// count comes back, and returns the int SearchCountResult.
        /// </summary>
        public int SearchCount(string userGuid, string formatLanguage, string schemaLanguage, string uiLanguage, SSearchCondition[] searchConditions, SInfoStore[] searchStores, string fullTextSearchWords, FulltextWordRelations fullTextSearchWordRelation, bool useWildCard)
        {
            SearchCountRequest temp = new SearchCountRequest();
            temp.userGuid = userGuid;
            temp.formatLanguage = formatLanguage;
            temp.schemaLanguage = schemaLanguage;
            temp.uiLanguage = uiLanguage;
            temp.searchConditions = searchConditions;
            temp.searchStores = searchStores;
            temp.fullTextSearchWords = fullTextSearchWords;
            temp.fullTextSearchWordRelation = fullTextSearchWordRelation;
            temp.useWildCard = useWildCard;
            return ((KXWebService40Soap)(this)).SearchCount(temp).SearchCountResult;
        }

        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<SearchCountResponse> KXWebService40Soap.SearchCountAsync(SearchCountRequest request)
        {
            return base.Channel.SearchCountAsync(request);
        }

        /// <summary>
        /// Asynchronous count that returns the response wrapper; the number is read from
        /// SearchCountResult after awaiting.
        /// </summary>
        public System.Threading.Tasks.Task<SearchCountResponse> SearchCountAsync(string userGuid, string formatLanguage, string schemaLanguage, string uiLanguage, SSearchCondition[] searchConditions, SInfoStore[] searchStores, string fullTextSearchWords, FulltextWordRelations fullTextSearchWordRelation, bool useWildCard)
        {
            SearchCountRequest temp = new SearchCountRequest();
            temp.userGuid = userGuid;
            temp.formatLanguage = formatLanguage;
            temp.schemaLanguage = schemaLanguage;
            temp.uiLanguage = uiLanguage;
            temp.searchConditions = searchConditions;
            temp.searchStores = searchStores;
            temp.fullTextSearchWords = fullTextSearchWords;
            temp.fullTextSearchWordRelation = fullTextSearchWordRelation;
            temp.useWildCard = useWildCard;
            return ((KXWebService40Soap)(this)).SearchCountAsync(temp);
        }

        /// <summary>
        /// Passes the folder path and cultures straight to the channel and returns the SFolderData
        /// object exactly as received.
        /// </summary>
        public SFolderData GetFolderData(string userGuid, string folderPath, string currentCulture, string currentUICulture)
        {
            return base.Channel.GetFolderData(userGuid, folderPath, currentCulture, currentUICulture);
        }

        public System.Threading.Tasks.Task<SFolderData> GetFolderDataAsync(string userGuid, string folderPath, string currentCulture, string currentUICulture)
        {
            return base.Channel.GetFolderDataAsync(userGuid, folderPath, currentCulture, currentUICulture);
        }

        /// <summary>
        /// Forwards a path with a source and target culture and returns the service's translated
        /// string; no translation happens on the client.
        /// </summary>
        public string TranslateFolderPath(string userGuid, string pathToTranslate, string sourceCulture, string targetCulture)
        {
            return base.Channel.TranslateFolderPath(userGuid, pathToTranslate, sourceCulture, targetCulture);
        }

        public System.Threading.Tasks.Task<string> TranslateFolderPathAsync(string userGuid, string pathToTranslate, string sourceCulture, string targetCulture)
        {
            return base.Channel.TranslateFolderPathAsync(userGuid, pathToTranslate, sourceCulture, targetCulture);
        }

        /// <summary>
        /// Sends the user GUID and new number directly to the channel; the operation has no return
        /// value.
        /// </summary>
        public void ChangeMobileNumber(string userGuid, string mobileNumber)
        {
            base.Channel.ChangeMobileNumber(userGuid, mobileNumber);
        }

        public System.Threading.Tasks.Task ChangeMobileNumberAsync(string userGuid, string mobileNumber)
        {
            return base.Channel.ChangeMobileNumberAsync(userGuid, mobileNumber);
        }

        /// <summary>
        /// Sends the old and new password as plain string arguments and returns the service's
        /// boolean result without interpreting it.
        /// </summary>
        public bool ChangePassword(string userGuid, string oldPassword, string newPassword)
        {
            return base.Channel.ChangePassword(userGuid, oldPassword, newPassword);
        }

        public System.Threading.Tasks.Task<bool> ChangePasswordAsync(string userGuid, string oldPassword, string newPassword)
        {
            return base.Channel.ChangePasswordAsync(userGuid, oldPassword, newPassword);
        }

        /// <summary>
        /// Unlike ChangePassword, this takes a target user ID and no old password, and it adds the
        /// culture fields; the boolean comes straight from the channel.
        /// </summary>
        public bool ChangePasswordForUserID(string userGuid, string userID, string newPassword, string currentCulture, string currentUICulture)
        {
            return base.Channel.ChangePasswordForUserID(userGuid, userID, newPassword, currentCulture, currentUICulture);
        }

        public System.Threading.Tasks.Task<bool> ChangePasswordForUserIDAsync(string userGuid, string userID, string newPassword, string currentCulture, string currentUICulture)
        {
            return base.Channel.ChangePasswordForUserIDAsync(userGuid, userID, newPassword, currentCulture, currentUICulture);
        }

        /// <summary>
        /// Explicit message-contract implementation for reading search folder data.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        GetAllSearchFolderDataResponse KXWebService40Soap.GetAllSearchFolderData(GetAllSearchFolderDataRequest request)
        {
            return base.Channel.GetAllSearchFolderData(request);
        }

        /// <summary>
        /// Wraps the folder path and cultures in a request and returns the SSearchFolderData array
        /// from the response.
        /// </summary>
        public SSearchFolderData[] GetAllSearchFolderData(string userGuid, string folderPath, string currentCulture, string currentUICulture)
        {
            GetAllSearchFolderDataRequest temp = new GetAllSearchFolderDataRequest();
            temp.userGuid = userGuid;
            temp.folderPath = folderPath;
            temp.currentCulture = currentCulture;
            temp.currentUICulture = currentUICulture;
            // The response is used only for its Result field; if the channel throws, the exception
            // propagates and no array is returned.
            return ((KXWebService40Soap)(this)).GetAllSearchFolderData(temp).GetAllSearchFolderDataResult;
        }
    }
}
