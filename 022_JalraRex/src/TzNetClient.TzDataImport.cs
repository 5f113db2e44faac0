/*
 * Switches a client's base currency, checks whether that switch is allowed, and moves whole
 * clients in and out of the database through import, export and replace-by-reimport.
 * SwitchCurrencies calls CheckCanChangeCurrency on the same TzDBManager before it writes anything.
 * It then rewrites account currencies, rescales every currency rate of the client and updates the
 * default currency. ImportClientAsync prepares or registers the target database, copies the import
 * settings into a TzDataManager, and drops a database it created itself when the import fails.
 * SafeReplaceClient deletes a client, reimports it from a dataset and relinks the users who were
 * attached to it, while ExportClient configures a TzDataManager and hands the dataset to its
 * Export.
 */
namespace JalraRex
{
	using System;
    using System.Collections.Generic;
    using System.Collections.Concurrent;
    using System.ComponentModel.Design;
    using System.Data;
    using System.Diagnostics.CodeAnalysis;
    using System.Linq;
    using System.Net.Mail;

    using System.Threading.Tasks;

    using Microsoft.Extensions.Logging;

    using IxtaVik;
    using TelbeNix;

	public partial class TzNetClient
	{
        /// <summary>
        /// Returns E_SUCCESS without touching the database when the old and new currency ids are
        /// equal. Otherwise the steps run in order and stop at the first failing one, returning its
        /// error code.
        /// </summary>
        internal TzCommandError SwitchCurrencies(int clientFID, int intPrevCurrencyFID, int intCurrencyFID)
        {
            TzCommandError cmdError = TzCommandError.E_SUCCESS;
            if (intPrevCurrencyFID != intCurrencyFID)
            {
                // One manager is reused for every select, count and update below, so each step
                // sets Table, the filter and its criteria again before calling the database.
                TzDBManager dbm = new TzDBManager(this, false, null);
                TzDataTable dt = null;

                //prüfen ob Client noch gebucht und fakturiert werden darf, bei Währungswechsel
                dbm.Table = TzTable.Currency;
                dbm.SelFlt = dbm.SelFlt.Empty | TzCurrencyFilter.DailyRate | TzCurrencyFilter.FixRate | TzCurrencyFilter.HasDailyRateFID | TzCurrencyFilter.HasFixedRateFID;
                dbm.Criteria.Add(TzCurrencyFilter.CurrencyID, TzSQLOperator.EQ, intCurrencyFID, true);

                // The new currency's row is read first because its rates and rate-FID flags are
                // needed after the account update has reused the manager.
                cmdError = dbm.dbSelect(out dt);
                if (cmdError != TzCommandError.E_SUCCESS)
                    return cmdError;
                // Exactly one row must match; zero rows or several rows are both reported as a
                // missing currency.
                if (dt.Rows.Count != 1)
                    return AddErrorMessage($"Currency not found. intCurrencyFID='{intCurrencyFID}'");

                // The guard runs before any update, so a blocked switch leaves accounts and rates
                // unchanged.
                cmdError = CheckCanChangeCurrency(dbm, clientFID);
                if (cmdError != TzCommandError.E_SUCCESS)
                    return cmdError;

                dbm.Table = TzTable.Account;
                dbm.UpdFlt = dbm.UpdFlt.Empty | TzAccountFilter.CurrencyFID;
                // Every account still in the previous currency is moved to the new one.
                dbm.DataRow[TzAccountFilter.CurrencyFID].Value = intCurrencyFID;
                dbm.Criteria.Add(TzAccountFilter.CurrencyFID, TzSQLOperator.EQ, intPrevCurrencyFID, true);
                cmdError = dbm.dbUpdate();
                if (cmdError != TzCommandError.E_SUCCESS)
                    return cmdError;

                decimal newDailyRate = dt.Rows[0][TzCurrencyFilter.DailyRate].DecimalValue;
                decimal newFixRate = dt.Rows[0][TzCurrencyFilter.FixRate].DecimalValue;
                int newHasDailyRateFID = dt.Rows[0][TzCurrencyFilter.HasDailyRateFID].IntValue;
                int newHasFixedRateFID = dt.Rows[0][TzCurrencyFilter.HasFixedRateFID].IntValue;

                // A rate of zero or below is treated as 1, so the divisions in the loop below
                // cannot divide by zero, and such a currency leaves the other rates unscaled.
                newDailyRate = newDailyRate <= 0 ? 1 : newDailyRate;
                newFixRate = newFixRate <= 0 ? 1 : newFixRate;

                //Wechselkurse anpassen
                TzDataTable dt_ratecurrency = null;

                dbm.Table = TzTable.Currency;
                // Reads all currencies of this client, including both the old and the new one, so
                // that each can be rescaled relative to the new base.
                dbm.SelFlt = dbm.SelFlt.Empty | TzCurrencyFilter.CurrencyID | TzCurrencyFilter.DailyRate | TzCurrencyFilter.FixRate | TzCurrencyFilter.HasDailyRateFID | TzCurrencyFilter.HasFixedRateFID;
                dbm.Criteria.Add(TzCurrencyFilter.ClientFID, TzSQLOperator.EQ, clientFID, true);

                cmdError = dbm.dbSelect(out dt_ratecurrency);
                if (cmdError != TzCommandError.E_SUCCESS)
                    return cmdError;

                foreach (TzDataRow dr in dt_ratecurrency.Rows)
                {
                    dbm.Table = TzTable.Currency;
                    dbm.UpdFlt = dbm.UpdFlt.Empty | TzCurrencyFilter.DailyRate | TzCurrencyFilter.FixRate | TzCurrencyFilter.HasDailyRateFID | TzCurrencyFilter.HasFixedRateFID;

                    // Dividing by the new currency's rate makes it the reference. With a new
                    // DailyRate of 2, a currency at 4 becomes 2, the new currency itself becomes
                    // 1, and a previous base at 1 becomes 0.5.
                    dbm.DataRow[TzCurrencyFilter.DailyRate].Value = dr[TzCurrencyFilter.DailyRate].DecimalValue / newDailyRate;
                    // FixRate is rescaled the same way against the new base currency's fixed rate.
                    dbm.DataRow[TzCurrencyFilter.FixRate].Value = dr[TzCurrencyFilter.FixRate].DecimalValue / newFixRate;

                    // The previous currency takes over the flag values the new currency had. The
                    // new currency gets -1 in both flags, and every other currency keeps its own
                    // values.
                    if (dr.PKey.IntValue == intPrevCurrencyFID)
                    {
                        dbm.DataRow[TzCurrencyFilter.HasDailyRateFID].Value = newHasDailyRateFID;
                        dbm.DataRow[TzCurrencyFilter.HasFixedRateFID].Value = newHasFixedRateFID;
                    }
                    else if (dr.PKey.IntValue == intCurrencyFID)
                    {
                        dbm.DataRow[TzCurrencyFilter.HasDailyRateFID].Value = -1;
                        dbm.DataRow[TzCurrencyFilter.HasFixedRateFID].Value = -1;
                    }
                    else
                    {
                        dbm.DataRow[TzCurrencyFilter.HasDailyRateFID].Value = dr[TzCurrencyFilter.HasDailyRateFID].Value;
                        dbm.DataRow[TzCurrencyFilter.HasFixedRateFID].Value = dr[TzCurrencyFilter.HasFixedRateFID].Value;
                    }
                    // The criteria on the primary key restrict each update to the one row being
                    // processed.
                    dbm.Criteria.Add(TzCurrencyFilter.CurrencyID, TzSQLOperator.EQ, dr.PKey.IntValue, true);

                    cmdError = dbm.dbUpdate();
                    if (cmdError != TzCommandError.E_SUCCESS)
                        return cmdError;
                }

                //aktualisieren von DefaultCurrency im Client
                dbm.Table = TzTable.AccountCompany;
                // Company rows whose default currency is the previous one are pointed to the new
                // currency, and only that column is updated.
                dbm.DataRow[TzIsDefaultFilter.DefaultCurrencyFID].Value = intCurrencyFID;
                dbm.UpdFlt = dbm.UpdFlt.Empty | TzIsDefaultFilter.DefaultCurrencyFID;
                dbm.Criteria.Add(TzIsDefaultFilter.DefaultCurrencyFID, TzSQLOperator.EQ, intPrevCurrencyFID, true);
                cmdError = dbm.dbUpdate();
                if (cmdError != TzCommandError.E_SUCCESS)
                    return cmdError;
            }
            return TzCommandError.E_SUCCESS;
        }

