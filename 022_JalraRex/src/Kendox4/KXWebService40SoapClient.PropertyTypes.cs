/*
 * Exposes SOAP operations for user groups, login and two-factor status, property types, property
 * categories and languages, each as a blocking call and as a Task-based call over the WCF channel
 * held by ClientBase. Operations that use request and response message objects come in pairs. An
 * explicit interface member passes the whole request object to base.Channel. A public overload
 * fills a new request from plain arguments, calls that explicit member through a cast to the
 * interface and, in the blocking form, unwraps the single result field. The remaining operations
 * hand their arguments straight to the channel. Disabling warning 1591 silences
 * missing-XML-comment warnings for these public members until the matching restore.
 */
#pragma warning disable 1591

namespace JalraRex.Kendox4
{
    public partial class KXWebService40SoapClient : System.ServiceModel.ClientBase<JalraRex.Kendox4.KXWebService40Soap>, JalraRex.Kendox4.KXWebService40Soap
    {

        /// <summary>
        /// The attribute keeps this request-object form out of normal IntelliSense listings.
        /// Because it is an explicit interface implementation, it can be reached only through a
        /// KXWebService40Soap reference, such as the cast in the overload below.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalraRex.Kendox4.GetAllUserGroupsResponse JalraRex.Kendox4.KXWebService40Soap.GetAllUserGroups(JalraRex.Kendox4.GetAllUserGroupsRequest request)
        {
            return base.Channel.GetAllUserGroups(request);
        }
        
        /// <summary>
        /// Copies the three arguments into a fresh request without checking them, so null or empty
        /// values reach the service unchanged. It returns only GetAllUserGroupsResult from the
        /// response.
        /// </summary>
        public JalraRex.Kendox4.SUserGroup[] GetAllUserGroups(string userGuid, string currentCulture, string currentUICulture)
        {
            JalraRex.Kendox4.GetAllUserGroupsRequest inValue = new JalraRex.Kendox4.GetAllUserGroupsRequest();
            inValue.userGuid = userGuid;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            // The cast sends the call through the explicit member above instead of straight to the
            // channel, so anything added to that member applies to both call styles.
            JalraRex.Kendox4.GetAllUserGroupsResponse retVal = ((JalraRex.Kendox4.KXWebService40Soap)(this)).GetAllUserGroups(inValue);
            return retVal.GetAllUserGroupsResult;
        }
        
        /// <summary>
        /// Returns the channel's task without awaiting it, so a fault from the service shows up
        /// when the caller awaits the task, not when this method returns.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<JalraRex.Kendox4.GetAllUserGroupsResponse> JalraRex.Kendox4.KXWebService40Soap.GetAllUserGroupsAsync(JalraRex.Kendox4.GetAllUserGroupsRequest request)
        {
            return base.Channel.GetAllUserGroupsAsync(request);
        }
        
        /// <summary>
        /// Unlike the blocking overload, this returns the whole response object, so callers must
        /// read GetAllUserGroupsResult themselves after awaiting.
        /// </summary>
        public System.Threading.Tasks.Task<JalraRex.Kendox4.GetAllUserGroupsResponse> GetAllUserGroupsAsync(string userGuid, string currentCulture, string currentUICulture)
        {
            JalraRex.Kendox4.GetAllUserGroupsRequest inValue = new JalraRex.Kendox4.GetAllUserGroupsRequest();
            inValue.userGuid = userGuid;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            return ((JalraRex.Kendox4.KXWebService40Soap)(this)).GetAllUserGroupsAsync(inValue);
        }
        
        /// <summary>
        /// Request-object form of the rights query, reached through the interface cast in the
        /// overload below.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalraRex.Kendox4.GetAllUserGroupsWithRightsResponse JalraRex.Kendox4.KXWebService40Soap.GetAllUserGroupsWithRights(JalraRex.Kendox4.GetAllUserGroupsWithRightsRequest request)
        {
            return base.Channel.GetAllUserGroupsWithRights(request);
        }
        
