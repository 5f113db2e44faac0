/*
 * Brings a database's schema and data up to date by running every update script returned for its
 * current version, one after another, each followed by data migration code chosen by the script's
 * version string. For each script the SQL helper is set up again, with a transaction unless the
 * script contains %NOTRAN%. The script is then split into batches and executed, and the matching
 * switch case rewrites rows through a single TzDBManager. Finally the new version is written to
 * DBInfo, copied into db.dbVersion, announced with an update-DB query and closed with DoneSQL. Any
 * failing step returns its error code at once and leaves the remaining scripts unrun; the
 * class-level err value carries the result between steps and is what the method returns, while
 * exceptions are logged, turn a still-empty err into tzceUserCancelled and are rethrown.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Linq;
using System.Text.RegularExpressions;
using TelbeNix;
using IxtaVik;
using IxtaVik.Shared.Helpers;

namespace JalraRex
{
    public partial class TzNetClient : INetClient, IDisposable, IQueryManager, IDBInfo, IObbenixInstanceQueryManager, IDBQueryManager, IDBInfoProvider, IErrorManager
    {
        /// <summary>
        /// Returns tzceNone only when every script and its migration have finished; otherwise it
        /// returns the first non-none code produced by any step. db.dbVersion selects which scripts
        /// run and is advanced in place after each script succeeds, so the caller's ObbenixDB
        /// object reflects the last version applied.
        /// </summary>
        internal TzCommandError UpdateDatabase(ObbenixDB db)
        {
            DateTime fromDateTime = new DateTime();
            DateTime toDateTime = new DateTime();
            DateTime valueDateTime = new DateTime();
            try
            {
                // hasSqlHelper is passed to every InitSQL call below as a nullable flag, and the
                // same value is used for the initial, per-script and final calls.
                bool hasSqlHelper = sqlHelper != null;
                // The first InitSQL prepares the SQL helper for db before the script list is read.
                // Any non-none result ends the update before a single script runs.
                if ((err = sqlHelper.InitSQL(db, null, true, null, new bool?(hasSqlHelper), false, true, null, true, false, null, false, null)) != TzCommandError.tzceNone)
                    return err;
                // Scripts are applied in the order GetScriptFiles returns them. The version
                // recorded after each one is that script's own version, so the last script in the
                // list decides the final dbVersion.
                foreach (TzScriptFile scriptFile in TzServer.GetScriptFiles(db.dbVersion))
                {
                    string s = scriptFile.Version.ToString();
                    TzServer.LogMessage((string)null, "Update DB " + db.ID + " Execute sql script: " + s, 1, Obbenix.Core.Common.TzLogType.ltInfo);
                    // A script opts out of a transaction by containing the literal marker %NOTRAN%
                    // anywhere in its text. The check is case-sensitive, and the resulting flag is
                    // the only argument that differs from one script's InitSQL call to another's.
                    bool tran = !scriptFile.SqlScript.Contains("%NOTRAN%");
                    // InitSQL is called again for every script, so each script runs under its own
                    // setup together with its data migration and version update. DoneSQL closes
                    // that setup at the end of the iteration.
                    if ((err = sqlHelper.InitSQL(db, null, true, null, new bool?(hasSqlHelper), false, tran, null, true, true, null, false, null)) != TzCommandError.tzceNone)
                        return err;
                    // A fresh TzDBManager is created per script, bound to this client as IDBInfo
                    // and given no explicit connection. Every query, update, insert and delete of
                    // this script's migration goes through this one instance, which is why Table,
                    // the filters, Criteria and DataRow are set right before each call.
                    TzDBManager tzDbManager = new TzDBManager((IDBInfo)this, false, (IObbenixSqlConnection)null);
                    // Both license flags are cleared, so the migration's reads and writes run
                    // without the manager's license checking.
                    tzDbManager.AutoResetCheckLicense = false;
                    tzDbManager.CheckLicense = false;
                    HashSet<string> handledVersions = new HashSet<string>();
                    List<object[]> passwordUpdates = new List<object[]>();
                    if ((s == "9.0.100.0") && !handledVersions.Contains(s))
                    {
                        handledVersions.Add(s);
                        DataTable userAccounts = null;
                        tzDbManager.Table = TzTable.UserAccount;
                        // Reads the ID, login, encrypted password and rsa value of every account.
                        // Reset is called before the raw command is run through dbExecToDataTable.
                        string commandText1 = "SELECT userID, login, password, rsa FROM [UserAccount]";
                        tzDbManager.Reset();
                        if ((err = tzDbManager.dbExecToDataTable(commandText1, out userAccounts, "UserAccount")) != TzCommandError.tzceNone)
                            return err;
                        foreach (DataRow row in userAccounts.Rows)
                        {
                            string rsa = (string)row["rsa"];
                            string login = (string)row["login"];
                            string password = TzUtils.RSADecryptString((byte[])row["password"], rsa);
                            byte[] saltBytes = TzUtils.generateSalt();
                            string hash = TzUtils.getHashSHA256(login.ToLower() + password, saltBytes);
                            passwordUpdates.Add(new object[]
                            {
                                row["userID"],
                                (object)hash,
                                (object)saltBytes
                            });
                        }
                    }
                    // Regex.Split breaks the script at every occurrence of the uppercase letters
                    // GO. "CREATE TABLE A GO CREATE TABLE B" becomes "CREATE TABLE A " and "
                    // CREATE TABLE B", and each piece is trimmed and sent as its own command.
                    foreach (string input in Regex.Split(scriptFile.SqlScript, "GO"))
                    {
                        string commandText = input.Trim();
                        // Pieces that are empty after trimming, such as the text after a trailing
                        // GO, are skipped, so no empty command is sent to the server.
                        if (commandText.Length != 0 && !string.IsNullOrEmpty(commandText))
                        {
                            // %DBNAME% placeholders are replaced with db.Database in every batch
                            // before execution. Reset precedes each command here, as it does
                            // before the other raw-text calls in this method.
                            commandText = commandText.Replace("%DBNAME%", db.Database);
                            tzDbManager.Reset();
                            tzDbManager.CommandText = commandText;
                            // A failing batch returns at once. The earlier batches of the same
                            // script have already been executed, and no version is recorded for
                            // this script.
                            if ((err = tzDbManager.dbExec()) != TzCommandError.tzceNone)
                                return err;
                        }
                    }
                    switch (s)
                    {
                        case "2.7.205.1":
                            break;
                        case "6.100.5.0":
                            {
                                TzDataTable transactionTemplates = null;
                                tzDbManager.Table = TzTable.TransactionTemplate;
                                tzDbManager.SelFlt = tzDbManager.SelFlt.All;
                                if ((err = tzDbManager.dbSelect(out transactionTemplates)) != TzCommandError.tzceNone)
                                    return err;
                                foreach (TzDataRow current in transactionTemplates.Rows)
                                {
                                    tzDbManager.DataRow = OnAT.CheckCOAGridColumnJoker(current);
                                    tzDbManager.UpdFlt = tzDbManager.UpdFlt.Empty | TzCOAGridColumnFilter.charValue1 | TzCOAGridColumnFilter.charValue2;
                                    tzDbManager.Criteria.Add((Enum)TzCOAGridColumnFilter.transactionTemplateFID, TzSQLOperator.EQ, current.ID, true);
                                    if ((err = tzDbManager.dbUpdate()) != TzCommandError.tzceNone)
                                        return err;
                                }
                                break;
                            }
                        case "2.7.209.0":
                            if ((err = SetDefaultSAR()) != TzCommandError.tzceNone)
                                return err;
                            break;
                        case "2.8.402.0":
                            {
                                TzDataTable templateSettings = null;
                                tzDbManager.Table = TzTable.TemplateSettings;
                                tzDbManager.SelFlt = tzDbManager.SelFlt.All;
                                if ((err = tzDbManager.dbSelect(out templateSettings)) != TzCommandError.tzceNone)
                                    return err;
                                tzDbManager.Table = TzTable.TemplateSettings;
                                if ((err = tzDbManager.dbDelete()) != TzCommandError.tzceNone)
                                    return err;
                                foreach (TzDataRow current in templateSettings.Rows)
                                {
                                    TzTemplateSettings tzTemplateSettings = new TzTemplateSettings();
                                    TzConfigManager.Deserialize((object)tzTemplateSettings, current[TzTemplateSettingsFilter.transactionXml].StringTrimValue);
                                    current[TzTemplateSettingsFilter.TemplateName].Value = tzTemplateSettings.Name;
                                    tzDbManager.DataRow = current;
                                    if ((err = tzDbManager.dbInsertWithID()) != TzCommandError.tzceNone)
                                        return err;
                                }
                                break;
                            }
                        case "4.0.104.1":
                            {
                                string recurrentQuery = "  SELECT *, (SELECT TOP 1 dateFrom FROM FiscalYear WHERE FiscalYear.clientFID = RecurrentTransaction.clientFID ORDER BY dateFrom DESC) as fyDateFrom ,\n                                                            (SELECT TOP 1 dateUntil FROM FiscalYear WHERE FiscalYear.clientFID = RecurrentTransaction.clientFID ORDER BY dateFrom DESC) as fyDateUntil  \n                                                            FROM RecurrentTransaction";
                                DataTable recurrentTransactions = null;
                                tzDbManager.Reset();
                                if ((err = tzDbManager.dbExecToDataTable(recurrentQuery, out recurrentTransactions, "RecurrentTransaction")) != TzCommandError.tzceNone)
                                    return err;
                                foreach (DataRow dataRow in recurrentTransactions.Rows)
                                {
                                    // The fiscal-year bounds build a TzDateTimeJockerManager for
                                    // this row, which turns the stored begin, end and value date
                                    // text into DateTime values. These three values are written
                                    // back into the same columns of the row with the matching
                                    // recurrentTransactionID.
                                    TzDateTimeJockerManager dateTimeJockerManager = new TzDateTimeJockerManager((DateTime)dataRow["fyDateFrom"], (DateTime)dataRow["fyDateUntil"]);
                                    dateTimeJockerManager.GetDate(dataRow["beginDate"].ToString(), out fromDateTime);
                                    dateTimeJockerManager.GetDate(dataRow["endDate"].ToString(), out toDateTime);
                                    dateTimeJockerManager.GetDate(dataRow["valueDate"].ToString(), out valueDateTime);
                                    tzDbManager.Table = TzTable.RecurrentTransaction;
                                    tzDbManager.UpdFlt = tzDbManager.UpdFlt.Empty | TzRecurrentTransactionFilter.beginDate | TzRecurrentTransactionFilter.endDate | TzRecurrentTransactionFilter.valueDate;
                                    // The new values go into the manager's own DataRow rather than
                                    // into the row read by the query, and UpdFlt limits the update
                                    // to these three columns.
                                    tzDbManager.DataRow[TzRecurrentTransactionFilter.beginDate].Value = fromDateTime;
                                    tzDbManager.DataRow[TzRecurrentTransactionFilter.endDate].Value = toDateTime;
                                    tzDbManager.DataRow[TzRecurrentTransactionFilter.valueDate].Value = valueDateTime;
                                    tzDbManager.Criteria.Add((Enum)TzRecurrentTransactionFilter.recurrentTransactionID, TzSQLOperator.EQ, (object)(Guid)dataRow["recurrentTransactionID"], true);
                                    if ((err = tzDbManager.dbUpdate()) != TzCommandError.tzceNone)
                                        return err;
                                }
                                break;
                            }
                        case "4.0.107.0":
                            {
                                tzDbManager.Table = TzTable.UserGroup;
                                tzDbManager.SelFlt = tzDbManager.SelFlt.Empty | TzUserGroupFilter.rights;
                                tzDbManager.Criteria.Add((Enum)TzUserGroupFilter.userGroupID, TzSQLOperator.EQ, 3, true);
                                TzDataTable userGroups = null;
                                if ((err = tzDbManager.dbSelect(out userGroups)) != TzCommandError.tzceNone)
                                    return err;
                                SaR sar = new SaR(userGroups.Rows[0][TzUserGroupFilter.rights].StringValue);
                                sar[TzAccessArea.USER_ACCOUNTS].access = TzAccessMethod.waNone;
                                sar[TzAccessArea.GROUP_ACCOUNTS].access = TzAccessMethod.waNone;
                                userGroups.Rows[0][TzUserGroupFilter.rights].Value = sar.SarToString();
                                tzDbManager.DataRow = userGroups.Rows[0];
                                tzDbManager.UpdFlt = tzDbManager.UpdFlt.Empty | TzUserGroupFilter.rights;
                                tzDbManager.Criteria.Add((Enum)TzUserGroupFilter.userGroupID, TzSQLOperator.EQ, 3, true);
                                if ((err = tzDbManager.dbUpdate()) != TzCommandError.tzceNone)
                                    return err;
                                break;
                            }
                        case "5.1.110.0":
                            {
                                DataTable costCenterMethods = null;
                                tzDbManager.Table = TzTable.CostCenterMethod;
                                tzDbManager.SelFlt = tzDbManager.SelFlt.Empty | TzCostCenterMethodFilter.costCenterChildFID | TzCostCenterMethodFilter.costCenterMasterFID | TzCostCenterMethodFilter.percentage;
                                tzDbManager.dbSelect(out costCenterMethods);
                                if (err != TzCommandError.tzceNone)
                                    return err;
                                DataTable postings = null;
                                // Only postings whose cost center is not -1 are loaded, with the
                                // transaction type joined in. They are sorted by transactionFID
                                // and then position, so each transaction's postings arrive
                                // together and in their original order.
                                tzDbManager.Table = TzTable.Posting;
                                tzDbManager.SelFlt = tzDbManager.SelFlt.All;
                                tzDbManager.FrnFlt = tzDbManager.FrnFlt.Empty | TzPostingFrnFilter.transactionType;
                                tzDbManager.Criteria.Add((Enum)TzPostingFilter.costCenterFID, TzSQLOperator.NE, -1, true);
                                tzDbManager.Order.Add((Enum)TzPostingFilter.transactionFID);
                                tzDbManager.Order.Add((Enum)TzPostingFilter.position);
                                if ((err = tzDbManager.dbSelect(out postings, (Enum)TzPostingFilter.transactionFID)) != TzCommandError.tzceNone)
                                    return err;
                                // position, transactionId, splitCount and transactionType describe
                                // the transaction currently being rebuilt; they are reset when
                                // transactionFID changes and are read by MarkCollective.
                                // transactionType starts at 0, so the MarkCollective call for the
                                // empty starting group does nothing.
                                int position = 1;
                                Guid transactionId = Guid.Empty;
                                int splitCount = 0;
                                int transactionType = 0;
                                // Marks the current transaction collective when it is of type 1 and has more
                                // than one split or more than two other postings; run at each group's end.
                                TzCommandError MarkCollective()
                                {
                                    // position - 1 is the number of rows inserted for the
                                    // transaction, and subtracting splitCount leaves the number of
                                    // original postings. A type 1 transaction with two postings,
                                    // one of them split over two cost centers, ends with position
                                    // 5: splitCount is 2, which is greater than 1, so it is marked
                                    // collective. With that posting going to a single cost center
                                    // it ends with position 4 and splitCount 1, and 4 - 1 - 1 = 2
                                    // is not greater than 2, so it stays unchanged.
                                    if (transactionType != 1 || !(splitCount > 1 || position - 1 - splitCount > 2))
                                        return TzCommandError.tzceNone;
                                    // The update writes ttCollective into the manager's DataRow
                                    // and targets the Transaction row whose ID is the current
                                    // transactionId.
                                    tzDbManager.Table = TzTable.Transaction;
                                    tzDbManager.DataRow[TzTransactionFilter.transactionType].Value = TzTransactionType.ttCollective;
                                    tzDbManager.UpdFlt = tzDbManager.UpdFlt.Empty | TzTransactionFilter.transactionType;
                                    tzDbManager.Criteria.Add((Enum)TzTransactionFilter.transactionID, TzSQLOperator.EQ, transactionId, true);
                                    return tzDbManager.dbUpdate();
                                }
                                foreach (DataRow posting in postings.Rows)
                                {
                                    // Each DataRow is wrapped in a TzDataRow for typed access, and
                                    // the wrapper is what gets inserted once its position and cost
                                    // center have been changed.
                                    TzDataRow postingRow = new TzDataRow(posting);
                                    // A new transactionFID closes the previous group.
                                    // MarkCollective runs for that group first, then the counters
                                    // are reset and all postings of the new transaction are
                                    // deleted by transactionFID before any of its rows is inserted
                                    // again. Because the input is ordered by transactionFID, each
                                    // transaction's delete runs once.
                                    if (postingRow[TzPostingFilter.transactionFID].GuidValue != transactionId)
                                    {
                                        if ((err = MarkCollective()) != TzCommandError.tzceNone)
                                            return err;
                                        splitCount = 0;
                                        position = 1;
                                        transactionId = postingRow[TzPostingFilter.transactionFID].GuidValue;
                                        transactionType = postingRow[TzPostingFrnFilter.transactionType].IntValue;
                                        tzDbManager.Table = TzTable.Posting;
                                        tzDbManager.Criteria.Add((Enum)TzPostingFilter.transactionFID, TzSQLOperator.EQ, transactionId, true);
                                        if ((err = tzDbManager.dbDelete()) != TzCommandError.tzceNone)
                                            return err;
                                    }
                                    // The original cost center is captured before the inserted
                                    // copy gets costCenterFID -1 and the next position number; the
                                    // split rows below carry the cost center instead.
                                    int costCenterId = postingRow[TzPostingFilter.costCenterFID].IntValue;
                                    postingRow[TzPostingFilter.position].Value = position++;
                                    postingRow[TzPostingFilter.costCenterFID].Value = -1;
                                    tzDbManager.Table = TzTable.Posting;
                                    tzDbManager.DataRow = postingRow;
                                    if ((err = tzDbManager.dbInsert()) != TzCommandError.tzceNone)
                                        return err;
                                    if (costCenterId != -1)
                                    {
                                        // The distribution is every method whose
                                        // costCenterMasterFID equals the posting's cost center.
                                        // When there is none, a single 100 percent method pointing
                                        // back to the same cost center is built. NewRow only
                                        // creates that row and it is not added to
                                        // costCenterMethods, so later lookups do not see it.
                                        DataRow[] distribution = costCenterMethods.Select(string.Format("costCenterMasterFID = {0}", (object)costCenterId));
                                        if (distribution.Length == 0)
                                        {
                                            DataRow directMethod = costCenterMethods.NewRow();
                                            directMethod["costCenterMasterFID"] = costCenterId;
                                            directMethod["costCenterChildFID"] = costCenterId;
                                            directMethod["percentage"] = 100;
                                            distribution = new DataRow[] { directMethod };
                                        }
                                        // Each method yields one split posting of type 8 on the
                                        // method's child cost center, at the next position. Its
                                        // amount and amountFC are the original values scaled by
                                        // the percentage, and all VAT fields are cleared. A
                                        // posting of 200.00 with methods of 60 and 40 percent
                                        // produces splits of 120.00 and 80.00, and no rounding is
                                        // applied here.
                                        foreach (DataRow method in distribution)
                                        {
                                            splitCount++;
                                            TzDataRow methodRow = new TzDataRow(method);
                                            // The split row is built from the original posting, so
                                            // its transaction, account and other fields not set
                                            // below are taken from that posting.
                                            TzDataRow splitRow = new TzDataRow(posting);
                                            splitRow[TzPostingFilter.costCenterFID].Value = methodRow[TzCostCenterMethodFilter.costCenterChildFID].Value;
                                            splitRow[TzPostingFilter.postingType].Value = 8;
                                            splitRow[TzPostingFilter.position].Value = position++;
                                            decimal percentage = methodRow[TzCostCenterMethodFilter.percentage].DecimalValue;
                                            decimal amount = postingRow[TzPostingFilter.amount].DecimalValue * percentage / 100m;
                                            decimal amountFC = postingRow[TzPostingFilter.amountFC].DecimalValue * percentage / 100m;
                                            decimal vatAmount = 0m;
                                            decimal vatAmountFC = 0m;
                                            splitRow[TzPostingFilter.vatCodeFID].Value = -1;
                                            splitRow[TzPostingFilter.vatMethod].Value = 0;
                                            splitRow[TzPostingFilter.vatRate].Value = 0;
                                            splitRow[TzPostingFilter.amount].Value = amount;
                                            splitRow[TzPostingFilter.amountFC].Value = amountFC;
                                            splitRow[TzPostingFilter.vatAmount].Value = vatAmount;
                                            splitRow[TzPostingFilter.vatAmountFC].Value = vatAmountFC;
                                            tzDbManager.Table = TzTable.Posting;
                                            tzDbManager.DataRow = splitRow;
                                            if ((err = tzDbManager.dbInsert()) != TzCommandError.tzceNone)
                                                return err;
                                        }
                                    }
                                }
                                // The last transaction has no following change of transactionFID
                                // to trigger MarkCollective, so the call is made once more after
                                // the loop.
                                if ((err = MarkCollective()) != TzCommandError.tzceNone)
                                    return err;
                                break;
                            }
                        case "9.0.100.0":
                            foreach (object[] current in passwordUpdates)
                            {
                                tzDbManager.Table = TzTable.UserAccount;
                                tzDbManager.UpdFlt = TzFilter.EmptyFilter | TzUserAccountFilter.passwordHash | TzUserAccountFilter.passwordSalt;
                                tzDbManager.Criteria.Add((Enum)TzUserAccountFilter.userID, TzSQLOperator.EQ, current[0], true);
                                tzDbManager.DataRow[TzUserAccountFilter.passwordHash].Value = current[1];
                                tzDbManager.DataRow[TzUserAccountFilter.passwordSalt].Value = current[2];
                                int rowsAffected;
                                if ((err = tzDbManager.dbUpdate(out rowsAffected)) != TzCommandError.tzceNone)
                                    return err;
                                if (rowsAffected != 1)
                                    return TzCommandError.tzceSQLFailed;
                            }
                            break;
                        case "9.0.870.0":
                            {
                                TzDataTable userClients;
                                tzDbManager.Table = TzTable.UserClient;
                                tzDbManager.SelFlt = tzDbManager.SelFlt.Empty | TzUserClientFilter.GID | TzUserClientFilter.userId | TzUserClientFilter.cientID | TzUserClientFilter.userSettings | TzUserClientFilter.fiscalYearID | TzUserClientFilter.vatPeriodID;
                                tzDbManager.AddOrder((Enum)TzUserClientFilter.cientID);
                                tzDbManager.AddOrder((Enum)TzUserClientFilter.userId);
                                tzDbManager.AddOrder((Enum)TzUserClientFilter.GID, SortOrder.orDescending);
                                if ((err = tzDbManager.dbSelect(out userClients)) != TzCommandError.tzceNone)
                                    return err;
                                Dictionary<string, List<TzDataRow>> rowsByKey = new Dictionary<string, List<TzDataRow>>();
                                foreach (TzDataRow tzDataRow in userClients.Rows)
                                {
                                    // The key joins client ID and user ID; client 4 and user 7
                                    // give "4:7". Rows with the same key are appended in sort
                                    // order.
                                    string key = tzDataRow[TzUserClientFilter.cientID].IntValue.ToString() + ":" + tzDataRow[TzUserClientFilter.userId].IntValue.ToString();
                                    List<TzDataRow> rows;
                                    if (rowsByKey.ContainsKey(key))
                                    {
                                        rows = rowsByKey[key];
                                    }
                                    else
                                    {
                                        rows = new List<TzDataRow>();
                                        rowsByKey.Add(key, rows);
                                    }
                                    rows.Add(tzDataRow);
                                }
                                // Only keys with more than one row are processed. With rows of GID
                                // 12, 9 and 5 under "4:7", row 12 is kept and rows 9 and 5 are
                                // deleted.
                                foreach (List<TzDataRow> duplicates in rowsByKey.Values.ToList().Where(l => l.Count > 1))
                                {
                                    TzDataRow keptRow = duplicates[0];
                                    TzFilter updateFilter = TzFilter.EmptyFilter;
                                    // The client's fiscal-year IDs, highest first, and VAT-period
                                    // IDs, latest dateFrom first, are loaded so the kept row can
                                    // be pointed at a period that exists for its client.
                                    tzDbManager.Table = TzTable.FiscalYear;
                                    tzDbManager.SelFlt = tzDbManager.SelFlt.Empty | TzFiscalYearFilter.fiscalYearID;
                                    tzDbManager.Criteria.Add((Enum)TzFiscalYearFilter.clientFID, TzSQLOperator.EQ, keptRow[TzUserClientFilter.cientID].IntValue, true);
                                    tzDbManager.AddOrder((Enum)TzFiscalYearFilter.fiscalYearID, SortOrder.orDescending);
                                    TzDataTable fiscalYears;
                                    if ((err = tzDbManager.dbSelect(out fiscalYears)) != TzCommandError.tzceNone)
                                        return err;
                                    HashSet<int> fiscalYearIds = new HashSet<int>();
                                    foreach (TzDataRow fiscalYear in fiscalYears)
                                        fiscalYearIds.Add(fiscalYear.ID);
                                    tzDbManager.Table = TzTable.VATPeriod;
                                    tzDbManager.SelFlt = tzDbManager.SelFlt.Empty | TzVATPeriodFilter.vatPeriodID;
                                    tzDbManager.Criteria.Add((Enum)TzVATPeriodFilter.clientFID, TzSQLOperator.EQ, keptRow[TzUserClientFilter.cientID].IntValue, true);
                                    tzDbManager.AddOrder((Enum)TzVATPeriodFilter.dateFrom, SortOrder.orDescending);
                                    TzDataTable vatPeriods;
                                    if ((err = tzDbManager.dbSelect(out vatPeriods)) != TzCommandError.tzceNone)
                                        return err;
                                    HashSet<int> vatPeriodIds = new HashSet<int>();
                                    foreach (TzDataRow vatPeriod in vatPeriods)
                                        vatPeriodIds.Add(vatPeriod.ID);
                                    List<int> idsToDelete = new List<int>();
                                    bool settingsCopied = false;
                                    // If the kept row's fiscal year or VAT period is not among the
                                    // client's, it is replaced by the first element of the
                                    // collected set, and the column is added to updateFilter.
                                    // ToArray()[0] requires the client to have at least one such
                                    // row.
                                    if (!fiscalYearIds.Contains(keptRow[TzUserClientFilter.fiscalYearID].IntValue))
                                    {
                                        updateFilter |= TzUserClientFilter.fiscalYearID;
                                        keptRow[TzUserClientFilter.fiscalYearID].Value = fiscalYearIds.ToArray()[0];
                                    }
                                    if (!vatPeriodIds.Contains(keptRow[TzUserClientFilter.vatPeriodID].IntValue))
                                    {
                                        updateFilter |= TzUserClientFilter.vatPeriodID;
                                        keptRow[TzUserClientFilter.vatPeriodID].Value = vatPeriodIds.ToArray()[0];
                                    }
                                    // The duplicates list still starts with keptRow itself. The
                                    // first non-null userSettings found is copied into the kept
                                    // row only while the kept row's settings are null or empty,
                                    // and this happens at most once. Every row's ID is collected
                                    // for deletion.
                                    foreach (TzDataRow duplicate in duplicates)
                                    {
                                        byte[] settings = duplicate[TzUserClientFilter.userSettings].BytesValue;
                                        if (!settingsCopied && settings != null)
                                        {
                                            if (keptRow[TzUserClientFilter.userSettings].BytesValue == null || keptRow[TzUserClientFilter.userSettings].BytesValue.Length == 0)
                                            {
                                                settingsCopied = true;
                                                keptRow[TzUserClientFilter.userSettings].Value = settings;
                                            }
                                        }
                                        idsToDelete.Add(duplicate.ID);
                                    }
                                    if (settingsCopied)
                                        updateFilter |= TzUserClientFilter.userSettings;
                                    // Removing index 0 drops keptRow's own ID, which was added
                                    // first, so the IN delete removes only the other rows of the
                                    // key.
                                    idsToDelete.RemoveAt(0);
                                    tzDbManager.Table = TzTable.UserClient;
                                    tzDbManager.Criteria.Add((Enum)TzUserClientFilter.GID, TzSQLOperator.IN, idsToDelete, true);
                                    if ((err = tzDbManager.dbDelete()) != TzCommandError.tzceNone)
                                        return err;
                                    // The kept row is updated only when a period or the settings
                                    // changed, and only the columns in updateFilter are written.
                                    // If no row with its GID is updated, this is logged and
                                    // reported as tzceError.
                                    if (updateFilter.Count > 0)
                                    {
                                        tzDbManager.DataRow = keptRow;
                                        tzDbManager.UpdFlt = updateFilter;
                                        tzDbManager.Criteria.Add((Enum)TzUserClientFilter.GID, TzSQLOperator.EQ, keptRow.ID, true);
                                        int rowsAffected;
                                        if ((err = tzDbManager.dbUpdate(out rowsAffected)) != TzCommandError.tzceNone)
                                            return err;
                                        if (rowsAffected == 0)
                                        {
                                            TzServer.LogMessage((string)null, "UserClient for update not found", 1, Obbenix.Core.Common.TzLogType.ltInfo);
                                            return TzCommandError.tzceError;
                                        }
                                    }
                                }
                                break;
                            }
                        case "3.0.10.0":
                            tzDbManager.Table = TzTable.UserClient;
                            tzDbManager.UpdFlt = tzDbManager.UpdFlt.Empty | TzUserClientFilter.lastLogin;
                            tzDbManager.DataRow[TzUserClientFilter.lastLogin].Value = SqlDateTime.MinValue.Value;
                            if ((err = tzDbManager.dbUpdate()) != TzCommandError.tzceNone)
                                return err;
                            break;
                        case "4.2.19.0":
                            {
                                tzDbManager.Table = TzTable.TemplateSettings;
                                tzDbManager.SelFlt = tzDbManager.SelFlt.All;
                                tzDbManager.Criteria.Add((Enum)TzTemplateSettingsFilter.settingsType, TzSQLOperator.EQ, 0, true);
                                TzDataTable importTemplates = null;
                                if ((err = tzDbManager.dbSelect(out importTemplates)) != TzCommandError.tzceNone)
                                    return err;
                                if (importTemplates.Rows.Count > 0)
                                {
                                    foreach (TzDataRow tzDataRow in importTemplates.Rows)
                                    {
                                        TzImportSettings tzImportSettings = new TzImportSettings();
                                        ((TzTemplateSettings)tzImportSettings).FillData(tzDataRow);
                                        tzImportSettings.IsRenameFileToBAK = false;
                                        tzDataRow[TzTemplateSettingsFilter.transactionXml].Value = TzConfigManager.Serialize((object)tzImportSettings);
                                        tzDbManager.DataRow = tzDataRow;
                                        tzDbManager.UpdFlt = tzDbManager.UpdFlt.Empty | TzTemplateSettingsFilter.transactionXml;
                                        tzDbManager.Criteria.Add((Enum)TzTemplateSettingsFilter.templateSettingsID, TzSQLOperator.EQ, tzDataRow.Guid, true);
                                        if ((err = tzDbManager.dbUpdate()) != TzCommandError.tzceNone)
                                            return err;
                                    }
                                }
                                break;
                            }
                        case "10.1.0.0":
                            {
                                tzDbManager.CommandText = "SELECT * FROM [Transaction] WHERE transactionTypeFID = 4 AND isDeleted = 0 AND NOT EXISTS(SELECT * FROM Payment WHERE paymentID = transactionID)";
                                TzDataTable transactions;
                                tzDbManager.dbFill((Enum)TzTable.Transaction, out transactions);
                                foreach (TzDataRow current in transactions.Rows)
                                {
                                    tzDbManager.Table = TzTable.Posting;
                                    tzDbManager.SelFlt = tzDbManager.SelFlt.All;
                                    tzDbManager.Criteria.Add((Enum)TzPostingFilter.transactionFID, TzSQLOperator.EQ, current.Guid, true);
                                    DataTable postings;
                                    if ((err = tzDbManager.dbSelect(out postings)) != TzCommandError.tzceNone)
                                        return err;
                                    TzDataRow paymentRow;
                                    TzDataRow paymentRunRow;
                                    if ((err = OnAT.ExtractPaymetFromTransaction(tzDbManager, current, postings.Select(), out paymentRow, out paymentRunRow)) != TzCommandError.tzceNone)
                                        return err;
                                    if (paymentRow != null)
                                    {
                                        tzDbManager.DataRow = paymentRow;
                                        if ((err = tzDbManager.dbInsertWithID()) != TzCommandError.tzceNone)
                                            return err;
                                    }
                                    // A PaymentRun keyed by the transaction's GUID is inserted
                                    // when none exists yet; otherwise the existing one is updated.
                                    // UpdFlt.All ^ transactionFID flips that one flag off the full
                                    // filter, so every other column is written.
                                    if (paymentRunRow != null)
                                    {
                                        tzDbManager.Table = TzTable.PaymentRun;
                                        tzDbManager.Criteria.Add((Enum)TzPaymentRunFilter.paymentRunID, TzSQLOperator.EQ, current.Guid, true);
                                        int paymentRunCount;
                                        if ((err = tzDbManager.dbCount(out paymentRunCount)) != TzCommandError.tzceNone)
                                            return err;
                                        tzDbManager.DataRow = paymentRunRow;
                                        if (paymentRunCount == 0)
                                        {
                                            if ((err = tzDbManager.dbInsertWithID()) != TzCommandError.tzceNone)
                                                return err;
                                        }
                                        else
                                        {
                                            tzDbManager.UpdFlt = tzDbManager.UpdFlt.All ^ TzPaymentFilter.transactionFID;
                                            tzDbManager.Criteria.Add((Enum)TzPaymentFilter.transactionFID, TzSQLOperator.EQ, current.Guid, true);
                                            if ((err = tzDbManager.dbUpdate()) != TzCommandError.tzceNone)
                                                return err;
                                        }
                                    }
                                }
                                break;
                            }
                        case "5.0.0.0":
                            {
                                tzDbManager.Table = TzTable.UserClient;
                                tzDbManager.SelFlt = tzDbManager.SelFlt.Empty | TzUserClientFilter.GID | TzUserClientFilter.userId | TzUserClientFilter.cientID;
                                tzDbManager.Order.Add((Enum)TzUserClientFilter.userId);
                                tzDbManager.Order.Add((Enum)TzUserClientFilter.cientID);
                                tzDbManager.Order.Add((Enum)TzUserClientFilter.lastLogin, SortOrder.orDescending);
                                tzDbManager.Order.Add((Enum)TzUserClientFilter.GID);
                                TzDataTable userClients = null;
                                if ((err = tzDbManager.dbSelect(out userClients)) != TzCommandError.tzceNone)
                                    return err;
                                Dictionary<string, TzDataRow> userClientsByKey = new Dictionary<string, TzDataRow>();
                                List<int> duplicateIDs = new List<int>();
                                foreach (TzDataRow tzDataRow in userClients.Rows)
                                {
                                    int userId = tzDataRow[TzUserClientFilter.userId].IntValue;
                                    int clientId = tzDataRow[TzUserClientFilter.cientID].IntValue;
                                    string index = userId.ToString() + "+" + clientId.ToString();
                                    if (userClientsByKey.ContainsKey(index))
                                    {
                                        if (!duplicateIDs.Contains(tzDataRow.ID))
                                            duplicateIDs.Add(tzDataRow.ID);
                                    }
                                    else
                                        userClientsByKey.Add(index, tzDataRow);
                                }
                                if (duplicateIDs.Count > 0)
                                {
                                    tzDbManager.Table = TzTable.UserClient;
                                    tzDbManager.Criteria.Add((Enum)TzUserClientFilter.GID, TzSQLOperator.IN, duplicateIDs, true);
                                    if ((err = tzDbManager.dbDelete()) != TzCommandError.tzceNone)
                                        return err;
                                }
                                if ((err = SetDefaultSAR()) != TzCommandError.tzceNone)
                                    return err;
                                break;
                            }
                        case "7.5.2.0":
                            {
                                TzDataTable oldTemplateSettings = null;
                                tzDbManager.Table = TzTable.TemplateSettings;
                                tzDbManager.SelFlt = tzDbManager.SelFlt.All;
                                if ((err = tzDbManager.dbSelect(out oldTemplateSettings)) != TzCommandError.tzceNone)
                                    return err;
                                tzDbManager.Table = TzTable.TemplateSettings;
                                if ((err = tzDbManager.dbDelete()) != TzCommandError.tzceNone)
                                    return err;
                                TzDataTable userAccounts = null;
                                tzDbManager.Table = TzTable.UserAccount;
                                tzDbManager.SelFlt = tzDbManager.SelFlt.Empty | TzUserAccountFilter.userID;
                                if ((err = tzDbManager.dbSelect(out userAccounts)) != TzCommandError.tzceNone)
                                    return err;
                                List<int> userIds = new List<int>();
                                foreach (TzDataRow tzDataRow in userAccounts.Rows)
                                    userIds.Add(tzDataRow.ID);
                                foreach (TzDataRow tzDataRow in oldTemplateSettings.Rows)
                                {
                                    TzTemplateSettingsType settingsType = (TzTemplateSettingsType)tzDataRow[TzTemplateSettingsFilter.settingsType].IntValue;
                                    switch (settingsType)
                                    {
                                        case TzTemplateSettingsType.tstImport:
                                            {
                                                TzImportSettings tzImportSettings = new TzImportSettings();
                                                ((TzTemplateSettings)tzImportSettings).FillData(tzDataRow);
                                                ((TzTemplateSettings)tzImportSettings).Name = tzDataRow[TzTemplateSettingsFilter.TemplateName].StringTrimValue;
                                                // An import template other than a bank statement
                                                // becomes one row bound through userID to the client
                                                // whose sShortName1 equals ImportClient, or to -1
                                                // when no client matches or ImportClient is empty.
                                                // usergroupID is set to -1, and ImportClient is
                                                // stored as the client's trimmed name. The inner
                                                // break leaves the switch for this template, so it
                                                // is not also copied per user.
                                                if (tzImportSettings.ImportKind != TzImportKind.bankStatement)
                                                {
                                                    string importClientName = string.Empty;
                                                    int importClientID = -1;
                                                    if (!string.IsNullOrEmpty(tzImportSettings.ImportClient))
                                                    {
                                                        TzDataTable clients = null;
                                                        tzDbManager.Table = TzTable.Client;
                                                        tzDbManager.SelFlt = tzDbManager.SelFlt.Empty | TzClientFilter.cientID | TzClientFilter.sShortName1;
                                                        tzDbManager.Criteria.Add((Enum)TzClientFilter.sShortName1, TzSQLOperator.EQ, tzImportSettings.ImportClient, true);
                                                        if ((err = tzDbManager.dbSelect(out clients)) != TzCommandError.tzceNone)
                                                            return err;
                                                        if (clients.Rows.Count > 0)
                                                        {
                                                            importClientID = clients.Rows[0].ID;
                                                            importClientName = clients.Rows[0][TzClientFilter.sShortName1].StringTrimValue;
                                                        }
                                                    }
                                                    tzDbManager.Table = TzTable.TemplateSettings;
                                                    tzDbManager.DataRow = tzDataRow;
                                                    tzImportSettings.ImportClient = importClientName;
                                                    Guid guid = Guid.NewGuid();
                                                    ((TzTemplateSettings)tzImportSettings).GUID = guid;
                                                    tzDataRow.Guid = guid;
                                                    tzDataRow[TzTemplateSettingsFilter.transactionXml].Value = ((TzTemplateSettings)tzImportSettings).Save();
                                                    tzDataRow[TzTemplateSettingsFilter.usergroupID].Value = -1;
                                                    tzDataRow[TzTemplateSettingsFilter.userID].Value = importClientID;
                                                    if ((err = tzDbManager.dbInsertWithID()) != TzCommandError.tzceNone)
                                                        return err;
                                                    break;
                                                }
                                                // Bank-statement imports are copied per target. With
                                                // usergroupID -1, one copy is inserted for each user
                                                // ID; otherwise a single copy keeps the original
                                                // usergroupID. userID is -1 in these copies, so with
                                                // usergroupID -1 and users 1, 2 and 3, three rows
                                                // are inserted with usergroupID 1, 2 and 3.
                                                tzImportSettings.ImportClient = string.Empty;
                                                List<int> targetIds;
                                                if (tzDataRow[TzTemplateSettingsFilter.usergroupID].IntValue == -1)
                                                {
                                                    targetIds = userIds;
                                                }
                                                else
                                                {
                                                    targetIds = new List<int>();
                                                    targetIds.Add(tzDataRow[TzTemplateSettingsFilter.usergroupID].IntValue);
                                                }
                                                // The same tzDataRow is modified and inserted again
                                                // on every pass, so each insert carries the GUID,
                                                // XML and target set in that pass.
                                                foreach (int targetId in targetIds)
                                                {
                                                    tzDbManager.Table = TzTable.TemplateSettings;
                                                    tzDbManager.DataRow = tzDataRow;
                                                    Guid guid = Guid.NewGuid();
                                                    ((TzTemplateSettings)tzImportSettings).GUID = guid;
                                                    tzDataRow.Guid = guid;
                                                    tzDataRow[TzTemplateSettingsFilter.transactionXml].Value = ((TzTemplateSettings)tzImportSettings).Save();
                                                    tzDataRow[TzTemplateSettingsFilter.usergroupID].Value = targetId;
                                                    tzDataRow[TzTemplateSettingsFilter.userID].Value = -1;
                                                    if ((err = tzDbManager.dbInsertWithID()) != TzCommandError.tzceNone)
                                                        return err;
                                                }
                                                break;
                                            }
                                        case TzTemplateSettingsType.tstExport:
                                            {
                                                // Export templates follow the same per-target
                                                // copying, without any client lookup. Rows of any
                                                // other settings type match neither case and are not
                                                // inserted again after the delete above.
                                                TzExportSettings tzExportSettings = new TzExportSettings();
                                                ((TzTemplateSettings)tzExportSettings).FillData(tzDataRow);
                                                ((TzTemplateSettings)tzExportSettings).Name = tzDataRow[TzTemplateSettingsFilter.TemplateName].StringTrimValue;
                                                List<int> targetIds;
                                                if (tzDataRow[TzTemplateSettingsFilter.usergroupID].IntValue == -1)
                                                {
                                                    targetIds = userIds;
                                                }
                                                else
                                                {
                                                    targetIds = new List<int>();
                                                    targetIds.Add(tzDataRow[TzTemplateSettingsFilter.usergroupID].IntValue);
                                                }
                                                foreach (int targetId in targetIds)
                                                {
                                                    tzDbManager.Table = TzTable.TemplateSettings;
                                                    tzDbManager.DataRow = tzDataRow;
                                                    Guid guid = Guid.NewGuid();
                                                    ((TzTemplateSettings)tzExportSettings).GUID = guid;
                                                    tzDataRow.Guid = guid;
                                                    tzDataRow[TzTemplateSettingsFilter.transactionXml].Value = ((TzTemplateSettings)tzExportSettings).Save();
                                                    tzDataRow[TzTemplateSettingsFilter.usergroupID].Value = targetId;
                                                    tzDataRow[TzTemplateSettingsFilter.userID].Value = -1;
                                                    if ((err = tzDbManager.dbInsertWithID()) != TzCommandError.tzceNone)
                                                        return err;
                                                }
                                                break;
                                            }
                                    }
                                }
                                break;
                            }
                        case "9.6.1.1":
                            {
                                tzDbManager.Table = TzTable.ReportBodyTemplate;
                                tzDbManager.SelFlt = tzDbManager.SelFlt.Empty | TzReportBodyFilter.reportBody | TzReportBodyFilter.reportBodyID;
                                TzDataTable reportBodies;
                                if ((err = tzDbManager.dbSelect(out reportBodies)) != TzCommandError.tzceNone)
                                    return err;
                                foreach (TzDataRow reportBodyRow in reportBodies.Rows)
                                {
                                    tzDbManager.Table = TzTable.ReportBodyTemplate;
                                    tzDbManager.UpdFlt = tzDbManager.UpdFlt.Empty | TzReportBodyFilter.reportBodyHashCheckSum;
                                    tzDbManager.DataRow[TzReportBodyFilter.reportBodyHashCheckSum].Value = TzReportHashCalculator.CalcHash(reportBodyRow[TzReportBodyFilter.reportBody].BytesValue);
                                    tzDbManager.Criteria.Add((Enum)TzReportBodyFilter.reportBodyID, TzSQLOperator.EQ, reportBodyRow[TzReportBodyFilter.reportBodyID].IntValue, true);
                                    if ((err = tzDbManager.dbUpdate()) != TzCommandError.tzceNone)
                                        return err;
                                }
                                break;
                            }
                        case "7.5.120.171":
                            break;
                        case "7.6.106.102":
                            {
                                List<SaR> list;
                                if ((err = GetSAR(0, out list)) != TzCommandError.tzceNone)
                                    return err;
                                foreach (SaR sar in list)
                                {
                                    if (sar.UserGroupName == "Administrator")
                                    {
                                        sar.SetAdminRights();
                                    }
                                    else
                                    {
                                        foreach (TzSarInfo tzSarInfo in sar.Items)
                                        {
                                            if (tzSarInfo.IsSimple)
                                                tzSarInfo.access = tzSarInfo.access == TzAccessMethod.waNone ? TzAccessMethod.waNone : TzAccessMethod.waAll;
                                        }
                                        foreach (TzSarInfo tzSarInfo in sar.ReportItems)
                                        {
                                            if (tzSarInfo.IsSimple)
                                                tzSarInfo.access = tzSarInfo.access == TzAccessMethod.waNone ? TzAccessMethod.waNone : TzAccessMethod.waAll;
                                        }
                                        // Power User and Guest lose SYSTEM and CURRENCY. Every
                                        // non-admin group, these two included, then loses
                                        // USER_ACCOUNTS, LICENSING, SYSTEM and
                                        // TRANSACTION_TEMPLATES and gets waCU on USER_PROFILE.
                                        // Group names are matched exactly, so a group with another
                                        // name is handled like any other non-admin group.
                                        if (sar.UserGroupName == "Power User" || sar.UserGroupName == "Guest")
                                        {
                                            sar[TzAccessArea.SYSTEM].access = TzAccessMethod.waNone;
                                            sar[TzAccessArea.CURRENCY].access = TzAccessMethod.waNone;
                                        }
                                        sar[TzAccessArea.USER_ACCOUNTS].access = TzAccessMethod.waNone;
                                        sar[TzAccessArea.USER_PROFILE].access = TzAccessMethod.waCU;
                                        sar[TzAccessArea.LICENSING].access = TzAccessMethod.waNone;
                                        sar[TzAccessArea.SYSTEM].access = TzAccessMethod.waNone;
                                        sar[TzAccessArea.TRANSACTION_TEMPLATES].access = TzAccessMethod.waNone;
                                    }
                                    // Each group's rights are saved as soon as they are changed.
                                    // An error stops the loop, and groups handled earlier stay
                                    // saved with their new rights.
                                    if ((err = SetSAR(sar)) != TzCommandError.tzceNone)
                                        return err;
                                }
                                break;
                            }
                        case "7.6.106.210":
                            {
                                TzDataTable dtManagingUserClients = null;
                                tzDbManager.Table = TzTable.UserClient;
                                tzDbManager.SelFlt = TzFilter.EmptyFilter | TzUserClientFilter.cientID;
                                tzDbManager.Criteria.Add((Enum)TzUserClientFilter.manageTempate, TzSQLOperator.EQ, true, true);
                                tzDbManager.Criteria.GroupOperator(TzSQLGroupOperator.gpOR);
                                tzDbManager.Criteria.Add((Enum)TzUserClientFilter.manageInvoice, TzSQLOperator.EQ, true, true);
                                if ((err = tzDbManager.dbSelectDistinct(out dtManagingUserClients)) != TzCommandError.tzceNone)
                                    return err;
                                // One DMS settings string is built and reused for all clients. The
                                // manager is activated for the directory type, and its first
                                // provider gets a new profile whose payables settings are created
                                // and named through TzLocalization.CreateText.
                                DMSManager dmsManager = new DMSManager(string.Empty);
                                dmsManager.Activate(DMSType.Directory, (DMSProfileSettings)null);
                                DMSProviderItem provider = dmsManager.Providers[0];
                                provider.AddProfile();
                                provider.Settings.DMSProfilesSettings[0].PayablesSettings = provider.Settings.DMSProfilesSettings[0].CreatePayablesSettings();
                                ((IDMSSettingsBase)provider.Settings.DMSProfilesSettings[0].PayablesSettings).Name = TzLocalization.CreateText(312009, "Payables Storage");
                                string dmsManagerSettings = dmsManager.GetDMSManagerSettings();
                                // SetClientSettings stores that string for each collected client,
                                // and the first failure ends the migration.
                                foreach (TzDataRow tzDataRow in dtManagingUserClients.Rows)
                                {
                                    if ((err = OnTransactionFileManager.SetClientSettings(this, tzDataRow[TzUserClientFilter.cientID].IntValue, dmsManagerSettings)) != TzCommandError.tzceNone)
                                        return err;
                                }
                                break;
                            }
                        case "10.0.2000.3":
                            {
                                // 10.0.2000.3: for each PaymentRun without a Payment of the same
                                // ID, the transaction with that ID and its postings are loaded and
                                // passed to OnAT.ExtractPaymetFromTransaction. Only a returned
                                // Payment row is inserted, and the PaymentRun row is left
                                // untouched. Rows[0] expects the transaction to exist.
                                tzDbManager.CommandText = "SELECT * FROM PaymentRun WHERE NOT EXISTS(SELECT * FROM Payment WHERE paymentID = paymentRunID)";
                                TzDataTable paymentRuns;
                                tzDbManager.dbFill((Enum)TzTable.PaymentRun, out paymentRuns);
                                foreach (TzDataRow current in paymentRuns.Rows)
                                {
                                    tzDbManager.Table = TzTable.Transaction;
                                    tzDbManager.SelFlt = tzDbManager.SelFlt.All;
                                    tzDbManager.Criteria.Add((Enum)TzTransactionFilter.transactionID, TzSQLOperator.EQ, current.Guid, true);
                                    TzDataTable transactions;
                                    if ((err = tzDbManager.dbSelect(out transactions)) != TzCommandError.tzceNone)
                                        return err;
                                    tzDbManager.Table = TzTable.Posting;
                                    tzDbManager.SelFlt = tzDbManager.SelFlt.All;
                                    tzDbManager.Criteria.Add((Enum)TzPostingFilter.transactionFID, TzSQLOperator.EQ, current.Guid, true);
                                    DataTable postings;
                                    if ((err = tzDbManager.dbSelect(out postings)) != TzCommandError.tzceNone)
                                        return err;
                                    TzDataRow paymentRow;
                                    TzDataRow paymentRunRow;
                                    if ((err = OnAT.ExtractPaymetFromTransaction(tzDbManager, transactions.Rows[0], postings.Select(), out paymentRow, out paymentRunRow)) != TzCommandError.tzceNone)
                                        return err;
                                    if (paymentRow != null)
                                    {
                                        tzDbManager.DataRow = paymentRow;
                                        if ((err = tzDbManager.dbInsertWithID()) != TzCommandError.tzceNone)
                                            return err;
                                    }
                                }
                                break;
                            }
                        case "10.1.5.1060":
                            {
                                TzDataTable paymentMethods;
                                tzDbManager.Table = TzTable.PaymentMethod;
                                // 10.1.5.1060 first replaces payment types that PaymentTypeHelper
                                // does not support: an unsupported debit or credit method is set
                                // to PartyHelper's default for that side. Only the two method
                                // columns are updated, matched by partyMethodAssignmentFID, and
                                // rows with both methods supported are left unchanged.
                                tzDbManager.SelFlt = tzDbManager.SelFlt.Empty | TzIsDefaultFilter.debitPaymentMethod | TzIsDefaultFilter.creditPaymentMethod | TzIsDefaultFilter.partyMethodAssignmentFID;
                                if ((err = tzDbManager.dbSelect(out paymentMethods)) != TzCommandError.tzceNone)
                                    return err;
                                foreach (TzDataRow current in paymentMethods.Rows)
                                {
                                    bool debitSupported = PaymentTypeHelper.IsPaymethodSupported((TzPaymentType)current[TzIsDefaultFilter.debitPaymentMethod].IntValue);
                                    bool creditSupported = PaymentTypeHelper.IsPaymethodSupported((TzPaymentType)current[TzIsDefaultFilter.creditPaymentMethod].IntValue);
                                    if (!debitSupported || !creditSupported)
                                    {
                                        if (!debitSupported)
                                            current[TzIsDefaultFilter.debitPaymentMethod].Value = PartyHelper.DefDebitPaytype;
                                        if (!creditSupported)
                                            current[TzIsDefaultFilter.creditPaymentMethod].Value = PartyHelper.DefCreditPaytype;
                                        tzDbManager.DataRow = current;
                                        tzDbManager.UpdFlt = tzDbManager.UpdFlt.Empty | TzIsDefaultFilter.debitPaymentMethod | TzIsDefaultFilter.creditPaymentMethod;
                                        tzDbManager.Criteria.Add((Enum)TzIsDefaultFilter.partyMethodAssignmentFID, TzSQLOperator.EQ, current[TzIsDefaultFilter.partyMethodAssignmentFID].IntValue, true);
                                        if ((err = tzDbManager.dbUpdate()) != TzCommandError.tzceNone)
                                            return err;
                                    }
                                }
                                // Then all payment method assignments are grouped by party and
                                // payment direction; party 42 with direction 1 gives the key
                                // "42_1". PartyHelper.CheckAndFixPaymethodDefaults handles each
                                // group on its own, and the first error ends the migration.
                                tzDbManager.Table = TzTable.PaymentMethodAssignment;
                                tzDbManager.SelFlt = tzDbManager.SelFlt.All;
                                tzDbManager.FrnFlt = tzDbManager.FrnFlt.Empty | TzPayMethodFrnFilter.isCreditPartyFID;
                                TzDataTable paymentMethodAssignments;
                                if ((err = tzDbManager.dbSelect(out paymentMethodAssignments)) != TzCommandError.tzceNone)
                                    return err;
                                Dictionary<string, List<TzDataRow>> assignmentsByParty = new Dictionary<string, List<TzDataRow>>();
                                foreach (TzDataRow assignment in paymentMethodAssignments.Rows)
                                {
                                    string key = $"{assignment[TzPayMethodFilter.partyFID].IntValue}_{assignment[TzPayMethodFilter.paymentDirection].IntValue}";
                                    List<TzDataRow> assignments;
                                    if (!assignmentsByParty.TryGetValue(key, out assignments))
                                    {
                                        assignments = new List<TzDataRow>();
                                        assignmentsByParty.Add(key, assignments);
                                    }
                                    assignments.Add(assignment);
                                }
                                foreach (List<TzDataRow> assignments in assignmentsByParty.Values)
                                {
                                    int fixedCount;
                                    if ((err = PartyHelper.CheckAndFixPaymethodDefaults(tzDbManager, assignments, out fixedCount)) != TzCommandError.tzceNone)
                                        return err;
                                }
                                break;
                            }
                        case "9.3.1000.4590":
                            {
                                // 9.3.1000.4590: Administrator gets full admin rights again. For
                                // Power User each listed area is set to waAll when simple or waFU
                                // otherwise, and for every other non-admin group to waNone.
                                // REPORTING and TRANSACTION become fully open for every non-admin
                                // group.
                                List<SaR> list1;
                                if ((err = GetSAR(0, out list1)) != TzCommandError.tzceNone)
                                    return err;
                                foreach (SaR sar in list1)
                                {
                                    if (sar.UserGroupName == "Administrator")
                                    {
                                        sar.SetAdminRights();
                                    }
                                    else
                                    {
                                        foreach (TzAccessArea area in new TzAccessArea[]
                                        {
                                            TzAccessArea.EXPORT,
                                            TzAccessArea.SALES_PAYMENT_RUNS,
                                            TzAccessArea.ACCOUNT,
                                            TzAccessArea.TRANSACTION_TEMPLATES,
                                            TzAccessArea.SYSTEM,
                                            TzAccessArea.DMS_DOCUMENTS,
                                            TzAccessArea.DMS_DOCUMENTS,
                                            TzAccessArea.ACCOUNT
                                        })
                                        {
                                            TzSarInfo tzSarInfo = sar[area];
                                            if (tzSarInfo.IsSimple)
                                                tzSarInfo.access = sar.UserGroupName == "Power User" ? TzAccessMethod.waAll : TzAccessMethod.waNone;
                                            else
                                                tzSarInfo.access = sar.UserGroupName == "Power User" ? TzAccessMethod.waFU : TzAccessMethod.waNone;
                                        }
                                        foreach (TzAccessArea area in new TzAccessArea[]
                                        {
                                            TzAccessArea.REPORTING,
                                            TzAccessArea.TRANSACTION
                                        })
                                        {
                                            TzSarInfo tzSarInfo = sar[area];
                                            if (tzSarInfo.IsSimple)
                                                tzSarInfo.access = TzAccessMethod.waAll;
                                            else
                                                tzSarInfo.access = TzAccessMethod.waFU;
                                        }
                                    }
                                    if ((err = SetSAR(sar)) != TzCommandError.tzceNone)
                                        return err;
                                }
                                break;
                            }
                        case "9.3.1000.4730":
                            {
                                // 9.3.1000.4730 keeps waNone on USER_ACCOUNTS for non-admin groups
                                // and turns any other access level there into waAll; Administrator
                                // again receives SetAdminRights.
                                List<SaR> list2;
                                if ((err = GetSAR(0, out list2)) != TzCommandError.tzceNone)
                                    return err;
                                foreach (SaR sar in list2)
                                {
                                    if (sar.UserGroupName == "Administrator")
                                        sar.SetAdminRights();
                                    else
                                        sar[TzAccessArea.USER_ACCOUNTS].access = sar[TzAccessArea.USER_ACCOUNTS].access == TzAccessMethod.waNone ? TzAccessMethod.waNone : TzAccessMethod.waAll;
                                    if ((err = SetSAR(sar)) != TzCommandError.tzceNone)
                                        return err;
                                }
                                break;
                            }
                        case "10.0.1001.1060":
                            {
                                // 10.0.1001.1060 removes PURCHASE_PAYMENT_RUNS access from every
                                // non-admin group, while Administrator again receives
                                // SetAdminRights.
                                List<SaR> list3;
                                if ((err = GetSAR(0, out list3)) != TzCommandError.tzceNone)
                                    return err;
                                foreach (SaR sar in list3)
                                {
                                    if (sar.UserGroupName == "Administrator")
                                        sar.SetAdminRights();
                                    else
                                        sar[TzAccessArea.PURCHASE_PAYMENT_RUNS].access = TzAccessMethod.waNone;
                                    if ((err = SetSAR(sar)) != TzCommandError.tzceNone)
                                        return err;
                                }
                                break;
                            }
                        default:
                            break;
                    }
                    // err holds the last result left by the migration. Every case above returns on
                    // its own failures, so this is the final guard before the version is recorded.
                    if (err != TzCommandError.tzceNone)
                        return err;
                    // The version is written only after the batches and the migration ended with
                    // tzceNone. db.dbVersion in memory is advanced right after the DBInfo update
                    // succeeds.
                    tzDbManager.Table = TzTable.DBInfo;
                    tzDbManager.DataRow[TzDBInfoFilter.dbVersion].Value = scriptFile.Version.ToString();
                    tzDbManager.UpdFlt = tzDbManager.UpdFlt.Empty | TzDBInfoFilter.dbVersion;
                    if ((err = tzDbManager.dbUpdate()) != TzCommandError.tzceNone)
                        return err;
                    db.dbVersion = scriptFile.Version;
                    // Each applied script is announced with a qtUpdateDB query carrying a one-row
                    // Info table whose script column holds the version text. The using block
                    // disposes the query after SendQuery.
                    using (TzQuery aQuery = CreateQuery(TzCommand.cmdUpdateDB))
                    {
                        aQuery.QueryType = TzQueryType.qtUpdateDB;
                        DataTable dataTable = aQuery.DS.Tables.Add("Info");
                        dataTable.Columns.Add("script", typeof(string));
                        DataRow row = dataTable.NewRow();
                        row["script"] = scriptFile.Version.ToString();
                        dataTable.Rows.Add(row);
                        SendQuery(aQuery);
                    }
                    // DoneSQL closes the setup made by this iteration's InitSQL, receiving the
                    // current err. A non-none result ends the update before the next script.
                    if ((err = sqlHelper.DoneSQL(err, true)) != TzCommandError.tzceNone)
                        return err;
                }
                // After the last script, or at once when there are none, InitSQL runs again with
                // the arguments of a per-script call whose script has no %NOTRAN% marker.
                if ((err = sqlHelper.InitSQL(db, null, true, null, new bool?(hasSqlHelper), false, true, null, true, true, null, false, null)) != TzCommandError.tzceNone)
                    return err;
            }
            catch (Exception ex)
            {
                // The innermost exception's message is logged with the database ID. A still-empty
                // err becomes tzceUserCancelled so the class-level code shows the failure, and
                // throw rethrows the original exception with its stack trace, so the return below
                // is not reached.
                Exception baseException = ex.GetBaseException();
                TzServer.LogMessage((string)null, "Update DB " + db.ID + " Exception: " + baseException.Message, 1, Obbenix.Core.Common.TzLogType.ltInfo);
                if (err == TzCommandError.tzceNone)
                    err = TzCommandError.tzceUserCancelled;
                throw;
            }
            // Reached only without an exception and after the final InitSQL returned tzceNone, so
            // the value returned here is always tzceNone.
            return err;
        }
    }
}
