/*
 * Switches a session to a user's client and fills an optional DataSet with everything a caller
 * needs afterwards. ApplyUserClient loads the user account and, when a client is selected, picks
 * its fiscal year and VAT period. It then stores the choice in the user-client table and saves the
 * user's login, sync and current-client columns. After that it derives neighbouring fiscal years,
 * checks license restrictions and, when a DataSet is passed, adds user, client, fiscal-year,
 * VAT-period, template, number-range, license and current-state tables. SetDefaultClient chooses a
 * user's default client or deletes the user when no user clients remain, and GetSAR and
 * SetDefaultSAR read and reset user group rights. The methods share the session's ClientID,
 * ClientGUID, FiscalYearID, VatPeriodID and RepLanguageID and the class-level err, so FiscalYearID
 * must be settled before SetPreviousFiscalYear runs.
 */
using Microsoft.Extensions.Logging;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using TelbeNix;
using JalraRex.MasterDB;
using JalraRex.Utils;
using IxtaVik;
using static IxtaVik.TzIxtaVikHelper;


namespace JalraRex
{
    // TzSLIB Client

    public partial class TzNetClient : INetClient
    {
        // Apply client
        internal TzCommandError ApplyUserClient(DataSet ds = null, bool resetCurrFY = false, bool? isClientChanged = null)
        {
            // A null isClientChanged means a login-time apply: login and sync times are stamped
            // below. Internal sessions without an explicit value are forced to false, which skips
            // that stamp and only looks up the existing user-client record instead of writing one.
            if (IsInternal && (isClientChanged == null))
            {
                isClientChanged = false;
            }
            using TzDBManager DBM = sqlHelper.DBM;
            // Both stay null when Login is empty. That skips the whole account and
            // client-selection block, the user table export and both config strings below.
            MasterDB.UserAccount user = null;
            TzDataRow userClient = null;

            if (!string.IsNullOrEmpty(this.Login))
            {
                user = sqlHelper.UserService.GetUser(this.Login, false, true);
                if(user == null)
                {
                    return TzCommandError.UserNotFound;
                }

                // The flag is kept in a field because the DataSet section reads it again to decide
                // between empty client tables and the filtered client list.
                m_noUserClients = this.sqlHelper.UserClientCache.FindUserClients(this.Login, Guid.Empty).Count == 0;
                if (m_noUserClients || m_hideUserClients)
                {
                    // The IDs are reset before the ClientID check below, so with no visible user
                    // clients the selection block that follows depends on what ResetIDs leaves in
                    // ClientID.
                    this.ResetIDs();
                }

                // Collects the user-account columns to write back; SaveUser runs only if at least
                // one column was added.
                TzFilter user_flt = TzFilter.EmptyFilter;
                if (isClientChanged == null)
                {
                    user_flt |= TzUserAccountFilter.LoginTime |
                                TzUserAccountFilter.SyncTime;
                    user.loginTime = LoginTime;
                    user.syncTime = DateTime.Now.SqlDateTime();
                }
                // Fiscal year, VAT period and the user-client record are handled only when a
                // client is selected.
                if (this.ClientID != TzConstants.NO_ID)
                {
                    // Update last used user client
                    TzDataRow frn = sqlHelper.UserClientCache.FindUserClients(Login, ClientGUID)
                          .OrderByDescending(fy => fy[TzUserClientFilter.LastUsedDateTime].DateTimeValue).FirstOrDefault();
                    if (frn != null)
                    {
                        // These start as the values stored with the user-client record.
                        int _currFiscalYearFID = frn[TzUserClientFilter.CurrFiscalYearFID].IntValue;
                        int _currVatPeriodFID = frn[TzUserClientFilter.CurrVatPeriodFID].IntValue;
                        int _currRepLanguageFID = frn[TzUserClientFilter.CurrRepLanguageFID].IntValue;
                        // When this is not a client change and the session already has a fiscal
                        // year, the session's current year, VAT period and report language replace
                        // the stored ones.
                        if (isClientChanged.HasFalse() && (this.FiscalYearID != TzConstants.NO_ID))
                        {
                            _currFiscalYearFID = this.FiscalYearID;
                            _currVatPeriodFID = this.VatPeriodID;
                            _currRepLanguageFID = this.RepLanguageID;
                        }
                        // Sorting this client's fiscal years by start date gives the
                        // FirstOrDefault and LastOrDefault lookups below a chronological meaning.
                        var fiscalYears = sqlHelper.ClientCache.FiscalYears
                            .Where(fy => fy[TzFiscalYearFrnFilter.ClientGUID].GuidValue == ClientGUID)
                            .OrderBy(fy => fy[TzFiscalYearFilter.Start].DateValue);
                        TzDataRow currFiscalYear = null;
                        // Try to find the fiscal year from previous client
                        bool resetFY = resetCurrFY && resetCurrFY;
                        // With resetCurrFY set, the stored or session year is ignored and the
                        // choice falls to the date-based rules.
                        if (!resetFY)
                        {
                            currFiscalYear = fiscalYears.Where(fy => fy.ID == _currFiscalYearFID).FirstOrDefault();
                        }
                        // Nope, so try to find a fiscal year, actual by the current system date
                        if (currFiscalYear == null)
                        {
                            // Takes the earliest-starting year whose finish is after today. For
                            // example, with one finished year and one still running, the running
                            // year is chosen.
                            currFiscalYear = fiscalYears.Where(fy => fy[TzFiscalYearFilter.Finish].DateValue > DateTime.Today).FirstOrDefault();
                        }
                        // Nope
                        if (currFiscalYear == null)
                        {
                            // If every year has finished, the latest one is taken. With no years
                            // at all, currFiscalYear stays null and FiscalYearID becomes NO_ID.
                            currFiscalYear = fiscalYears.LastOrDefault();
                        }
                        FiscalYearID = currFiscalYear?.ID ?? TzConstants.NO_ID;
                        TzServer.LogMessage("ApplyUserClient", $"FiscalYear: '{currFiscalYear?[TzFiscalYearFilter.Code].StringTrimValue}'");

                        // Try to find a VAT period on current date or fiscal year boundaries
                        DateTime checkDate = DateTime.Today;
                        // Without a fiscal year both bounds fall back to today, so checkDate stays
                        // today.
                        DateTime fiscYearStart  = currFiscalYear?[TzFiscalYearFilter.Start].DateValue ?? DateTime.Today;
                        DateTime fiscYearEnd    = currFiscalYear?[TzFiscalYearFilter.Finish].DateValue ?? DateTime.Today;
                        // Clamps today into the fiscal year: before the start it becomes the
                        // start, after the finish it becomes the finish, otherwise it stays today.
                        // A year that has not begun yet therefore looks up its first VAT period.
                        if (DateTime.Today <= fiscYearStart) {
                            checkDate = fiscYearStart;
                        }
                        else if (DateTime.Today >= fiscYearEnd) {
                            checkDate = fiscYearEnd;
                        }
                        // Finds this client's VAT period whose account range contains checkDate;
                        // if ranges overlap, the one that starts earliest wins.
                        TzDataRow currVatPeriod = sqlHelper.ClientCache.VATPeriods
                            .Where(vp => vp[TzVATPeriodFrnFilter.ClientGUID].GuidValue == ClientGUID)
                            .OrderBy(vp => vp[TzVATPeriodFilter.AccountStart].DateValue)
                            .Where(vp => (checkDate >= vp[TzVATPeriodFilter.AccountStart].DateValue) &&
                                         (checkDate <= vp[TzVATPeriodFrnFilter.AccountFinish].DateValue))
                            .FirstOrDefault();
                        // When no period matches, VatPeriodID keeps the value it already had.
                        if (currVatPeriod != null) {
                            VatPeriodID = currVatPeriod.ID;
                            TzServer.LogMessage("ApplyUserClient", $"VatPeriod: '{currVatPeriod?[TzVATPeriodFilter.AccountStart].DateValue.ToShortDateString()}'");
                        }
                    }
                    // Without a client change only the existing record is read, so no database
                    // write happens and LastUsedDateTime is not touched.
                    if (isClientChanged.HasFalse())
                    {
                        // Try to find an existing user client record
                        userClient = this.sqlHelper.FindUserClient(this.Login, this.ClientGUID);
                    }
                    else
                    {
                        // Update or create new user client record
                        DBM.Table = TzTable.clX_USR;
                        // dbUpdate writes only the three columns in UpdFlt: the last-used time and
                        // the chosen fiscal year and VAT period.
                        DBM.AutoSetDBID = true;
                        DBM.SelFlt = DBM.SelFlt.All;
                        DBM.FrnFlt = DBM.FrnFlt.All;
                        DBM.UpdFlt = DBM.UpdFlt.Empty |
                                     TzUserClientFilter.LastUsedDateTime |
                                     TzUserClientFilter.CurrFiscalYearFID |
                                     TzUserClientFilter.CurrVatPeriodFID;
                        DBM.DataRow[TzUserClientFilter.LastUsedDateTime].Value = DateTime.Now.SqlDateTime();
                        DBM.DataRow[TzUserClientFilter.CurrFiscalYearFID].Value = this.FiscalYearID;
                        DBM.DataRow[TzUserClientFilter.CurrVatPeriodFID].Value = this.VatPeriodID;
                        // Without a cached row the record is found by user and client, newest
                        // first and then lowest ID, so tbl.Rows[0] below is the most recent match.
                        // With a cached row it is addressed by its exact ID.
                        if (frn == null)
                        {
                            DBM.Criteria.Add(TzUserClientFilter.UserAccountFID, TzSQLOperator.EqualTo, this.UserID);
                            DBM.Criteria.Add(TzUserClientFilter.ClientFID, TzSQLOperator.EqualTo, this.ClientID);
                            DBM.Order.Add(TzUserClientFilter.LastUsedDateTime, SortOrder.Descending);
                            DBM.Order.Add(TzUserClientFilter.ID, SortOrder.Ascending);
                        }
                        else
                        {
                            DBM.Criteria.Add(TzUserClientFilter.ID, TzSQLOperator.EqualTo, frn.ID);
                        }
                        // Query database
                        TzDataTable tbl = null;
                        // The finally block logs a warning whenever the update takes more than one
                        // second, including when it fails or throws.
                        var sw = new System.Diagnostics.Stopwatch();
                        sw.Start();
                        try
                        {
                            DBM.CheckLicense = false;
                            err = DBM.dbUpdate(out tbl);
                            if (err != TzCommandError.Success)
                            {
                                return err;
                            }
                        }
                        finally
                        {
                            if (sw.Elapsed.TotalSeconds > 1)
                            {
                                var msg = $"UserClient.dbUpdate took {sw.ElapsedMilliseconds} ms";
                                Logger?.LogWarning(msg);
                                TzServer.LogMessage("ApplyUserClient", msg);
                            }
                        }
                        // With no record found, the IDs are reset and the method returns before
                        // the user account is saved.
                        if (tbl.Rows.Count == 0)
                        {
                            ResetIDs();
                            return TzCommandError.UserClientNotFound;
                        }
                        // Fetch user client record
                        userClient = tbl.Rows[0];
                        // Refreshing the cache lets the later FindUserClients and UserClients
                        // reads, such as the recent-client list, see the new last-used time.
                        this.sqlHelper.UserClientCache.Refresh(userClient);
                        // Get fiscal year & VAT period from user client record
                        FiscalYearID = userClient[TzUserClientFilter.CurrFiscalYearFID].IntValue;
                        VatPeriodID = userClient[TzUserClientFilter.CurrVatPeriodFID].IntValue;
                        RepLanguageID = userClient[TzUserClientFilter.CurrRepLanguageFID].IntValue;

                        // The current client and the time of choosing it are added to the columns
                        // saved below.
                        user.currClientGUID = this.ClientGUID;
                        user.useClientTime = DateTime.Now.SqlDateTime();
                        user_flt |= TzUserAccountFrnFilter.CurrClientGUID | TzUserAccountFrnFilter.UseClientTime;
                    }
                }
                // Save new user account informations
                if (user_flt.Count > 0)
                {
                    // Only the columns flagged in user_flt are written.
                    err = this.sqlHelper.UserService.SaveUser(user, user_flt);
                    if (err != TzCommandError.Success)
                    {
                        return err;
                    }
                }
            }

            // This runs whether or not a login is set.
            InitClientData();
            
            // Set previous fiscal years.
            err = SetPreviousFiscalYear();
            if (err != TzCommandError.Success)
            {
                return err;
            }

            // Apply restrictions, if the user has no admin rights and has started a client with licencerestriction
            if (this.ClientID != TzConstants.NO_ID && !String.IsNullOrEmpty(Login))
            {
                // The license restriction check runs only with both a selected client and a login;
                // a failure aborts the DataSet filling.
                err = LicenseRestrictionService.CheckCustomClientRestriction(
                    this,
                    ObbenixInstanceHelper.GetCommonAppDirectories(),
                    Login,
                    this.ClientID,
                    sqlHelper.UserClientCache.UserClients,
                    sqlHelper.UserAccounts.Select(u => u.Row).ToList(),
                    sqlHelper.ClientCache.Clients);
                if (err != TzCommandError.Success)
                {
                    return err;
                }
            }

            // Without a DataSet only the session state changes, and the method returns the last
            // err.
            if (ds != null)
            {
                string configString = string.Empty;
                string userConfigString = string.Empty;
                string userClientConfigString = string.Empty;

                // Fetch user account data
                if (user != null)
                {
                    // Reads the user again for export and falls back to the in-memory account if
                    // that lookup finds nothing.
                    MasterDB.UserAccount freshUser = sqlHelper.FindUser(this.Login, this.sqlHelper.DBID, user);
                    if (freshUser == null)
                        freshUser = user;
                    // Following the Empty-plus-columns pattern used for UpdFlt, this exports just
                    // the listed user columns as one table.
                    ds.Tables.Add(freshUser.Row.ExportToDataTable(new TzFilter(typeof(TzUserAccountFilter)).Empty |
                                            TzUserAccountFilter.ParentCode |
                                            TzUserAccountFilter.SocialQuestionPassword |
                                            TzUserAccountFilter.SocialQuestionAnswer |
                                            TzUserAccountFilter.SocialQuestion |
                                            TzUserAccountFilter.PasswordHint |
                                            TzUserAccountFilter.ParentGUID |
                                            TzUserAccountFilter.DBID |
                                            TzUserAccountFilter.ParentDBID |
                                            TzUserAccountFilter.Login |
                                            TzUserAccountFilter.Password |
                                            TzUserAccountFilter.CurrClientGUID |
                                            TzUserAccountFilter.ID |
                                            TzUserAccountFilter.AUMandant |
                                            TzUserAccountFilter.AUClients |
                                            TzUserAccountFilter.AUScan |
                                            TzUserAccountFilter.AUContacts |
                                            TzUserAccountFilter.IsCustomerDBMode |
                                            TzUserAccountFilter.IsMasterDBMode |
                                            TzUserAccountFilter.SearchFilters |
                                            TzUserAccountFilter.SearchResultUsers |
                                            TzUserAccountFilter.SearchResultClients |
                                            TzUserAccountFilter.SearchResultContacts |
                                            TzUserAccountFilter.SearchParams |
                                            TzUserAccountFrnFilter.UserGroupName));
                }
                // Fetch user client data
                if (this.m_noUserClients || this.m_hideUserClients)
                {
                    // Fetch empty Tables
                    new TzDataTable(TzTable.acX_CON).ExportToDataSet(ds);
                    // Tables with a schema but no rows are added so callers still find them when
                    // no clients are shown.
                    new TzDataTable(TzTable.clX_ADR).ExportToDataSet(ds);
                    new TzDataTable(TzTable.dbX_FS).ExportToDataSet(ds);
                    // The user-client table carries only the client ID and client code columns
                    // here.
                    DataTable dt = new TzDataTable(TzTable.clX_USR).Export(TzFilter.EmptyFilter |
                                                                          TzUserClientFilter.ClientFID |
                                                                          TzUserClientFrnFilter.ClientCode);
                    ds.Tables.Add(dt);
                }
                else
                {
                    // Fetch filtered client tables
                    var userClients = this.sqlHelper.UserClientCache.FindUserClients(this.Login, Guid.Empty);
                    TzDataTable dt_clients = new TzDataTable(TzTable.clX_ADR);
                    List<Guid> clientGUIDs = new List<Guid>();
                    TzDataRow lastClient = null;
                    DateTime lastUsed = DateTime.MinValue;

                    foreach (TzDataRow usrClient in userClients)
                    {
                        // Rows without a client GUID, and rows whose client is not in the client
                        // cache, are left out of the client table.
                        if (usrClient[TzUserClientFrnFilter.ClientGUID].GuidValue == Guid.Empty)
                            continue;
                        TzDataRow client = this.sqlHelper.ClientCache[usrClient[TzUserClientFrnFilter.ClientGUID].GuidValue];
                        if (client == null)
                            continue;
                        // A new row built from the cached client receives the per-user values
                        // below.
                        TzDataRow clientRow = new TzDataRow(client, false);
                        // Tracks the row with the latest last-used time; on equal times the
                        // earlier row in the loop keeps the flag.
                        if (lastClient == null || lastUsed < usrClient[TzUserClientFilter.LastUsedDateTime].DateTimeValue)
                        {
                            lastUsed = usrClient[TzUserClientFilter.LastUsedDateTime].DateTimeValue;
                            lastClient = clientRow;
                        }
                        // Every row starts with LastClient false, and only the tracked row is set
                        // to true after the loop.
                        clientRow[TzClientFrnFilter.LastClient].Value = false;

                        if (clientRow != null)
                        {
                            clientRow[TzClientFrnFilter.CurrVatApproach].Value = usrClient[TzUserClientFilter.CurrVatApproach].Value;
                            clientRow[TzClientFrnFilter.CurrVatDirection].Value = usrClient[TzUserClientFilter.CurrVatDirection].Value;
                            clientRow[TzClientFrnFilter.CurrEstVatRate].Value = usrClient[TzUserClientFilter.CurrEstVatRate].Value;
                            clientRow[TzClientFrnFilter.LastUsedDateTime].Value = usrClient[TzUserClientFilter.LastUsedDateTime].Value;
                            clientRow[TzClientFrnFilter.AdjVatRate].Value = usrClient[TzUserClientFilter.AdjVatRate].Value;
                            // A client counts as a favorite when its bVatNo value is nonzero or
                            // either its single-entry or its double-entry flag is set.
                            clientRow[TzClientFrnFilter.Favorite].Value
                                = clientRow[TzClientFilter.bVatNo].IntValue != 0
                                  || clientRow[TzClientFrnFilter.SingleEntryFlag].BooleanValue
                                  || clientRow[TzClientFrnFilter.DoubleEntryFlag].BooleanValue;
                            clientGUIDs.Add(clientRow[TzClientFilter.GUID].GuidValue);
                            dt_clients.Rows.Add(clientRow);
                        }
                    }
                    if (lastClient != null)
                    {
                        lastClient[TzClientFrnFilter.LastClient].Value = true;
                    }
                    // DefaultView.ToTable produces a copy of the table sorted by name and then
                    // code.
                    DataTable table = dt_clients.Export();
                    table.DefaultView.Sort = "name, code";
                    table = table.DefaultView.ToTable();
                    ds.Tables.Add(table);
                    // Takes this login's newest user-client rows, up to MaxRecentClients, matching
                    // the login with EqualNoCase. Unlike the client table, rows whose client is
                    // missing from the cache are not filtered out here.
                    List<TzDataRow> recentClients = this.sqlHelper.UserClientCache.UserClients
                                        .Where(x => x[TzUserClientFrnFilter.UserLogin].StringTrimValue.EqualNoCase(Login, false))
                                        .OrderByDescending(x => x[TzUserClientFilter.LastUsedDateTime].DateTimeValue)
                                        .Take(this.Server.Settings.MaxRecentClients)
                                        .ToList();
                    TzDataTable dt_UserClients = new TzDataTable(TzTable.clX_USR);
                    recentClients.ForEach(x => dt_UserClients.Rows.Add(x));
                    var usrClienttable = dt_UserClients.Export(TzFilter.EmptyFilter |
                                                               TzUserClientFrnFilter.ClientCode |
                                                               TzUserClientFrnFilter.ClientGUID);
                    // The table name tells callers this is the recent-client list rather than a
                    // plain user-client table.
                    usrClienttable.TableName = "RecentClient";
                    ds.Tables.Add(usrClienttable);

                    // Fetch fiscal year table
                    List<TzDataRow> items = sqlHelper.ClientCache.FiscalYears.Where(item => clientGUIDs.Contains(item[TzFiscalYearFrnFilter.ClientGUID].GuidValue)).ToList();
                    // With no matching rows, an empty table with the fiscal-year schema is added
                    // so callers still find it.
                    DataTable fyTable = items.Count > 0 ? TzDataTable.FromList(items).Export() : new TzFiscalYearDataRow().CreateTableSchema();
                    ds.Tables.Add(fyTable);

                    // Fetch vat period table
                    List<TzDataRow> vpitems = sqlHelper.ClientCache.VATPeriods.Where(item => clientGUIDs.Contains(item[TzVATPeriodFrnFilter.ClientGUID].GuidValue)).ToList();
                    // VAT periods follow the same rule: matching rows, or an empty table with the
                    // VAT-period schema.
                    DataTable vpTable = vpitems.Count > 0 ? TzDataTable.FromList(vpitems).Export() : new TzVATPeriodDataRow().CreateTableSchema();
                    ds.Tables.Add(vpTable);

                    // Fetch defaults, templates & report languages if selected a client
                    if (this.ClientID != TzConstants.NO_ID)
                    {
                        // Fetch FA specifica
                        err = OnAT.GetFiscalYearDefaults(this, ds);
                        if (err != TzCommandError.Success)
                        {
                            return err;
                        }
                        // Fetch client specific templates
                        TzDataTable tplSettings = null;
                        // GetTemplateSettings fills tplSettings through the ref argument; it is
                        // exported only after success.
                        err = GetTemplateSettings(TzTemplateSettingsType.None, ref tplSettings);
                        if (err != TzCommandError.Success)
                        {
                            return err;
                        }
                        tplSettings.ExportToDataSet(ds);
                        // Fetch templates for selected report outputs incl. PDF, WMF, DATA, ...
                        err = GetTemplates(ds);
                        if (err != TzCommandError.Success)
                        {
                            return err;
                        }
                        // Fetch report languages
                        err = TzReportsManager.GetReportLanguages(this, ds);
                        if (err != TzCommandError.Success)
                        {
                            return err;
                        }
                        // Fetch number ranges
                        DBM.Table = TzTable.numRanges;
                        DBM.SelFlt = DBM.SelFlt.All;
                        DBM.FrnFlt = DBM.FrnFlt.Empty | TzNumRangeFrnFilter.FiscalYearDescr;
                        DBM.Criteria.Add(TzNumRangeFilter.FiscalYearFID, TzSQLOperator.EqualTo, this.FiscalYearID);
                        DBM.Order.Add(TzNumRangeFilter.NumRange);
                        DataTable tbl;
                        err = DBM.dbSelect(out tbl);
                        if (err != TzCommandError.Success)
                        {
                            return err;
                        }
                        ds.Tables.Add(tbl);
                        // Fetch client configuration string
                        err = ConfigHelper.GetConfig(this, out configString, string.Empty, TzConstants.NO_ID);
                        if (err != TzCommandError.Success)
                        {
                            return err;
                        }
                    }
                }
                // Fetch SaR control table
                ds.Tables.Add(GetSarTable());

                // Fetch the license string
                DataTable userLicenseTable = ds.Tables.Add("UserLicense");
                userLicenseTable.Columns.Add("licenseString", typeof(string));
                userLicenseTable.Rows.Add(userLicenseTable.NewRow());
                userLicenseTable.Rows[0]["licenseString"] = TzLicenseManager.GetLicenseString(this.Login);
                TzLicenseManager.AddErrorTable(ds_out, this.Login);

                // Fetch user configuration string
                if (user != null)
                {
                    // UnZip turns the stored bytes of each config into the strings placed in the
                    // Current table.
                    userConfigString = TzUtils.UnZip(user.config, true);
                }
                // Fetch user client string
                if (userClient != null)
                {
                    userClientConfigString = TzUtils.UnZip(userClient[TzUserClientFilter.ConfigString].BytesValue, true);
                }
                // Final: Add actual state to DataSet for later re-use in other software components
                DataTable current = new DataTable("Current");   // Alle in einem DataSet Tabellenelement merken
                current.Columns.Add("currUserFID", typeof(int));
                current.Columns.Add("currClientGUID", typeof(Guid));
                current.Columns.Add("currClientFID", typeof(int));
                current.Columns.Add("currFiscalYearFID", typeof(int));
                current.Columns.Add("currVatPeriodFID", typeof(int));
                current.Columns.Add("currRepLanguageFID", typeof(int));
                current.Columns.Add("clientConfigString", typeof(string));
                current.Columns.Add("userConfigString", typeof(string));
                current.Columns.Add("userClientConfigString", typeof(string));
                DataRow row2 = current.NewRow();
                row2["currUserFID"] = this.UserID;
                row2["currClientGUID"] = this.ClientGUID;
                row2["currClientFID"] = this.ClientID;
                row2["currFiscalYearFID"] = this.FiscalYearID;
                row2["currVatPeriodFID"] = this.VatPeriodID;
                row2["currRepLanguageFID"] = this.RepLanguageID;
                row2["clientConfigString"] = configString;
                row2["userConfigString"] = userConfigString;
                row2["userClientConfigString"] = userClientConfigString;
                current.Rows.Add(row2);
                ds.Tables.Add(current);
            }
            // Returns the class-level err, which holds the result of the last call that set it,
            // SetPreviousFiscalYear or later.
            return err;
        }
        // Set default client or remove user
        public TzCommandError SetDefaultClient(ref Guid defClientGUID, string userLogin = null)
        {
            TzCommandError err = TzCommandError.Success;
            // With no login given, the session's own login is used.
            if (String.IsNullOrEmpty(userLogin))
            {
                userLogin = this.Login;
            }
            MasterDB.UserAccount user = this.sqlHelper.UserService.GetUser(userLogin, false, true);
            if (user == null)
            {
                return TzCommandError.UserNotFound;
            }

            // Sorted newest first, so userClients[0] is the fallback default client.
            List<TzDataRow> userClients = this.sqlHelper.UserClientCache.FindUserClients(userLogin, Guid.Empty)
                                            .OrderByDescending(x => x[TzUserClientFilter.LastUsedDateTime].DateTimeValue).ToList();
            // With no user clients left, every database account for the login is deleted first,
            // stopping at the first failure. The user is then deleted and the account returned by
            // DeleteUser has its current client cleared.
            if (userClients.Count == 0)
            {
                List<MasterDB.UserAccount> userAccounts = this.sqlHelper.GetDBUsersByLogin(userLogin, true);
                foreach (MasterDB.UserAccount p in userAccounts)
                {
                    err = DeleteUserAccount(p, false);
                    if (err != TzCommandError.Success)
                    {
                        return err;
                    }
                }
                user = this.sqlHelper.DeleteUser(userLogin, null, userAccounts, false);
                user.currClientGUID = Guid.Empty;
            }
            else
            {
                // A requested client the user has no record for is cleared. It is then replaced
                // below by the most recent one, and the caller receives the chosen GUID through
                // the ref parameter.
                if (this.sqlHelper.UserClientCache.FindUserClient(userLogin, defClientGUID) == null)
                {
                    defClientGUID = Guid.Empty;
                }
                // When a database ID is set, the account in that database is deleted if it has no
                // user clients there.
                if (!string.IsNullOrEmpty(this.sqlHelper.DBID))
                {
                    MasterDB.UserAccount dbUserAccount = this.sqlHelper.FindUser(userLogin, this.sqlHelper.DBID);
                    List<TzDataRow> dbUserClients = this.sqlHelper.UserClientCache.FindUserClients(userLogin, Guid.Empty, this.sqlHelper.DBID).ToList();
                    if (dbUserAccount != null && dbUserClients.Count == 0)
                    {
                        err = DeleteUserAccount(dbUserAccount, true);
                        if (err != TzCommandError.Success)
                        {
                            return err;
                        }
                    }
                }
                if (defClientGUID == Guid.Empty)
                {
                    defClientGUID = userClients[0][TzUserClientFrnFilter.ClientGUID].GuidValue;
                }
                // The current client is changed only when the session's UserName equals the
                // account's name.
                if (this.UserName == user.name)
                {
                    user.currClientGUID = defClientGUID;
                }
            }
            // The cache update runs in both branches, after deletion or after choosing a default.
            this.sqlHelper.UserService.ProcessCacheData(user, false, true, false);
            return err;
        }