        /// <summary>
        /// Builds the request like GetAllUserGroups but adds schemaLanguage, protectionDomainName
        /// and the accessOperationIDs array. It returns the group array from
        /// GetAllUserGroupsWithRightsResult.
        /// </summary>
        public JalraRex.Kendox4.SUserGroup[] GetAllUserGroupsWithRights(string userGuid, string schemaLanguage, string protectionDomainName, string[] accessOperationIDs)
        {
            JalraRex.Kendox4.GetAllUserGroupsWithRightsRequest inValue = new JalraRex.Kendox4.GetAllUserGroupsWithRightsRequest();
            inValue.userGuid = userGuid;
            inValue.schemaLanguage = schemaLanguage;
            inValue.protectionDomainName = protectionDomainName;
            inValue.accessOperationIDs = accessOperationIDs;
            JalraRex.Kendox4.GetAllUserGroupsWithRightsResponse retVal = ((JalraRex.Kendox4.KXWebService40Soap)(this)).GetAllUserGroupsWithRights(inValue);
            return retVal.GetAllUserGroupsWithRightsResult;
        }
        
        /// <summary>
        /// Passes the request to the channel's async method and returns that task as it is.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<JalraRex.Kendox4.GetAllUserGroupsWithRightsResponse> JalraRex.Kendox4.KXWebService40Soap.GetAllUserGroupsWithRightsAsync(JalraRex.Kendox4.GetAllUserGroupsWithRightsRequest request)
        {
            return base.Channel.GetAllUserGroupsWithRightsAsync(request);
        }
        
        /// <summary>
        /// Fills the same four request fields as the blocking overload. It returns the task of the
        /// full response, leaving the unwrapping of GetAllUserGroupsWithRightsResult to the caller.
        /// </summary>
        public System.Threading.Tasks.Task<JalraRex.Kendox4.GetAllUserGroupsWithRightsResponse> GetAllUserGroupsWithRightsAsync(string userGuid, string schemaLanguage, string protectionDomainName, string[] accessOperationIDs)
        {
            JalraRex.Kendox4.GetAllUserGroupsWithRightsRequest inValue = new JalraRex.Kendox4.GetAllUserGroupsWithRightsRequest();
            inValue.userGuid = userGuid;
            inValue.schemaLanguage = schemaLanguage;
            inValue.protectionDomainName = protectionDomainName;
            inValue.accessOperationIDs = accessOperationIDs;
            return ((JalraRex.Kendox4.KXWebService40Soap)(this)).GetAllUserGroupsWithRightsAsync(inValue);
        }

        /// <summary>
        /// No request object is used here. The single userGuid goes straight to the channel and the
        /// bool reply is returned unchanged, as in the two-factor queries below.
        /// </summary>
        public bool IsLoggedIn(string userGuid)
        {
            return base.Channel.IsLoggedIn(userGuid);
        }
        
        /// <summary>
        /// Returns the channel's task directly, so the bool is available only after awaiting.
        /// </summary>
        public System.Threading.Tasks.Task<bool> IsLoggedInAsync(string userGuid)
        {
            return base.Channel.IsLoggedInAsync(userGuid);
        }

        /// <summary>
        /// Sends no arguments at all, so the answer does not depend on any user or culture given by
        /// this client.
        /// </summary>
        public bool IsTwoFactorAuthenticationEnabled()
        {
            return base.Channel.IsTwoFactorAuthenticationEnabled();
        }
        
        /// <summary>
        /// Task form of the same argument-free query.
        /// </summary>
        public System.Threading.Tasks.Task<bool> IsTwoFactorAuthenticationEnabledAsync()
        {
            return base.Channel.IsTwoFactorAuthenticationEnabledAsync();
        }

        /// <summary>
        /// Also argument-free and passed straight through; the bool reply is returned as the
        /// service gives it.
        /// </summary>
        public bool IsTwoFactorAuthenticationCaseSensitive()
        {
            return base.Channel.IsTwoFactorAuthenticationCaseSensitive();
        }
        
        /// <summary>
        /// Task form; the channel's task is returned without awaiting.
        /// </summary>
        public System.Threading.Tasks.Task<bool> IsTwoFactorAuthenticationCaseSensitiveAsync()
        {
            return base.Channel.IsTwoFactorAuthenticationCaseSensitiveAsync();
        }

