/*
 * Serves bank, bank-account and user-account requests for a client session. Each bll method
 * validates an input table from the request data set, reads or writes through a TzDBManager
 * (sometimes configured by a data view manager), and appends its result with AddOutTable. Every
 * step returns the first TzCommandError that is not None, so steps already done are not undone.
 * Several methods share the class-level err field, sqlHelper, ds_out, ClientID and FiscalYearID.
 * bllSaveBankAccount and bllProcessIBAN both resolve IBANs through bllGetIbanInfo, and saving a
 * bank account then calls bllCheckIsInactiveBankAccount.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text.RegularExpressions;
using IxtaVik;

namespace JalraRex;

public partial class TzNetClient : INetClient, IDisposable, IQueryManager, IDBInfo, IObbenixInstanceQueryManager, IDBQueryManager, IDBInfoProvider, IErrorManager
{
    /// <summary>
    /// Runs two queries on one manager built from TZ_CI. The first collects the user IDs linked to
    /// clientID in UserClient, and the second returns the non-deleted UserAccount rows for those
    /// IDs with only user ID, login and database string selected. Results go to the shared err
    /// field and to dtUser.
    /// </summary>
    internal TzCommandError GetClientUsers(TzNetClient TZ_CI, int clientID, out DataTable dtUser)
    {
        TzDBManager database = new TzDBManager(TZ_CI);
        // Assigned first so the out parameter has a value on every early return.
        dtUser = null;
        TzDataTable dtTemp = null;

        database.Table = TzTable.UserClient;
        database.SelFlt = database.SelFlt.Empty |
            TzUserClientFilter.F_USECLIF_USERID;
        database.Criteria.Add(TzUserClientFilter.F_USECLIF_CLIENTID, TzSQLOperator.Equal, clientID, true);

        err = database.dbSelect(out dtTemp);

        if (err != TzCommandError.None) { return err; }

        List<int> userIDs = new List<int>();

        // Duplicate user IDs collapse, so rows with IDs 5, 7, 5 give the list [5, 7].
        foreach (TzDataRow row in dtTemp.Rows)
        {
            if (!userIDs.Contains(row[TzUserClientFilter.F_USECLIF_USERID].IntValue))
            {
                userIDs.Add(row[TzUserClientFilter.F_USECLIF_USERID].IntValue);
            }
        }

        // The same manager is reused: table and selected columns are switched before the second
        // query.
        database.Table = TzTable.UserAccount;
        database.SelFlt = database.SelFlt.Empty |
            TzUserAccountFilter.F_USEACC_USERID |
            TzUserAccountFilter.F_USEACC_LOGIN |
            TzUserAccountFilter.F_USEACC_STR_DB;
        database.Criteria.Add(TzUserAccountFilter.F_USEACC_DELETED, TzSQLOperator.Equal, false, true);
        database.Criteria.Add(TzUserAccountFilter.F_USEACC_USERID, TzSQLOperator.Inside, userIDs, true);

        err = database.dbSelect(out dtUser);
        if (err != TzCommandError.None) { return err; }

        return TzCommandError.None;
    }

    /// <summary>
    /// Deletes, in this order, the user's UserAccount, UserClient and UserFiscalYear rows in the
    /// user's own database. It then runs the remover on the user's row and finally drops the login
    /// when autoDeleteUser is set. sqlHelper is switched to that database by InitSQL, and lDB is
    /// its manager.
    /// </summary>
    internal TzCommandError DeleteUserAccount(MasterDB.UserAccount user, bool autoDeleteUser = true)
    {
        ObbenixDB db = InstanceSettings.DBSettings[user.dbID];
        TzDBManager lDB;
        err = sqlHelper.InitSQL(db);
        if (err != TzCommandError.None) { return err; }
        lDB = sqlHelper.DBM;

        lDB.Table = TzTable.UserAccount;
        lDB.Criteria.Add(TzUserAccountFilter.F_USEACC_USERID, TzSQLOperator.Equal, user.userID, true);
        err = lDB.dbDelete();
        if (err != TzCommandError.None) { return err; }

        lDB.Table = TzTable.UserClient;
        lDB.Criteria.Add(TzUserClientFilter.F_USECLIF_USERID, TzSQLOperator.Equal, user.userID, true);
        err = lDB.dbDelete();
        if (err != TzCommandError.None) { return err; }

        lDB.Table = TzTable.UserFiscalYear;
        lDB.Criteria.Add(TzUserFiscalYearFilter.F_USEFIY_USERID, TzSQLOperator.Equal, user.userID, true);
        err = lDB.dbDelete();
        if (err != TzCommandError.None) { return err; }

        TzRemover remover = new TzRemover(user.Row.ExportToDataTable());
        err = remover.Remove(this, ds_out);
        if (err != TzCommandError.None) { return err; }

        if (autoDeleteUser)
        {
            // The returned value is err from the remover step, so the outcome of DeleteUser does
            // not change what this method returns.
            sqlHelper.DeleteUser(user.login, user.dbID, null, true);
        }

        return err;
    }

    /// <summary>
    /// Finds the cached user-client rows for the given client GUID whose login matches licenseName,
    /// trimmed and case-insensitively. It ORs together every capability flag set on any of them and
    /// grants that union to all of them. For example, row A with only CANCREDIT and row B with only
    /// CANDEBIT both end with CANCREDIT and CANDEBIT true.
    /// </summary>
    internal TzCommandError CheckClientFeatures(String licenseName, TzSQLHelper sqlHelper, Guid clientGUID)
    {

        TzCommandError error = TzCommandError.None;
        var userClients = sqlHelper.UserClientCache.UserClients
            .Where(x => x[TzUserClientFrnFilter.F_USECLIF_USEACC_GUID].GuidValue == clientGUID && x[TzUserClientFrnFilter.F_USECLIF_USEACC_LOGIN].StringTrimValue.EqualNoCase(licenseName)).ToList();


        // Five capability columns are checked, and each one that is true on at least one row is
        // added to the filter.
        TzFilter filter = TzFilter.EmptyFilter;
        foreach (TzDataRow row in userClients)
        {
            if (row[TzUserClientFilter.F_USECLIF_CANCREDIT].BooleanValue)
            {
                filter |= TzUserClientFilter.F_USECLIF_CANCREDIT;
            }
            if (row[TzUserClientFilter.F_USECLIF_CANDEBIT].BooleanValue)
            {
                filter |= TzUserClientFilter.F_USECLIF_CANDEBIT;
            }
            if (row[TzUserClientFilter.F_USECLIF_CANSALDOENTRY].BooleanValue)
            {
                filter |= TzUserClientFilter.F_USECLIF_CANSALDOENTRY;
            }
            if (row[TzUserClientFilter.F_USECLIF_CANTOWARDENTRY].BooleanValue)
            {
                filter |= TzUserClientFilter.F_USECLIF_CANTOWARDENTRY;
            }
            if (row[TzUserClientFilter.F_USECLIF_CANRZCHECK].BooleanValue)
            {
                filter |= TzUserClientFilter.F_USECLIF_CANRZCHECK;
            }
        }
        // Covers both no matching rows and rows with no flags set: nothing is written.
        if (filter.Count == 0)
        {
            return TzCommandError.None;
        }

        // The in-memory rows taken from the cache list get the same flags that the update below
        // writes.
        foreach (TzDataRow row in userClients)
        {
            foreach (TzUserClientFilter clientFilter in filter)
            {
                row[clientFilter].Value = true;
            }
        }
        TzDBManager DBM = sqlHelper.DBM;
        DBM.Table = TzTable.UserClient;
        DBM.CheckLicense = false;
        DBM.AutoSetDBID = true;
        foreach (TzUserClientFilter clientFilter in filter)
        {
            // DBM.DataRow carries the new values. UpdFlt limits the update to the collected flag
            // columns, and the Inside criterion limits it to the matched row IDs.
            DBM.DataRow[clientFilter].Value = true;
        }
        DBM.SelFlt = DBM.SelFlt.All;
        DBM.FrnFlt = DBM.FrnFlt.All;
        DBM.UpdFlt = filter;
        DBM.Criteria.Add(TzUserClientFilter.F_USECLIF_ID, TzSQLOperator.Inside, userClients.Select(x => x.ID).ToArray(), true);
        TzDataTable UserClients;

        error = DBM.dbUpdate(out UserClients);
        if (error != TzCommandError.None)
        {
            return error;
        }
        // A different number of updated rows is only logged; the method still refreshes the cache
        // and returns success.
        if (UserClients.Rows.Count != userClients.Count)
        {
            TzServer.LogMessage("TzNetClient.CheckClientFeatures", $"Updated rows count not equal to count. Database: '{sqlHelper.DBID}'", 1, 0);
        }

        // The cache is refreshed from the rows the update returned.
        sqlHelper.UserClientCache.Refresh(UserClients);

        return error;
    }

    /// <summary>
    /// Returns the Bank rows of the current ClientID, shaped by the Bank data view: the view
    /// manager adds its settings to db and then runs the query.
    /// </summary>
    internal TzCommandError bllGetBanks()
    {
        TzCommandError error = TzCommandError.None;

        TzDBManager db = new TzDBManager(this, TzTable.Bank);
        db.Criteria.Add(TzBankFilter.F_BA_CLIENTID, TzSQLOperator.Equal, ClientID, true);

        TzDBDataViewManager viewManager = null;
        error = TzDBDataViewManager.GetInstance(this, TzDataViewEnum.Bank, ref viewManager);
        if (error != TzCommandError.None)
        {
            return error;
        }

        viewManager.FillDBManager(db);
        DataTable table = null;
        error = viewManager.FillDBTable(db, ref table);
        if (error != TzCommandError.None)
        {
            return error;
        }

        this.AddOutTable(table);

        return error;
    }

    /// <summary>
    /// Expects a Client input table whose first row holds a Guid clientGUID. It switches sqlHelper
    /// to that client's database and returns its banks without the ID and client ID columns.
    /// </summary>
    internal TzCommandError bllGetBanksByClientID()
    {
        TzCommandError error = CheckOnInputValues(this.TZ_CI.ds_in, "Client", 1, new object[] { "clientGUID", "System.Guid" });
        if (error != TzCommandError.None)
        {
            return error;
        }

        Guid clientGUID = (Guid)this.TZ_CI.ds_in.Tables["Client"].Rows[0]["clientGuid"];
        ObbenixDB db = sqlHelper.FindDB(clientGUID);
        // No database for the GUID counts as success and adds no output table.
        if (db == null)
        {
            // Client nicht vorhanden, da interner Client
            return TzCommandError.None;
        }

        error = sqlHelper.InitSQL(db);
        if (error != TzCommandError.None)
        {
            return error;
        }

        TzDBManager db2 = new TzDBManager(this, TzTable.Bank);

        // XOR removes the two flags from the full set, so every other Bank column is selected.
        db2.SelFlt = db2.SelFlt.All ^ TzBankFilter.F_BA_CLIENTID ^ TzBankFilter.F_BA_ID;
        db2.Criteria.Add(TzBankFilter.F_BA_CLIENTID, TzSQLOperator.Equal, sqlHelper.ClientCache.FindClient(clientGUID).ID, true);

        DataTable dtOutput = null;
        error = db2.dbSelect(out dtOutput);
        if (error != TzCommandError.None)
        {
            return error;
        }

        this.AddOutTable(dtOutput);
        return error;
    }

    /// <summary>
    /// Requires every Bank field except the client ID in the input. Only the first input row is
    /// imported, and it is returned as the output table.
    /// </summary>
    internal TzCommandError bllSaveBank()
    {
        TzCommandError error = TzCommandError.None;
        TzDataManager dataManager = new TzDataManager(this);

        TzTable table = TzTable.Bank;

        error = TzDataManager.CheckInputValues(this, table, 1, new TzFilter(typeof(TzBankFilter)).All ^ TzBankFilter.F_BA_CLIENTID);
        if (error != TzCommandError.None)
        {
            return error;
        }

        TzDataRow row = new TzDataRow(GetDataTableIn(table).Rows[0]);

        error = dataManager.ImportLocalRow(row);

        if (error != TzCommandError.None)
        {
            return error;
        }

        this.AddOutTable(row.ExportToDataTable());

        return error;
    }

    /// <summary>
    /// Deletes the Bank rows listed by ID in the input. It first checks that they exist, then runs
    /// the remover, and echoes a copy of the input as output.
    /// </summary>
    internal TzCommandError bllDeleteBank()
    {
        TzCommandError error = TzCommandError.None;
        TzTable table = TzTable.Bank;
        TzTableProvider.Instance.GetTableName(table);

        error = TzDataManager.CheckInputValues(this, table, -1, TzFilter.EmptyFilter | TzBankFilter.F_BA_ID);
        if (error != TzCommandError.None)
        {
            return error;
        }

        DataTable temp = GetDataTableIn(table);

        error = SQLTransaction.CheckIfEntitiesExists(TZ_CI, temp);
        if (error != TzCommandError.None)
        {
            return error;
        }
        TzRemover remover = new TzRemover(temp);

        error = remover.Remove(this, ds_out);

        if (error != TzCommandError.None)
        {
            return error;
        }

        // DataTable.Copy returns a new table with the same schema and rows, so the input table
        // itself is not handed to the output.
        this.AddOutTable(temp.Copy());

        return error;
    }

    /// <summary>
    /// For each input Client row (GUID required), switches to that client's database and
    /// synchronizes the bank table read from ds_in. The first failing client stops the loop;
    /// clients before it stay synchronized.
    /// </summary>
    internal TzCommandError bllSynchronizeBankFile()
    {
        TzCommandError error = TzDataManager.CheckInputValues(this, TzTable.Client, -1, TzFilter.EmptyFilter | TzClientFilter.F_CL_GUID);
        if (error != TzCommandError.None)
        {
            return error;
        }

        DataTable table;

        error = TzBankSynchronizer.GetBankTable(ds_in, out table);
        if (error != TzCommandError.None)
        {
            return error;
        }

        foreach (DataRow row in ds_in.Tables["Client"].Rows)
        {
            int dbID;
            sqlHelper.FindDB((Guid)row["GUID"], out dbID);

            sqlHelper.SetClientDB((Guid)row["GUID"], null, true);

            TzDataRow tzRow = new TzDataRow(row);
            // The row's ID is overwritten with the database ID found for the GUID before its
            // primary key is passed to Synchronize.
            tzRow.ID = dbID;

            // A new synchronizer is built per client, all sharing the same bank table.
            TzBankSynchronizer bankSynchronizer = new TzBankSynchronizer(this, table);

            error = bankSynchronizer.Synchronize(tzRow.PKey.IntValue);
            if (error != TzCommandError.None)
            {
                return error;
            }
        }

        return TzCommandError.None;
    }

    // Bankkonto -----------------------------------

    internal TzCommandError bllGetBankAccounts()
    {
        // Returns the current client's bank accounts through the BankAccount data view, for the
        // session's fiscal year.
        TzCommandError error = TzCommandError.None;

        TzDBManager db = new TzDBManager(this, TzTable.BankAccount);
        db.FrnFlt = db.FrnFlt.Empty | TzBankAccountFrnFilter.F_VBA_USEACC_ID;  // FrnFilter muss mitgegeben werden sonst kommt CanUserAccessFRN = null

        db.Criteria.Add(TzBankAccountFilter.F_BAA_CLIENTID, TzSQLOperator.Equal, ClientID, true);
        db.SetParam(TzFieldParam.FiscalYearID, FiscalYearID);

        TzDBDataViewManager viewManager = null;
        error = TzDBDataViewManager.GetInstance(this, TzDataViewEnum.BankAccount, ref viewManager);
        if (error != TzCommandError.None)
        {
            return error;
        }
        viewManager.FillDBManager(db);
        DataTable ViewBankAccounts = null;
        error = viewManager.FillDBTable(db, ref ViewBankAccounts);
        if (error != TzCommandError.None)
        {
            return error;
        }

        this.AddOutTable(ViewBankAccounts);

        return error;
    }

    /// <summary>
    /// Saves one bank account. The steps are: normalize the IBAN and QR IBAN; resolve the bank for
    /// a new or changed IBAN; import the row; handle the account if it is inactive; return the
    /// saved row re-read through the BankAccount view.
    /// </summary>
    internal TzCommandError bllSaveBankAccount()
    {
        TzCommandError error = TzCommandError.None;

        error = SQLTransaction.IsEsrSupported(this, out bool esrSupport);
        if (error != TzCommandError.None)
        {
            return error;
        }

        TzDataManager dataManager = new TzDataManager(this);

        TzTable table = TzTable.BankAccount;
        TzFilter filter = new TzFilter(typeof(TzBankAccountFilter)).All ^ TzBankAccountFilter.F_BAA_CLIENTID;
        // When ESR is not supported, F_BAA_ESR_LOADED is dropped from the required input fields.
        error = TzDataManager.CheckInputValues(this, table, 1, esrSupport ? filter : filter ^ TzBankAccountFilter.F_BAA_ESR_LOADED);
        if (error != TzCommandError.None)
        {
            return error;
        }

        TzDataRow row = new TzDataRow(GetDataTableIn(table).Rows[0]);


        // All whitespace is removed and letters are upper-cased, so " de12 3456 " becomes
        // "DE123456".
        row[TzBankAccountFilter.F_BAA_IBAN].Value = Regex.Replace(row[TzBankAccountFilter.F_BAA_IBAN].StringTrimValue, @"\s", "").ToUpper();


        row[TzBankAccountFilter.F_BAA_QR_IBAN].Value = Regex.Replace(row[TzBankAccountFilter.F_BAA_QR_IBAN].StringTrimValue, @"\s", "").ToUpper();

        TzDBManager db = new TzDBManager(this);

        bool isIBANEmpty = false;
        // The flag becomes true when the normalized IBAN is non-empty.
        if (row[TzBankAccountFilter.F_BAA_IBAN].StringTrimValue != String.Empty)
        {
            String iban = row[TzBankAccountFilter.F_BAA_IBAN].StringTrimValue.ToUpper();
            iban = Regex.Replace(iban, @"\s", "");
            row[TzBankAccountFilter.F_BAA_IBAN].Value = iban;
            isIBANEmpty = true;
        }

        // For a row whose ID is not -1, the stored row is read. The flag stays true only if the
        // stored IBAN differs, so an unchanged IBAN skips the lookup and keeps the existing bank
        // link and account number. If no stored row is found, the flag becomes false.
        if (isIBANEmpty && row.ID != -1)
        {
            TzDataTable DtComparison = null;
            db.Table = TzTable.BankAccount;
            db.SelFlt = db.SelFlt.All;
            db.Criteria.Add(TzBankAccountFilter.F_BAA_ID, TzSQLOperator.Equal, row.ID, true);
            error = db.dbSelect(out DtComparison);
            if (error != TzCommandError.None)
            {
                return error;
            }
            isIBANEmpty = DtComparison.Rows.Count > 0 && DtComparison.Rows[0][TzBankAccountFilter.F_BAA_IBAN].StringTrimValue != row[TzBankAccountFilter.F_BAA_IBAN].StringTrimValue;
        }
        if (isIBANEmpty)
        {
            IxtaVik.IBAN.IBANNumber iban;
            int bankFID;
            error = bllGetIbanInfo(row[TzBankAccountFilter.F_BAA_IBAN].StringTrimValue, out iban, out bankFID);
            if (error != TzCommandError.None)
            {
                return error;
            }
            // An invalid IBAN is cleared rather than rejected; the save continues.
            if (!iban.IsCorrect)
            {
                row[TzBankAccountFilter.F_BAA_IBAN].Value = string.Empty;
            }
            // bankFID is -1 when no bank of this client matches the clearing number and country;
            // the bank link is then left as entered.
            if (iban.IsCorrect && bankFID != -1)
            {
                row[TzBankAccountFilter.F_BAA_BA_ID].Value = bankFID;
                // The account number from the IBAN is used only when none was entered.
                if (row[TzBankAccountFilter.F_BAA_ACCOUNT_NO].StringTrimValue == string.Empty)
                {
                    row[TzBankAccountFilter.F_BAA_ACCOUNT_NO].Value = iban.AccountNumber;
                }
            }
        }
        // The later steps use row.ID as it stands after the import.
        error = dataManager.ImportLocalRow(row);

        if (error != TzCommandError.None)
        {
            return error;
        }

        error = bllCheckIsInactiveBankAccount(row.ID);
        if (error != TzCommandError.None)
        {
            return error;
        }

        TzDBDataViewManager viewManager = null;
        error = TzDBDataViewManager.GetInstance(this, TzDataViewEnum.BankAccount, ref viewManager);
        if (error != TzCommandError.None)
        {
            return error;
        }
        // The saved row is read back for the current client and fiscal year so the output has the
        // view's columns.
        viewManager.FillDBManager(db);

        db.Criteria.Add(TzBankAccountFilter.F_BAA_CLIENTID, TzSQLOperator.Equal, ClientID, true);
        db.Criteria.Add(TzBankAccountFilter.F_BAA_ID, TzSQLOperator.Equal, row.ID, true);

        db.SetParam(TzFieldParam.FiscalYearID, FiscalYearID);

        DataTable output = null;
        error = viewManager.FillDBTable(db, ref output);

        if (error != TzCommandError.None)
        {
            return error;
        }

        this.AddOutTable(output);

        return error;
    }

    /// <summary>
    /// Same flow as bllDeleteBank, applied to BankAccount rows listed by ID.
    /// </summary>
    internal TzCommandError bllDeleteBankAccount()
    {
        TzCommandError error = TzCommandError.None;
        TzTable table = TzTable.BankAccount;
        TzTableProvider.Instance.GetTableName(table);

        error = TzDataManager.CheckInputValues(this, table, -1, TzFilter.EmptyFilter | TzBankAccountFilter.F_BAA_ID);
        if (error != TzCommandError.None)
        {
            return error;
        }

        DataTable temp = GetDataTableIn(table);

        error = SQLTransaction.CheckIfEntitiesExists(TZ_CI, temp);
        if (error != TzCommandError.None)
        {
            return error;
        }
        TzRemover remover = new TzRemover(temp);

        error = remover.Remove(this, ds_out);

        if (error != TzCommandError.None)
        {
            return error;
        }

        this.AddOutTable(temp.Copy());

        return error;
    }

    /// <summary>
    /// Returns all bank-account columns and foreign columns of the current client, ordered by
    /// account number, without the data view. The result is stored in the shared err field.
    /// </summary>
    internal TzCommandError bllGetAllBankAccounts()
    {
        DataTable dt;

        TzDBManager dbm = new TzDBManager(this);

        dbm.Table = TzTable.BankAccount;
        dbm.SelFlt = dbm.SelFlt.All;
        dbm.FrnFlt = dbm.FrnFlt.All;
        dbm.Criteria.Add(TzBankAccountFilter.F_BAA_CLIENTID, TzSQLOperator.Equal, ClientID, true);
        dbm.Order.Add(TzBankAccountFilter.F_BAA_NO);
        dbm.SetParam(TzFieldParam.FiscalYearID, FiscalYearID);

        err = dbm.dbSelect(out dt);
        if (err != TzCommandError.None)
        {
            return err;
        }

        AddOutTable(dt);

        return TzCommandError.None;
    }

    /// <summary>
    /// Fills dtBankAccount for the current client and fiscal year, ordered by number; nothing is
    /// added to the output.
    /// </summary>
    internal TzCommandError bllGetBankAccountTable(bool isInactive, List<int> linkedBA, ref DataTable dtBankAccount)
    {
        TzCommandError error = TzCommandError.None;

        TzDBManager db = new TzDBManager(this);
        db.Table = TzTable.BankAccount;
        db.SelFlt = db.SelFlt.All;
        db.FrnFlt = db.FrnFlt.All;
        db.Criteria.Add(TzBankAccountFilter.F_BAA_CLIENTID, TzSQLOperator.Equal, ClientID, true);
        db.Order.Add(TzBankAccountFilter.F_BAA_NO);
        db.SetParam(TzFieldParam.FiscalYearID, FiscalYearID);

        // When isInactive is true, the grouped condition keeps rows whose inactive flag is false.
        // If linkedBA is given, rows with those IDs are kept too, through OR inside the group.
        if (isInactive)
        {
            db.Criteria.BeginGroup();
            db.Criteria.Add(TzBankAccountFilter.F_BAA_INACTIVE, TzSQLOperator.Equal, false, true);
            if (linkedBA != null)
            {
                db.Criteria.GroupOperator(TzSQLGroupOperator.Or);
                db.Criteria.Add(TzBankAccountFilter.F_BAA_ID, TzSQLOperator.Inside, linkedBA, true);
            }
            db.Criteria.EndGroup();
            db.Criteria.GroupOperator(TzSQLGroupOperator.And);
        }

        error = db.dbSelect(out dtBankAccount);
        if (error != TzCommandError.None)
        {
            return error;
        }

        foreach (DataRow row in dtBankAccount.Rows)
        {
            TzDataRow dataRow = new TzDataRow(row);
            // A row keeps F_VBA_SCLINK true only if it was set and the caller lacks VH access on
            // BANK_ACCOUNT; its last document ID is then zeroed. Every other row gets false, so a
            // linked row seen by a user with access ends with false.
            if (dataRow[TzBankAccountFrnFilter.F_VBA_SCLINK].BooleanValue &&
                !Access(TzAccessArea.BANK_ACCOUNT, TzAccessMethod.VH))
            {
                dataRow[TzBankAccountFrnFilter.F_VBA_SCLINK].Value = true;
                dataRow[TzBankAccountFrnFilter.F_VBA_LAST_DOC_ID].Value = 0;
            }
            else
            {
                dataRow[TzBankAccountFrnFilter.F_VBA_SCLINK].Value = false;
            }
            // Copies the changed values back into the DataTable row.
            dataRow.ExportToDataRow(row);
        }

        return TzCommandError.None;
    }

    /// <summary>
    /// Does nothing for ID -1. Otherwise it reads the account and, if the account is flagged
    /// inactive, runs the remover on it with FixedAssetsFy and FixedAssetsFyAccount passed as the
    /// discard list.
    /// </summary>
    internal TzCommandError bllCheckIsInactiveBankAccount(int bankAccountID)
    {
        TzCommandError error = TzCommandError.None;
        if (bankAccountID != -1)
        {
            TzDBManager db = new TzDBManager(this);
            TzDataTable dt = null;
            db.Table = TzTable.BankAccount;
            db.SelFlt = db.SelFlt.All;
            db.Criteria.Add(TzBankAccountFilter.F_BAA_ID, TzSQLOperator.Equal, bankAccountID, true);

            error = db.dbSelect(out dt);
            if (error != TzCommandError.None)
            {
                return error;
            }

            if (dt.Rows[0][TzBankAccountFilter.F_BAA_INACTIVE].BooleanValue)
            {
                List<Enum> discardList = new List<Enum>();
                discardList.Add(TzTable.FixedAssetsFy);
                discardList.Add(TzTable.FixedAssetsFyAccount);
                error = new TzRemover(dt.Export(), discardList) { ShowTopItem = false }.Remove(this, ds_out, false);
                if (error != TzCommandError.None)
                {
                    return error;
                }
            }
        }

        return TzCommandError.None;
    }

    /// <summary>
    /// Validates one input row containing only the IBAN. It returns a one-row IbanResult table with
    /// validity, account number and bankFID; bankFID is -1 for an invalid IBAN or when no bank
    /// matches.
    /// </summary>
    internal TzCommandError bllProcessIBAN()
    {
        TzTable table = TzTable.BankAccount;

        TzCommandError error = TzDataManager.CheckInputValues(this, table, 1, new TzFilter(typeof(TzBankAccountFilter)).Empty | TzBankAccountFilter.F_BAA_IBAN);
        if (error != TzCommandError.None)
        {
            return error;
        }

        TzDataRow row = new TzDataRow(GetDataTableIn(table).Rows[0]);

        string ibanString = row[TzBankAccountFilter.F_BAA_IBAN].StringTrimValue;
        IxtaVik.IBAN.IBANNumber iban;
        int bankFID;
        error = bllGetIbanInfo(ibanString, out iban, out bankFID);
        if (error != TzCommandError.None)
        {
            return error;
        }

        DataTable returnTable = new DataTable("IbanResult");
        returnTable.Columns.Add("isCorrect", typeof(bool));
        returnTable.Columns.Add("accountNumber", typeof(string));
        returnTable.Columns.Add("bankFID", typeof(int));
        returnTable.Rows.Add(returnTable.NewRow());
        returnTable.Rows[0]["isCorrect"] = iban.IsCorrect;
        returnTable.Rows[0]["accountNumber"] = iban.AccountNumber;
        returnTable.Rows[0]["bankFID"] = bankFID;

        AddOutTable(returnTable);

        return TzCommandError.None;
    }

    /// <summary>
    /// Each input row carries an account ID and a public flag. Only F_BAA_PUBLIC is updated, always
    /// restricted to the session's client.
    /// </summary>
    internal TzCommandError SavePublicSettings()
    {
        TzDBManager db = new TzDBManager((IDBInfo)this.TZ_CI);

        TzTable table = TzTable.BankAccount;
        TzFilter filter = new TzFilter(typeof(TzBankAccountFilter)).Empty | TzBankAccountFilter.F_BAA_ID | TzBankAccountFilter.F_BAA_PUBLIC;
        TzCommandError error = TzDataManager.CheckInputValues(this.TZ_CI, table, -1, filter);
        if (error != TzCommandError.None)
        {
            return error;
        }

        DataTable parameterTable = GetDataTableIn(table);

        TzDataTable output = new TzDataTable(TzTable.BankAccount);

        foreach (DataRow row in parameterTable.Rows)
        {
            TzDataRow dataRow = new TzDataRow(row);
            db.Table = table;
            db.DataRow = dataRow;
            db.SelFlt = db.SelFlt.Empty | TzBankAccountFilter.F_BAA_MASTER_ID;
            db.Criteria.Add(TzBankAccountFilter.F_BAA_ID, TzSQLOperator.Equal, dataRow.ID, true);
            TzDataTable dtTemp;
            error = db.dbSelect(out dtTemp);
            if (error != TzCommandError.None)
            {
                return error;
            }

            // An unknown account ID stops the loop with BankAccountNotFound; rows handled before
            // it stay updated.
            if (dtTemp.Rows.Count == 0)
            {
                return TzCommandError.BankAccountNotFound;
            }

            int masterID = dtTemp.Rows[0][TzBankAccountFilter.F_BAA_MASTER_ID].IntValue;

            db.Table = table;
            db.DataRow = dataRow;
            db.SelFlt = db.SelFlt.All;
            db.UpdFlt = db.UpdFlt.Empty | TzBankAccountFilter.F_BAA_PUBLIC;
            // A master ID of -1 updates only this account. Otherwise every account sharing the
            // master is updated, so ID 12 with master 4 updates all rows whose master ID is 4.
            if (masterID == -1)
            {
                db.Criteria.Add(TzBankAccountFilter.F_BAA_ID, TzSQLOperator.Equal, dataRow.ID, true);
            }
            else
            {
                db.Criteria.Add(TzBankAccountFilter.F_BAA_MASTER_ID, TzSQLOperator.Equal, masterID, true);
            }
            db.Criteria.Add(TzBankAccountFilter.F_BAA_CLIENTID, TzSQLOperator.Equal, this.TZ_CI.ClientID, true);
            TzDataTable updTable;
            error = db.dbUpdate(out updTable);
            if (error != TzCommandError.None)
            {
                return error;
            }

            // Only the first updated row per input row is added to the output.
            output.Rows.Add(updTable.Rows[0]);
        }

        AddOutTable(output);

        return error;
    }



    #region Private Methods

    /// <summary>Return the information for an IBAN.</summary>
    private TzCommandError bllGetIbanInfo(string ibanString, out IxtaVik.IBAN.IBANNumber ibanNumber, out int bankFID)
    {
        // get the real Iban Number
        ibanNumber = new IxtaVik.IBAN.IBANNumber(ibanString);

        // Stays -1 when the IBAN is invalid or no bank matches.
        bankFID = -1;

        // get the bankFID
        if (ibanNumber.IsCorrect)
        {
            TzDataTable dtTemp = null;
            TzDBManager dbm = new TzDBManager(this);
            dbm.Table = TzTable.Bank;
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.FrnFlt = dbm.FrnFlt.Empty | TzBankFrnFilter.F_VBA_CNTR_CODE;
            dbm.Criteria.Add(TzBankFilter.F_BA_CLIENTID, TzSQLOperator.Equal, ClientID, true);
            dbm.Criteria.Add(TzBankFilter.F_BA_CLEARING_NO, TzSQLOperator.Equal, ibanNumber.ClearingNumber, true);
            // A bank matches when it belongs to this client and its clearing number and country
            // code, read through the foreign column, equal the IBAN's.
            dbm.Criteria.Add(TzBankFrnFilter.F_VBA_CNTR_CODE, TzSQLOperator.Equal, ibanNumber.CountryCode, true);

            TzCommandError error = dbm.dbSelect(out dtTemp);
            if (error != TzCommandError.None)
            {
                return error;
            }

            if (dtTemp.Rows.Count > 0)
            {
                // When several banks match, the first row returned is used.
                bankFID = dtTemp.Rows[0].ID;
            }
        }

        return TzCommandError.None;
    }
    #endregion
}