        /// <summary>
        /// Counts the client's rows that would conflict with a currency switch, in this order:
        /// foreign transactions, invoices, revaluation accounts, recurrent transactions and report
        /// filters. It returns the specific error code for the first kind found. A database error
        /// from any query is returned as is, and the caller's manager is reused, with Table set
        /// again for each check.
        /// </summary>
        public static TzCommandError CheckCanChangeCurrency(TzDBManager dbm, int clientFID)
        {

            //prüfen ob Client noch gebucht und fakturiert werden darf, bei Währungswechsel
            int intCount = 0;
            dbm.Table = TzTable.TransactionFrn;
            dbm.Criteria.Add(TzTransactionFrnFilter.ClientFID, TzSQLOperator.EQ, clientFID, true);
            TzCommandError cmdError = dbm.dbCount(out intCount);
            if (cmdError != TzCommandError.E_SUCCESS)
                return cmdError;
            if (intCount > 0)
                return TzCommandError.E_FA_CHANGECURRENCY_POSTED;

            intCount = 0;
            dbm.Table = TzTable.Invoice;
            dbm.Criteria.Add(TzInvoiceFilter.ClientFID, TzSQLOperator.EQ, clientFID, true);
            cmdError = dbm.dbCount(out intCount);
            if (cmdError != TzCommandError.E_SUCCESS)
                return cmdError;
            if (intCount > 0)
                return TzCommandError.E_FA_CHANGECURRENCY_INVOICED;

            intCount = 0;
            dbm.Table = TzTable.Account;
            // Matches accounts of the client that are flagged as revaluation debit or credit:
            // ClientFID AND (IsCurrencyRevalDebit <> 0 OR IsCurrencyRevalCredit <> 0). The group
            // keeps the OR from widening the client condition.
            dbm.Criteria.Add(TzAccountFrnFilter.ClientFID, TzSQLOperator.EQ, clientFID, true);
            dbm.Criteria.GroupOperator(TzSQLGroupOperator.AND);
              dbm.Criteria.BeginGroup();
                dbm.Criteria.Add(TzAccountFilter.IsCurrencyRevalDebit, TzSQLOperator.NE, 0, true);
                dbm.Criteria.GroupOperator(TzSQLGroupOperator.OR);
                dbm.Criteria.Add(TzAccountFilter.IsCurrencyRevalCredit, TzSQLOperator.NE, 0, true);
              dbm.Criteria.EndGroup();
            cmdError = dbm.dbCount(out intCount);
            if (cmdError != TzCommandError.E_SUCCESS)
                return cmdError;
            if (intCount > 0)
                return TzCommandError.E_FA_CHANGECURRENCY_REVALVALUE_USED;

            intCount = 0;
            dbm.Table = TzTable.RecurrentTransaction;
            dbm.Criteria.Add(TzRecurrentTransactionFilter.ClientFID, TzSQLOperator.EQ, clientFID, true);
            cmdError = dbm.dbCount(out intCount);
            if (cmdError != TzCommandError.E_SUCCESS)
                return cmdError;
            if (intCount > 0)
                return TzCommandError.E_FA_CHANGECURRENCY_RECURRENTTRANSACTION;

            DataTable dt_fiscalyearFID = null;
            dbm.Table = TzTable.FiscalYear;
            dbm.SelFlt = dbm.SelFlt.Empty | TzFiscalYearFilter.FiscalYearFID;
            dbm.Criteria.Add(TzFiscalYearFilter.ClientFID, TzSQLOperator.EQ, clientFID, true);
            cmdError = dbm.dbSelect(out dt_fiscalyearFID);
            if (cmdError != TzCommandError.E_SUCCESS)
                return cmdError;

            intCount = 0;
            dbm.Table = TzTable.ReportFilter;
            dbm.Criteria.Add(TzReportFilterFilter.ClientFID, TzSQLOperator.EQ, clientFID, true);
            // Only report filters of this client that carry the report id given here block the
            // switch.
            dbm.Criteria.Add(TzReportFilterFrnFilter.ReportFID, TzSQLOperator.EQ, (int)59, true);
            cmdError = dbm.dbCount(out intCount);
            if (cmdError != TzCommandError.E_SUCCESS)
                return cmdError;
            if (intCount > 0)
                return TzCommandError.E_FA_CHANGECURRENCY_REPORTFILTER_USED;

            return TzCommandError.E_SUCCESS;
        }