        /// <summary>
        /// Request-object form of the plug-in list query, hidden from normal listings like the
        /// other explicit members.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalraRex.Kendox4.GetPropertyTypePluginListResponse JalraRex.Kendox4.KXWebService40Soap.GetPropertyTypePluginList(JalraRex.Kendox4.GetPropertyTypePluginListRequest request)
        {
            return base.Channel.GetPropertyTypePluginList(request);
        }
        
        /// <summary>
        /// Copies the culture pair and the excludeSystemOnly flag into the request. It returns the
        /// plug-in array taken from GetPropertyTypePluginListResult.
        /// </summary>
        public JalraRex.Kendox4.SPropertyTypePlugin[] GetPropertyTypePluginList(string userGuid, string currentCulture, string currentUICulture, bool excludeSystemOnly)
        {
            JalraRex.Kendox4.GetPropertyTypePluginListRequest inValue = new JalraRex.Kendox4.GetPropertyTypePluginListRequest();
            inValue.userGuid = userGuid;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            inValue.excludeSystemOnly = excludeSystemOnly;
            JalraRex.Kendox4.GetPropertyTypePluginListResponse retVal = ((JalraRex.Kendox4.KXWebService40Soap)(this)).GetPropertyTypePluginList(inValue);
            return retVal.GetPropertyTypePluginListResult;
        }
        
        /// <summary>
        /// Forwards the request to the channel's async method unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<JalraRex.Kendox4.GetPropertyTypePluginListResponse> JalraRex.Kendox4.KXWebService40Soap.GetPropertyTypePluginListAsync(JalraRex.Kendox4.GetPropertyTypePluginListRequest request)
        {
            return base.Channel.GetPropertyTypePluginListAsync(request);
        }
        
        /// <summary>
        /// Builds the same four-field request as the blocking overload. It returns the task of the
        /// full response rather than the plug-in array.
        /// </summary>
        public System.Threading.Tasks.Task<JalraRex.Kendox4.GetPropertyTypePluginListResponse> GetPropertyTypePluginListAsync(string userGuid, string currentCulture, string currentUICulture, bool excludeSystemOnly)
        {
            JalraRex.Kendox4.GetPropertyTypePluginListRequest inValue = new JalraRex.Kendox4.GetPropertyTypePluginListRequest();
            inValue.userGuid = userGuid;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            inValue.excludeSystemOnly = excludeSystemOnly;
            return ((JalraRex.Kendox4.KXWebService40Soap)(this)).GetPropertyTypePluginListAsync(inValue);
        }

        /// <summary>
        /// Passes the user, the property type object and both cultures straight to the channel. It
        /// returns the string the service replies with, unchanged.
        /// </summary>
        public string CreatePropertyType(string userGuid, JalraRex.Kendox4.SPropertyTypeExt propertyType, string currentCulture, string currentUICulture)
        {
            return base.Channel.CreatePropertyType(userGuid, propertyType, currentCulture, currentUICulture);
        }
        
        /// <summary>
        /// Task form of CreatePropertyType; the returned string is available only after awaiting.
        /// </summary>
        public System.Threading.Tasks.Task<string> CreatePropertyTypeAsync(string userGuid, JalraRex.Kendox4.SPropertyTypeExt propertyType, string currentCulture, string currentUICulture)
        {
            return base.Channel.CreatePropertyTypeAsync(userGuid, propertyType, currentCulture, currentUICulture);
        }
        
        /// <summary>
        /// Sends the whole SPropertyTypeExt object and returns the service's bool reply without
        /// interpreting it.
        /// </summary>
        public bool UpdatePropertyType(string userGuid, JalraRex.Kendox4.SPropertyTypeExt propertyType, string currentCulture, string currentUICulture)
        {
            return base.Channel.UpdatePropertyType(userGuid, propertyType, currentCulture, currentUICulture);
        }
        
