/*
 * Client-level commands for a net client session: delete, import, export, verify, clone, password
 * change, default settings and export filter lists. Each command reads its parameters from the
 * ds_in tables, checks them with CheckOnInputValues or TzDataManager.CheckInputValues, and returns
 * a TzCommandError where 0 (ErrOK) means success and any other value is returned at once. Results
 * go back through AddOutTable, ds_out tables or sendQuery attachments. Database work goes through
 * TzDBManager instances and the shared sqlHelper, whose client and DB caches some commands read
 * and then patch in place after an update.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using TelbeNix;
using JalraRex.Action.Global.DomainEvents;
using JalraRex.Utils.Helpers;
using IxtaVik;
using IxtaVik.Shared;

namespace JalraRex
{
    public partial class TzNetClient : INetClient, IDisposable, IQueryManager, IDBInfo, IObbenixInstanceQueryManager, IDBQueryManager, IDBInfoProvider, IErrorManager
    {
        /// <summary>
        /// Passes the error code through unchanged, but for the two expiry errors, and only when
        /// metadata is supplied, it also appends an Error table naming the localized item type, so
        /// the caller receives both the code and a readable reason.
        /// </summary>
        private static TzCommandError GenerateActivationError(TzNetClient TZ_CI, TzCommandError error, ActivationErrorMetadata errorMetadata)
        {
            if (error == TzCommandError.ErrActivationCodeExpired || error == TzCommandError.ErrClientNumberLimitExpired)
            {
                if (errorMetadata != null)
                {
                    var dt_er = new TzErrorProtocol(TzTable.Error);
                    dt_er.Add(new TzErrorItem(error, new TzGenericErrorDataRow(TzLocalization.GetEnumText(errorMetadata.ItemType))));
                    TZ_CI.AddOutTable(dt_er.ToDataTable());
                }
            }
            return error;

        }

        /// <summary>
        /// Delete Client
        /// </summary>
        public async Task<TzCommandError> bllDeleteClientAsync(CancellationToken token)
        {
            // Any number of Client rows is allowed (-1); each must carry a GUID and a removeDMS
            // flag. The result is kept in the shared err field.
            if ((err = CheckOnInputValues(ds_in, "Client", -1, "GUID", typeof(Guid), "removeDMS", typeof(bool))) != 0)
                return err;

            DataTable dt_Client = ds_in.Tables["Client"];
            // Deleting exactly the client that is currently open and deleting other clients both
            // need delete access to the CLIENT area.
            if (dt_Client.Rows.Count == 1 && (Guid)dt_Client.Rows[0]["GUID"] == ClientGUID)
            {
                if (!Access(TzAccessArea.CLIENT, TzAccessMethod.TzDeleteActionOnly))
                    return TzCommandError.ErrNoAccess;
            }
            else if (!Access(TzAccessArea.CLIENT, TzAccessMethod.TzDeleteActionOnly))
                return TzCommandError.ErrNoAccess;

            // The live sessions attached to each client being deleted are collected before any row
            // is removed, so that every one of them can be sent the new client list at the end.
            HashSet<INetClient> hashNetClients = new HashSet<INetClient>();
            HashSet<Guid> clientGUIDs = new HashSet<Guid>();
            foreach (DataRow dr_Client in dt_Client.Rows)
            {
                Guid currClientGUID = (Guid)dr_Client["GUID"];
                clientGUIDs.Add(currClientGUID);
                foreach (INetClient netClient in Server.FindClientsByClientGUID(currClientGUID))
                    if (!hashNetClients.Contains(netClient))
                        hashNetClients.Add(netClient);
            }

            Dictionary<string, string> dictUserClient = new Dictionary<string, string>();
            // The filter also fills dictUserClient as a side effect, mapping each matching login
            // to the display name of its client. ToList forces the lambda to run once per account
            // before the map is read below.
            var users = sqlHelper.UserAccounts.Where(x =>
            {
                var needed  = clientGUIDs.Contains(x.currClientGUID);
                if (needed)
                {
                    dictUserClient.Add(x.login, sqlHelper.ClientCache[x.currClientGUID][TzClientFilter.DisplayName].StringTrimValue);
                }
                return needed;
            }).ToList();
            // Deletion stops before anything is removed if any other logged-in user is still using
            // one of these clients. The current user's own login is skipped.
            foreach (var user in users)
            {
                if (!TzIxtaVikHelper.EqualNoCase(Login, user.login, false) &&
                    Server.CheckIsLogined(user.login))
                    return AddErrorMessage(TzLocalization.CreateText(
                      510024, "This client '{0}' is in process of user '{1}' and can not be deleted.",
                      dictUserClient[user.login], user.name));
            }

            foreach (DataRow dr_Client in dt_Client.Rows)
            {
                Guid clientGUID = dr_Client.GetSafeValue("GUID", default(Guid));
                bool removeDMS = dr_Client.GetSafeValue("removeDMS", false);

                // Each client is deleted and its SQL step is closed before its storage is
                // examined. A failure on a later row leaves earlier clients already deleted.
                if ((err = DeleteClient(clientGUID, out TzDataRow dr_dbClient)) != 0)
                    return err;
                if ((err = sqlHelper.DoneSQL(err)) != 0)
                    return err;

                // The storage ID is read from the deleted client's row. RemoveDBIfNoClientsAsync
                // is called only when sqlHelper knows that storage.
                var db = sqlHelper.GetDB(dr_dbClient[TzClientFrnFilter.DBStorage].StringTrimValue);
                if (db != null)
                {
                    await RemoveDBIfNoClientsAsync(db);
                }

                // The archive folder under ArchivePath is named after the client's display name,
                // so removeDMS deletes that folder.
                if (removeDMS)
                    OnTransactionFileManager.DeletePath(Server.Settings.Current.ArchivePath, dr_dbClient[TzClientFilter.DisplayName].StringValue);

                await PublishTenantDeletedIntegrationEventAsync(dr_dbClient, db, token);
            }

            foreach (var user in users)
            {
                // Every affected user gets a default client reassigned, starting from an empty
                // GUID, because their previous one may no longer exist.
                Guid currClientGUID = default;
                if ((err = SetDefaultClient(ref currClientGUID, user.login)) != 0)
                    return err;
            }

            foreach (var netClient in hashNetClients)
                netClient.SendGlobalClients((INetClient)this);

            return TzCommandError.ErrOK;
        }

        internal TzCommandError bllImportPrepare()
        {
            return GetDBStoragesAndClients();
        }

        /// <summary>
        /// Imports Accounting Data
        /// </summary>
        internal async Task<TzCommandError> bllImportClientAsync(CancellationToken token)
        {
            DataSet dsImported = ds_in;

            // An attachment named importDs holds a zipped DataSet that replaces ds_in as the
            // import source. Without it, the request tables themselves are imported.
            TzQueryAttachment importedFile = readQuery.Attachments.FirstOrDefault(x => x.name == "importDs");
            if (importedFile != null)
            {
                dsImported = new DataSet();
                TzUtils.UnZipDataSet(dsImported, importedFile.filePath);
            }

            // Init
            TzCommandError err;
            // The SQL connection is started and the open client's configuration is saved only when
            // a client is currently open.
            if (ClientGUID != Guid.Empty)
            {
                if ((err = sqlHelper.InitSQL()) != 0)
                    return err;
                if ((err = SaveClientConfig()) != 0)
                    return err;
            }

            // Default Settings
            TzImportSettings settings = new TzImportSettings
            {
                TableFilter = TzFilter.DefTableFilter,
                withConfirmation = true,
                ignoreErrors = false
            };

            // A typed TzCustomImportSettings object in the data takes precedence. Otherwise an
            // ImportSettings table with exactly one row is deserialized over the defaults, and in
            // every other case the defaults stay.
            var importSettings = dsImported.GetObject<TzCustomImportSettings>();
            if (importSettings == null)
            {
                DataTable dt_ImportSettings = dsImported.Tables["ImportSettings"];
                if (dt_ImportSettings != null && dt_ImportSettings.Rows.Count == 1)
                    TzConfigManager.Deserialize(settings, dt_ImportSettings);
            }
            else
                importSettings.ToSettings(settings);

            // The open client's DB is the target by default. For a client import, the settings'
            // DBStorage overrides it.
            ObbenixDB db = sqlHelper.FindDB(ClientGUID);
            if (settings.ImportKind == TzImportKind.TzImportClient)
            {
                if (String.IsNullOrEmpty(settings.DBStorage))
                    db.Database = String.Empty;// DB is not defined
                else
                {
                    // The storage is looked up in the DB cache first. If it is not there, it is
                    // built from its ID, and credentials are taken from the server cache entry for
                    // it.
                    db = sqlHelper.dbCache[settings.DBStorage];
                    if (db == null)
                    {
                        db = ObbenixDB.FromID(settings.DBStorage);
                        db.GetCredentialsFrom(sqlHelper.serverCache[db]);
                    }
                }
            }

            // Import
            return await ImportClientAsync(dsImported, db, settings);
        }

        internal TzCommandError bllExportClient()
        {
            TzCommandError err = TzCommandError.ErrOK;

            DataSet dsExported = ds_in;
            DataSet dsResult = ds_out;

            // As in import, the open client's configuration is saved first when a client is open.
            if (ClientGUID != Guid.Empty)
            {
                if ((err = SaveClientConfig()) != 0)
                    return err;
            }

            TzExportSettings settings = new TzExportSettings();
            DataTable dt_ExportSettings = dsExported.Tables["ExportSettings"];
            // Export settings come from an ExportSettings table only when it has exactly one row;
            // otherwise a default TzExportSettings is used.
            if (dt_ExportSettings != null && dt_ExportSettings.Rows.Count == 1)
                TzConfigManager.Deserialize(settings, dt_ExportSettings);

            using (DataSet result = new DataSet())
            {
                if ((err = ExportClient(result, settings)) != 0)
                    return err;

                // In the exported UserClient rows, useObbenixScan and useEInvoice are forced off,
                // so an imported copy does not start with these services enabled.
                DataTable dtUserClient = result.Tables["UserClient"];
                if (dtUserClient != null && dtUserClient.Rows.Count > 0)
                {
                    foreach (DataRow uc in dtUserClient.Rows)
                    {
                        uc["useObbenixScan"] = false;
                        uc["useEInvoice"] = false;
                    }
                }

                // The result DataSet is zipped into a temp file and sent back as the attachment
                // exportDS. The attachment is marked removable, while the in-memory set is
                // disposed when the using block ends.
                string exportedFile = TzTypesSettings.GetTempFileName(false);
                TzUtils.ZipDataSet(result, exportedFile);
                sendQuery.Attachments.Add(new TzQueryAttachment("exportDS", exportedFile, false, 0) { removable = true });
            }

            return err;
        }

        internal TzCommandError bllSetDefault()
        {
            DataSet dsReceived = ds_in;

            string tableName = TzTableProvider.Instance.GetTableName(TzTable.UserDefault);

            bool isInt = true;
            bool isDecimal = true;
            bool isDateTime = true;
            // The UserDefault table must have exactly one row with int defEnum and defTable.
            // defValue is then probed as int, then decimal, then DateTime, and finally as a string
            // with the extra argument 64.
            TzCommandError err = CheckOnInputValues(dsReceived, tableName, 1, "defEnum", typeof(int), "defTable", typeof(int));
            if (err != 0)
                return err;
            err = CheckOnInputValues(dsReceived, tableName, 1, "defValue", typeof(int));
            // Each failed probe clears its flag, and the first type that passes decides which
            // variable is read below. For example, a defValue that fails the int check but passes
            // the decimal check leaves isInt false and isDecimal true, so defaultValueDecimal is
            // used. If all four checks fail, the last error is returned.
            if (err != 0)
            {
                isInt = false;
                err = CheckOnInputValues(dsReceived, tableName, 1, "defValue", typeof(decimal));
                if (err != 0)
                {
                    isDecimal = false;
                    err = CheckOnInputValues(dsReceived, tableName, 1, "defValue", typeof(DateTime));
                    if (err != 0)
                    {
                        isDateTime = false;
                        err = CheckOnInputValues(dsReceived, tableName, 1, "defValue", typeof(String), 64);
                    }
                }
                if (err != 0)
                    return err;
            }

            DataTable dt_Default = dsReceived.Tables[tableName];
            var defaultTable = (TzTable)(int)dt_Default.Rows[0]["defTable"];
            var defaultEnum = (int)dt_Default.Rows[0]["defEnum"];
            int defaultValue = -1;
            decimal defaultValueDecimal = 0;
            DateTime defaultValueDateTime = DateTime.MinValue;
            string defaultValueString = string.Empty;
            if (isInt)
                defaultValue = (int)dt_Default.Rows[0]["defValue"];
            else if (isDecimal)
                defaultValueDecimal = (decimal)dt_Default.Rows[0]["defValue"];
            else if (isDateTime)
                defaultValueDateTime = (DateTime)dt_Default.Rows[0]["defValue"];
            else
                defaultValueString = (string)dt_Default.Rows[0]["defValue"];

            DataTable dtResult = null;

            TzDBManager dbm = new TzDBManager(this);

            // For fiscal years, only the currently open fiscal year (FiscalYearID) is updated, and
            // only the IsDefault or IsDefCertainAccount column chosen by defEnum. This branch
            // always writes the int defaultValue.
            if (defaultTable == TzTable.FiscalYear)
            {
                dbm.Table = TzTable.FiscalYear;
                dbm.SelFlt = dbm.SelFlt.Empty | TzFiscalYearFilter.IsDefCertainAccount | TzFiscalYearFilter.IsDefault;
                dbm.Criteria.Add(TzFiscalYearFilter.GUID, TzSQLOperator.opEqual, FiscalYearID);
                switch ((TzFiscalYearFilter)defaultEnum)
                {
                    case TzFiscalYearFilter.IsDefault:
                        dbm.UpdFlt = dbm.UpdFlt.Empty | TzFiscalYearFilter.IsDefault;
                        dbm.DataRow[TzFiscalYearFilter.IsDefault].Value = defaultValue;
                        break;
                    case TzFiscalYearFilter.IsDefCertainAccount:
                        dbm.UpdFlt = dbm.UpdFlt.Empty | TzFiscalYearFilter.IsDefCertainAccount;
                        dbm.DataRow[TzFiscalYearFilter.IsDefCertainAccount].Value = defaultValue;
                        break;
                    default:
                        break;
                }
                if ((err = dbm.dbUpdate(out dtResult)) != 0)
                    return err;
            }
            else if (defaultTable == TzTable.UserDefault)
            {
                TzIsDefaultFilter isDefaultField = (TzIsDefaultFilter)defaultEnum;
                // Changing the default currency first runs SetDefaultCurrency, which switches away
                // from the currently stored currency before the new value is written below.
                if (isDefaultField.Equals(TzIsDefaultFilter.IsDefaultCurrency))
                {
                    err = SetDefaultCurrency(ClientID, defaultValue);
                    if (err != 0)
                        return err;
                }

                // For the two SEPA default fields, the value is read as a payment type and
                // rejected if that payment method is not supported.
                if (isDefaultField.Equals(TzIsDefaultFilter.IsDefaultSEpaRcurrFid)
                    || isDefaultField.Equals(TzIsDefaultFilter.IsDefaultSEpaDcurrFid))
                {
                    if (!IxtaVik.Shared.Helpers.PaymentTypeHelper.IsPaymethodSupported((TzPaymentType)defaultValue))
                        return TzCommandError.ErrSepaPaymentMethodNotSupported;
                }


                // The value of whichever type was detected is written into the chosen UserDefault
                // column, limited to the row of the current client.
                dbm.Table = defaultTable;
                if (isInt)
                    dbm.DataRow[isDefaultField].Value = defaultValue;
                else if (isDecimal)
                    dbm.DataRow[isDefaultField].Value = defaultValueDecimal;
                else if (isDateTime)
                    dbm.DataRow[isDefaultField].Value = defaultValueDateTime;
                else
                    dbm.DataRow[isDefaultField].Value = defaultValueString;
                dbm.SelFlt = dbm.SelFlt.Empty | (TzIsDefaultFilter)defaultEnum;
                dbm.UpdFlt = dbm.UpdFlt.Empty | isDefaultField;
                dbm.Criteria.Add(TzIsDefaultFilter.ClientFID, TzSQLOperator.opEqual, ClientID);
                if ((err = dbm.dbUpdate(out dtResult)) != 0)
                    return err;
            }
            if (err != 0)
                return err;

            // The updated row set from whichever branch ran is returned to the caller.
            AddOutTable(dtResult);
            return err;
        }

        internal TzCommandError bllGetExportFilters()
        {
            err = TzCommandError.ErrOK;

            // This builds the lookup tables a client export dialog needs, each limited to the
            // current ClientID, and returns them in a fixed order: COAs, tree item types, account
            // areas, fiscal years, the fiscal year date range and manda links.
            TzDBManager dbm = new TzDBManager(this, TzTable.Coa);

            dbm.SelFlt = dbm.SelFlt.Empty | TzCOAFilter.GUID | TzCOAFilter.Caption;
            dbm.Criteria.Add(TzCOAFilter.ClientFID, TzSQLOperator.opEqual, ClientID);

            DataTable dtCoas = null;
            if ((err = dbm.dbSelect(out dtCoas)) != 0)
                return err;

            DataTable dtTrItems = new DataTable("CoaTreeView");
            dtTrItems.Columns.Add("id", typeof(int));
            dtTrItems.Columns.Add("name", typeof(string));
            bool isDefined = false;
            // Only tree item types with a defined localized text are listed, each as an id and
            // name pair.
            foreach (TzTreeItemType treeItemType in new TzFilter(typeof(TzTreeItemType)).All)
            {
                string localizedName = TzLocalization.GetEnumText(treeItemType, out isDefined);
                if (isDefined)
                {
                    DataRow dr = dtTrItems.NewRow();
                    dr["id"] = (int)treeItemType;
                    dr["name"] = localizedName;
                    dtTrItems.Rows.Add(dr);
                }
            }

            // The same dbm is reused for each query. Table, select filter and order are reassigned
            // before each select.
            dbm.Table = TzTable.AccArea;
            dbm.SelFlt = dbm.SelFlt.Empty | TzAccountAreaFilter.GUID | TzAccountAreaFilter.Caption;
            dbm.Criteria.Add(TzAccountAreaFilter.ClientFID, TzSQLOperator.opEqual, ClientID);
            DataTable dtAccAreas = null;
            if ((err = dbm.dbSelect(out dtAccAreas)) != 0)
                return err;

            dbm.Table = TzTable.FiscalYear;
            dbm.SelFlt = dbm.SelFlt.Empty | TzFiscalYearFilter.GUID | TzFiscalYearFilter.CaptionTrim;
            dbm.Criteria.Add(TzFiscalYearFilter.ClientFID, TzSQLOperator.opEqual, ClientID);
            dbm.Order.Add(TzFiscalYearFilter.DateFrom);
            DataTable dtFYs = null;
            if ((err = dbm.dbSelect(out dtFYs)) != 0)
                return err;

            dbm.Table = TzTable.FiscalYear;
            dbm.SelFlt = dbm.SelFlt.Empty | TzFiscalYearFilter.DocDateFrom | TzFiscalYearFilter.DocDateUntil;
            dbm.Criteria.Add(TzFiscalYearFilter.ClientFID, TzSQLOperator.opEqual, ClientID);
            dbm.Order.Add(TzFiscalYearFilter.DateFrom);
            TzDataTable dtFYDates = null;
            if ((err = dbm.dbSelect(out dtFYDates)) != 0)
                return err;

            // Fiscal years are ordered by DateFrom, so the range runs from the first year's
            // DocDateFrom to the last year's DocDateUntil. With three years, this is row 0's start
            // and row 2's end. Rows[0] needs at least one fiscal year to exist.
            int indexLastFY = dtFYDates.Rows.Count - 1;
            DateTime dtFYDateFrom = dtFYDates.Rows[0][TzFiscalYearFilter.DocDateFrom].DateTimeValue;
            DateTime dtFYDateUntil = dtFYDates.Rows[indexLastFY][TzFiscalYearFilter.DocDateUntil].DateTimeValue;

            var tableFyInfo = new DataTable("FiscalYearInfo");
            tableFyInfo.Columns.Add("docdateFrom", typeof(DateTime));
            tableFyInfo.Columns.Add("docdateUntil", typeof(DateTime));
            var rowFyInfo = tableFyInfo.NewRow();
            rowFyInfo["docdateFrom"] = dtFYDateFrom;
            rowFyInfo["docdateUntil"] = dtFYDateUntil;
            tableFyInfo.Rows.Add(rowFyInfo);


            // Get all manda links according to this client
            dbm.Table = TzTable.MandaLink;
            // All columns of every manda link for the client are selected.
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.Criteria.Add(TzMandaLinkFilter.ClientFID, TzSQLOperator.opEqual, ClientID);
            DataTable dtMandaLinks = null;
            if ((err = dbm.dbSelect(out dtMandaLinks)) != 0)
                return err;


            AddOutTable(dtCoas);
            AddOutTable(dtTrItems);
            AddOutTable(dtAccAreas);
            AddOutTable(dtFYs);
            AddOutTable(tableFyInfo);
            AddOutTable(dtMandaLinks);

            return err;
        }

        /// <summary>
        /// Verify Client
        /// </summary>

        internal TzCommandError bllVerifyClient()
        {
            TzCommandError err;
            // VerifySettings must have exactly one row with a bool toVerify. When it is false,
            // only the verifyVersion stamp and cache refresh below run.
            err = CheckOnInputValues(ds_in, "VerifySettings", 1, "toVerify", typeof(bool));
            if (err != 0)
                return err;

            if ((bool)ds_in.Tables["VerifySettings"].Rows[0]["toVerify"])
            {
                // Verification is a round trip: a full export of the client's data into memory,
                // then an import of the same data back, with validation off and all documents
                // handled as journal, so the data is rewritten through the import path.
                TzExportSettings settings = new TzExportSettings();
                settings.ExportKind = TzExportKind.TzExportFull;
                settings.TableFilter = TzTypesSettings.DefaultTableFilter ^ TzTable.Client; // all except Client
                settings.SystemDataState = CheckState.Unchecked;

                TzDataManager DM = new TzDataManager(this);
                DM.isClientVerify = true;
                DM.withValidation = false;
                DM.clientID = ClientID;
                DM.systemDataState = CheckState.Unchecked;
                DM.docHandlingKind = TzDocHandlingKind.TzAllAsJournal;

                using (DataSet dsTzClient = new DataSet())
                {
                    if ((err = DM.Export(settings, dsTzClient)) != 0)
                        return err;

                    if ((err = DM.Import(TzImportKind.TzImportFull, settings.TableFilter, dsTzClient, false)) != 0)
                        return err;
                }

                // After a successful round trip, a TenantVerifiedNotification is queued in the
                // outbox for the client.
                err = Outbox.OutboxAccessor.Add(this, ClientID, new TenantVerifiedNotification(ClientGUID));
                if (err != 0)
                    return err;
            }

            //
            // Update 'verifyVersion' of  TzClient
            //
            TzDBManager dbm = new TzDBManager(this) { Table = TzTable.Client };
            // The client row is stamped with the current file version, whether or not the
            // verification ran, and the client cache is then refreshed so that it shows the new
            // value.
            dbm.DataRow[TzClientFilter.verifyVersion].Value = TzUtils.GetFileVersion();
            dbm.UpdFlt = dbm.UpdFlt.Empty | TzClientFilter.verifyVersion;
            dbm.Criteria.Add(TzClientFilter.GUID, TzSQLOperator.opEqual, ClientID);
            if ((err = dbm.dbUpdate()) != 0)
                return err;

            err = ClientHelper.RefreshClientCache(this, ClientGUID);

            return err;
        }


        /// <summary>
        /// Clone Client
        /// </summary>
        internal TzCommandError bllCloneClient()
        {
            TzCommandError err = CheckOnInputValues(ds_in, "Client", 1, "clientGUID", typeof(Guid));
            if (err != 0)
                return err;

            // The source client must exist and the current login must have a UserClient link to
            // it. Otherwise ErrClientIDNotDefined or ErrNoAccess is returned before any SQL work.
            Guid clientGUID = (Guid)TZ_CI.ds_in.Tables["Client"].Rows[0]["clientGUID"];

            ObbenixDB srcDBStorage = sqlHelper.FindDB(clientGUID, out TzDataRow srcClient);
            if (srcClient == null)
                return TzCommandError.ErrClientIDNotDefined;

            TzDataRow srcUserClient = sqlHelper.FindUserClient(Login, clientGUID);
            if (srcUserClient == null)
                return TzCommandError.ErrNoAccess;

            // The connection is opened on the source client's storage, so the export reads from
            // there and the import writes the clone there.
            if ((err = sqlHelper.InitSQL(srcDBStorage)) != 0)
                return err;


            using (DataSet dsOud = TzTypesSettings.CreateDS())
            {
                TzExportSettings tz_cpyexportsettings = new TzExportSettings();
                tz_cpyexportsettings.ExportKind = TzExportKind.TzExportClient;
                tz_cpyexportsettings.SystemDataState = CheckState.Unchecked;

                // Only the source client's data is exported, without validation and with system
                // data unchecked, into an in-memory set that is then imported as a new client.
                TzDataManager DM = new TzDataManager(this) { withValidation = false, clientID = srcClient.ID };
                if ((err = DM.Export(tz_cpyexportsettings,
                                     dsOud)) != 0)
                    return err;

                string oldName = (string)dsOud.Tables["Client"].Rows[0]["name"];

                // The copy name is the old name plus the localized copy suffix (default "_copy").
                // If the old name already has the suffix after its first character, a number is
                // appended instead.
                string copySuffix = LocalizeString(520111, "_copy");
                string newName = oldName + copySuffix;
                if (oldName.Contains(copySuffix))
                {
                    int suffixNbStartIndex = oldName.LastIndexOf(copySuffix);
                    if (suffixNbStartIndex > 0)
                    {
                        var newNameBase = oldName.Substring(0, suffixNbStartIndex);
                        int clone = 1;
                        var suffixNbEndIndex = suffixNbStartIndex + copySuffix.Length;
                        // The text after the last suffix is parsed as a number and increased. For
                        // example, "Acme_copy2" gives base "Acme" and first tries "Acme_copy3",
                        // while "Acme_copy" tries "Acme_copy1".
                        if (suffixNbEndIndex < oldName.Length
                            && int.TryParse(oldName.Substring(suffixNbEndIndex, oldName.Length - suffixNbEndIndex), out clone))
                        {
                            clone++;
                        }
                        do
                        {
                            newName = newNameBase + copySuffix + clone.ToString();
                            // A candidate is accepted only when no cached client display name
                            // starts with it; otherwise the number goes up until a free name is
                            // found.
                            if(!sqlHelper.ClientCache.Clients.Any(c => c[TzClientFilter.DisplayName].StringTrimValue.StartsWith(newName)))
                                break;
                            clone++;
                        } while (clone < int.MaxValue);
                    }
                }
                dsOud.Tables["Client"].Rows[0]["name"] = newName;
                // The cloned links start with the scan and e-invoice services off. useDocuWare is
                // cleared only on the first UserClient row, which requires at least one such row.
                foreach (DataRow uc in dsOud.Tables["UserClient"].Rows)
                {
                    uc["useObbenixScan"] = false;
                    uc["useEInvoice"] = false;
                }
                dsOud.Tables["UserClient"].Rows[0]["useDocuWare"] = false;
                if ((err = DM.Import(TzImportKind.TzImportClient,
                                     tz_cpyexportsettings.TableFilter,
                                     dsOud,
                                     false)) != 0)
                    return err;

                // The archive folder under ArchivePath is copied from the old display name to the
                // new one, to match the renamed client.
                OnTransactionFileManager.CopyPath(Server.Settings.Current.ArchivePath, oldName, newName);

                //// Update 'dbVersion' & 'Description' of  TzClient
                TzDBManager dbm = sqlHelper.DBM;
                dbm.Table = TzTable.Client;
                // After the import, the client row matched by DM.clientID gets the current file
                // version as dbVersion and the current time as Descript.
                dbm.UpdFlt = dbm.UpdFlt.Empty | TzClientFilter.dbVersion | TzClientFilter.Descript;
                dbm.DataRow[TzClientFilter.dbVersion].Value = TzUtils.GetFileVersion();
                dbm.DataRow[TzClientFilter.Descript].Value = DateTime.Now;
                dbm.Criteria.Add(TzClientFilter.GUID, TzSQLOperator.opEqual, DM.clientID);
                if ((err = dbm.dbUpdate()) != 0)
                    return err;
            };

            

            GetDBInfo(ref srcDBStorage);

            return err;
        }

        internal TzCommandError bllSetClientPass()
        {
            TzCommandError err;
            // Exactly one Client row with clientGUID and passKey is required. An empty passKey
            // means the password is removed; any other value is stored encoded.
            if ((err = TzDataManager.CheckInputValues(this, "Client", 1, "clientGUID", "passKey")) != 0)
                return err;

            DataTable dt_Client = ds_in.Tables["Client"];

            Guid clientGUID = (Guid)dt_Client.Rows[0]["clientGUID"];
            string newPassKey = (string)dt_Client.Rows[0]["passKey"];

            if (!String.IsNullOrEmpty(newPassKey))
                newPassKey = TzUtils.EncodePassKey(newPassKey);

            // The caller must be linked to the client, and the client must be in the client cache,
            // before the connection is opened on that client's storage.
            if (sqlHelper.FindUserClient(Login, clientGUID) == null)
                return TzCommandError.ErrClientIDNotDefined;

            TzDataRow dbClient = sqlHelper.ClientCache.FindClient(clientGUID);
            if (dbClient == null)
                return TzCommandError.ErrClientIDNotDefined;

            if ((err = sqlHelper.InitSQL(dbID: dbClient[TzClientFrnFilter.DBStorage].StringTrimValue)) != 0)
                return err;

            // Removing an existing password first requires VerifyClientPass to succeed. Setting or
            // changing a password skips this check.
            if (!String.IsNullOrEmpty(dbClient[TzClientFilter.passKey].StringTrimValue) && String.IsNullOrEmpty(newPassKey))
            {
                // Client had password. New pass is empty. It is necessary to verify it.
                if ((err = VerifyClientPass(clientGUID, null)) != 0)
                    return err;
            }

            TzDBManager dbm = sqlHelper.DBM;
            dbm.Table = TzTable.Client;
            dbm.DataRow[TzClientFilter.editUserFID].Value = UserID;
            dbm.DataRow[TzClientFilter.editDate].Value = DateTime.Now;
            dbm.DataRow[TzClientFilter.passKey].Value = newPassKey;
            dbm.UpdFlt = dbm.UpdFlt.Empty | TzClientFilter.editUserFID | TzClientFilter.editDate | TzClientFilter.passKey;
            dbm.Criteria.Add(TzClientFilter.GUID, TzSQLOperator.opEqual, clientGUID);
            if ((err = dbm.dbUpdate()) != 0)
                return err;

            // The cached client row is updated with the same values that were just written, so
            // later cache reads match the database without a reload.
            dbClient[TzClientFilter.editUserFID].Value = dbm.DataRow[TzClientFilter.editUserFID].Value;
            dbClient[TzClientFilter.editDate].Value = dbm.DataRow[TzClientFilter.editDate].Value;
            dbClient[TzClientFilter.passKey].Value = dbm.DataRow[TzClientFilter.passKey].Value;

            return err;
        }

        internal TzCommandError bllCheckClientsArchive()
        {
            // Any number of Client rows is accepted. The answer is one Settings row telling
            // whether at least one UserClient link of those clients has scan or e-invoice enabled.
            TzCommandError err = TzDataManager.CheckInputValues(this, "Client", -1, "clientID");
            if (err != 0)
                return err;

            DataTable dt_Client = ds_in.Tables["Client"];

            TzDBManager dbm = new TzDBManager(this) { Table = TzTable.UserClient };
            dbm.SelFlt = dbm.SelFlt.Empty | TzUserClientFilter.FID_Client;
            // The condition is FID_Client IN (the client GUIDs) AND (UseObbenixScan = true OR
            // UseEInvoice = true), which is why the OR pair is wrapped in its own group.
            dbm.Criteria.Add(TzUserClientFilter.FID_Client, TzSQLOperator.opIn, TableColumnToArray(dt_Client, TzClientFilter.GUID));
            dbm.Criteria.GroupOperator(TzSQLGroupOperator.opAND);
            dbm.Criteria.BeginGroup();
            dbm.Criteria.Add(TzUserClientFilter.UseObbenixScan, TzSQLOperator.opEqual, true);
            dbm.Criteria.GroupOperator(TzSQLGroupOperator.opOR);
            dbm.Criteria.Add(TzUserClientFilter.UseEInvoice, TzSQLOperator.opEqual, true);
            dbm.Criteria.EndGroup();
            int countClients = 0;
            err = dbm.dbCount(out countClients);
            if (err != 0)
                return err;

            DataTable dtResult = ds_out.Tables.Add("Settings");
            dtResult.Columns.Add("isArchiveUsed", typeof(bool));
            dtResult.Rows.Add(countClients > 0);

            return err;
        }

        internal TzCommandError SetDefaultCurrency(int clientFID, int intCurrencyFID)
        {
            TzCommandError err = TzCommandError.ErrOK;

            var dbm = new TzDBManager(this) { Table = TzTable.UserDefault };
            // The client's current default currency is read first so that SwitchCurrencies
            // receives both the old and the new currency IDs. Rows[0] requires a UserDefault row
            // to exist for the client.
            dbm.SelFlt = dbm.UpdFlt.Empty | TzIsDefaultFilter.IsDefaultCurrency;
            dbm.Criteria.Add(TzIsDefaultFilter.ClientFID, TzSQLOperator.opEqual, clientFID);
            TzDataTable dtPrevCurrency = null;
            err = dbm.dbSelect(out dtPrevCurrency);
            if (err != 0)
                return err;

            return SwitchCurrencies(clientFID, dtPrevCurrency.Rows[0][TzIsDefaultFilter.IsDefaultCurrency].IntValue, intCurrencyFID);
        }

        
    }
}
