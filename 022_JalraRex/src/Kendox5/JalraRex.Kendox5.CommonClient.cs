/*
 * Gives callers a typed proxy for the service contract Common. Each public method hands its
 * arguments unchanged to the matching operation on the WCF channel that ClientBase<Common> exposes
 * as Channel, then returns whatever that call returns. Every operation has two forms with the same
 * parameters: a blocking method and a Task-returning method, so each call site chooses whether to
 * wait for the reply. All methods share the one channel owned by the client instance: the
 * constructor fixes the binding and address, and the channel is opened on first use unless Open is
 * called before. Apart from GetAllTenantNames and its async twin, every operation takes a
 * connectionId string first, which the proxy never checks or alters.
 */
namespace JalraRex.Kendox5
{
	/// <summary>
	/// DebuggerStepThrough makes the debugger step over these one-line forwarders. Stepping into a
	/// call here moves on without pausing inside the class.
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThroughAttribute()]
	[global::System.CodeDom.Compiler.GeneratedCodeAttribute("System.ServiceModel", "4.0.0.0")]
	public class CommonClient : System.ServiceModel.ClientBase<Common>, Common
	{

		/// <summary>
		/// Reads the binding and address for the Common contract from the application's WCF client
		/// configuration. Building the client fails when that configuration has no endpoint for the
		/// contract, or has several and none is chosen.
		/// </summary>
		public CommonClient()
		{
		}


		/// <summary>
		/// Takes the binding and remote address in code, so no configuration entry is needed. Both
		/// go straight to ClientBase, which builds the channel from them when it is first used.
		/// </summary>
		public CommonClient(global::System.ServiceModel.Channels.Binding binding, global::System.ServiceModel.EndpointAddress remoteAddress) :
			base(binding, remoteAddress)
		{
		}

		/// <summary>
		/// Returns the array from the deserialized reply with no copying or filtering. A
		/// communication failure or a fault sent by the service surfaces as an exception thrown
		/// from this call.
		/// </summary>
		public InfoStoreContract[] GetInfoStores(string connectionId)
		{
			// base.Channel is the typed channel that ClientBase holds. Once that channel faults,
			// this call and every other call on the same client instance throw until a new client
			// is created.
			return base.Channel.GetInfoStores(connectionId);
		}

		/// <summary>
		/// This method is not marked async, so it returns the channel's Task as is. An error while
		/// getting Channel itself, such as on a closed or faulted client, is thrown at once. A
		/// failure reported by the remote call comes through the task when it is awaited.
		/// </summary>
		public global::System.Threading.Tasks.Task<InfoStoreContract[]> GetInfoStoresAsync(string connectionId)
		{
			return base.Channel.GetInfoStoresAsync(connectionId);
		}

		/// <summary>
		/// Fetches one SchemaStoreContract for the connection. No getter in this class caches
		/// anything, so each call makes a new round trip over the shared channel.
		/// </summary>
		public SchemaStoreContract GetSchemaStore(string connectionId)
		{
			return base.Channel.GetSchemaStore(connectionId);
		}

		/// <summary>
		/// Sends the same request as GetSchemaStore. The task completes with the contract once the
		/// reply has arrived and been deserialized.
		/// </summary>
		public global::System.Threading.Tasks.Task<SchemaStoreContract> GetSchemaStoreAsync(string connectionId)
		{
			return base.Channel.GetSchemaStoreAsync(connectionId);
		}

		/// <summary>
		/// Makes one round trip per call. A caller that reads the user store repeatedly pays the
		/// network cost each time unless it keeps the result itself.
		/// </summary>
		public UserStoreContract GetUserStore(string connectionId)
		{
			return base.Channel.GetUserStore(connectionId);
		}

		public global::System.Threading.Tasks.Task<UserStoreContract> GetUserStoreAsync(string connectionId)
		{
			return base.Channel.GetUserStoreAsync(connectionId);
		}

		/// <summary>
		/// Returns the contract exactly as the service serialized it. The proxy adds no defaults
		/// and does not merge it with earlier results.
		/// </summary>
		public SecurityStoreContract GetSecurityStore(string connectionId)
		{
			return base.Channel.GetSecurityStore(connectionId);
		}

		public global::System.Threading.Tasks.Task<SecurityStoreContract> GetSecurityStoreAsync(string connectionId)
		{
			return base.Channel.GetSecurityStoreAsync(connectionId);
		}

		/// <summary>
		/// The array's length and order are whatever the reply contains. The proxy does not sort or
		/// deduplicate the providers.
		/// </summary>
		public BlobStoreProviderContract[] GetBlobStoreProviders(string connectionId)
		{
			return base.Channel.GetBlobStoreProviders(connectionId);
		}

		/// <summary>
		/// Like every async method here, this returns the channel's task directly. Awaiting it in
		/// the caller is what makes a remote failure observable.
		/// </summary>
		public global::System.Threading.Tasks.Task<BlobStoreProviderContract[]> GetBlobStoreProvidersAsync(string connectionId)
		{
			return base.Channel.GetBlobStoreProvidersAsync(connectionId);
		}

		/// <summary>
		/// The password travels as a plain string argument. This wrapper neither hashes nor checks
		/// it, and neither validates the UserContract. The returned string is the service's reply,
		/// unchanged and not kept by the client.
		/// </summary>
		public string CreateUser(string connectionId, UserContract user, string password)
		{
			return base.Channel.CreateUser(connectionId, user, password);
		}

		public global::System.Threading.Tasks.Task<string> CreateUserAsync(string connectionId, UserContract user, string password)
		{
			return base.Channel.CreateUserAsync(connectionId, user, password);
		}

		/// <summary>
		/// Returns nothing, so success shows only as the absence of an exception. A void operation
		/// still waits for the service's reply unless the contract marks it one-way.
		/// </summary>
		public void UpdateUser(string connectionId, UserContract user)
		{
			base.Channel.UpdateUser(connectionId, user);
		}

		/// <summary>
		/// The non-generic Task carries no value. Awaiting it is the only way a caller learns
		/// whether the update failed.
		/// </summary>
		public global::System.Threading.Tasks.Task UpdateUserAsync(string connectionId, UserContract user)
		{
			return base.Channel.UpdateUserAsync(connectionId, user);
		}

		/// <summary>
		/// Works with UpdateGroup and DeleteGroup. The string returned here is the service's
		/// answer, and the client does not store it, so a caller that needs it later must keep it.
		/// </summary>
		public string CreateGroup(string connectionId, GroupContract group)
		{
			return base.Channel.CreateGroup(connectionId, group);
		}

		public global::System.Threading.Tasks.Task<string> CreateGroupAsync(string connectionId, GroupContract group)
		{
			return base.Channel.CreateGroupAsync(connectionId, group);
		}

		/// <summary>
		/// Sends the whole GroupContract as given. The proxy does not compare it with any earlier
		/// state or strip unchanged fields.
		/// </summary>
		public void UpdateGroup(string connectionId, GroupContract group)
		{
			base.Channel.UpdateGroup(connectionId, group);
		}

		public global::System.Threading.Tasks.Task UpdateGroupAsync(string connectionId, GroupContract group)
		{
			return base.Channel.UpdateGroupAsync(connectionId, group);
		}

		/// <summary>
		/// groupId is a plain string sent without checks. An empty or null value reaches the
		/// service unchanged, and the service alone decides what happens.
		/// </summary>
		public void DeleteGroup(string connectionId, string groupId)
		{
			base.Channel.DeleteGroup(connectionId, groupId);
		}

		public global::System.Threading.Tasks.Task DeleteGroupAsync(string connectionId, string groupId)
		{
			return base.Channel.DeleteGroupAsync(connectionId, groupId);
		}

		/// <summary>
		/// Sends the whole PasswordConfigurationContract. There is no getter for it in this class,
		/// so reading the configuration back needs another call outside this proxy.
		/// </summary>
		public void UpdatePasswordConfiguration(string connectionId, PasswordConfigurationContract passwordConfiguration)
		{
			base.Channel.UpdatePasswordConfiguration(connectionId, passwordConfiguration);
		}

		public global::System.Threading.Tasks.Task UpdatePasswordConfigurationAsync(string connectionId, PasswordConfigurationContract passwordConfiguration)
		{
			return base.Channel.UpdatePasswordConfigurationAsync(connectionId, passwordConfiguration);
		}

		/// <summary>
		/// Takes a userId and only a new password, unlike SetPassword below, which takes no userId
		/// but an old and a new password. Both strings are forwarded unchanged.
		/// </summary>
		public void SetUserPassword(string connectionId, string userId, string newPassword)
		{
			base.Channel.SetUserPassword(connectionId, userId, newPassword);
		}

		public global::System.Threading.Tasks.Task SetUserPasswordAsync(string connectionId, string userId, string newPassword)
		{
			return base.Channel.SetUserPasswordAsync(connectionId, userId, newPassword);
		}

		/// <summary>
		/// The two strings are forwarded in this order: old first, then new. Swapping them at a
		/// call site still compiles because both are strings, so argument order needs care.
		/// </summary>
		public void SetPassword(string connectionId, string oldPassword, string newPassword)
		{
			base.Channel.SetPassword(connectionId, oldPassword, newPassword);
		}

		public global::System.Threading.Tasks.Task SetPasswordAsync(string connectionId, string oldPassword, string newPassword)
		{
			return base.Channel.SetPasswordAsync(connectionId, oldPassword, newPassword);
		}

		/// <summary>
		/// Creates a protection domain from the given contract and returns the service's string
		/// reply unchanged.
		/// </summary>
		public string CreateProtectionDomain(string connectionId, ProtectionDomainContract protectionDomain)
		{
			return base.Channel.CreateProtectionDomain(connectionId, protectionDomain);
		}

		public global::System.Threading.Tasks.Task<string> CreateProtectionDomainAsync(string connectionId, ProtectionDomainContract protectionDomain)
		{
			return base.Channel.CreateProtectionDomainAsync(connectionId, protectionDomain);
		}

		/// <summary>
		/// protectionDomainId is sent unchanged. The proxy does not check whether the domain exists
		/// or is still in use.
		/// </summary>
		public void DeleteProtectionDomain(string connectionId, string protectionDomainId)
		{
			base.Channel.DeleteProtectionDomain(connectionId, protectionDomainId);
		}

		public global::System.Threading.Tasks.Task DeleteProtectionDomainAsync(string connectionId, string protectionDomainId)
		{
			return base.Channel.DeleteProtectionDomainAsync(connectionId, protectionDomainId);
		}

		/// <summary>
		/// Sends the full ProtectionDomainContract. Fields the caller leaves at their defaults are
		/// serialized too, so they reach the service as whatever those defaults are.
		/// </summary>
		public void UpdateProtectionDomain(string connectionId, ProtectionDomainContract protectionDomain)
		{
			base.Channel.UpdateProtectionDomain(connectionId, protectionDomain);
		}

		public global::System.Threading.Tasks.Task UpdateProtectionDomainAsync(string connectionId, ProtectionDomainContract protectionDomain)
		{
			return base.Channel.UpdateProtectionDomainAsync(connectionId, protectionDomain);
		}

		/// <summary>
		/// Roles are created and updated here. Their delete call, DeleteRole, sits near the end of
		/// the class.
		/// </summary>
		public string CreateRole(string connectionId, RoleContract role)
		{
			return base.Channel.CreateRole(connectionId, role);
		}

		public global::System.Threading.Tasks.Task<string> CreateRoleAsync(string connectionId, RoleContract role)
		{
			return base.Channel.CreateRoleAsync(connectionId, role);
		}

		/// <summary>
		/// Forwards the RoleContract unchanged and returns once the service has answered, or throws
		/// on failure.
		/// </summary>
		public void UpdateRole(string connectionId, RoleContract role)
		{
			base.Channel.UpdateRole(connectionId, role);
		}

		public global::System.Threading.Tasks.Task UpdateRoleAsync(string connectionId, RoleContract role)
		{
			return base.Channel.UpdateRoleAsync(connectionId, role);
		}

		/// <summary>
		/// Sends the InfoStoreContract and returns the service's string reply. GetInfoStores at the
		/// top of the class lists info stores for a connection.
		/// </summary>
		public string CreateInfoStore(string connectionId, InfoStoreContract infoStore)
		{
			return base.Channel.CreateInfoStore(connectionId, infoStore);
		}

		public global::System.Threading.Tasks.Task<string> CreateInfoStoreAsync(string connectionId, InfoStoreContract infoStore)
		{
			return base.Channel.CreateInfoStoreAsync(connectionId, infoStore);
		}

		/// <summary>
		/// infoStoreId is forwarded as given. No lookup or existence check happens on the client
		/// side.
		/// </summary>
		public void DeleteInfoStore(string connectionId, string infoStoreId)
		{
			base.Channel.DeleteInfoStore(connectionId, infoStoreId);
		}

		public global::System.Threading.Tasks.Task DeleteInfoStoreAsync(string connectionId, string infoStoreId)
		{
			return base.Channel.DeleteInfoStoreAsync(connectionId, infoStoreId);
		}

		/// <summary>
		/// doNotAttachBlobStoreProvider is sent exactly as passed. The proxy gives it no default,
		/// so every caller must choose true or false explicitly.
		/// </summary>
		public void UpdateInfoStore(string connectionId, InfoStoreContract infoStore, bool doNotAttachBlobStoreProvider)
		{
			base.Channel.UpdateInfoStore(connectionId, infoStore, doNotAttachBlobStoreProvider);
		}

		/// <summary>
		/// Same three arguments as the blocking form, in the same order. The flag is forwarded
		/// without change.
		/// </summary>
		public global::System.Threading.Tasks.Task UpdateInfoStoreAsync(string connectionId, InfoStoreContract infoStore, bool doNotAttachBlobStoreProvider)
		{
			return base.Channel.UpdateInfoStoreAsync(connectionId, infoStore, doNotAttachBlobStoreProvider);
		}

		/// <summary>
		/// Property type categories follow the same create, delete and update pattern as the other
		/// configuration objects in this class.
		/// </summary>
		public string CreatePropertyTypeCategory(string connectionId, PropertyTypeCategoryContract propertyTypeCategory)
		{
			return base.Channel.CreatePropertyTypeCategory(connectionId, propertyTypeCategory);
		}

		public global::System.Threading.Tasks.Task<string> CreatePropertyTypeCategoryAsync(string connectionId, PropertyTypeCategoryContract propertyTypeCategory)
		{
			return base.Channel.CreatePropertyTypeCategoryAsync(connectionId, propertyTypeCategory);
		}

		/// <summary>
		/// Sends only the string id. The proxy does not know about any property types that may
		/// refer to the category.
		/// </summary>
		public void DeletePropertyTypeCategory(string connectionId, string propertyTypeCategoryId)
		{
			base.Channel.DeletePropertyTypeCategory(connectionId, propertyTypeCategoryId);
		}

		public global::System.Threading.Tasks.Task DeletePropertyTypeCategoryAsync(string connectionId, string propertyTypeCategoryId)
		{
			return base.Channel.DeletePropertyTypeCategoryAsync(connectionId, propertyTypeCategoryId);
		}

		public void UpdatePropertyTypeCategory(string connectionId, PropertyTypeCategoryContract propertyTypeCategory)
		{
			base.Channel.UpdatePropertyTypeCategory(connectionId, propertyTypeCategory);
		}

		public global::System.Threading.Tasks.Task UpdatePropertyTypeCategoryAsync(string connectionId, PropertyTypeCategoryContract propertyTypeCategory)
		{
			return base.Channel.UpdatePropertyTypeCategoryAsync(connectionId, propertyTypeCategory);
		}

		/// <summary>
		/// Property types have only create and update calls in this class, with no delete.
		/// GetPropertyTypeProposal further down also takes a propertyTypeId string.
		/// </summary>
		public string CreatePropertyType(string connectionId, PropertyTypeContract propertyType)
		{
			return base.Channel.CreatePropertyType(connectionId, propertyType);
		}

		public global::System.Threading.Tasks.Task<string> CreatePropertyTypeAsync(string connectionId, PropertyTypeContract propertyType)
		{
			return base.Channel.CreatePropertyTypeAsync(connectionId, propertyType);
		}

		/// <summary>
		/// Sends the whole PropertyTypeContract. Any check on its fields happens on the service,
		/// not here.
		/// </summary>
		public void UpdatePropertyType(string connectionId, PropertyTypeContract propertyType)
		{
			base.Channel.UpdatePropertyType(connectionId, propertyType);
		}

		public global::System.Threading.Tasks.Task UpdatePropertyTypeAsync(string connectionId, PropertyTypeContract propertyType)
		{
			return base.Channel.UpdatePropertyTypeAsync(connectionId, propertyType);
		}

		/// <summary>
		/// Creates a property page template and returns the service's string reply unchanged.
		/// </summary>
		public string CreatePropertyPageTemplate(string connectionId, PropertyPageTemplateContract propertyPageTemplate)
		{
			return base.Channel.CreatePropertyPageTemplate(connectionId, propertyPageTemplate);
		}

		public global::System.Threading.Tasks.Task<string> CreatePropertyPageTemplateAsync(string connectionId, PropertyPageTemplateContract propertyPageTemplate)
		{
			return base.Channel.CreatePropertyPageTemplateAsync(connectionId, propertyPageTemplate);
		}

		/// <summary>
		/// The template id is sent as a plain string. An unknown id is reported, if at all, by the
		/// service as an exception from this call.
		/// </summary>
		public void DeletePropertyPageTemplate(string connectionId, string propertyPageTemplateId)
		{
			base.Channel.DeletePropertyPageTemplate(connectionId, propertyPageTemplateId);
		}

		public global::System.Threading.Tasks.Task DeletePropertyPageTemplateAsync(string connectionId, string propertyPageTemplateId)
		{
			return base.Channel.DeletePropertyPageTemplateAsync(connectionId, propertyPageTemplateId);
		}

		public void UpdatePropertyPageTemplate(string connectionId, PropertyPageTemplateContract propertyPageTemplate)
		{
			base.Channel.UpdatePropertyPageTemplate(connectionId, propertyPageTemplate);
		}

		public global::System.Threading.Tasks.Task UpdatePropertyPageTemplateAsync(string connectionId, PropertyPageTemplateContract propertyPageTemplate)
		{
			return base.Channel.UpdatePropertyPageTemplateAsync(connectionId, propertyPageTemplate);
		}

		/// <summary>
		/// Import templates use the same create, delete and update shape: a contract for create and
		/// update, a string id for delete.
		/// </summary>
		public string CreateImportTemplate(string connectionId, ImportTemplateContract importTemplate)
		{
			return base.Channel.CreateImportTemplate(connectionId, importTemplate);
		}

		public global::System.Threading.Tasks.Task<string> CreateImportTemplateAsync(string connectionId, ImportTemplateContract importTemplate)
		{
			return base.Channel.CreateImportTemplateAsync(connectionId, importTemplate);
		}

		public void DeleteImportTemplate(string connectionId, string importTemplateId)
		{
			base.Channel.DeleteImportTemplate(connectionId, importTemplateId);
		}

		public global::System.Threading.Tasks.Task DeleteImportTemplateAsync(string connectionId, string importTemplateId)
		{
			return base.Channel.DeleteImportTemplateAsync(connectionId, importTemplateId);
		}

		/// <summary>
		/// Forwards the ImportTemplateContract unchanged. The global counterpart is
		/// UpdateGlobalImportSettings further down.
		/// </summary>
		public void UpdateImportTemplate(string connectionId, ImportTemplateContract importTemplate)
		{
			base.Channel.UpdateImportTemplate(connectionId, importTemplate);
		}

		public global::System.Threading.Tasks.Task UpdateImportTemplateAsync(string connectionId, ImportTemplateContract importTemplate)
		{
			return base.Channel.UpdateImportTemplateAsync(connectionId, importTemplate);
		}

		/// <summary>
		/// Creates a signing profile and returns the service's string reply unchanged.
		/// </summary>
		public string CreateSigningProfile(string connectionId, SigningProfileContract signingProfile)
		{
			return base.Channel.CreateSigningProfile(connectionId, signingProfile);
		}

		public global::System.Threading.Tasks.Task<string> CreateSigningProfileAsync(string connectionId, SigningProfileContract signingProfile)
		{
			return base.Channel.CreateSigningProfileAsync(connectionId, signingProfile);
		}

		public void DeleteSigningProfile(string connectionId, string signingProfileId)
		{
			base.Channel.DeleteSigningProfile(connectionId, signingProfileId);
		}

		public global::System.Threading.Tasks.Task DeleteSigningProfileAsync(string connectionId, string signingProfileId)
		{
			return base.Channel.DeleteSigningProfileAsync(connectionId, signingProfileId);
		}

		/// <summary>
		/// Sends the whole SigningProfileContract in one message and waits for the reply.
		/// </summary>
		public void UpdateSigningProfile(string connectionId, SigningProfileContract signingProfile)
		{
			base.Channel.UpdateSigningProfile(connectionId, signingProfile);
		}

		public global::System.Threading.Tasks.Task UpdateSigningProfileAsync(string connectionId, SigningProfileContract signingProfile)
		{
			return base.Channel.UpdateSigningProfileAsync(connectionId, signingProfile);
		}

		/// <summary>
		/// Language codes are created and updated from a contract and deleted by a string id. In
		/// this class, update is declared before delete.
		/// </summary>
		public string CreateLanguageCode(string connectionId, LanguageCodeContract languageCode)
		{
			return base.Channel.CreateLanguageCode(connectionId, languageCode);
		}

		public global::System.Threading.Tasks.Task<string> CreateLanguageCodeAsync(string connectionId, LanguageCodeContract languageCode)
		{
			return base.Channel.CreateLanguageCodeAsync(connectionId, languageCode);
		}

		public void UpdateLanguageCode(string connectionId, LanguageCodeContract languageCode)
		{
			base.Channel.UpdateLanguageCode(connectionId, languageCode);
		}

		public global::System.Threading.Tasks.Task UpdateLanguageCodeAsync(string connectionId, LanguageCodeContract languageCode)
		{
			return base.Channel.UpdateLanguageCodeAsync(connectionId, languageCode);
		}

		/// <summary>
		/// languageCodeId is forwarded without checks, so null or empty values reach the service
		/// unchanged.
		/// </summary>
		public void DeleteLanguageCode(string connectionId, string languageCodeId)
		{
			base.Channel.DeleteLanguageCode(connectionId, languageCodeId);
		}

		public global::System.Threading.Tasks.Task DeleteLanguageCodeAsync(string connectionId, string languageCodeId)
		{
			return base.Channel.DeleteLanguageCodeAsync(connectionId, languageCodeId);
		}

		/// <summary>
		/// Life cycle states and starts, below, each have their own create, update and delete
		/// calls, and each is a separate round trip.
		/// </summary>
		public string CreateLifeCycleState(string connectionId, LifeCycleStateContract lifeCycleState)
		{
			return base.Channel.CreateLifeCycleState(connectionId, lifeCycleState);
		}

		public global::System.Threading.Tasks.Task<string> CreateLifeCycleStateAsync(string connectionId, LifeCycleStateContract lifeCycleState)
		{
			return base.Channel.CreateLifeCycleStateAsync(connectionId, lifeCycleState);
		}

		public void UpdateLifeCycleState(string connectionId, LifeCycleStateContract lifeCycleState)
		{
			base.Channel.UpdateLifeCycleState(connectionId, lifeCycleState);
		}

		public global::System.Threading.Tasks.Task UpdateLifeCycleStateAsync(string connectionId, LifeCycleStateContract lifeCycleState)
		{
			return base.Channel.UpdateLifeCycleStateAsync(connectionId, lifeCycleState);
		}

		/// <summary>
		/// Deleting a state sends only its id. Any life cycle starts that may refer to it are not
		/// touched by the proxy.
		/// </summary>
		public void DeleteLifeCycleState(string connectionId, string lifeCycleStateId)
		{
			base.Channel.DeleteLifeCycleState(connectionId, lifeCycleStateId);
		}

		public global::System.Threading.Tasks.Task DeleteLifeCycleStateAsync(string connectionId, string lifeCycleStateId)
		{
			return base.Channel.DeleteLifeCycleStateAsync(connectionId, lifeCycleStateId);
		}

		/// <summary>
		/// Creates a life cycle start from the given contract and returns the service's string
		/// reply.
		/// </summary>
		public string CreateLifeCycleStart(string connectionId, LifeCycleStartContract lifeCycleStart)
		{
			return base.Channel.CreateLifeCycleStart(connectionId, lifeCycleStart);
		}

		public global::System.Threading.Tasks.Task<string> CreateLifeCycleStartAsync(string connectionId, LifeCycleStartContract lifeCycleStart)
		{
			return base.Channel.CreateLifeCycleStartAsync(connectionId, lifeCycleStart);
		}

		public void UpdateLifeCycleStart(string connectionId, LifeCycleStartContract lifeCycleStart)
		{
			base.Channel.UpdateLifeCycleStart(connectionId, lifeCycleStart);
		}

		public global::System.Threading.Tasks.Task UpdateLifeCycleStartAsync(string connectionId, LifeCycleStartContract lifeCycleStart)
		{
			return base.Channel.UpdateLifeCycleStartAsync(connectionId, lifeCycleStart);
		}

		/// <summary>
		/// lifeCycleStartId is sent as a plain string, with no client-side lookup.
		/// </summary>
		public void DeleteLifeCycleStart(string connectionId, string lifeCycleStartId)
		{
			base.Channel.DeleteLifeCycleStart(connectionId, lifeCycleStartId);
		}

		public global::System.Threading.Tasks.Task DeleteLifeCycleStartAsync(string connectionId, string lifeCycleStartId)
		{
			return base.Channel.DeleteLifeCycleStartAsync(connectionId, lifeCycleStartId);
		}

		/// <summary>
		/// Lists folder systems for the connection. Remote folder systems have their own getter,
		/// GetRemoteFolderSystems, further down.
		/// </summary>
		public FolderSystemContract[] GetFolderSystems(string connectionId)
		{
			return base.Channel.GetFolderSystems(connectionId);
		}

		public global::System.Threading.Tasks.Task<FolderSystemContract[]> GetFolderSystemsAsync(string connectionId)
		{
			return base.Channel.GetFolderSystemsAsync(connectionId);
		}

		/// <summary>
		/// Sends the FolderSystemContract and returns the service's string reply unchanged.
		/// </summary>
		public string CreateFolderSystem(string connectionId, FolderSystemContract folderSystem)
		{
			return base.Channel.CreateFolderSystem(connectionId, folderSystem);
		}

		public global::System.Threading.Tasks.Task<string> CreateFolderSystemAsync(string connectionId, FolderSystemContract folderSystem)
		{
			return base.Channel.CreateFolderSystemAsync(connectionId, folderSystem);
		}

		public void UpdateFolderSystem(string connectionId, FolderSystemContract folderSystem)
		{
			base.Channel.UpdateFolderSystem(connectionId, folderSystem);
		}

		public global::System.Threading.Tasks.Task UpdateFolderSystemAsync(string connectionId, FolderSystemContract folderSystem)
		{
			return base.Channel.UpdateFolderSystemAsync(connectionId, folderSystem);
		}

		/// <summary>
		/// folderSystemId goes out unchanged. The proxy keeps no list of folder systems to update
		/// after a delete.
		/// </summary>
		public void DeleteFolderSystem(string connectionId, string folderSystemId)
		{
			base.Channel.DeleteFolderSystem(connectionId, folderSystemId);
		}

		public global::System.Threading.Tasks.Task DeleteFolderSystemAsync(string connectionId, string folderSystemId)
		{
			return base.Channel.DeleteFolderSystemAsync(connectionId, folderSystemId);
		}

		/// <summary>
		/// Reads SMTP settings as one contract. UpdateSMTPSettings below sends the same type back.
		/// </summary>
		public SMTPSettingsContract GetSMTPSettings(string connectionId)
		{
			return base.Channel.GetSMTPSettings(connectionId);
		}

		public global::System.Threading.Tasks.Task<SMTPSettingsContract> GetSMTPSettingsAsync(string connectionId)
		{
			return base.Channel.GetSMTPSettingsAsync(connectionId);
		}

		/// <summary>
		/// Replaces the settings with the whole contract given. A read-modify-write through
		/// GetSMTPSettings is two separate calls, and nothing here holds a lock between them.
		/// </summary>
		public void UpdateSMTPSettings(string connectionId, SMTPSettingsContract smtpSettings)
		{
			base.Channel.UpdateSMTPSettings(connectionId, smtpSettings);
		}

		public global::System.Threading.Tasks.Task UpdateSMTPSettingsAsync(string connectionId, SMTPSettingsContract smtpSettings)
		{
			return base.Channel.UpdateSMTPSettingsAsync(connectionId, smtpSettings);
		}

		/// <summary>
		/// Creates a mail template and returns the service's string reply unchanged.
		/// </summary>
		public string CreateMailTemplate(string connectionId, MailTemplateContract mailTemplate)
		{
			return base.Channel.CreateMailTemplate(connectionId, mailTemplate);
		}

		public global::System.Threading.Tasks.Task<string> CreateMailTemplateAsync(string connectionId, MailTemplateContract mailTemplate)
		{
			return base.Channel.CreateMailTemplateAsync(connectionId, mailTemplate);
		}

		public void DeleteMailTemplate(string connectionId, string mailTemplateId)
		{
			base.Channel.DeleteMailTemplate(connectionId, mailTemplateId);
		}

		public global::System.Threading.Tasks.Task DeleteMailTemplateAsync(string connectionId, string mailTemplateId)
		{
			return base.Channel.DeleteMailTemplateAsync(connectionId, mailTemplateId);
		}

		public void UpdateMailTemplate(string connectionId, MailTemplateContract mailTemplate)
		{
			base.Channel.UpdateMailTemplate(connectionId, mailTemplate);
		}

		public global::System.Threading.Tasks.Task UpdateMailTemplateAsync(string connectionId, MailTemplateContract mailTemplate)
		{
			return base.Channel.UpdateMailTemplateAsync(connectionId, mailTemplate);
		}

		/// <summary>
		/// Sends one request carrying the whole SendMailParameterContract. The proxy does not
		/// retry, so if the call throws, this side cannot tell whether the service acted on it.
		/// </summary>
		public void SendMail(string connectionId, SendMailParameterContract sendMailParameter)
		{
			base.Channel.SendMail(connectionId, sendMailParameter);
		}

		public global::System.Threading.Tasks.Task SendMailAsync(string connectionId, SendMailParameterContract sendMailParameter)
		{
			return base.Channel.SendMailAsync(connectionId, sendMailParameter);
		}

		/// <summary>
		/// Takes only a mailTemplateId string, not a contract, and forwards it unchanged.
		/// </summary>
		public void UpdateAbonnementMailTemplateId(string connectionId, string mailTemplateId)
		{
			base.Channel.UpdateAbonnementMailTemplateId(connectionId, mailTemplateId);
		}

		public global::System.Threading.Tasks.Task UpdateAbonnementMailTemplateIdAsync(string connectionId, string mailTemplateId)
		{
			return base.Channel.UpdateAbonnementMailTemplateIdAsync(connectionId, mailTemplateId);
		}

		/// <summary>
		/// There is no matching getter for process settings in this class. The contract is sent
		/// whole.
		/// </summary>
		public void UpdateProcessSettings(string connectionId, ProcessSettingsContract processSettings)
		{
			base.Channel.UpdateProcessSettings(connectionId, processSettings);
		}

		public global::System.Threading.Tasks.Task UpdateProcessSettingsAsync(string connectionId, ProcessSettingsContract processSettings)
		{
			return base.Channel.UpdateProcessSettingsAsync(connectionId, processSettings);
		}

		/// <summary>
		/// Sends the global import settings as one contract. The proxy has no way to read them back
		/// in this class.
		/// </summary>
		public void UpdateGlobalImportSettings(string connectionId, GlobalImportSettingsContract globalImportSettings)
		{
			base.Channel.UpdateGlobalImportSettings(connectionId, globalImportSettings);
		}

		public global::System.Threading.Tasks.Task UpdateGlobalImportSettingsAsync(string connectionId, GlobalImportSettingsContract globalImportSettings)
		{
			return base.Channel.UpdateGlobalImportSettingsAsync(connectionId, globalImportSettings);
		}

		/// <summary>
		/// Returns the global settings contract as deserialized from the reply, with no caching.
		/// </summary>
		public GlobalSettingsContract GetGlobalSettings(string connectionId)
		{
			return base.Channel.GetGlobalSettings(connectionId);
		}

		public global::System.Threading.Tasks.Task<GlobalSettingsContract> GetGlobalSettingsAsync(string connectionId)
		{
			return base.Channel.GetGlobalSettingsAsync(connectionId);
		}

		/// <summary>
		/// A read-modify-write with GetGlobalSettings is two independent round trips, and nothing
		/// here holds a lock between them, so a change made by someone else in between is not
		/// noticed by the proxy.
		/// </summary>
		public void UpdateGlobalSettings(string connectionId, GlobalSettingsContract globalSettings)
		{
			base.Channel.UpdateGlobalSettings(connectionId, globalSettings);
		}

		public global::System.Threading.Tasks.Task UpdateGlobalSettingsAsync(string connectionId, GlobalSettingsContract globalSettings)
		{
			return base.Channel.UpdateGlobalSettingsAsync(connectionId, globalSettings);
		}

		/// <summary>
		/// Search settings can only be written through this class, with no getter. The contract is
		/// forwarded unchanged.
		/// </summary>
		public void UpdateSearchSettings(string connectionId, SearchSettingsContract searchSettings)
		{
			base.Channel.UpdateSearchSettings(connectionId, searchSettings);
		}

		public global::System.Threading.Tasks.Task UpdateSearchSettingsAsync(string connectionId, SearchSettingsContract searchSettings)
		{
			return base.Channel.UpdateSearchSettingsAsync(connectionId, searchSettings);
		}

		/// <summary>
		/// Returns the service's array of remote folder systems unchanged.
		/// </summary>
		public RemoteFolderSystemContract[] GetRemoteFolderSystems(string connectionId)
		{
			return base.Channel.GetRemoteFolderSystems(connectionId);
		}

		public global::System.Threading.Tasks.Task<RemoteFolderSystemContract[]> GetRemoteFolderSystemsAsync(string connectionId)
		{
			return base.Channel.GetRemoteFolderSystemsAsync(connectionId);
		}

		/// <summary>
		/// Creates a remote folder system and returns the service's string reply unchanged.
		/// </summary>
		public string CreateRemoteFolderSystem(string connectionId, RemoteFolderSystemContract remoteFolderSystem)
		{
			return base.Channel.CreateRemoteFolderSystem(connectionId, remoteFolderSystem);
		}

		public global::System.Threading.Tasks.Task<string> CreateRemoteFolderSystemAsync(string connectionId, RemoteFolderSystemContract remoteFolderSystem)
		{
			return base.Channel.CreateRemoteFolderSystemAsync(connectionId, remoteFolderSystem);
		}

		public void UpdateRemoteFolderSystem(string connectionId, RemoteFolderSystemContract remoteFolderSystem)
		{
			base.Channel.UpdateRemoteFolderSystem(connectionId, remoteFolderSystem);
		}

		public global::System.Threading.Tasks.Task UpdateRemoteFolderSystemAsync(string connectionId, RemoteFolderSystemContract remoteFolderSystem)
		{
			return base.Channel.UpdateRemoteFolderSystemAsync(connectionId, remoteFolderSystem);
		}

		/// <summary>
		/// remoteFolderSystemId is forwarded as given, with no client-side checks.
		/// </summary>
		public void DeleteRemoteFolderSystem(string connectionId, string remoteFolderSystemId)
		{
			base.Channel.DeleteRemoteFolderSystem(connectionId, remoteFolderSystemId);
		}

		public global::System.Threading.Tasks.Task DeleteRemoteFolderSystemAsync(string connectionId, string remoteFolderSystemId)
		{
			return base.Channel.DeleteRemoteFolderSystemAsync(connectionId, remoteFolderSystemId);
		}

		/// <summary>
		/// Property fillers follow the usual create, update and delete pattern, each a single
		/// forwarded call.
		/// </summary>
		public string CreatePropertyFiller(string connectionId, PropertyFillerContract propertyFiller)
		{
			return base.Channel.CreatePropertyFiller(connectionId, propertyFiller);
		}

		public global::System.Threading.Tasks.Task<string> CreatePropertyFillerAsync(string connectionId, PropertyFillerContract propertyFiller)
		{
			return base.Channel.CreatePropertyFillerAsync(connectionId, propertyFiller);
		}

		public void UpdatePropertyFiller(string connectionId, PropertyFillerContract propertyFiller)
		{
			base.Channel.UpdatePropertyFiller(connectionId, propertyFiller);
		}

		public global::System.Threading.Tasks.Task UpdatePropertyFillerAsync(string connectionId, PropertyFillerContract propertyFiller)
		{
			return base.Channel.UpdatePropertyFillerAsync(connectionId, propertyFiller);
		}

		public void DeletePropertyFiller(string connectionId, string propertyFillerId)
		{
			base.Channel.DeletePropertyFiller(connectionId, propertyFillerId);
		}

		public global::System.Threading.Tasks.Task DeletePropertyFillerAsync(string connectionId, string propertyFillerId)
		{
			return base.Channel.DeletePropertyFillerAsync(connectionId, propertyFillerId);
		}

		/// <summary>
		/// In this class, process templates are declared with delete before create and update.
		/// Declaration order has no effect on how the calls behave.
		/// </summary>
		public void DeleteProcessTemplate(string connectionId, string processTemplateId)
		{
			base.Channel.DeleteProcessTemplate(connectionId, processTemplateId);
		}

		public global::System.Threading.Tasks.Task DeleteProcessTemplateAsync(string connectionId, string processTemplateId)
		{
			return base.Channel.DeleteProcessTemplateAsync(connectionId, processTemplateId);
		}

		/// <summary>
		/// Sends the ProcessTemplateContract and returns the service's string reply unchanged.
		/// </summary>
		public string CreateProcessTemplate(string connectionId, ProcessTemplateContract processTemplate)
		{
			return base.Channel.CreateProcessTemplate(connectionId, processTemplate);
		}

		public global::System.Threading.Tasks.Task<string> CreateProcessTemplateAsync(string connectionId, ProcessTemplateContract processTemplate)
		{
			return base.Channel.CreateProcessTemplateAsync(connectionId, processTemplate);
		}

		public void UpdateProcessTemplate(string connectionId, ProcessTemplateContract processTemplate)
		{
			base.Channel.UpdateProcessTemplate(connectionId, processTemplate);
		}

		public global::System.Threading.Tasks.Task UpdateProcessTemplateAsync(string connectionId, ProcessTemplateContract processTemplate)
		{
			return base.Channel.UpdateProcessTemplateAsync(connectionId, processTemplate);
		}

		/// <summary>
		/// Returns the count for one user without caching it, so it can differ from what a later
		/// GetUserLogEntries call returns if the log changes between the calls.
		/// </summary>
		public int GetUserLogItemsCount(string connectionId, string userId)
		{
			return base.Channel.GetUserLogItemsCount(connectionId, userId);
		}

		public global::System.Threading.Tasks.Task<int> GetUserLogItemsCountAsync(string connectionId, string userId)
		{
			return base.Channel.GetUserLogItemsCountAsync(connectionId, userId);
		}

		/// <summary>
		/// startIndex and endIndex are sent as given, with no check that start is at most end or
		/// that either is non-negative. For example, 0 and 9 reach the service as 0 and 9, and the
		/// service decides whether the end is inclusive.
		/// </summary>
		public UserLogEntryContract[] GetUserLogEntries(string connectionId, string userId, int startIndex, int endIndex)
		{
			return base.Channel.GetUserLogEntries(connectionId, userId, startIndex, endIndex);
		}

		/// <summary>
		/// The async form forwards the same four arguments unchanged and completes with the entry
		/// array from the reply.
		/// </summary>
		public global::System.Threading.Tasks.Task<UserLogEntryContract[]> GetUserLogEntriesAsync(string connectionId, string userId, int startIndex, int endIndex)
		{
			return base.Channel.GetUserLogEntriesAsync(connectionId, userId, startIndex, endIndex);
		}

		/// <summary>
		/// The user is named by userId, separately from the connectionId that every call here
		/// carries.
		/// </summary>
		public UserSettingsContract GetUserSettings(string connectionId, string userId)
		{
			return base.Channel.GetUserSettings(connectionId, userId);
		}

		public global::System.Threading.Tasks.Task<UserSettingsContract> GetUserSettingsAsync(string connectionId, string userId)
		{
			return base.Channel.GetUserSettingsAsync(connectionId, userId);
		}

		/// <summary>
		/// userId and the settings object are separate parameters. The proxy does not check them
		/// against each other before sending both.
		/// </summary>
		public void UpdateUserSettings(string connectionId, string userId, UserSettingsContract newUserSettings)
		{
			base.Channel.UpdateUserSettings(connectionId, userId, newUserSettings);
		}

		public global::System.Threading.Tasks.Task UpdateUserSettingsAsync(string connectionId, string userId, UserSettingsContract newUserSettings)
		{
			return base.Channel.UpdateUserSettingsAsync(connectionId, userId, newUserSettings);
		}

		/// <summary>
		/// Returns the service's array of strings unchanged. The proxy does not interpret the
		/// rights it contains.
		/// </summary>
		public string[] GetUserAdminAccessRights(string connectionId, string userId)
		{
			return base.Channel.GetUserAdminAccessRights(connectionId, userId);
		}

		public global::System.Threading.Tasks.Task<string[]> GetUserAdminAccessRightsAsync(string connectionId, string userId)
		{
			return base.Channel.GetUserAdminAccessRightsAsync(connectionId, userId);
		}

		/// <summary>
		/// Returns the cloud schema store contract for the connection, fetched anew on each call.
		/// </summary>
		public CloudSchemaStoreContract GetCloudSchemaStore(string connectionId)
		{
			return base.Channel.GetCloudSchemaStore(connectionId);
		}

		public global::System.Threading.Tasks.Task<CloudSchemaStoreContract> GetCloudSchemaStoreAsync(string connectionId)
		{
			return base.Channel.GetCloudSchemaStoreAsync(connectionId);
		}

		/// <summary>
		/// cloudDocumentTypeId is sent unchanged. Create and update for cloud document types follow
		/// just below.
		/// </summary>
		public void DeleteCloudDocumentType(string connectionId, string cloudDocumentTypeId)
		{
			base.Channel.DeleteCloudDocumentType(connectionId, cloudDocumentTypeId);
		}

		public global::System.Threading.Tasks.Task DeleteCloudDocumentTypeAsync(string connectionId, string cloudDocumentTypeId)
		{
			return base.Channel.DeleteCloudDocumentTypeAsync(connectionId, cloudDocumentTypeId);
		}

		public void UpdateCloudDocumentType(string connectionId, CloudDocumentTypeContract cloudDocumentType)
		{
			base.Channel.UpdateCloudDocumentType(connectionId, cloudDocumentType);
		}

		public global::System.Threading.Tasks.Task UpdateCloudDocumentTypeAsync(string connectionId, CloudDocumentTypeContract cloudDocumentType)
		{
			return base.Channel.UpdateCloudDocumentTypeAsync(connectionId, cloudDocumentType);
		}

		/// <summary>
		/// Creates a cloud document type and returns the service's string reply unchanged.
		/// </summary>
		public string CreateCloudDocumentType(string connectionId, CloudDocumentTypeContract cloudDocumentType)
		{
			return base.Channel.CreateCloudDocumentType(connectionId, cloudDocumentType);
		}

		public global::System.Threading.Tasks.Task<string> CreateCloudDocumentTypeAsync(string connectionId, CloudDocumentTypeContract cloudDocumentType)
		{
			return base.Channel.CreateCloudDocumentTypeAsync(connectionId, cloudDocumentType);
		}

		/// <summary>
		/// The only operation here without a connectionId. It needs no connection id from the
		/// caller, only a working channel.
		/// </summary>
		public string[] GetAllTenantNames()
		{
			return base.Channel.GetAllTenantNames();
		}

		public global::System.Threading.Tasks.Task<string[]> GetAllTenantNamesAsync()
		{
			return base.Channel.GetAllTenantNamesAsync();
		}

		/// <summary>
		/// configId and the result are plain strings. Structured data must be turned into a string
		/// before SetUserConfigData and parsed by the caller after this call.
		/// </summary>
		public string GetUserConfigData(string connectionId, string configId)
		{
			return base.Channel.GetUserConfigData(connectionId, configId);
		}

		public global::System.Threading.Tasks.Task<string> GetUserConfigDataAsync(string connectionId, string configId)
		{
			return base.Channel.GetUserConfigDataAsync(connectionId, configId);
		}

		/// <summary>
		/// The three strings are forwarded in order: connection, config id, value. The proxy does
		/// not trim or check the value.
		/// </summary>
		public void SetUserConfigData(string connectionId, string configId, string value)
		{
			base.Channel.SetUserConfigData(connectionId, configId, value);
		}

		public global::System.Threading.Tasks.Task SetUserConfigDataAsync(string connectionId, string configId, string value)
		{
			return base.Channel.SetUserConfigDataAsync(connectionId, configId, value);
		}

		/// <summary>
		/// The method name mentions a schema store, but the returned type is SAPConfigContract.
		/// UpdateSAPSchemaStore takes the same type back.
		/// </summary>
		public SAPConfigContract GetSAPSchemaStore(string connectionId)
		{
			return base.Channel.GetSAPSchemaStore(connectionId);
		}

		public global::System.Threading.Tasks.Task<SAPConfigContract> GetSAPSchemaStoreAsync(string connectionId)
		{
			return base.Channel.GetSAPSchemaStoreAsync(connectionId);
		}

		public void UpdateSAPSchemaStore(string connectionId, SAPConfigContract sapSchemaStore)
		{
			base.Channel.UpdateSAPSchemaStore(connectionId, sapSchemaStore);
		}

		public global::System.Threading.Tasks.Task UpdateSAPSchemaStoreAsync(string connectionId, SAPConfigContract sapSchemaStore)
		{
			return base.Channel.UpdateSAPSchemaStoreAsync(connectionId, sapSchemaStore);
		}

		/// <summary>
		/// Sends strings the caller has already hashed. The proxy computes no hash, so the caller
		/// must produce them in the form the service expects.
		/// </summary>
		public void SetPasswordHash(string connectionId, string oldPasswordHashed, string newPasswordHashed)
		{
			base.Channel.SetPasswordHash(connectionId, oldPasswordHashed, newPasswordHashed);
		}

		public global::System.Threading.Tasks.Task SetPasswordHashAsync(string connectionId, string oldPasswordHashed, string newPasswordHashed)
		{
			return base.Channel.SetPasswordHashAsync(connectionId, oldPasswordHashed, newPasswordHashed);
		}

		/// <summary>
		/// Sets another user's password from an already-hashed string. It is the hashed counterpart
		/// of SetUserPassword.
		/// </summary>
		public void SetUserPasswordHashed(string connectionId, string userId, string newPasswordHashed)
		{
			base.Channel.SetUserPasswordHashed(connectionId, userId, newPasswordHashed);
		}

		public global::System.Threading.Tasks.Task SetUserPasswordHashedAsync(string connectionId, string userId, string newPasswordHashed)
		{
			return base.Channel.SetUserPasswordHashedAsync(connectionId, userId, newPasswordHashed);
		}

		/// <summary>
		/// maxCount is sent as given. The proxy does not cut the returned array down to maxCount,
		/// so any limit is applied by the service.
		/// </summary>
		public string[] GetPropertyTypeProposal(string connectionId, string propertyTypeId, string inputValue, int maxCount)
		{
			return base.Channel.GetPropertyTypeProposal(connectionId, propertyTypeId, inputValue, maxCount);
		}

		public global::System.Threading.Tasks.Task<string[]> GetPropertyTypeProposalAsync(string connectionId, string propertyTypeId, string inputValue, int maxCount)
		{
			return base.Channel.GetPropertyTypeProposalAsync(connectionId, propertyTypeId, inputValue, maxCount);
		}

		/// <summary>
		/// Lists security config definitions. Create, update and delete for them follow in the next
		/// methods.
		/// </summary>
		public SecurityConfigDefinitionContract[] GetSecurityConfigDefinitions(string connectionId)
		{
			return base.Channel.GetSecurityConfigDefinitions(connectionId);
		}

		public global::System.Threading.Tasks.Task<SecurityConfigDefinitionContract[]> GetSecurityConfigDefinitionsAsync(string connectionId)
		{
			return base.Channel.GetSecurityConfigDefinitionsAsync(connectionId);
		}

		public string CreateSecurityConfigDefinition(string connectionId, SecurityConfigDefinitionContract securityConfigDefinition)
		{
			return base.Channel.CreateSecurityConfigDefinition(connectionId, securityConfigDefinition);
		}

		public global::System.Threading.Tasks.Task<string> CreateSecurityConfigDefinitionAsync(string connectionId, SecurityConfigDefinitionContract securityConfigDefinition)
		{
			return base.Channel.CreateSecurityConfigDefinitionAsync(connectionId, securityConfigDefinition);
		}

		public void UpdateSecurityConfigDefinition(string connectionId, SecurityConfigDefinitionContract securityConfigDefinition)
		{
			base.Channel.UpdateSecurityConfigDefinition(connectionId, securityConfigDefinition);
		}

		public global::System.Threading.Tasks.Task UpdateSecurityConfigDefinitionAsync(string connectionId, SecurityConfigDefinitionContract securityConfigDefinition)
		{
			return base.Channel.UpdateSecurityConfigDefinitionAsync(connectionId, securityConfigDefinition);
		}

		/// <summary>
		/// securityConfigDefinitionId is forwarded unchanged, with no client-side existence check.
		/// </summary>
		public void DeleteSecurityConfigDefinition(string connectionId, string securityConfigDefinitionId)
		{
			base.Channel.DeleteSecurityConfigDefinition(connectionId, securityConfigDefinitionId);
		}

		public global::System.Threading.Tasks.Task DeleteSecurityConfigDefinitionAsync(string connectionId, string securityConfigDefinitionId)
		{
			return base.Channel.DeleteSecurityConfigDefinitionAsync(connectionId, securityConfigDefinitionId);
		}

		/// <summary>
		/// Reads the global annotation settings. GetAnnotationSettingsForUser reads the same
		/// contract type for a single user.
		/// </summary>
		public AnnotationSettingsContract GetAnnotationSettingsGlobal(string connectionId)
		{
			return base.Channel.GetAnnotationSettingsGlobal(connectionId);
		}

		public global::System.Threading.Tasks.Task<AnnotationSettingsContract> GetAnnotationSettingsGlobalAsync(string connectionId)
		{
			return base.Channel.GetAnnotationSettingsGlobalAsync(connectionId);
		}

		/// <summary>
		/// Replaces the global annotation settings with the contract given, in one call.
		/// </summary>
		public void SetAnnotationSettingsGlobal(string connectionId, AnnotationSettingsContract annotationSettings)
		{
			base.Channel.SetAnnotationSettingsGlobal(connectionId, annotationSettings);
		}

		public global::System.Threading.Tasks.Task SetAnnotationSettingsGlobalAsync(string connectionId, AnnotationSettingsContract annotationSettings)
		{
			return base.Channel.SetAnnotationSettingsGlobalAsync(connectionId, annotationSettings);
		}

		/// <summary>
		/// Takes a userId in addition to the connectionId and returns that user's
		/// AnnotationSettingsContract as the service sends it.
		/// </summary>
		public AnnotationSettingsContract GetAnnotationSettingsForUser(string connectionId, string userId)
		{
			return base.Channel.GetAnnotationSettingsForUser(connectionId, userId);
		}

		public global::System.Threading.Tasks.Task<AnnotationSettingsContract> GetAnnotationSettingsForUserAsync(string connectionId, string userId)
		{
			return base.Channel.GetAnnotationSettingsForUserAsync(connectionId, userId);
		}

		/// <summary>
		/// The user id and the settings are forwarded as given. The proxy makes no comparison with
		/// the global settings.
		/// </summary>
		public void SetAnnotationSettingsForUser(string connectionId, string userId, AnnotationSettingsContract annotationSettings)
		{
			base.Channel.SetAnnotationSettingsForUser(connectionId, userId, annotationSettings);
		}

		public global::System.Threading.Tasks.Task SetAnnotationSettingsForUserAsync(string connectionId, string userId, AnnotationSettingsContract annotationSettings)
		{
			return base.Channel.SetAnnotationSettingsForUserAsync(connectionId, userId, annotationSettings);
		}

		/// <summary>
		/// Deletes a role by its string id. It completes the create and update role calls near the
		/// top of the class.
		/// </summary>
		public void DeleteRole(string connectionId, string roleId)
		{
			base.Channel.DeleteRole(connectionId, roleId);
		}

		public global::System.Threading.Tasks.Task DeleteRoleAsync(string connectionId, string roleId)
		{
			return base.Channel.DeleteRoleAsync(connectionId, roleId);
		}

		/// <summary>
		/// The whole export arrives as one byte array held in memory. Its size is bounded by the
		/// binding's message size limits, which the proxy does not change.
		/// </summary>
		public byte[] ExportConfiguration(string connectionId)
		{
			return base.Channel.ExportConfiguration(connectionId);
		}

		public global::System.Threading.Tasks.Task<byte[]> ExportConfigurationAsync(string connectionId)
		{
			return base.Channel.ExportConfigurationAsync(connectionId);
		}

		/// <summary>
		/// zipFile is sent as the raw bytes given. The proxy neither opens nor checks the archive,
		/// and importParameter goes along unchanged.
		/// </summary>
		public void ImportConfiguration(string connectionId, byte[] zipFile, ImportParameterContract importParameter)
		{
			base.Channel.ImportConfiguration(connectionId, zipFile, importParameter);
		}

		public global::System.Threading.Tasks.Task ImportConfigurationAsync(string connectionId, byte[] zipFile, ImportParameterContract importParameter)
		{
			return base.Channel.ImportConfigurationAsync(connectionId, zipFile, importParameter);
		}

		/// <summary>
		/// Returns the array of counter configurations from the reply unchanged.
		/// </summary>
		public StatisticCounterConfigurationContract[] GetStatisticCounterConfiguration(string connectionId)
		{
			return base.Channel.GetStatisticCounterConfiguration(connectionId);
		}

		public global::System.Threading.Tasks.Task<StatisticCounterConfigurationContract[]> GetStatisticCounterConfigurationAsync(string connectionId)
		{
			return base.Channel.GetStatisticCounterConfigurationAsync(connectionId);
		}

		/// <summary>
		/// Sends one StatisticCounterConfigurationContract per call. Changing several
		/// configurations takes several round trips.
		/// </summary>
		public void UpdateStatisticCounterConfiguration(string connectionId, StatisticCounterConfigurationContract configuration)
		{
			base.Channel.UpdateStatisticCounterConfiguration(connectionId, configuration);
		}

		public global::System.Threading.Tasks.Task UpdateStatisticCounterConfigurationAsync(string connectionId, StatisticCounterConfigurationContract configuration)
		{
			return base.Channel.UpdateStatisticCounterConfigurationAsync(connectionId, configuration);
		}

		/// <summary>
		/// Unlike the other delete calls in this class, this one takes a long id rather than a
		/// string.
		/// </summary>
		public void DeleteStatisticCounterConfiguration(string connectionId, long id)
		{
			base.Channel.DeleteStatisticCounterConfiguration(connectionId, id);
		}

		public global::System.Threading.Tasks.Task DeleteStatisticCounterConfigurationAsync(string connectionId, long id)
		{
			return base.Channel.DeleteStatisticCounterConfigurationAsync(connectionId, id);
		}

		/// <summary>
		/// Sends the filter contract and returns the matching items as the service selects them.
		/// The proxy does no filtering of its own.
		/// </summary>
		public StatisticCounterItemContract[] GetStatisticCounter(string connectionId, StatisticCounterFilterContract statisticCounterFilter)
		{
			return base.Channel.GetStatisticCounter(connectionId, statisticCounterFilter);
		}

		public global::System.Threading.Tasks.Task<StatisticCounterItemContract[]> GetStatisticCounterAsync(string connectionId, StatisticCounterFilterContract statisticCounterFilter)
		{
			return base.Channel.GetStatisticCounterAsync(connectionId, statisticCounterFilter);
		}

		/// <summary>
		/// Takes the same filter type as GetStatisticCounter, so one filter object can be passed to
		/// both calls.
		/// </summary>
		public void DeleteStatisticCounterItems(string connectionId, StatisticCounterFilterContract statisticCounterFilter)
		{
			base.Channel.DeleteStatisticCounterItems(connectionId, statisticCounterFilter);
		}

		public global::System.Threading.Tasks.Task DeleteStatisticCounterItemsAsync(string connectionId, StatisticCounterFilterContract statisticCounterFilter)
		{
			return base.Channel.DeleteStatisticCounterItemsAsync(connectionId, statisticCounterFilter);
		}

		/// <summary>
		/// Returns the counter descriptions as an array, fetched anew on each call.
		/// </summary>
		public StatisticCounterDescriptionContract[] GetStatisticCounterDescription(string connectionId)
		{
			return base.Channel.GetStatisticCounterDescription(connectionId);
		}

		public global::System.Threading.Tasks.Task<StatisticCounterDescriptionContract[]> GetStatisticCounterDescriptionAsync(string connectionId)
		{
			return base.Channel.GetStatisticCounterDescriptionAsync(connectionId);
		}

		/// <summary>
		/// Reads the audit configuration contract. SetAuditConfiguration sends the same type back.
		/// </summary>
		public AuditConfigurationContract GetAuditConfiguration(string connectionId)
		{
			return base.Channel.GetAuditConfiguration(connectionId);
		}

		public global::System.Threading.Tasks.Task<AuditConfigurationContract> GetAuditConfigurationAsync(string connectionId)
		{
			return base.Channel.GetAuditConfigurationAsync(connectionId);
		}

		/// <summary>
		/// Replaces the audit configuration with the contract given, in one call.
		/// </summary>
		public void SetAuditConfiguration(string connectionId, AuditConfigurationContract auditConfiguration)
		{
			base.Channel.SetAuditConfiguration(connectionId, auditConfiguration);
		}

		public global::System.Threading.Tasks.Task SetAuditConfigurationAsync(string connectionId, AuditConfigurationContract auditConfiguration)
		{
			return base.Channel.SetAuditConfigurationAsync(connectionId, auditConfiguration);
		}

		/// <summary>
		/// preLoadOptions is forwarded unchanged. The proxy does not change which parts of the
		/// workspace are requested.
		/// </summary>
		public WorkspaceContract GetWorkspace(string connectionId, WorkspacePreloadOptionsContract preLoadOptions)
		{
			return base.Channel.GetWorkspace(connectionId, preLoadOptions);
		}

		public global::System.Threading.Tasks.Task<WorkspaceContract> GetWorkspaceAsync(string connectionId, WorkspacePreloadOptionsContract preLoadOptions)
		{
			return base.Channel.GetWorkspaceAsync(connectionId, preLoadOptions);
		}

		/// <summary>
		/// Returns the advanced process store contract for the connection, without caching.
		/// </summary>
		public AdvancedProcessStoreContract GetAdvancedProcessStore(string connectionId)
		{
			return base.Channel.GetAdvancedProcessStore(connectionId);
		}

		public global::System.Threading.Tasks.Task<AdvancedProcessStoreContract> GetAdvancedProcessStoreAsync(string connectionId)
		{
			return base.Channel.GetAdvancedProcessStoreAsync(connectionId);
		}

		/// <summary>
		/// Sends the whole AdvancedProcessStoreContract. A read-modify-write with the getter above
		/// is two separate round trips.
		/// </summary>
		public void UpdateAdvancedProcessStore(string connectionId, AdvancedProcessStoreContract advancedProcessStore)
		{
			base.Channel.UpdateAdvancedProcessStore(connectionId, advancedProcessStore);
		}

		public global::System.Threading.Tasks.Task UpdateAdvancedProcessStoreAsync(string connectionId, AdvancedProcessStoreContract advancedProcessStore)
		{
			return base.Channel.UpdateAdvancedProcessStoreAsync(connectionId, advancedProcessStore);
		}

		/// <summary>
		/// Returns the session counts as one contract read at the time of the call.
		/// </summary>
		public WorkspaceSessionCountsContract GetWorkspaceSessionCounts(string connectionId)
		{
			return base.Channel.GetWorkspaceSessionCounts(connectionId);
		}

		public global::System.Threading.Tasks.Task<WorkspaceSessionCountsContract> GetWorkspaceSessionCountsAsync(string connectionId)
		{
			return base.Channel.GetWorkspaceSessionCountsAsync(connectionId);
		}

		/// <summary>
		/// In this class, the blob settings update is declared before its getter. Both exchange the
		/// same BlobSettingsStoreContract.
		/// </summary>
		public void UpdateBlobSettingsStore(string connectionId, BlobSettingsStoreContract blobSettings)
		{
			base.Channel.UpdateBlobSettingsStore(connectionId, blobSettings);
		}

		public global::System.Threading.Tasks.Task UpdateBlobSettingsStoreAsync(string connectionId, BlobSettingsStoreContract blobSettings)
		{
			return base.Channel.UpdateBlobSettingsStoreAsync(connectionId, blobSettings);
		}

		/// <summary>
		/// Reads the blob settings store, the same type that UpdateBlobSettingsStore sends.
		/// </summary>
		public BlobSettingsStoreContract GetBlobSettingsStore(string connectionId)
		{
			return base.Channel.GetBlobSettingsStore(connectionId);
		}

		/// <summary>
		/// Returns the channel's task directly. As with the other async methods, errors while
		/// getting Channel are thrown at once rather than through the task.
		/// </summary>
		public global::System.Threading.Tasks.Task<BlobSettingsStoreContract> GetBlobSettingsStoreAsync(string connectionId)
		{
			return base.Channel.GetBlobSettingsStoreAsync(connectionId);
		}
	}
}