        /// <summary>
        /// Task form of UpdatePropertyType, returned without awaiting.
        /// </summary>
        public System.Threading.Tasks.Task<bool> UpdatePropertyTypeAsync(string userGuid, JalraRex.Kendox4.SPropertyTypeExt propertyType, string currentCulture, string currentUICulture)
        {
            return base.Channel.UpdatePropertyTypeAsync(userGuid, propertyType, currentCulture, currentUICulture);
        }

        /// <summary>
        /// Identifies the property type only by propertyTypeID and returns the service's bool
        /// reply.
        /// </summary>
        public bool DeletePropertyType(string userGuid, string propertyTypeID)
        {
            return base.Channel.DeletePropertyType(userGuid, propertyTypeID);
        }
        
        /// <summary>
        /// Task form of DeletePropertyType.
        /// </summary>
        public System.Threading.Tasks.Task<bool> DeletePropertyTypeAsync(string userGuid, string propertyTypeID)
        {
            return base.Channel.DeletePropertyTypeAsync(userGuid, propertyTypeID);
        }

        /// <summary>
        /// Request-object form of GetPropertyTypes, called by the overloads below through the
        /// interface cast.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalraRex.Kendox4.GetPropertyTypesResponse JalraRex.Kendox4.KXWebService40Soap.GetPropertyTypes(JalraRex.Kendox4.GetPropertyTypesRequest request)
        {
            return base.Channel.GetPropertyTypes(request);
        }
        
        /// <summary>
        /// Puts the editMode enum into the request next to the user and culture pair. It returns
        /// the array from GetPropertyTypesResult.
        /// </summary>
        public JalraRex.Kendox4.SPropertyTypeExt[] GetPropertyTypes(string userGuid, string currentCulture, string currentUICulture, JalraRex.Kendox4.PropertyTypeEditEnum editMode)
        {
            JalraRex.Kendox4.GetPropertyTypesRequest inValue = new JalraRex.Kendox4.GetPropertyTypesRequest();
            inValue.userGuid = userGuid;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            inValue.editMode = editMode;
            JalraRex.Kendox4.GetPropertyTypesResponse retVal = ((JalraRex.Kendox4.KXWebService40Soap)(this)).GetPropertyTypes(inValue);
            return retVal.GetPropertyTypesResult;
        }
        
        /// <summary>
        /// Forwards the request to the channel's async method and returns its task.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<JalraRex.Kendox4.GetPropertyTypesResponse> JalraRex.Kendox4.KXWebService40Soap.GetPropertyTypesAsync(JalraRex.Kendox4.GetPropertyTypesRequest request)
        {
            return base.Channel.GetPropertyTypesAsync(request);
        }
        
        /// <summary>
        /// Same request as the blocking overload, but it returns the task of the whole response
        /// object.
        /// </summary>
        public System.Threading.Tasks.Task<JalraRex.Kendox4.GetPropertyTypesResponse> GetPropertyTypesAsync(string userGuid, string currentCulture, string currentUICulture, JalraRex.Kendox4.PropertyTypeEditEnum editMode)
        {
            JalraRex.Kendox4.GetPropertyTypesRequest inValue = new JalraRex.Kendox4.GetPropertyTypesRequest();
            inValue.userGuid = userGuid;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            inValue.editMode = editMode;
            return ((JalraRex.Kendox4.KXWebService40Soap)(this)).GetPropertyTypesAsync(inValue);
        }

        /// <summary>
        /// Request-object form of the lookup by name.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalraRex.Kendox4.GetPropertyTypeResponse JalraRex.Kendox4.KXWebService40Soap.GetPropertyType(JalraRex.Kendox4.GetPropertyTypeRequest request)
        {
            return base.Channel.GetPropertyType(request);
        }
        
        /// <summary>
        /// Sends one propertyTypeName with a single uiCulture instead of the currentCulture and
        /// currentUICulture pair, yet returns an array taken from GetPropertyTypeResult, so callers
        /// must handle any number of entries.
        /// </summary>
        public JalraRex.Kendox4.SPropertyTypeExt[] GetPropertyType(string userGuid, string propertyTypeName, string uiCulture)
        {
            JalraRex.Kendox4.GetPropertyTypeRequest inValue = new JalraRex.Kendox4.GetPropertyTypeRequest();
            inValue.userGuid = userGuid;
            inValue.propertyTypeName = propertyTypeName;
            inValue.uiCulture = uiCulture;
            JalraRex.Kendox4.GetPropertyTypeResponse retVal = ((JalraRex.Kendox4.KXWebService40Soap)(this)).GetPropertyType(inValue);
            return retVal.GetPropertyTypeResult;
        }
        