        /// <summary>
        /// Throws on a null database. Every other failure is returned as an error code, and
        /// unexpected exceptions become E_SYSTEM.
        /// </summary>
        public async Task<TzCommandError> ImportClientAsync(DataSet ds, ObbenixDB db, TzImportSettings settings, List<string> logins = null)
        {
            if (db == null)
                throw new ArgumentNullException("db");

            ObbenixDB dbNew = null;
            try
            {
                // Without an explicit list, the current login is passed on for database setup,
                // unless it is the system login, which leaves the list empty.
                if (logins == null)
                {
                    logins = new List<string>();
                    if (!IsSysLogin)
                        logins.Add(this.Login);
                }

                // A database not flagged as new is looked up in the server's database list,
                // ignoring case. If it is absent there, it is flagged as new so that the
                // full-client branch creates it.
                if (!db.IsNew)
                {
                    var dbs = await GetSqlDatabasesAsync(db, false, CancellationToken.None);
                    if (dbs.Error != TzCommandError.E_SUCCESS)
                        return dbs.Error;

                    var dbList = new HashSet<string>(dbs.Databases, StringComparer.OrdinalIgnoreCase); 

                    db.isNew = !dbList.Contains(db.Database);
                }

                if (settings.ImportKind == TzImportKind.FullClient)
                {
                    if (db.IsNew)
                    {
                        // dbNew is set only when the database is created here, which marks it for
                        // DoneSQL and deletion if the import fails. Confirmation is switched off
                        // and errors are ignored for the import into the fresh database.
                        dbNew = db;
                        err = await NewDatabaseAsync(sqlHelper, ds, logins, db);
                        if (err != TzCommandError.E_SUCCESS) return err;
                        settings.withConfirmation = false;
                        settings.ignoreErrors = true;
                    }
                    else
                    {
                        // An existing database unknown to the instance settings is registered and
                        // activated. If activation fails, the registration is removed again; only
                        // a successful registration is saved.
                        if (InstanceSettings.DBSettings[db.ID] == null)
                        {
                            InstanceSettings.DBSettings.AddDB(db);
                            err = await ActivateDBAsync(db);
                            if (err != TzCommandError.E_SUCCESS)
                            {
                                InstanceSettings.DBSettings.RemoveDB(db);
                                return err;
                            }
                            ServerServiceLocator.SettingsProvider.SaveInstanceSettings(InstanceSettings, OnServerSettingsChanged);
                        }

                        err = sqlHelper.InitSQL(db, null, true, logins: logins);
                        if (err != TzCommandError.E_SUCCESS) return err;
                    }
                }

                TzDataManager dm = new TzDataManager(this, false);

                // The three listed kinds always import with the default table filter, replacing
                // whatever the caller set; any other kind keeps settings.TableFilter.
                switch (settings.ImportKind)
                {
                    case TzImportKind.FullClient:
                        settings.TableFilter = TzFilter.DefTableFilter;
                        break;
                    case TzImportKind.SelectionClient:
                        settings.TableFilter = TzFilter.DefTableFilter;
                        break;
                    case TzImportKind.GLAdmin:
                        settings.TableFilter = TzFilter.DefTableFilter;
                        break;
                    default:
                        break;
                }

                dm.isClientMigration = settings.isMigration;
                dm.isBackupRestore = settings.isRestore;
                dm.ignoreErrors = settings.ignoreErrors;
                // The system login never gets confirmation prompts, whatever the settings say.
                dm.withConfirmation = !TZ_CI.IsSysLogin && settings.withConfirmation;
                dm.templateClientGuid = settings.TemplateClientGuid;
                dm.isGLImport = settings.IsGLImport;
                dm.systemDataState = settings.SystemDataState;
                dm.withUserData = settings.WithUserData;
                dm.docHandlingKind = settings.DocHandlingKind;
                dm.updateNumRangeFID = settings.UpdateNumRangeFID;
                dm.replaceBookingText = settings.ReplaceBookingText;
                dm.VATSimplified = settings.VATSimplified;

                // Start numbers for addresses, receivables and payables are copied only when
                // custom start numbers are requested; otherwise the manager keeps its own values.
                if (settings.UseCustomStartNumbers)
                {
                    dm.AddressNum = settings.AddressNum;
                    dm.ReceivablesNum = settings.ReceivablesNum;
                    dm.PayablesNum = settings.PayablesNum;
                }

                // IsAutoSetContraAccount is switched to the setting only for the import and
                // restored in finally, so the client's own value comes back after success, an
                // error return or an exception.
                bool acs = IsAutoSetContraAccount;
                try
                {
                    IsAutoSetContraAccount = settings.IsAutoSetContraAccount;
                    err = dm.Import(settings.ImportKind, settings.TableFilter, ds, false);
                    if (err != TzCommandError.E_SUCCESS) return err;
                }
                finally
                {
                    IsAutoSetContraAccount = acs;
                }

                // Refreshes the database info after a successful import.
                GetDBInfo(ref db, true, false, true);
            }
            catch (Exception ex)
            {
                // Any exception becomes E_SYSTEM and is logged, and the cleanup below still runs.
                err = TzCommandError.E_SYSTEM;
                TzServer.LogException("TzNetClient.ImportClient", ex, false);
            }
            finally
            {
                // DoneSQL is called only for a database created by this call, and only on failure.
                if (err != TzCommandError.E_SUCCESS)
                {
                    if (dbNew != null)
                    {
                        sqlHelper.DoneSQL(err);
                    }
                }
            }

            if (err != TzCommandError.E_SUCCESS)
            {
                // The database created here is deleted on failure. If deleting fails, the message
                // is logged, and the import error is still the one returned.
                if (dbNew != null)
                {
                    CommandErrorMessage cm = await DBDeleteAsync(dbNew);
                    if (cm.Error != TzCommandError.E_SUCCESS)
                    {
                        cm.Message = $"Delete db '{dbNew}' failed. Message: {cm.Message}";
                        TzServer.LogMessage("TzNetClient.NewDatabase", cm.Message, 1, 0);
                    }
                }
            }
            return err;
        }