        // Set previous fiscal years.
        internal TzCommandError SetPreviousFiscalYear()
        {
            int fId = 0;
            int ix = 0;
            // The three IDs are reset first, so an empty client GUID, or a FiscalYearID that is
            // not in the list, leaves them as NO_ID.
            PreviousFiscalYearID = TzConstants.NO_ID;
            PrePreviousFiscalYearID = TzConstants.NO_ID;
            NextFiscalYearID = TzConstants.NO_ID;
            if (ClientGUID == Guid.Empty) {
                return TzCommandError.Success;
            }
            // Neighbours are taken by position in the list as the cache returns it.
            List<TzDataRow> fiscalYears = sqlHelper.ClientCache.GetData(ClientGUID).FiscalYears;
            fId = fiscalYears.Count;
            if (fId == 0) {
                return TzCommandError.FiscalYearNotFound;
            }
            // Example with IDs [10, 11, 12]. FiscalYearID 12 gives previous 11, pre-previous 10
            // and next NO_ID. FiscalYearID 11 gives previous 10, pre-previous 10 and next 12.
            // FiscalYearID 10 gives previous and pre-previous 10 and next 11.
            for (ix = 0; ix < fId; ix++) {
                if (fiscalYears[ix].ID == FiscalYearID) {
                    if (ix > 0) {
                        PreviousFiscalYearID = fiscalYears[ix - 1].ID;
                        if (ix > 1) {
                            PrePreviousFiscalYearID = fiscalYears[ix - 2].ID;
                        }
                        else {
                            PrePreviousFiscalYearID = PreviousFiscalYearID;
                        }
                    }
                    else {
                        PreviousFiscalYearID = FiscalYearID;
                        PrePreviousFiscalYearID = FiscalYearID;
                    }
                    if (ix + 1 < fId) {
                        NextFiscalYearID = fiscalYears[ix + 1].ID;
                    }
                    break;
                }
            }
            return TzCommandError.Success;
        }