        /// <summary>
        /// Returns the channel's task for the name lookup as it is.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<JalraRex.Kendox4.GetPropertyTypeResponse> JalraRex.Kendox4.KXWebService40Soap.GetPropertyTypeAsync(JalraRex.Kendox4.GetPropertyTypeRequest request)
        {
            return base.Channel.GetPropertyTypeAsync(request);
        }
        
        /// <summary>
        /// Fills the same three request fields as the blocking overload and leaves unwrapping
        /// GetPropertyTypeResult to the caller.
        /// </summary>
        public System.Threading.Tasks.Task<JalraRex.Kendox4.GetPropertyTypeResponse> GetPropertyTypeAsync(string userGuid, string propertyTypeName, string uiCulture)
        {
            JalraRex.Kendox4.GetPropertyTypeRequest inValue = new JalraRex.Kendox4.GetPropertyTypeRequest();
            inValue.userGuid = userGuid;
            inValue.propertyTypeName = propertyTypeName;
            inValue.uiCulture = uiCulture;
            return ((JalraRex.Kendox4.KXWebService40Soap)(this)).GetPropertyTypeAsync(inValue);
        }

        /// <summary>
        /// Unlike the lookup by name, this goes straight to the channel with plain arguments and
        /// returns one SPropertyTypeExt, not an array.
        /// </summary>
        public JalraRex.Kendox4.SPropertyTypeExt GetPropertyTypeForID(string userGuid, string propertyTypeID, string uiCulture)
        {
            return base.Channel.GetPropertyTypeForID(userGuid, propertyTypeID, uiCulture);
        }
        
        /// <summary>
        /// Task form of the lookup by ID.
        /// </summary>
        public System.Threading.Tasks.Task<JalraRex.Kendox4.SPropertyTypeExt> GetPropertyTypeForIDAsync(string userGuid, string propertyTypeID, string uiCulture)
        {
            return base.Channel.GetPropertyTypeForIDAsync(userGuid, propertyTypeID, uiCulture);
        }

        /// <summary>
        /// The new category name travels as an SStringGlobal object rather than a plain string. The
        /// service's bool reply is returned unchanged.
        /// </summary>
        public bool UpdatePropertyCategory(string userGuid, string propertyCategoryID, JalraRex.Kendox4.SStringGlobal propertyCategoryName, string currentCulture, string currentUICulture)
        {
            return base.Channel.UpdatePropertyCategory(userGuid, propertyCategoryID, propertyCategoryName, currentCulture, currentUICulture);
        }
        
        /// <summary>
        /// Task form of UpdatePropertyCategory, returned without awaiting.
        /// </summary>
        public System.Threading.Tasks.Task<bool> UpdatePropertyCategoryAsync(string userGuid, string propertyCategoryID, JalraRex.Kendox4.SStringGlobal propertyCategoryName, string currentCulture, string currentUICulture)
        {
            return base.Channel.UpdatePropertyCategoryAsync(userGuid, propertyCategoryID, propertyCategoryName, currentCulture, currentUICulture);
        }
        
        /// <summary>
        /// Identifies the category only by propertyCategoryID and returns the service's bool reply.
        /// </summary>
        public bool DeletePropertyCategory(string userGuid, string propertyCategoryID)
        {
            return base.Channel.DeletePropertyCategory(userGuid, propertyCategoryID);
        }
        
        /// <summary>
        /// Task form of DeletePropertyCategory.
        /// </summary>
        public System.Threading.Tasks.Task<bool> DeletePropertyCategoryAsync(string userGuid, string propertyCategoryID)
        {
            return base.Channel.DeletePropertyCategoryAsync(userGuid, propertyCategoryID);
        }

