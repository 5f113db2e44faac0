/*
 * Adds security and client-management command handlers to the network client: building a passkey
 * after checking credentials, choosing the active client, fiscal year and VAT period, reading and
 * changing a user group's SaR string, and XML backup and restore of one client's data. Each
 * handler checks its input tables in ds_in first and returns the first TzCommandError that is not
 * NoError. Results go back through AddOutTable or through sendQuery's dataset and attachments.
 * Backup switches to the target client and switches back in a finally block; backup and restore
 * both delete their temporary files in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IdentityModel.Tokens.Jwt;
using System.Linq;
using System.Data.Common;
using System.IO;
using System.Security.Claims;
using Microsoft.IdentityModel.Tokens;
using System.Threading.Tasks;

using IxtaVik;
using IxtaVik.Data;
using CheckState = IxtaVik.Shared.CheckState;
using TzTemplateSettingsType = TelbeNix.TzTemplateSettingsType;
using TzExportSettings = TelbeNix.TzExportSettings;
using TzImportSettings = TelbeNix.TzImportSettings;

namespace JalraRex
{
public partial class TzNetClient
{
	/// <summary>
	/// Credentials come from the single GlobalLogin input row. When IsPasswordMD5 is set, they are
	/// checked against the system login in server settings; otherwise they are checked against a
	/// UserAccount row. On success, the salt and hash from that source feed GeneratePassKey.
	/// </summary>
	internal TzCommandError bllGeneratePasskey()
	{
		var err = TzDataManager.CheckInputValues(this, TzTable.GlobalLogin, 1, TzFilter.EmptyFilter | TzGlobalLoginFilter.Login | 
			TzGlobalLoginFilter.Password | TzGlobalLoginFilter.IsPasswordMD5 | TzGlobalLoginFilter.BaseName);
		if (err != TzCommandError.NoError)
			return err;

		TzDataRow dr = new TzDataRow(GetDataTableIn(TzTable.GlobalLogin).Rows[0]);

		string login = dr[TzGlobalLoginFilter.Login].StringValue;
		bool passwordMD5 = dr[TzGlobalLoginFilter.IsPasswordMD5].BooleanValue;
		string password = dr[TzGlobalLoginFilter.Password].StringValue;
		string baseName = dr[TzGlobalLoginFilter.BaseName].StringValue;

		byte[] salt;
		string passHash;
		TzDBManager oDBM = new TzDBManager(this);

		if (passwordMD5)
		{
			// Both login and password are compared as plain, case-sensitive strings with the
			// stored SysLogin and SysPassword; no hashing is done on this path.
			if (Server.Settings.Current.SysLogin != login || password != Server.Settings.Current.SysPassword)
				return TzCommandError.L_ErrorUserNameOrPasswordInvalid;

			salt = Server.Settings.Current.Salt;
			passHash = Server.Settings.Current.SysPassHash;
		}
		else
		{
			TzDataTable oTable = null;
			oDBM.Table = TzTable.UserAccount;
			// Only PassHash and Salt are selected, and the criteria match the login exactly as it
			// was received.
			oDBM.SelFlt = oDBM.SelFlt.Empty | TzUserAccountFilter.PassHash | TzUserAccountFilter.Salt;
			oDBM.FrnFlt = oDBM.FrnFlt.Empty;
			oDBM.Criteria.Add(TzUserAccountFilter.Login, TzSQLOperator.Equal, login);                       
			if ((err = oDBM.dbSelect(out oTable)) != TzCommandError.NoError)
				return err;
			// An unknown login returns the same error as a wrong password, so the caller cannot
			// tell the two cases apart.
			if (oTable == null || oTable.Rows.Count == 0)
				return TzCommandError.L_ErrorUserNameOrPasswordInvalid;

			dr = oTable.Rows[0];

			passHash = dr[TzUserAccountFilter.PassHash].StringTrimValue;
			
			salt = dr[TzUserAccountFilter.Salt].BytesValue;
			// The hash input is the lower-cased login followed by the password, salted with the
			// stored salt. For example, login "Admin" with password "x" hashes "adminx". A stored
			// hash built from any other login case will not match.
			string check = TzUtils.getHashSHA256(login.ToLower() + password, salt);
		    if (passHash != check)
		        return TzCommandError.L_ErrorUserNameOrPasswordInvalid;
		}

		DataTable dt = new DataTable("PassKey");
		dt.Columns.Add("passkey", typeof(string));
		dt.Rows.Add(dt.NewRow());
		// The base name is upper-cased and the login lower-cased first, so the passkey does not
		// depend on the case in which either was typed.
		dt.Rows[0]["passkey"] = Server.Settings.Current.GeneratePassKey(baseName.ToUpper(), login.ToLower(), passHash, salt);

		// The output is a one-row, one-column table named PassKey; err is NoError at this point.
		AddOutTable(dt, null, true);

		return err;
	}

	/// <summary>
	/// Makes sure the session has a client the user may use. If the current ClientGUID is empty or
	/// is not among the user's cached clients, SetDefaultClient picks one, and clientChanged is
	/// passed on to SetClient and ApplyUserClient.
	/// </summary>
	internal TzCommandError bllGetGlobalClients()
	{
		var user = sqlHelper.UserService.GetUser(Login, false, true);
		if (user == null)
			return TzCommandError.L_InvalidUserID;

		TzCommandError err;
		bool clientChanged = false;
		Guid clientGuid = ClientGUID;
		// FindUserClients also runs when clientGuid is empty; either condition leads to the
		// fallback.
		if (sqlHelper.UserClientCache.FindUserClients(user.login, clientGuid).Count == 0 || clientGuid == Guid.Empty)
		{
			clientChanged = true;
			// The GUID is reset to empty before SetDefaultClient fills it through the ref
			// argument.
			clientGuid = Guid.Empty;
			err = SetDefaultClient(ref clientGuid, Login);
			if (err != TzCommandError.NoError)
				return err;
		}

		err = SetClient(clientGuid, null, clientChanged);
		if (err != TzCommandError.NoError)
			return err;

		err = ApplyUserClient(ds_out, false, clientChanged);
		return err;
	}

	/// <summary>
	/// Switches the session to another client. User settings are saved first, then the outgoing
	/// client's settings are saved, and finally SetClient loads the requested GUID with an optional
	/// name and password.
	/// </summary>
	internal TzCommandError bllSetGlobalClient()
	{
		TzCommandError err = SaveUserConfig();
		if (err != TzCommandError.NoError)
			return err;

		err = TzDataManager.CheckInputValues(TZ_CI, "Current", 1, "currClientGUID");
		if (err != TzCommandError.NoError)
			return err;

		DataTable dt = ds_in.Tables["Current"];

		Guid gClientGUID = (Guid)dt.Rows[0]["currClientGUID"];
		string strClientName = null;
		// The optional name and password are read only when their columns pass
		// CheckOptionalInputValues; otherwise they stay null.
		if (TzDataManager.CheckOptionalInputValues(TZ_CI, "Current", 1, "currClientName") == TzCommandError.NoError)
			strClientName = (string)dt.Rows[0]["currClientName"];

		string strClientPassword = null;
		if (TzDataManager.CheckOptionalInputValues(TZ_CI, "Current", 1, "currClientPassword") == TzCommandError.NoError)
			strClientPassword = (string)dt.Rows[0]["currClientPassword"];

		// This runs only while a client is active. Its client and user-client configuration are
		// saved and its temporary view table is dropped, all inside one SQL session.
		if (ClientGUID != Guid.Empty)
		{
			err = sqlHelper.InitSQL(null, null, true);
			if (err != TzCommandError.NoError)
				return err;

			try
			{
				err = SaveClientConfig();
				if (err != TzCommandError.NoError)
					return err;

				err = SaveUserClientConfig();
				if (err != TzCommandError.NoError)
					return err;

				err = sqlHelper.DBM.dbCheckAndDeleteTable(TzDBDataViewManager.GetTempTableName(this));
				if (err != TzCommandError.NoError)
					return err;
			}
			finally
			{
				// DoneSQL receives the last err, so it knows whether any of the three steps
				// failed.
				sqlHelper.DoneSQL(err, false);
			}
		}

		// The current view is cleared before the client changes, because it was built against the
		// previous client.
		CurrentView = null;

		// clientChanged is always true here because the client is explicitly being set;
		// ApplyUserClient then gets null for that flag.
		err = SetClient(gClientGUID, strClientName, true, strClientPassword);
		if (err != TzCommandError.NoError)
			return err;

		err = ApplyUserClient(ds_out, false, null);
		return err;
	}

	/// <summary>
	/// Sets the fiscal year from currFiscalYearFID, with an optional start date. DateTime.MinValue
	/// marks that no date was supplied.
	/// </summary>
	internal TzCommandError bllSetGlobalFiscalYear()
	{
		var serverDataSet = ds_in;

		TzCommandError err;

		err = TzDataManager.CheckInputValues(TZ_CI, "Current", 1, "currFiscalYearFID");
		if (err != TzCommandError.NoError)
			return err;
		int intFiscalYearFID = (int)serverDataSet.Tables["Current"].Rows[0]["currFiscalYearFID"];

		DateTime dtFiscalYearDateFrom = DateTime.MinValue;
		if (TzDataManager.CheckOptionalInputValues(TZ_CI, "Current", 1, "currFiscalYearDateFrom") == TzCommandError.NoError)
			dtFiscalYearDateFrom = (DateTime)serverDataSet.Tables["Current"].Rows[0]["currFiscalYearDateFrom"];

		err = SetGlobalFiscalYear(intFiscalYearFID, dtFiscalYearDateFrom);
		if (err != TzCommandError.NoError)
			return err;
			
		// FiscalYearID and VatPeriodID are read after SetGlobalFiscalYear has run, so the reply
		// carries whatever values those properties hold after the change.
		DataTable table = new DataTable("Current");
		table.Columns.Add("currFiscalYearFID", typeof(int));
		table.Columns.Add("currVatPeriodFID", typeof(int));
		DataRow dr = table.NewRow();
		dr["currFiscalYearFID"] = FiscalYearID;
		dr["currVatPeriodFID"] =  VatPeriodID;
		table.Rows.Add(dr);

		AddOutTable(table, null);
		return TzCommandError.NoError;
	}

	/// <summary>
	/// Mirrors the fiscal-year handler for the VAT period, but returns only the error code and no
	/// output table.
	/// </summary>
	internal TzCommandError bllSetGlobalVatPeriod()
	{
		TzCommandError err;

		err = TzDataManager.CheckInputValues(TZ_CI, "Current", 1, "currVatPeriodFID");
		if (err != TzCommandError.NoError)
			return err;
		int intVatPeriodFID = (int)ds_in.Tables["Current"].Rows[0]["currVatPeriodFID"];

		DateTime dtVatPeriodDateFrom = DateTime.MinValue;
		if (TzDataManager.CheckOptionalInputValues(TZ_CI, "Current", 1, "currVatPeriodDateFrom") == TzCommandError.NoError)
			dtVatPeriodDateFrom = (DateTime)ds_in.Tables["Current"].Rows[0]["currVatPeriodDateFrom"];

		err = SetGlobalVatPeriod(intVatPeriodFID, dtVatPeriodDateFrom);

		return err;
	}
	
	/// <summary>
	/// Looks up a user group by its trimmed name and returns the group's whole row as an output
	/// table.
	/// </summary>
	internal TzCommandError bllGetSaR()
	{
		TzCommandError err = TzDataManager.CheckInputValues(this, TzTable.UserGroup, 1, TzFilter.EmptyFilter | TzUserGroupFilter.UserGroupNAME);
		if (err != TzCommandError.NoError)
			return err;

		TzDataTable tbIn = new TzDataTable(TzTable.UserGroup, ds_in);
		TzDataRow dr = tbIn.Rows[0];

		var userGroup = sqlHelper.UserGroupService.GetUserGroup(dr[TzUserGroupFilter.UserGroupNAME].StringTrimValue, false, true);
		if (userGroup == null)
			return TzCommandError.L_AccessRight_ErrorUserGroupIDNotFound;

		AddOutTable(userGroup.Row.ExportToDataTable(), null);

		return err;
	}

	/// <summary>
	/// Replaces a user group's SaR string, stores only the SAR column, and then pushes the new
	/// rights to every live connection of every user in that group.
	/// </summary>
	internal TzCommandError bllSetSaR()
	{
		TzCommandError err = TzDataManager.CheckInputValues(this, TzTable.UserGroup, 1, TzFilter.EmptyFilter | TzUserGroupFilter.UserGroupNAME | TzUserGroupFilter.SAR);
		if (err != TzCommandError.NoError)
			return err;

		TzDataTable tbIn = new TzDataTable(TzTable.UserGroup, ds_in);
		TzDataRow dr = tbIn.Rows[0];

		var userGroupName = dr[TzUserGroupFilter.UserGroupNAME].StringTrimValue;

		var userGroup = sqlHelper.UserGroupService.GetUserGroup(dr[TzUserGroupFilter.UserGroupNAME].StringTrimValue, false, true);
		if (userGroup == null)
			return TzCommandError.L_AccessRight_ErrorUserGroupIDNotFound;

		var sar = new SaR();
		// The string is parsed and later written back through SarToString, so the stored value is
		// the parsed form rather than the raw input. Parsing happens before the admin check, so a
		// malformed string sent for an admin group returns InvalidArguments.
		if (!sar.StringToSar(dr[TzUserGroupFilter.SAR].StringValue))
			return TzCommandError.L_ErrorInvalidArguments;

		// Rights of an admin group are never changed here.
		if (userGroup.IsAdmin)
			return TzCommandError.L_SIAdminAccount;

		userGroup.sar = sar.SarToString();
		// The filter limits the save to the SAR column.
		sqlHelper.UserGroupService.SaveUserGroup(userGroup, TzFilter.EmptyFilter | TzUserGroupFilter.SAR);

		// sends sar information to user connections
		var userAccounts = sqlHelper.UserAccounts.Where(user => user.userGroupFID == userGroup.userGroupID).ToList();
		// Collects each connection once, because FindAllClientsByUserID may return connections
		// already gathered for another user. This way SendSar runs only once per connection.
		var netClients = new List<INetClient>();
		foreach (var userAccount in userAccounts)
			foreach (var nc in Server.FindAllClientsByUserID(userAccount.login))
			{
				var c = nc as TzNetClient;
				// Each connection gets its own SaR instance built from the saved string.
				c.SAR = new SaR(userGroup.sar);
				if (!netClients.Contains(c))
					netClients.Add(c);
			}

		foreach (var nc in netClients)
		{
			var c = nc as TzNetClient;
			c.SendSar();
		}
		return err;
	}

        /// <summary>
        /// Returns the client list for the BackUp template type.
        /// </summary>
        internal TzCommandError bllXMLBackupWizard()
        {
            return GetClientList(TzTemplateSettingsType.BackUp);
        }

        /// <summary>
        /// Exports one client to an XML file in the temp folder. The file may be encrypted and may
        /// be zipped together with the client's document archive. It is then returned as the
        /// "xmlbackup" attachment, and the client's LastBackup time is set.
        /// </summary>
        internal TzCommandError bllXMLBackup()
        {
        	TzCommandError err;

            if ((err = CheckOnInputValues(ds_in, TzTable.Client.ToString(), 1, "GUID", typeof(Guid).ToString())) != TzCommandError.NoError)
        		return err;

            if ((err = CheckOnInputValues(ds_in, "Settings", 1, "fileName", typeof(string), -1, "useZip", typeof(bool))) != TzCommandError.NoError)
        		return err;

            TzDataTable tbClientIn = new TzDataTable(TzTable.Client, ds_in);

        	Guid currClientGUID = ClientGUID;
        	Guid clientGUID = tbClientIn.Rows[0][TzClientFilter.GUID].GuidValue;

            DataTable dtSettings = ds_in.Tables["Settings"];
            bool useZip = (bool)dtSettings.Rows[0]["useZip"];
            string fileName = dtSettings.Rows[0]["fileName"].ToString();
            // Only a bare file name is accepted. For example, "backup" passes, but "sub/backup"
            // fails because GetFileName returns "backup", which differs from the input.
            if (string.IsNullOrEmpty(fileName) || fileName != Path.GetFileName(fileName))
                return TzCommandError.L_ErrorInvalidArguments;
         
            bool useBackupDocuments = InstanceSettings.UseBackupDocuments;

            string xmlFullPath = TzTypesSettings.GetTempFileFullPath(fileName + ".xml");
            string zipFullPath = TzTypesSettings.GetTempFileFullPath(fileName + ".zip");
            // Export runs against the requested client; the outer finally switches back to
            // currClientGUID.
            if ((err = SetClient(clientGUID, null, false)) != TzCommandError.NoError)
                return err;

            DateTime dtNow = DateTime.Now;

            try
            {
            	TzExportSettings settings = null;
            	if ((err = GetTemplate(TzTemplateSettingsType.BackUp, out settings)) != TzCommandError.NoError)
            		return err;
            	// Without a saved BackUp template, a default export of kind YearlyBase is used,
            	// with system data read-only and isRestore set.
            	if (settings == null)
            	{
            		settings = new TzExportSettings();
            		settings.ExportKind = TzExportKind.YearlyBase;
            		settings.SystemDataState = CheckState.ReadOnly;
                    settings.isRestore = true;
                }

                // ---------- DATA EXPORT ---------- 
                using (var ds = new DataSet("Export"))
                {
                    if ((err = ExportClient(ds, settings)) != TzCommandError.NoError)
                        return err;

                    //---------- Update LastBackup time -----------

                    TzDBManager oDBM = new TzDBManager(this);
            	    TzDataTable tbOut = null;
            	    oDBM.Table = TzTable.Client;
            	    oDBM.SelFlt = oDBM.SelFlt.Empty | TzClientFilter.PassPhrase | TzClientFilter.Name;
            	    // The update stores dtNow as LastBackup and returns PassPhrase and Name in
            	    // tbOut, which the encryption and archive steps below use.
            	    oDBM.DataRow[TzClientFilter.LastBackup].Value = dtNow;
            	    oDBM.UpdFlt = oDBM.UpdFlt.Empty | TzClientFilter.LastBackup;
            	    oDBM.Criteria.Add(TzClientFilter.GUID, TzSQLOperator.Equal, clientGUID);
            	    if ((err = oDBM.dbUpdate(out tbOut)) != TzCommandError.NoError)
            		    return err;

                    //---------- Write XML file ---------- 
                    try
                    {
                        ds.WriteXml(xmlFullPath, XmlWriteMode.WriteSchema);

                        // A non-empty passphrase encrypts the XML file in place before it is
                        // zipped.
                        if (tbOut.Rows[0][TzClientFilter.PassPhrase].StringTrimValue != string.Empty)
                            TzXMLEncryptor.Encrypt(xmlFullPath, tbOut.Rows[0][TzClientFilter.PassPhrase].StringTrimValue);

                        if (useZip || useBackupDocuments)
                        {
                            string[] paths;
                            if (useBackupDocuments)
                            {
                                // Export client folder into temp directory
                                var folderDoc = OnTransactionFileManager.ArchiveClientFolder(this, tbOut.Rows[0][TzClientFilter.Name].StringTrimValue);
                                if (!String.IsNullOrEmpty(folderDoc))
                                    paths = new[] { xmlFullPath, folderDoc };
                                else
                                {
                                    // An empty result from ArchiveClientFolder turns the documents
                                    // option off for this run, so only the XML file is packed.
                                    useBackupDocuments = false;
                                    paths = new[] { xmlFullPath };
                                }
                            }
                            else
                            {
                                paths = new[] { xmlFullPath };
                            }

                            // This is checked again because useBackupDocuments may have just been
                            // cleared. For example, with useZip false and an empty document
                            // archive, no zip is made and the plain XML file is sent.
                            if (useZip || useBackupDocuments)
                            {
                                TzUtils.ZipAll((int)TzTypesSettings.CompressionLevel, paths, zipFullPath);
                                // The source files are deleted after zipping, so only the zip
                                // stays in the temp folder.
                                TzUtils.DeleteFiles(paths);
                            }
                        }
                    }
                    catch (Exception)
                    {
                        // Setting err before rethrowing lets the finally block below delete the
                        // partly written xml and zip files.
                        err = TzCommandError.L_CannotCompleteOperation;
                        throw;
                    }
                    finally
                    {
                        if (err != TzCommandError.NoError)
                        {
                            if (File.Exists(xmlFullPath))
                                TzUtils.DeleteFile(xmlFullPath);
                            if (File.Exists(zipFullPath))
                                TzUtils.DeleteFile(zipFullPath);
                        }
                    }
                }
                if (err == TzCommandError.NoError)
                {
                    // Registering attachment
                    TzQueryAttachment attachment = new TzQueryAttachment("xmlbackup", (useZip || useBackupDocuments) ? zipFullPath : xmlFullPath);
                    attachment.removable = true;
                    this.sendQuery.Attachments.Add(attachment);

                    var dtOut = sendQuery.DS.Tables.Add("Result");
                    dtOut.Columns.Add("waszipped", typeof(bool));
                    // waszipped tells the caller whether the attachment is a zip or plain XML.
                    dtOut.Rows.Add((useZip||useBackupDocuments));

                    // setting the time on the client cache part so that users currently on this client know about the most recent backup time
                    sqlHelper.ClientCache.FindClient(clientGUID)[TzClientFilter.LastBackup].Value = dtNow;
                }
            }
            finally
            {
                // The original client is restored even on failure; the result of this call is
                // ignored.
                SetClient(currClientGUID, null, false);
            }

            return err;
        }
        internal TzCommandError bllXMLRestoreWizard()
        {
            // Returns the client list for the Restore template type.
            return GetClientList(TzTemplateSettingsType.Restore);
        }

        /// <summary>
        /// Restores an existing client from the "xmlrestore" attachment. The file is unzipped if
        /// needed, decrypted with the client's passphrase if encrypted, and read into a DataSet.
        /// SafeReplaceClient then loads that data into the database settings found under the
        /// client's name.
        /// </summary>
        internal async Task<TzCommandError> bllXMLRestore()
        {
            TzCommandError err = default(TzCommandError);

            if ((err = CheckOnInputValues(ds_in, TzTable.Client.ToString(), 1, "GUID", typeof(Guid))) != TzCommandError.NoError)
                return err;

            if ((err = CheckOnInputValues(ds_in, "Settings", 1, "fileName", typeof(string), -1, "useZip", typeof(bool))) != TzCommandError.NoError)
                return err;

            
            TzDataTable dtClientIn = new TzDataTable(TzTable.Client, ds_in);
            TzDataRow drClient = dtClientIn.Rows[0];
            Guid guid = drClient[TzClientFilter.GUID].GuidValue;
            // From here on, the cached client row is used instead of the input row, so the
            // passphrase and name come from the server's cache.
            drClient = sqlHelper.ClientCache[guid];
            if (drClient == null)
                return TzCommandError.L_ClientIdWrong;

            bool useZip = (bool)ds_in.Tables["Settings"].Rows[0]["useZip"];

            TzImportSettings settings = null;
            if ((err = GetTemplate(TzTemplateSettingsType.Restore, out settings)) != TzCommandError.NoError)
                return err;
            // Without a saved Restore template, the defaults are RestoreFromYearlyBase, read-only
            // system data and isRestore.
            if (settings == null)
            {
                settings = new TzImportSettings();
                settings.ImportKind = TzImportKind.RestoreFromYearlyBase;
                settings.SystemDataState = CheckState.ReadOnly;
                settings.isRestore = true;
            }

            //---------- Read XML file ---------- 
            TzQueryAttachment attachment = readQuery.Attachments["xmlrestore"];
            if (attachment == null)
                return ErrorHelper.InvalidInputTableName("attachment");

            // A temporary file name is taken up front; the outer finally deletes that file if it
            // exists.
            string decrypredFile = TzTypesSettings.GetTempFileName();
            using (var dsImport = new DataSet("Import"))
            {
                try
                {
                    if (useZip)
                    {
                        // Each restore unzips into a new directory named by a fresh GUID, and that
                        // whole directory is deleted in the finally below.
                        string InflatePath = TzTypesSettings.GetTempDirectory(true, Guid.NewGuid().ToString());
                        try
                        {
                            TzUtils.UnZipAll(attachment.filePath, InflatePath);
                            
                            string xmlCF = null, zipCD = null;
                            string[] files = Directory.GetFiles(InflatePath);                        
                            // The loop keeps an .xml file as the data file and any other file as
                            // the document archive, and stops once both are found. For example,
                            // backup.xml and docs.zip give one of each.
                            foreach (string filename in files)
                            {
                                if (Path.GetExtension(filename) == ".xml")
                                    xmlCF = filename;
                                else
                                    zipCD = filename;

                                if (!string.IsNullOrEmpty(xmlCF) && !string.IsNullOrEmpty(zipCD))
                                    break;
                            }
                            // File.Move throws if the target already exists, so the temp file is
                            // deleted first.
                            TzUtils.DeleteFile(decrypredFile);                         
                            File.Move(xmlCF, decrypredFile);

                            if (!string.IsNullOrEmpty(zipCD))
                            {
	                            // The document archive is moved out of the unzip directory before
	                            // that directory is deleted, and is exposed to later steps as the
	                            // "clientDocs" attachment.
	                            string folderDoc = TzTypesSettings.GetTempFileFullPath("clientDocs.zip");
	                            File.Move(zipCD, folderDoc);

	                            TzQueryAttachment attachmentDoc = new TzQueryAttachment("clientDocs", folderDoc);
	                            readQuery.Attachments.Add(attachmentDoc);
                            }
                        }                      
                        finally
                        {
                            // Clean the temp folder
                            if (!string.IsNullOrEmpty(InflatePath))
                                Directory.Delete(InflatePath, true);
                        }
                    }
                    
                    // A zipped upload is read from the moved temp file; otherwise the uploaded
                    // file is used directly.
                    if (TzXMLEncryptor.IsEncrypted(useZip ? decrypredFile : attachment.filePath))
                        try
                        {
                            TzXMLEncryptor.Decrypt(useZip ? decrypredFile : attachment.filePath, drClient[TzClientFilter.PassPhrase].StringTrimValue);
                        }
                        catch
                        {
                            // Any decryption failure is reported as a wrong import format.
                            return TzCommandError.L_CLIB_ErrorTM_WrongImportFormat;
                        }

                    dsImport.ReadXml(useZip ? decrypredFile : attachment.filePath);

                    // Database settings are looked up by the cached client's trimmed name.
                    var db = InstanceSettings.DBSettings[drClient[TzClientFrnFilter.Name].StringTrimValue];

                    if ((err = sqlHelper.InitSQL(db, null, true, true)) != TzCommandError.NoError)
                        return err;

                    return err = await SafeReplaceClient(drClient, dsImport, settings, db);
                }
                finally
                {
                    // A removable uploaded file is deleted after the restore, whether it succeeded
                    // or failed.
                    if (attachment != null && attachment.removable)
                        TzUtils.DeleteFile(attachment.filePath);
                    if (File.Exists(decrypredFile))
                        TzUtils.DeleteFile(decrypredFile);
                }
            }
        }
}
}
