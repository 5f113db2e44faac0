namespace JalraRex
{
    using System;
    using System.IO;
    using System.Threading.Tasks;

    using IxtaVik;
    using IxtaVik.Legacy;

    public partial class TzNetClient : INetClient
    {
        #region Public methods
        /// <summary>
        /// Asynchronously deletes the database described by the current read query, with options to also unregister it from the server.
        /// </summary>
        /// <remarks>This method requires installation administration privileges. The outcome is always sent back
        /// through the current send query. Use with caution, as this operation is irreversible and may result in data
        /// loss for the specified database.</remarks>
        /// <returns>A task that represents the asynchronous operation. The task result contains a TzCommandError indicating the
        /// outcome of the deletion process.</returns>
        [NugetInternalImplementation(NugetInstallationAccessVersion200.InstallationAdmin)]
        public async Task<TzCommandError> DBDeleteAsync()
        {
            var report = new CommandErrorMessage();

            var executableData = new DeleteDBQueryData();

            try
            {
                report.Error = executableData.ServerRead(readQuery);
                if (report.Error != TzCommandError.TzNoError)
                    return report.Error;

                report = await DBDeleteAsync(executableData.db, executableData.unregisterDB);

                return report.Error;
            }
            finally
            {
                // The finally block runs on every path, so the caller gets a reply whether the
                // read or the delete fails.
                executableData.err = report.Error;
                executableData.ServerSend(sendQuery);
            }
        }

        /// <summary>
        /// Asynchronously restores a database from the backup file attached to the current query, using the settings
        /// provided in the "Settings" table of the incoming data.
        /// </summary>
        /// <remarks>The "backup" attachment in the query must contain a valid backup file path. The backup may be
        /// compressed, in which case it may also hold archived documents.</remarks>
        /// <returns>A task that represents the asynchronous restore operation. The task result contains a TzCommandError indicating the outcome of the operation.</returns>
        [NugetInternalImplementation(NugetInstallationAccessVersion200.InstallationAdmin)]
        public async Task<TzCommandError> DBRestoreAsync()
        {
            CommandErrorMessage report;

            // Only the system login or an installation administrator may restore.
            if ((!IsSysLogin) && !Access(TzAccessArea.SUPERVISOR))
                return TzCommandError.TzErrorDBNotAccessed;

            var querySettings = readQuery.Attachments["backup"];

            if (querySettings == null)
                return TzCommandError.TzErrorCantRestoreDB; //File not exist 

            bool restoringMainDB = false;
            bool withDocs = false;
            bool withCompression = false;
            string filePath = querySettings.filePath;
            string tempDocsDirectory = null;
            string recoverPath = null;
            TzCommandError? err = null;
            ObbenixDB tempDB = new();

            try
            {
                var dataTable = ds_in.Tables["Settings"];
                // A missing or empty Settings table is rejected before anything is changed on the
                // server.
                if (dataTable == null || dataTable.Rows.Count == 0)
                    return (TzCommandError.TzErrorCantRestoreDB);

                var dataRow = dataTable.Rows[0];

                Guid clientGuid = dataRow.GetSafeValue("clientGuid", Guid.Empty);
                if (clientGuid == Guid.Empty)
                    clientGuid = ClientGUID; //Ids of registered client

                //Default values:
                if (clientGuid != Guid.Empty)
                {
                    TzDataRow cache = TzSQLHelper.InternalClientCache[clientGuid];
                    if (cache == null)
                        return AddErrorMessage($"Client with Id '{clientGuid}' not found or not exist");

                    string clientId = cache[TzClientFrnFilter.ClientId].StringTrimValue;
                    // Other logins must be a user of the target client.
                    if (IsSysLogin == false && (sqlHelper.FindUser(Login, clientId, null) == null))
                        return AddErrorMessage($"Client with Id '{clientGuid}' not accessed for user '{Login}'");

                    tempDB = ObbenixDB.FromID(clientId, false);
                }

                if (dataTable.Columns.Contains("instance")) tempDB.Instance = (string)dataRow["instance"];
                if (dataTable.Columns.Contains("database")) tempDB.Database = (string)dataRow["database"];

                restoringMainDB = InstanceSettings.DBSettings.MasterDb is { } masterDb
                    && TzIxtaVikHelper.EqualNoCase(masterDb.ID, tempDB.ID);

                // The registered entry, if present, is merged into tempDB. Login, password and
                // SSPI from the settings row are applied afterwards, so the row overrides the
                // stored credentials.
                ObbenixDB orgDB = InstanceSettings.DBSettings.GetDB(tempDB.ID);
                // Only a registered, currently active database other than the main one is taken
                // offline. The main database is handled by the restart queued at the end.
                var deactivableDB = orgDB != null && !orgDB.IsInactive && !restoringMainDB;

                if (orgDB != null)
                    tempDB.Import(orgDB);

                if (dataTable.Columns.Contains("login")) tempDB.Login = (string)dataRow["login"];
                if (dataTable.Columns.Contains("password")) tempDB.Password = (string)dataRow["password"];
                if (dataTable.Columns.Contains("sspi")) tempDB.SSPI = (bool)dataRow["sspi"];

                if (dataTable.Columns.Contains("withDocs")) //Without docs: NO Ondemand documents 
                    withDocs = (bool)dataRow["withDocs"];

                if (dataTable.Columns.Contains("withCompression"))
                    withCompression = (bool)dataRow["withCompression"];

                if (withCompression)
                {
                    Guid tempGuid = Guid.NewGuid();
                    recoverPath = TzTypesSettings.GetTempDirectory(true, tempGuid.ToString());
                    TzUtils.UnZipAll(filePath, recoverPath);
                    if (!IsInternal)
                        TzUtils.DeleteFile(filePath);
                    filePath = null;

                    // The first ".backup" file found becomes the backup. The last other entry seen
                    // before both are known becomes the documents source.
                    string[] files = Directory.GetFiles(recoverPath);
                    foreach (string file in files)
                    {
                        if (Path.GetExtension(file) == ".backup")
                            filePath = file;
                        else
                            tempDocsDirectory = file;

                        if (!string.IsNullOrEmpty(filePath) && !string.IsNullOrEmpty(tempDocsDirectory))
                            break;
                    }

                    // After unzipping, filePath is null unless a ".backup" file was found, so a
                    // package without one ends here.
                    if (string.IsNullOrEmpty(filePath) || !File.Exists(filePath))
                        return AddErrorMessage("Backup file wrong or not exists");
                }

                // This is set only after a successful deactivation, so reactivation is never
                // attempted for a database this call did not take offline.
                bool activate = false;

                var dbErr = new CommandErrorMessage();

                if (deactivableDB)
                {
                    //is not more active:
                    dbErr.Error = DeactivateDB(tempDB, true); //Free the DB access to the client
                    if (dbErr.Error != TzCommandError.TzNoError)
                        return dbErr.Error;

                    activate = true;

                    //Deactivated = OK, now we prepare to activate after this task operation will be terminated (Link to the object 'this' is destroyed, we need to ignore)
                    AllowKick = false; //because possible a real kick doesn't now
                    QueueMethod((err, a) =>
                    {
                        AllowKick = true;
                    }, null); //Allow
                }

                // filePath here is either the uploaded file or the backup extracted from the
                // package.
                report = await DBRestoreAsync(tempDB, filePath, true, false);
                err = report.Error;
                if (report.Error != TzCommandError.TzNoError)
                {
                    if(report.Message != null)
                        AddErrorMessage(report.Message);

                    //Locked error, Database not found, Login failed
                    if (activate) //Has been deactivated: Reactivate
                        await ActivateDBAsync(tempDB, true);

                    return (report.Error);
                }

                //Reactivate it (not the Main DB)
                if (activate)
                {
                    TzCommandError error = await ActivateDBAsync(tempDB, true);
                    // A reactivation failure only replaces the outcome when the restore itself
                    // succeeded, so a restore error is never masked.
                    if ((report.Error == TzCommandError.TzNoError) && (error != TzCommandError.TzNoError))
                    {
                        report.Error = error;
                        report.Message = TzErrorProvider.ErrorMessage(error);
                        AddErrorMessage(report.Message);
                    }
                }

                // After a successful main-database restore, the server restarts from the queued
                // callback. The restart happens only if the queued operation ends without error.
                if (restoringMainDB && report.Error == TzCommandError.TzNoError)
                    QueueMethod((err, a) =>
                    {
                        AllowKick = true; //Wasn't reactivate for a while waiting the server exit
                        if (err == TzCommandError.TzNoError)
                            Server.Restart("The server will be restarted because the main database has been restored.");
                    }, null); //Allow

                return (report.Error);
            }
            finally
            {
                //First: immutable: File(s) always exist
                if (withCompression || !IsInternal)
                    TzUtils.DeleteFile(filePath);

                if (withDocs)
                {
                    // Documents are still unarchived when the outcome is TzErrorDocInvalid, so the
                    // archive is filled even if inserting documents into the database failed.
                    if (err == TzCommandError.TzNoError || err == TzCommandError.TzErrorDocInvalid)//Error when inserting in database 
                    {
                        if (tempDocsDirectory != null)
                            OnTransactionFileManager.UnArchiveRootFolder(Server.Settings.Current.ArchivePath, tempDocsDirectory);
                    }
                }

                // The whole extraction directory is removed, including anything left of the
                // documents source.
                if (!string.IsNullOrEmpty(recoverPath))
                    Directory.Delete(recoverPath, true);
            }
        }
        #endregion
    }
}