        /// <summary>
        /// Fetches a single category by ID with the culture pair and returns the service's object
        /// directly.
        /// </summary>
        public JalraRex.Kendox4.SPropertyCategory GetPropertyCategory(string userGuid, string propertyCategoryID, string currentCulture, string currentUICulture)
        {
            return base.Channel.GetPropertyCategory(userGuid, propertyCategoryID, currentCulture, currentUICulture);
        }
        
        /// <summary>
        /// Task form of GetPropertyCategory.
        /// </summary>
        public System.Threading.Tasks.Task<JalraRex.Kendox4.SPropertyCategory> GetPropertyCategoryAsync(string userGuid, string propertyCategoryID, string currentCulture, string currentUICulture)
        {
            return base.Channel.GetPropertyCategoryAsync(userGuid, propertyCategoryID, currentCulture, currentUICulture);
        }

        /// <summary>
        /// Request-object form of the category list query.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalraRex.Kendox4.GetPropertyCategoryListResponse JalraRex.Kendox4.KXWebService40Soap.GetPropertyCategoryList(JalraRex.Kendox4.GetPropertyCategoryListRequest request)
        {
            return base.Channel.GetPropertyCategoryList(request);
        }
        
        /// <summary>
        /// Wraps the user and culture pair in a request and returns the category array from
        /// GetPropertyCategoryListResult.
        /// </summary>
        public JalraRex.Kendox4.SPropertyCategory[] GetPropertyCategoryList(string userGuid, string currentCulture, string currentUICulture)
        {
            JalraRex.Kendox4.GetPropertyCategoryListRequest inValue = new JalraRex.Kendox4.GetPropertyCategoryListRequest();
            inValue.userGuid = userGuid;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            JalraRex.Kendox4.GetPropertyCategoryListResponse retVal = ((JalraRex.Kendox4.KXWebService40Soap)(this)).GetPropertyCategoryList(inValue);
            return retVal.GetPropertyCategoryListResult;
        }
        
        /// <summary>
        /// Forwards the request to the channel's async method unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<JalraRex.Kendox4.GetPropertyCategoryListResponse> JalraRex.Kendox4.KXWebService40Soap.GetPropertyCategoryListAsync(JalraRex.Kendox4.GetPropertyCategoryListRequest request)
        {
            return base.Channel.GetPropertyCategoryListAsync(request);
        }
        
        /// <summary>
        /// Returns the task of the full response, so callers must read
        /// GetPropertyCategoryListResult after awaiting.
        /// </summary>
        public System.Threading.Tasks.Task<JalraRex.Kendox4.GetPropertyCategoryListResponse> GetPropertyCategoryListAsync(string userGuid, string currentCulture, string currentUICulture)
        {
            JalraRex.Kendox4.GetPropertyCategoryListRequest inValue = new JalraRex.Kendox4.GetPropertyCategoryListRequest();
            inValue.userGuid = userGuid;
            inValue.currentCulture = currentCulture;
            inValue.currentUICulture = currentUICulture;
            return ((JalraRex.Kendox4.KXWebService40Soap)(this)).GetPropertyCategoryListAsync(inValue);
        }

        /// <summary>
        /// Request-object form of the language query, hidden from normal listings.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalraRex.Kendox4.GetAllPropertyTypeLanguagesResponse JalraRex.Kendox4.KXWebService40Soap.GetAllPropertyTypeLanguages(JalraRex.Kendox4.GetAllPropertyTypeLanguagesRequest request)
        {
            return base.Channel.GetAllPropertyTypeLanguages(request);
        }
        
        /// <summary>
        /// The request carries only userGuid, with no culture arguments. The array comes from
        /// GetAllPropertyTypeLanguagesResult.
        /// </summary>
        public JalraRex.Kendox4.SPropertyTypeLanguages[] GetAllPropertyTypeLanguages(string userGuid)
        {
            JalraRex.Kendox4.GetAllPropertyTypeLanguagesRequest inValue = new JalraRex.Kendox4.GetAllPropertyTypeLanguagesRequest();
            inValue.userGuid = userGuid;
            JalraRex.Kendox4.GetAllPropertyTypeLanguagesResponse retVal = ((JalraRex.Kendox4.KXWebService40Soap)(this)).GetAllPropertyTypeLanguages(inValue);
            return retVal.GetAllPropertyTypeLanguagesResult;
        }
        