        /// <summary>
        /// Logs which client is exported, then configures a TzDataManager and returns the error
        /// code of its Export.
        /// </summary>
        public TzCommandError ExportClient(
            DataSet dsExport, TzExportSettings settings)
        {
            TzCommandError cmdError = TzCommandError.E_SUCCESS;

            // The cache lookup may yield null; the null-conditional access then logs an empty code
            // and name instead of throwing.
            TzDataRow dr_Client = sqlHelper.ClientCache[this.ClientGUID];
            string method = "ExportClient";
            TzServer.LogMessage(
                method,
                $@"Code: '{dr_Client?[TzClientFilter.ShortName].StringTrimValue}', Name: '{dr_Client?[TzClientFilter.FullName].StringTrimValue}'", 1, 0);

            TzDataManager dm = new TzDataManager(this, false);
            // Validation is off for every export kind except OGL, and the first three kinds also
            // force the default table filter.
            dm.withValidation = false;
            dm.isClientMigration = settings.isMigration;
            dm.isBackupRestore = settings.isRestore;
            switch (settings.ExportKind)
            {
                case TzExportKind.FullClient:
                    settings.TableFilter = TzFilter.DefTableFilter;
                    break;
                case TzExportKind.SelectionClient:
                    settings.TableFilter = TzFilter.DefTableFilter;
                    break;
                case TzExportKind.GLAdmin:
                    settings.TableFilter = TzFilter.DefTableFilter;
                    break;
                case TzExportKind.OGL:
                    dm.withValidation = true;
                    break;
                default:
                    break;
            }

            dm.clientID = this.ClientID;
            cmdError = dm.Export(settings, dsExport);

            return cmdError;
        }

