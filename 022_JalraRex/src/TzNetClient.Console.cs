/*
 * Handles per-session settings for a connected client: saving a user group's rights string,
 * switching the current fiscal year and VAT period, listing report templates, starting a session
 * from a client and fiscal-year name, and reading, listing or importing license data. Each method
 * returns a TzCommandError. Results are appended to the outgoing dataset through AddOutTable,
 * except GetTemplates, which fills a dataset passed to it. FiscalYearID, VatPeriodID and the
 * neighbouring year IDs live on the instance and are read by later calls. InitNetClient resolves
 * the client through GetClientID, SetClient and InitClientData, and then calls
 * SetGlobalFiscalYear. GetCompanyLincenses builds its table with GetCompanyLincses and adds the
 * LicenseInfo table through GetLicenseInfo when it is missing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Obbenix.Fa.BuildingBlocks.Application;
using Obbenix.Fa.Legacy.Types.Shared.Services;
using Obbenix.Fa.Reporting.Contracts.Services;
using Obbenix.Fa.Reporting.Migration.Core;
using Obbenix.Fa.Shared.NLog;
using Obbenix.Fa.Vats.Migrations;
using OBBENIX_WCF.WsQuery;
using JalraRex.MasterDB;
using JalraRex.MasterDB.LicenseServer;
using IxtaVik;

namespace JalraRex
{
    public partial class TzNetClient
    {
        #region UserMethods

        /// <summary>
        /// Writes the group's rights string in two places: through UserGroupService for each
        /// matching group, and then with a direct UPDATE on the UserGroup table keyed by ID. A
        /// group ID of zero or less returns MisValue before anything is written. Only the result of
        /// the UPDATE is returned, because SaveUserGroup results are not checked.
        /// </summary>
        internal TzCommandError SetSAR(SaR sar)
        {
            int userGroupID = sar.UserGroupID;
            TzCommandError err = TzCommandError.Ok;
            TzDBManager DBM = new TzDBManager(this);
            DataTable outDT = null;

            if (userGroupID <= 0)
                return TzCommandError.MisValue;

            // The filter passed to SaveUserGroup names only the SAR field.
            TzFilter SavedFltUG = TzFilter.EmptyFilter | TzUserGroupFilter.SAR;


            // If no cached group has this ID, the loop does nothing and the direct UPDATE below
            // still runs.
            foreach (var ug in sqlHelper.UserGroupService.GetUserGroups()
                .Where(x => x.userGroupID == sar.UserGroupID))
            {
                ug.sar = sar.SarToString();
                sqlHelper.UserGroupService.SaveUserGroup(ug, SavedFltUG);
            }

            DBM.Table = TzTable.UserGroup;
            DBM.DataRow[TzUserGroupFilter.SAR].Value = sar.SarToString();
            // The update filter holds only the SAR column, so the UPDATE changes just that column
            // on the row that matches the ID criterion.
            DBM.UpdFlt = DBM.UpdFlt.Empty | TzUserGroupFilter.SAR;

            DBM.Criteria.Add(TzUserGroupFilter.ID, TzSQLOperator.Equal, sar.UserGroupID);

            err = DBM.dbUpdate(out outDT);
            return err;
        }

        /// <summary>
        /// Resolves the client's fiscal year by ID, or by start date when fiscalYearID_New is -1.
        /// It then sets FiscalYearID and calls SetPreviousFiscalYear, and picks the VAT period that
        /// covers today, clamped into the year. Sessions that are not internal also save the choice
        /// to User_Client and output the year, VAT period and number-range tables. Any non-Ok
        /// result restores the five saved IDs in the finally block.
        /// </summary>
        internal TzCommandError SetGlobalFiscalYear(int fiscalYearID_New, DateTime fyDateFrom = default)
        {
            // Snapshot of the session's year and period IDs, restored in finally when err ends up
            // other than Ok.
            int oldFiscalYearID = this.FiscalYearID,
                oldVatPeriodID = this.VatPeriodID,
                oldprevFiscalYearID = this.PreviousFiscalYearID,
                oldPrePrevFiscalYearID = this.PrePreviousFiscalYearID,
                oldNextFiscalYearID = this.NextFiscalYearID;

            TzCommandError err = TzCommandError.Ok;

            try
            {
                TzDBManager DBM = new TzDBManager(this, TzTable.FiscalYear);
                DBM.SelFlt = DBM.SelFlt.All;
                DBM.FrnFlt = DBM.FrnFlt.Empty | TzFiscalYearFrnFilter.ClientGUID;
                DBM.Criteria.Add(TzFiscalYearFilter.ClientID, TzSQLOperator.Equal, this.ClientID);

                // -1 selects the year by its start date. InitNetClient always passes a real ID,
                // together with DateTime.MinValue.
                if (fiscalYearID_New == -1)
                {
                    DBM.Criteria.Add(TzFiscalYearFilter.FiscalYearDateFrom, TzSQLOperator.Equal, fyDateFrom);
                }
                else
                {
                    DBM.Criteria.Add(TzFiscalYearFilter.ID, TzSQLOperator.Equal, fiscalYearID_New);
                }


                // Sorting by start date makes Rows[0] the earliest year when several rows match.
                DBM.Order.Add(TzFiscalYearFilter.FiscalYearDateFrom);

                TzDataTable fyDT = null;

                err = DBM.dbSelect(out fyDT);

                if (err != TzCommandError.Ok)
                    return err;

                if (fyDT.Rows.Count == 0)
                    return TzCommandError.NoFiscalYear;

                this.CurrentView = null;

                // The parameter is overwritten with the resolved ID, so a lookup by date still
                // gives the number-range query and the User_Client update a real ID.
                this.FiscalYearID = fyDT.Rows[0].ID;
                fiscalYearID_New = this.FiscalYearID;

                // Runs only after FiscalYearID holds the new value. An error here returns, and the
                // finally block rolls all five IDs back.
                err = SetPreviousFiscalYear();

                if (err != TzCommandError.Ok)
                    return err;

                // Starts from the current period, which is kept if no cached VAT period covers the
                // selected date.
                int vatPeriodID = this.VatPeriodID;

                #region work with vat perios

                var fyDataRow = sqlHelper.ClientCache.FiscalYears
                    .Where(fy => fy[TzFiscalYearFrnFilter.ClientGUID].GuidValue == this.ClientGUID &&
                                 fy.ID == this.FiscalYearID).FirstOrDefault();

                DateTime now = DateTime.Now.Date;
                DateTime selectedDate = now;
                DateTime fiscalYearDateFrom = fyDataRow[TzFiscalYearFilter.FiscalYearDateFrom].DateValue;
                DateTime fiscalYearDateTo = fyDataRow[TzFiscalYearFilter.FiscalYearDateTo].DateValue;

                // Today's date is clamped into the year's range. If today is after the year's end,
                // the end date is used, so choosing a past year lands on its last VAT period; a
                // future year lands on its first.
                if (now < fiscalYearDateFrom)
                {
                    selectedDate = fiscalYearDateFrom;
                }
                else if (now > fiscalYearDateTo)
                {
                    selectedDate = fiscalYearDateTo;
                }

                // Takes the client's cached VAT periods in order of start date and picks the first
                // one whose inclusive range contains selectedDate.
                var vatPeriodDataRow = sqlHelper.ClientCache.VATPeriods
                    .Where(vp => vp[TzVATPeriodFrnFilter.ClientID].GuidValue == this.ClientGUID)
                    .OrderBy(vp => vp[TzVATPeriodFilter.DateFrom].DateValue)
                    .Where(vp =>
                        selectedDate >= vp[TzVATPeriodFilter.DateFrom].DateValue &&
                        selectedDate <= vp[TzVATPeriodFrnFilter.DateTo].DateValue)
                    .FirstOrDefault();

                if (vatPeriodDataRow != null)
                    vatPeriodID = vatPeriodDataRow.ID;

                #endregion

                // Internal sessions skip all of this block, so they neither persist the selection
                // nor change VatPeriodID.
                if (!this.IsInternal)
                {
                    #region Get VATPeriod and set last selectd in UserClient table

                    DBM.Table = TzTable.VATPeriod;
                    DBM.SelFlt = DBM.SelFlt.All;
                    DBM.Criteria.Add(TzVATPeriodFilter.ID, TzSQLOperator.Equal, vatPeriodID);

                    DataTable vpDT = null;

                    err = DBM.dbSelect(out vpDT);

                    if (err != TzCommandError.Ok)
                        return err;

                    #endregion

                    #region Get Num ranges

                    // Number ranges of the newly selected year, sorted by caption, with the
                    // company name joined in as a foreign column.
                    DBM.Table = TzTable.NumRange;
                    DBM.SelFlt = DBM.SelFlt.All;
                    DBM.FrnFlt = DBM.FrnFlt.Empty | TzNumRangeFrnFilter.CompanyName;

                    DBM.Criteria.Add(TzNumRangeFilter.FiscalYearID, TzSQLOperator.Equal, fiscalYearID_New);

                    DBM.Order.Add(TzNumRangeFilter.Caption);

                    DataTable outDT3 = null;

                    err = DBM.dbSelect(out outDT3);

                    if (err != TzCommandError.Ok)
                        return err;

                    #endregion

                    #region Set user client


                    TzDataTable outDT4 = null;

                    DBM.Table = TzTable.User_Client;
                    DBM.AutoSetDBID = true;
                    DBM.SelFlt = DBM.SelFlt.All;
                    DBM.FrnFlt = DBM.FrnFlt.All;
                    // Only the last selected year, last selected period and timestamp columns are
                    // written, on the row for this user and client.
                    DBM.UpdFlt = DBM.UpdFlt.Empty | TzUserClientFilter.LastSelectedFY |
                                 TzUserClientFilter.LastSelectedVP | TzUserClientFilter.LastSelectedTime;
                    DBM.DataRow[TzUserClientFilter.LastSelectedTime].Value = TzIxtaVikHelper.SqlDateTime(DateTime.Now);
                    DBM.DataRow[TzUserClientFilter.LastSelectedFY].Value = fiscalYearID_New;
                    DBM.DataRow[TzUserClientFilter.LastSelectedVP].Value = vatPeriodID;

                    DBM.Criteria.Add(TzUserClientFilter.UserId, TzSQLOperator.Equal, this.UserID);
                    DBM.Criteria.Add(TzUserClientFilter.ClientID, TzSQLOperator.Equal, this.ClientID);

                    err = DBM.dbUpdate(out outDT4);

                    if (err != TzCommandError.Ok)
                        return err;

                    // The row returned by the update refreshes the user-client cache, so the
                    // cached last selection matches the database.
                    var dataRow = outDT4.Rows[0];

                    sqlHelper.UserClientCache.Refresh(dataRow);

                    #endregion


                    // VatPeriodID is set before GetFiscalYearDefaults, which receives this session
                    // and writes into ds_out.
                    this.VatPeriodID = vatPeriodID;

                    err = OnAT.GetFiscalYearDefaults(this, ds_out);

                    if (err != TzCommandError.Ok)
                        return err;

                    // These tables are added only after every earlier step has succeeded, so a
                    // failed switch leaves none of them in the output.
                    AddOutTable(fyDT);
                    AddOutTable(vpDT);
                    AddOutTable(outDT3);
                }

                // Sessions with a user drop the temp table named for this session and clear
                // CurrentView again.
                if (this.UserID != -1)
                {
                    err = sqlHelper.DBM.dbCheckAndDeleteTable(TzDBDataViewManager.GetTempTableName(this));

                    if (err != TzCommandError.Ok)
                        return err;

                    this.CurrentView = null;
                }
            }
            finally
            {
                // Restores the session IDs on any non-Ok result, including the early returns
                // above.
                if (err != TzCommandError.Ok)
                {
                    this.FiscalYearID = oldFiscalYearID;
                    this.VatPeriodID = oldVatPeriodID;
                    this.PreviousFiscalYearID = oldprevFiscalYearID;
                    this.PrePreviousFiscalYearID = oldPrePrevFiscalYearID;
                    this.NextFiscalYearID = oldNextFiscalYearID;
                }
            }

            return err;
        }

        /// <summary>
        /// Resolves a VAT period by ID, or by start date when vatPeriodID_New is -1, limited to
        /// this client, and saves it as the user's last selected period. It then outputs the period
        /// row, a one-row Current table and the VAT table. Unlike SetGlobalFiscalYear it keeps no
        /// snapshot, so VatPeriodID keeps its new value even if GetVATTable fails afterwards.
        /// </summary>
        internal TzCommandError SetGlobalVatPeriod(int vatPeriodID_New, DateTime vatPeriodDateFrom)
        {
            TzDBManager DBM = new TzDBManager(this, false);
            DataTable outDT = null;

            TzCommandError err = TzCommandError.Ok;

            DBM.Table = TzTable.VATPeriod;
            DBM.SelFlt = DBM.SelFlt.All;

            if (vatPeriodID_New == -1)
            {
                DBM.Criteria.Add(TzVATPeriodFilter.DateFrom, TzSQLOperator.Equal, vatPeriodDateFrom);
            }
            else
            {
                DBM.Criteria.Add(TzVATPeriodFilter.ID, TzSQLOperator.Equal, vatPeriodID_New);
            }

            DBM.Criteria.Add(TzVATPeriodFilter.ClientID, TzSQLOperator.Equal, this.ClientID);

            err = DBM.dbSelect(out outDT);

            if (err != TzCommandError.Ok)
                return err;

            if (outDT.Rows.Count == 0)
                return TzCommandError.NoVatPeriod;

            TzDataRow dataRow = new TzDataRow(outDT.Rows[0]);

            // A second check on the returned row: a period belonging to another client gives
            // InvalidVatPeriod.
            if (dataRow[TzVATPeriodFilter.ClientID].IntValue != this.ClientID)
            {
                return TzCommandError.InvalidVatPeriod;
            }

            // The resolved ID replaces the parameter, so a lookup by date goes on with the real
            // ID.
            vatPeriodID_New = dataRow.ID;

            #region Set user client

            DBM.Table = TzTable.User_Client;
            DBM.AutoSetDBID = true;
            DBM.SelFlt = DBM.SelFlt.All;
            DBM.FrnFlt = DBM.FrnFlt.All;
            // Only the last selected period and the timestamp are updated; the last selected
            // fiscal year is left as it is.
            DBM.UpdFlt = DBM.UpdFlt.Empty | TzUserClientFilter.LastSelectedVP | TzUserClientFilter.LastSelectedTime;
            DBM.DataRow[TzUserClientFilter.LastSelectedTime].Value = TzIxtaVikHelper.SqlDateTime(DateTime.Now);
            DBM.DataRow[TzUserClientFilter.LastSelectedVP].Value = vatPeriodID_New;

            DBM.Criteria.Add(TzUserClientFilter.UserId, TzSQLOperator.Equal, this.UserID);
            DBM.Criteria.Add(TzUserClientFilter.ClientID, TzSQLOperator.Equal, this.ClientID);

            TzDataTable outDT2;
            err = DBM.dbUpdate(out outDT2);

            if (err != TzCommandError.Ok)
                return err;

            var userClientDataRow = outDT2.Rows[0];

            sqlHelper.UserClientCache.Refresh(userClientDataRow);

            #endregion

            #region


            // Get Current
            DataTable dtCurrent = new DataTable("Current");
            // Current carries one row that pairs the unchanged fiscal year ID with the new VAT
            // period ID.
            dtCurrent.Columns.Add("currFiscalYearFID", typeof(int));
            dtCurrent.Columns.Add("currVatPeriodFID", typeof(int));

            DataRow currentRow = dtCurrent.NewRow();
            currentRow["currFiscalYearFID"] = this.FiscalYearID;
            currentRow["currVatPeriodFID"] = vatPeriodID_New;

            dtCurrent.Rows.Add(currentRow);

            this.VatPeriodID = vatPeriodID_New;

            // Both tables are added before GetVATTable, so they stay in the output even when that
            // call returns an error.
            AddOutTable(outDT);
            AddOutTable(dtCurrent);
            DataTable vatDT = null;
            err = OnAT.GetVATTable(this, null, ref vatDT, vatPeriodID_New);
            if (err != TzCommandError.Ok)
                return err;
            // A null VAT table is not an error; nothing is added.
            if (vatDT != null)
            {
                AddOutTable(vatDT);
            }

            #endregion

            return TzCommandError.Ok;
        }

        /// <summary>
        /// Without read access to REPORTING this returns Ok and adds nothing. Otherwise it adds the
        /// client's templates, ordered by type, straight to the given dataset.
        /// </summary>
        internal TzCommandError GetTemplates(DataSet ds)
        {
            TzCommandError err = TzCommandError.Ok;

            if (Access(TzAccessArea.REPORTING, TzAccessMethod.Read))
            {
                TzDBManager DBM = new TzDBManager(this) { Table = TzTable.Template };
                DBM.SelFlt = DBM.SelFlt.All;
                DBM.Criteria.Add(TzTemplateFilter.Client, TzSQLOperator.Equal, ClientID);
                DBM.Order.Add(TzTemplateFilter.Type);

                DataTable outDT = null;

                err = DBM.dbSelect(out outDT);

                if (err != TzCommandError.Ok)
                    return err;

                ds.Tables.Add(outDT);
            }

            return err;
        }

        /// <summary>
        /// Checks that the input has a one-row Settings table with string columns clientName and
        /// fiscalYearName. It then resets FiscalYearID to -1 and gives the session admin rights. A
        /// null or blank clientName ends here with Ok and no client set.
        /// </summary>
        internal TzCommandError InitNetClient()
        {
            TzCommandError err;
            err = CheckOnInputValues(TZ_CI.ds_in, "Settings", 1, "clientName",
                typeof(string), -1, "fiscalYearName", typeof(string), -1);

            if (err != TzCommandError.Ok)
            {
                return err;
            }

            this.FiscalYearID = -1;

            TZ_CI.SAR.SetAdminRights();

            if (!TZ_CI.ds_in.Tables["Settings"].Rows[0].IsNull("clientName"))
            {
                string clientName = (string)TZ_CI.ds_in.Tables["Settings"].Rows[0]["clientName"];
                string fiscalYearName =
                    TZ_CI.ds_in.Tables["Settings"].Rows[0]["fiscalYearName"] as string;

                if (!string.IsNullOrWhiteSpace(clientName))
                {
                    // If clientName is not empty

                    Guid clientGuid;
                    // Fails unless exactly one cached client has this name.
                    err = GetClientID(clientName, out clientGuid);

                    if (err != TzCommandError.Ok)
                    {
                        return err;
                    }

                    err = SetClient(clientGuid, null, false, null);

                    if (err != TzCommandError.Ok)
                    {
                        return err;
                    }

                    // Client data is loaded after SetClient and before the fiscal year lookup.
                    InitClientData();

                    TzDBManager DBM = new TzDBManager(this) { Table = TzTable.FiscalYear };
                    DBM.SelFlt = DBM.SelFlt.All;
                    DBM.Criteria.Add(TzFiscalYearFrnFilter.ClientGUID, TzSQLOperator.Equal, clientGuid);
                    // Newest start date first, so Rows[0] is the most recent year, or the most
                    // recent year with the given name when one is supplied.
                    DBM.Order.Add(TzFiscalYearFilter.FiscalYearDateFrom, SortOrder.Desc);

                    if (!string.IsNullOrWhiteSpace(fiscalYearName))
                    {
                        DBM.Criteria.Add(TzFiscalYearFilter.FiscalYearName, TzSQLOperator.Equal, fiscalYearName);
                    }

                    TzDataTable fyDT = null;

                    err = DBM.dbSelect(out fyDT);

                    if (err != TzCommandError.Ok)
                        return err;

                    if (fyDT.Rows.Count == 0)
                        return TzCommandError.NoFiscalYear;

                    // A real ID is passed, so SetGlobalFiscalYear ignores the MinValue date.
                    err = this.SetGlobalFiscalYear(fyDT.Rows[0][TzFiscalYearFilter.ID].IntValue, DateTime.MinValue);

                    if (err != TzCommandError.Ok)
                        return err;
                }
            }

            return err;
        }

        /// <summary>
        /// Matches the trimmed cached client names against clientName without regard to case. Two
        /// or more matches give ClientNameIsNotUnique and none gives ClientNameIsEmpty; in both
        /// cases clientGuid stays Guid.Empty.
        /// </summary>
        internal TzCommandError GetClientID(string clientName, out Guid clientGuid)
        {
            clientGuid = Guid.Empty;

            var list = sqlHelper.ClientCache.Clients.Where(c =>
                    TzIxtaVikHelper.EqualNoCase(c[TzClientFilter.Name].StringTrimValue, clientName, false))
                .ToList();

            if (list.Count > 1)
            {
                return TzCommandError.ClientNameIsNotUnique;
            }
            else if (list.Count == 0)
            {
                return TzCommandError.ClientNameIsEmpty;
            }

            clientGuid = list[0][TzClientFilter.ClientGuid].GuidValue;

            return TzCommandError.Ok;
        }

        /// <summary>
        /// Takes the company name from the input LicenseInfo table, or for UUL sessions that gave
        /// none, from the user's license name. A non-empty name opens a license instance for that
        /// group's file; otherwise the shared instance is used. Fills a one-row LicenseInfo table.
        /// It returns Ok even when the input check fails.
        /// </summary>
        internal TzCommandError GetLicenseInfo()
        {
            string companyName = string.Empty;
            TzCommandError err = CheckOnInputValues(ds_in, "LicenseInfo", 1, "companyName", typeof(string), -1);
            if (err == TzCommandError.Ok)
            {
                companyName = ds_in.Tables["LicenseInfo"].Rows[0]["companyName"].ToString().Trim();
            }

            if (String.IsNullOrEmpty(companyName) && this.IsUUL)
            {
                companyName = sqlHelper.UserService.GetUser(this.Login, false, true).licenseName;
            }

            ILicenseServerInstance lsCurrent = ServiceLocator.LicenseServer.LicenseInstance;
            if (!String.IsNullOrEmpty(companyName))
            {
                String sFileName = TzLicenseManager.GetFileNameByGroup(companyName);
                lsCurrent = ServiceLocator.LicenseServer.CreateLicenseInstance(sFileName);
            }
            lsCurrent.Init();

            DataTable dt3 = new DataTable("LicenseInfo");
            dt3.Columns.Add("connectionString", typeof(String));
            dt3.Columns.Add("licenseXML", typeof(String));
            dt3.Columns.Add("currentinstallationcode", typeof(String));
            dt3.Columns.Add("obbenixUsersCount", typeof(Int32));
            dt3.Columns.Add("webUsersCount", typeof(Int32));
            dt3.Columns.Add("apiUsersCount", typeof(Int32));

            DataRow dr3 = dt3.NewRow();
            // The row is added first and filled afterwards; its values end up in the table all the
            // same.
            dt3.Rows.Add(dr3);
            dr3["connectionString"] = ServiceLocator.LicenseServer.GetConnectionString();
            dr3["licenseXML"] = lsCurrent.LicenseXML;
            dr3["currentinstallationcode"] = lsCurrent.GetCurrentInstallationCode();

            // The three user counts come from a separate instance built with an empty group name,
            // not from lsCurrent, so they do not depend on companyName.
            TzLicenseInstance licInstance = new TzLicenseInstance(String.Empty);
            TzUserAccountLicenseItem list = licInstance.AllLicenseItems[TzLicenseItemType.UserAccounts] as TzUserAccountLicenseItem;
            dr3["obbenixUsersCount"] = ((TzLicenseItemBase)list).RestrictionCount;

            TzWebUserPackage webPackage = licInstance.AllLicenseItems[TzLicenseItemType.WebUserPackage] as TzWebUserPackage;
            dr3["webUsersCount"] = webPackage.TotalWebUserCount;

            TzApiUser apiPackage = licInstance.AllLicenseItems[TzLicenseItemType.ApiUserPackage] as TzApiUser;
            dr3["apiUsersCount"] = ((TzLicenseItemBase)apiPackage).RestrictionCount;

            // A DataSet rejects a second table with the same name, so an existing LicenseInfo
            // table is kept and this one is dropped.
            if (!ds_out.Tables.Contains("LicenseInfo"))
                AddOutTable(dt3);

            // Done is called only on an instance created here; the shared instance is left as it
            // is.
            if (!String.IsNullOrEmpty(companyName))
            {
                lsCurrent.Done();
            }
            return TzCommandError.Ok;
        }

        /// <summary>
        /// Lists the licenses of all groups through an empty group name and outputs them, then adds
        /// LicenseInfo if it is not already there.
        /// </summary>
        internal TzCommandError GetCompanyLincenses()
        {
            DataTable dtLicense = null;
            TzCommandError err = GetCompanyLincses(ref dtLicense, string.Empty);
            if (err != TzCommandError.Ok)
                return err;
            AddOutTable(dtLicense);
            if (!ds_out.Tables.Contains("LicenseInfo"))
            {
                err = GetLicenseInfo();
                if (err != TzCommandError.Ok)
                    return err;
            }

            return TzCommandError.Ok;
        }

        /// <summary>
        /// Builds a CompanyLicense table with one row per license instance returned for groupName,
        /// showing allowed, used and free user counts.
        /// </summary>
        internal TzCommandError GetCompanyLincses(ref DataTable dtLicense, string groupName)
        {
            dtLicense = new DataTable("CompanyLicense");
            dtLicense.Columns.Add("licenseName", typeof(String));
            dtLicense.Columns.Add("companyName", typeof(String));
            dtLicense.Columns.Add("usersCount", typeof(int));
            dtLicense.Columns.Add("usedUsers", typeof(int));
            dtLicense.Columns.Add("freeUsers", typeof(int));
            dtLicense.Columns.Add("licenseCode", typeof(String));
            dtLicense.Columns.Add("date", typeof(DateTime));
            dtLicense.Columns.Add("expirationDate", typeof(DateTime));
            dtLicense.Columns.Add("isActive", typeof(bool));
            // Active accounts that use a group license, collected once and counted per license
            // below.
            List<UserAccount> userAccounts = sqlHelper.UserAccounts.Where(x => x.useGroupLicense && !x.isInactive).ToList();

            List<string> list = new List<string>();
            List<string> inactiveLic = new List<string>();

            foreach (TzLicenseInstance licInstance in TzLicenseManager.GetCompanyLicenses(groupName))
            {
                ITzServerLicenseItem list2 = licInstance.AllLicenseItems[TzLicenseItemType.UserAccounts] as ITzServerLicenseItem;
                // The group name is lowercased and its single quotes are doubled before being
                // compared with account license names, so a name with an apostrophe is compared in
                // its doubled form.
                string licName = licInstance.GroupName.ToLower().Replace("'", "''");
                DataRow dr = dtLicense.NewRow();
                dr["licenseName"] = licInstance.GroupName;
                dr["licenseCode"] = licInstance.LicenseCode;
                dr["companyName"] = licInstance.Company;
                dr["usersCount"] = list2.RestrictionCount;
                dr["usedUsers"] = userAccounts.Count(x => TzIxtaVikHelper.EqualNoCase(licName, x.licenseName)); ;
                // Free users are allowed minus used. For example, 10 allowed and 7 used give 3;
                // more used than allowed gives a negative number.
                dr["freeUsers"] = (int)dr["usersCount"] - (int)dr["usedUsers"];
                dr["date"] = licInstance.LicenseDate;
                dr["expirationDate"] = licInstance.ExpirationDate;
                dtLicense.Rows.Add(dr);

                // The first time a license code appears it goes into list; each later repeat goes
                // into inactiveLic.
                if (!list.Contains(licInstance.LicenseCode))
                    list.Add(licInstance.LicenseCode);
                else
                    inactiveLic.Add(licInstance.LicenseCode);

            }

            foreach (DataRow row in dtLicense.Rows)
            {

                // Every row whose code repeats is marked inactive, the first row included. Codes
                // A, B, A give inactiveLic {A}, so both A rows are inactive and B is active.
                row["isActive"] = !inactiveLic.Contains(row["licenseCode"].ToString());

            }

            return TzCommandError.Ok;
        }

        /// <summary>
        /// Works in two modes. Given companyName and newCompanyName, it renames a group license and
        /// moves the UserAccount rows to the new name. Otherwise it imports licenseXML into the
        /// named group's license, the UUL user's group license, or the shared instance. A group
        /// whose file name is license.lic is refused with NotSupportedOperation in every mode.
        /// </summary>
        internal TzCommandError UpdateLicense()
        {
            TzCommandError err = TzCommandError.Ok;
            TzDBManager DBM = new TzDBManager(this);
            String companyName = String.Empty;

            if (CheckOnInputValues(ds_in, "LicenseInfo", 1, "companyName", typeof(string), -1) == TzCommandError.Ok)
            {
                companyName = ds_in.Tables["LicenseInfo"].Rows[0]["companyName"].ToString().Trim();
                String FileName = TzLicenseManager.GetFileNameByGroup(companyName);
                // This check also applies when only an import follows, so a named import can never
                // target license.lic.
                if (("license.lic".ToLower().Trim() == FileName.ToLower().Trim()))
                {
                    return TzCommandError.NotSupportedOperation;
                }
                else if (CheckOnInputValues(ds_in, "LicenseInfo", 1, "newCompanyName", typeof(string), -1) == TzCommandError.Ok)
                {
                    string newCompanyName = ds_in.Tables["LicenseInfo"].Rows[0]["newCompanyName"].ToString().Trim();
                    String newFileName = TzLicenseManager.GetFileNameByGroup(newCompanyName);
                    if (("license.lic".ToLower().Trim() == newFileName.ToLower().Trim()))
                    {
                        return TzCommandError.NotSupportedOperation;
                    }

                    // The license is renamed before the accounts are updated. A failed database
                    // update returns an error but does not undo the rename.
                    err = TzLicenseManager.RenameCompanyLicense(companyName, newCompanyName);
                    if (err != TzCommandError.Ok)
                        return err;

                    DBM.Table = TzTable.UserAccount;
                    DBM.DataRow[TzUserAccountFilter.LicenName].Value = newCompanyName;
                    DBM.UpdFlt = DBM.UpdFlt.Empty | TzUserAccountFilter.LicenName;

                    // Every account that holds the old license name is moved to the new name.
                    DBM.Criteria.Add(TzUserAccountFilter.LicenName, TzSQLOperator.Equal, companyName);
                    err = DBM.dbUpdate();

                    if (err != TzCommandError.Ok)
                        return err;

                    return TzCommandError.Ok;
                }
            }
            // Reached when no valid companyName or newCompanyName was supplied. An import needs
            // the licenseXML column.
            err = CheckOnInputValues(ds_in, "LicenseInfo", 1, "licenseXML", typeof(string), -1);
            if (err != TzCommandError.Ok)
                return err;

            // companyName is empty here when the input check failed or the name was blank. UUL
            // users then fall back to their account's license name.
            if (companyName == string.Empty && this.IsUUL)
            {
                DBM.Table = TzTable.UserAccount;
                DBM.SelFlt = DBM.SelFlt.Empty | TzUserAccountFilter.LicenName;
                DBM.Criteria.Add(TzUserAccountFilter.UserId, TzSQLOperator.Equal, this.UserID);
                TzDataTable dtGroup = null;
                err = DBM.dbSelect(out dtGroup);
                if (err != TzCommandError.Ok)
                    return err;

                companyName = dtGroup.Rows[0][TzUserAccountFilter.LicenName].StringTrimValue;
                String FileName = TzLicenseManager.GetFileNameByGroup(companyName);
                if (("license.lic".ToLower().Trim() == FileName.ToLower().Trim()))
                {
                    return TzCommandError.NotSupportedOperation;
                }
            }

            ILicenseServerInstance lsCurrent = ServiceLocator.LicenseServer.LicenseInstance;
            if (companyName != String.Empty)
            {
                String sFileName = TzLicenseManager.GetFileNameByGroup(companyName);
                lsCurrent = ServiceLocator.LicenseServer.CreateLicenseInstance(sFileName);
            }
            lsCurrent.Init();

            String licenseXML = ds_in.Tables["LicenseInfo"].Rows[0]["licenseXML"].ToString();
            // Zero means the import succeeded; any other value is put into the LicenseError table
            // together with the instance's last error message.
            int result = lsCurrent.ImportXMLLicense(licenseXML);
            if (result != 0)
            {
                String licenseErrorMessage = lsCurrent.GetLastErrorMsg();
                DataTable dt = ds_out.Tables.Add("LicenseError");
                dt.Columns.Add("errorCode", typeof(int));
                dt.Columns.Add("errorMessage", typeof(string));

                dt.Rows.Add(dt.NewRow());

                dt.Rows[0]["errorCode"] = result;
                dt.Rows[0]["errorMessage"] = licenseErrorMessage;
                TzServer.LogMessage($"Update license error: {result}. Message: {licenseErrorMessage}", LogLevel.Error);
                // Logged at Error level before returning LicenseError.
                return TzCommandError.LicenseError;
            }
            else
            {
                // After a successful import into a named group, that group's refreshed
                // CompanyLicense row is output. The shared instance adds nothing.
                if (companyName != String.Empty)
                {
                    DataTable dtLicens = null;
                    err = GetCompanyLincses(ref dtLicens, companyName);
                    if (err != TzCommandError.Ok)
                        return err;
                    AddOutTable(dtLicens);
                }
            }
            return err;
        }

        #endregion
    }
}