        /// <summary>
        /// Returns the channel's task for the language query as it is.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<JalraRex.Kendox4.GetAllPropertyTypeLanguagesResponse> JalraRex.Kendox4.KXWebService40Soap.GetAllPropertyTypeLanguagesAsync(JalraRex.Kendox4.GetAllPropertyTypeLanguagesRequest request)
        {
            return base.Channel.GetAllPropertyTypeLanguagesAsync(request);
        }
        
        /// <summary>
        /// Fills only userGuid and returns the task of the whole response object.
        /// </summary>
        public System.Threading.Tasks.Task<JalraRex.Kendox4.GetAllPropertyTypeLanguagesResponse> GetAllPropertyTypeLanguagesAsync(string userGuid)
        {
            JalraRex.Kendox4.GetAllPropertyTypeLanguagesRequest inValue = new JalraRex.Kendox4.GetAllPropertyTypeLanguagesRequest();
            inValue.userGuid = userGuid;
            return ((JalraRex.Kendox4.KXWebService40Soap)(this)).GetAllPropertyTypeLanguagesAsync(inValue);
        }

        /// <summary>
        /// Request-object form of the schema language query.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        JalraRex.Kendox4.GetSchemaLanguagesResponse JalraRex.Kendox4.KXWebService40Soap.GetSchemaLanguages(JalraRex.Kendox4.GetSchemaLanguagesRequest request)
        {
            return base.Channel.GetSchemaLanguages(request);
        }
        
        /// <summary>
        /// Sends schemaCulture and uiCulture in place of the currentCulture pair used by most other
        /// calls. It returns the SCultureString array from GetSchemaLanguagesResult.
        /// </summary>
        public JalraRex.Kendox4.SCultureString[] GetSchemaLanguages(string userGuid, string schemaCulture, string uiCulture)
        {
            JalraRex.Kendox4.GetSchemaLanguagesRequest inValue = new JalraRex.Kendox4.GetSchemaLanguagesRequest();
            inValue.userGuid = userGuid;
            inValue.schemaCulture = schemaCulture;
            inValue.uiCulture = uiCulture;
            JalraRex.Kendox4.GetSchemaLanguagesResponse retVal = ((JalraRex.Kendox4.KXWebService40Soap)(this)).GetSchemaLanguages(inValue);
            return retVal.GetSchemaLanguagesResult;
        }
        
        /// <summary>
        /// Forwards the request to the channel's async method unchanged.
        /// </summary>
        [System.ComponentModel.EditorBrowsableAttribute(System.ComponentModel.EditorBrowsableState.Advanced)]
        System.Threading.Tasks.Task<JalraRex.Kendox4.GetSchemaLanguagesResponse> JalraRex.Kendox4.KXWebService40Soap.GetSchemaLanguagesAsync(JalraRex.Kendox4.GetSchemaLanguagesRequest request)
        {
            return base.Channel.GetSchemaLanguagesAsync(request);
        }
        
        /// <summary>
        /// Builds the same three-field request as the blocking overload and returns the task of the
        /// full response, leaving GetSchemaLanguagesResult to the caller.
        /// </summary>
        public System.Threading.Tasks.Task<JalraRex.Kendox4.GetSchemaLanguagesResponse> GetSchemaLanguagesAsync(string userGuid, string schemaCulture, string uiCulture)
        {
            JalraRex.Kendox4.GetSchemaLanguagesRequest inValue = new JalraRex.Kendox4.GetSchemaLanguagesRequest();
            inValue.userGuid = userGuid;
            inValue.schemaCulture = schemaCulture;
            inValue.uiCulture = uiCulture;
            return ((JalraRex.Kendox4.KXWebService40Soap)(this)).GetSchemaLanguagesAsync(inValue);
        }
    }
}
#pragma warning restore 1591