        /// <summary>
        /// Reads all user groups through GetSAR(0) and resets the rights of the groups named
        /// Administrator, Power User and Guest. Every group is written back through SetSAR,
        /// including groups with other names whose rights stay as read, and the method stops at the
        /// first failing write.
        /// </summary>
        internal TzCommandError SetDefaultSAR()
        {
            List<SaR> SaRList;
            err = GetSAR(0, out SaRList);
            if (err != TzCommandError.Success){
                return err;
            }
            foreach(SaR SaR in SaRList) {
                if (SaR.UserGroupName == "Administrator"){
                    SaR.SetAdminRights();
                }
                else if (SaR.UserGroupName == "Power User") {
                    SaR.SetPowerUserRights();
                } 
                else if (SaR.UserGroupName == "Guest") {
                    SaR.SetGuestRights();
                }
                err = SetSAR(SaR);
                if (err != TzCommandError.Success)
                {
                    return err;
                }
            }
            return err;
        }

        /// <summary>
        /// A userGroupID above zero selects that one group; zero or less returns all groups ordered
        /// by ID.
        /// </summary>
        internal TzCommandError GetSAR(int userGroupID, out List<SaR> sarList)
        {
            TzCommandError err = TzCommandError.Success;

            TzDBManager DBM = new TzDBManager(this);

            sarList = new List<SaR>();
            DataTable tbl = null;
            DBM.Table = TzTable.US_GRP;
            DBM.SelFlt = DBM.SelFlt.Empty |
                         TzUserGroupFilter.ID |
                         TzUserGroupFilter.SARights |
                         TzUserGroupFilter.Name;
            if (userGroupID > 0)
            {
                DBM.Criteria.Add(TzUserGroupFilter.ID, TzSQLOperator.EqualTo, userGroupID);
            }
            else
            {
                DBM.Order.Add(TzUserGroupFilter.ID);
            }
            err = DBM.dbSelect(out tbl);
            if (err != TzCommandError.Success)
            {
                return err;
            }
            foreach (DataRow row in tbl.Rows)
            {
                SaR sar = new SaR();
                // The columns are read by name: userGroupID, name and sar, matching the three
                // selected fields.
                sar.UserGroupID = (int)row["userGroupID"];
                sar.UserGroupName = (string)row["name"];
                sarList.Add(sar);
                // The rights text is parsed by StringToSar into the SaR object that was added to
                // the list on the line above.
                string sarString = row["sar"].ToString();
                sar.StringToSar(sarString);
            }
            return err;
        }
    }


}