        /// <summary>
        /// Deletes the client, reimports it from clientDS, then reattaches the users that were
        /// linked to it. It throws only on a null template; every other failure stops the remaining
        /// steps and is returned as an error code.
        /// </summary>
        internal async Task<TzCommandError> SafeReplaceClient(
            TzDataRow dr_Client,
            DataSet clientDS,
            TzImportSettings template, ObbenixDB db)
        {
            if (template == null)
                throw new ArgumentNullException("template");
            var clientGUID = dr_Client[TzClientFilter.ClientGUID].GuidValue;
            var fullName = dr_Client[TzClientFilter.FullName].StringValue;

            if (ds_out != null)
                ds_out.Tables.Clear();

            bool fullClient = template.ImportKind == TzImportKind.FullClient;

            // User-client links are captured before DeleteClient so they can be recreated for the
            // reimported client.
            List<TzDataRow> useUsers = sqlHelper.UserClientCache.UserClients.Where(ucr => ucr[TzUserClientFrnFilter.ClientGUID].GuidValue == clientGUID).ToList();
            // Outside the system login, the replace is refused while another user linked to the
            // client is logged in; the caller's own login does not block it.
            if (!IsSysLogin)
            {
                var users = sqlHelper.UserAccounts.FindAll(u => sqlHelper.UserClientCache.FindUserClient(u.login, clientGUID) != null);
                foreach (var user in users)
                {
                    if (!TzIxtaVikHelper.EqualNoCase(user.login, Login))
                    {
                        if (Server.CheckIsLogined(user.login))
                        {
                            return AddErrorMessage(TzLocalization.CreateText(TzMultiLangTextID.mltClientInEditWithUser, "This client '{0}' is in process of user '{1}' and can not be deleted.", fullName, user.name), string.Empty);
                        }
                    }
                }
            }

            err = DeleteClient(clientGUID, out TzDataRow drClient, db);
            if (err != TzCommandError.E_SUCCESS)
                return err;
            // Publish integration event to update external systems about the deleted tenant
            await PublishTenantDeletedIntegrationEventAsync(drClient, db);

            TzDataManager dm = new TzDataManager(this, false);
            dm.checkLicense = false;
            dm.withValidation = false;
            dm.withReporting = false;
            // The client, fiscal year and VAT period ids start at -1, and the user-client rows
            // below are linked to the ids the manager holds after Import.
            dm.clientID = -1;
            dm.fiscalYearID = -1;
            dm.vatPeriodID = -1;
            dm.isBackupRestore = true;
            dm.isGLImport = template.IsGLImport;
            dm.systemDataState = template.SystemDataState;
            dm.withUserData = template.WithUserData;
            // For a partial import whose table filter excludes the client table, the Client table
            // is dropped from the dataset so that its rows are not imported.
            if (!fullClient && !template.TableFilter.Contains(TzTable.Client) && clientDS.Tables.Contains("Client"))
                clientDS.Tables.Remove("Client");

            err = dm.Import(template.ImportKind, template.TableFilter, clientDS, false);
            if (err != TzCommandError.E_SUCCESS)
                return err;

            // Existing user-client rows of the imported client are removed before the captured
            // ones are inserted, so links are not doubled.
            TzDBManager dbm = new TzDBManager(this, false);
            dbm.Table = TzTable.UserClient;
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.Criteria.Add(TzUserClientFilter.ClientFID, TzSQLOperator.EQ, dm.clientID, true);
            err = dbm.dbDelete();
            if (err != TzCommandError.E_SUCCESS)
                return err;

            List<TzDataRow> inserted = new List<TzDataRow>();
            foreach (TzDataRow ucr in useUsers)
            {
                dbm.Table = TzTable.UserClient;
                // Each captured row is inserted again with a new database id and the new client,
                // fiscal year and VAT period ids. The inserted rows then refresh the user-client
                // cache in one call.
                dbm.DataRow = ucr;
                dbm.AutoSetDBID = true;
                dbm.DataRow[TzUserClientFilter.ClientFID].Value = dm.clientID;
                dbm.DataRow[TzUserClientFilter.FiscalYearFID].Value = dm.fiscalYearID;
                dbm.DataRow[TzUserClientFilter.VATPeriodFID].Value = dm.vatPeriodID;
                dbm.CheckLicense = false;
                dbm.SelFlt = dbm.SelFlt.All;
                dbm.FrnFlt = dbm.FrnFlt.All;

                err = dbm.dbInsert(out TzDataTable dtat);
                if (err != TzCommandError.E_SUCCESS)
                    return err;
                TzDataRow _r = dtat.Rows[0];
                inserted.Add(_r);
            }
            if (inserted.Count > 0)
            {
                TzDataTable dt = TzDataTable.FromList(inserted);
                sqlHelper.UserClientCache.Refresh(dt);
            }

            // When the reimported client has a different GUID, every session of each relinked user
            // is told to resend its global client list.
            if (dm.clientGUID != clientGUID)
            {
                foreach (TzDataRow ucr in useUsers)
                {
                    string loginFID = ucr[TzUserClientFrnFilter.LoginFID].StringTrimValue;
                    foreach (var ocln in Server.FindAllClientsByUserID(loginFID))
                    {
                        ocln.SendGlobalClients(this);
                    }
                }
            }

            return TzCommandError.E_SUCCESS;
        }
    }
}
