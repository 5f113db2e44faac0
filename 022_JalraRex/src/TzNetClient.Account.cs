/*
 * Carries three account requests of the partial client class. CheckCode keeps a chart-of-accounts
 * tree row's code unique within its fiscal year by appending a numeric suffix. bllGetAccountInfo
 * returns one account with its balance and the Account-type tree rows linked to it. bllGetAccounts
 * builds an account list in one of two ways: for a database found by client GUID, with posting
 * counts and balances for a date range, or for the current or a named client, optionally limited
 * to account types. The request methods read their parameters from ds_in and publish results
 * through ds_out or AddOutTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Obbenix.Core.Common;
using IxtaVik;

namespace JalraRex
{
    public partial class TzNetClient
    {
        /// <summary>
        /// Detailed group and account rows skip the check. For other rows it counts rows of the
        /// same fiscal year that have the same trimmed code, are not of a detailed type and are not
        /// the row itself. On a clash it tries codeBase plus ".1", ".2" and so on until a candidate
        /// is free. For example, if "30" and "30.1" are both taken, the result is "30.2". The row
        /// is changed in place: the free code goes to Code and the requested one to XCode.
        /// </summary>
        internal TzCommandError CheckCode(TzDataRow row)
        {
            TzCommandError error;
            int count;
            // Suffix counter; it is pre-incremented in the loop, so the first candidate ends in
            // ".1".
            int code = 0;
            TzTreeItemType type = (TzTreeItemType)row[TzCOATreeViewFilter.Type].IntValue;
            if (type == TzTreeItemType.AccountGroupDetailed ||
                type == TzTreeItemType.AccountDetailed)
            {
                return TzCommandError.AllOK;
            }

            count = 0;
            // One manager serves the first count and every retry; each query sets its table again
            // through SetTable.
            TzDBManager dbm = new TzDBManager((IDBInfo)TZ_CI, false);
            error = dbm.SetTable(TzTable.COATreeView)
                .AddCriteria(TzCOATreeViewFilter.Code, TzSQLOperator.Equal, row[TzCOATreeViewFilter.Code].StringTrimValue)
                .AddCriteria(TzCOATreeViewFilter.FiscalYearFID, TzSQLOperator.Equal, row[TzCOATreeViewFilter.FiscalYearFID].IntValue)
                .AddCriteria(TzCOATreeViewFilter.Type, TzSQLOperator.NotEqual, (int)TzTreeItemType.AccountGroupDetailed)
                .AddCriteria(TzCOATreeViewFilter.Type, TzSQLOperator.NotEqual, (int)TzTreeItemType.AccountDetailed)
                .AddCriteria(TzCOATreeViewFilter.ID, TzSQLOperator.NotEqual, row.ID)
                .dbCount(out count);
            if (error != TzCommandError.AllOK)
            {
                return error;
            }
            // With no clash the row is left untouched and the AllOK from the count is returned.
            if (count > 0)
            {
                string codeBase = row[TzCOATreeViewFilter.Code].StringTrimValue;
                string newCode = codeBase;
                //find another suitable code
                do
                {
                    newCode = codeBase + "." + (++code).ToString();
                    count = 0;
                    error = dbm.SetTable(TzTable.COATreeView)
                        .AddCriteria(TzCOATreeViewFilter.Code, TzSQLOperator.Equal, newCode)
                        .AddCriteria(TzCOATreeViewFilter.FiscalYearFID, TzSQLOperator.Equal, row[TzCOATreeViewFilter.FiscalYearFID].IntValue)
                        .AddCriteria(TzCOATreeViewFilter.Type, TzSQLOperator.NotEqual, (int)TzTreeItemType.AccountGroupDetailed)
                        .AddCriteria(TzCOATreeViewFilter.Type, TzSQLOperator.NotEqual, (int)TzTreeItemType.AccountDetailed)
                        .AddCriteria(TzCOATreeViewFilter.ID, TzSQLOperator.NotEqual, row.ID)
                        .dbCount(out count);
                    if (error != TzCommandError.AllOK)
                    {
                        return error;
                    }
                }
                while (count != 0);
                // XCode keeps the trimmed code that was originally requested.
                row[TzCOATreeViewFilter.Code].Value = newCode;
                row[TzCOATreeViewFrnFilter.XCode].Value = codeBase;
            }

            // Reaching this line means every query succeeded, so this is AllOK.
            return error;
        }
        /// <summary>
        /// Βρίσκει τα στοιχεία του λογαριασμού και το αντιστοιχό γενικής λογιστικής
        /// </summary>
        // INPUT:
        //  <Files>
        //     <AccountInfo>
        //       <accountID>...</accountID>
        //     </AccountInfo>
        // OUTPUT:
        //  <Files>
        //     <COATreeView>
        //     <Account>
        internal TzCommandError bllGetAccountInfo()
        {
            TzCommandError error = TzCommandError.DbSelectFail;
            // Only the first AccountInfo row is read. Convert.ToInt32 accepts the accountID as a
            // number or as numeric text. A missing table or row throws rather than returning an
            // error code.
            int accountID = Convert.ToInt32(ds_in.Tables["AccountInfo"].Rows[0]["accountID"]);

            TzDBManager dbm = new TzDBManager(this, TzTable.Account);
            dbm.SelFlt = dbm.SelFlt.All;
            // Adds the Balance foreign field on top of all account columns; the
            // AccountBalanceFiscalYearFID parameter set below receives the current FiscalYearID.
            dbm.FrnFlt = dbm.FrnFlt.Empty | TzAccountFrnFilter.Balance;

            dbm.Criteria.Add(TzAccountFilter.ID, TzSQLOperator.Equal, accountID);
            dbm.SetParam(TzFieldParam.AccountBalanceFiscalYearFID, FiscalYearID);

            DataTable dts = null;
            error = dbm.dbSelect(out dts);
            if (error != TzCommandError.AllOK)
            {
                return error;
            }
            // Exactly one account row is required; both none and several report DbSelectFail.
            if (dts == null || dts.Rows.Count != 1)
            {
                return TzCommandError.DbSelectFail;
            }

            // The same manager is pointed at the tree view to fetch the Account-type items linked
            // to this account with ClientFID 1.
            dbm.Table = TzTable.COATreeView;
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.Criteria.Add(TzCOATreeViewFrnFilter.ClientFID, TzSQLOperator.Equal, 1);
            dbm.Criteria.Add(TzCOATreeViewFilter.AccountFID, TzSQLOperator.Equal, accountID);
            dbm.Criteria.Add(TzCOATreeViewFilter.Type, TzSQLOperator.Equal, (byte)TzTreeItemType.Account);

            DataTable dtb = null;
            error = dbm.dbSelect(out dtb);
            if (error != TzCommandError.AllOK)
            {
                return error;
            }
            // An empty tree result is accepted; only a null table fails.
            if (dtb == null)
            {
                return TzCommandError.DbSelectFail;
            }

            // The tree table is added under the name dbSelect gave it, while the account table is
            // renamed to Account before being added.
            ds_out.Tables.Add(dtb);

            dts.TableName = "Account";
            ds_out.Tables.Add(dts);

            return TzCommandError.AllOK;
        }

        /// <summary>
        /// Κατασκευάζει τον κατάλογο λογαριασμών του clientGUID
        /// </summary>
        // INPUT:
        //  <Files>
        //     <Account>
        //       <clientGUID>...</clientGUID>
        //       <dateFrom>...</dateFrom>
        //       <dateUntil>...</dateUntil>
        //     </Account>
        //   </Files>
        // OUTPUT:
        //  <Files>
        //     <Account>{list of COA accounts with fields:}
        //                  accountID
        //                  accTypeFID
        //                  postingsCount	(INTEGER)
        //                  debitPostingsCount	(INTEGER)
        //                  creditPostingsCount	(INTEGER)
        //                  debitAmount	        (MONEY)
        //                  creditAmount	    (MONEY)
        //                  balance             (MONEY)
        //                  balanceFC	(MONEY)
        //                  balanceCF	(MONEY)
        //                  balanceCFFC	(MONEY)
        internal TzCommandError bllGetAccounts()
        {
            TzCommandError error = TzCommandError.AllOK;
            DataTable dt = null;

            // Chooses the path. With a valid clientGUID, dateFrom and dateUntil, the list comes
            // from the database found by GUID, with period figures. Otherwise the else branch
            // serves the current or a named client without the added posting and balance columns.
            if ((error = CheckOnInputValues(ds_in, "Account", 1,
                "clientGUID", "System.Guid",
                "dateFrom", "System.DateTime",
                "dateUntil", "System.DateTime")) == TzCommandError.AllOK)
            {
                DataTable sqlExec = null;
                Guid cltGUID = (Guid)ds_in.Tables["Account"].Rows[0]["clientGUID"];
                DateTime dtFrom = (DateTime)ds_in.Tables["Account"].Rows[0]["dateFrom"];
                DateTime dtUntil = (DateTime)ds_in.Tables["Account"].Rows[0]["dateUntil"];

                int sqldb_id = -1;
                // FindDB yields both the database object for InitSQL and the sqldb_id that the
                // account and balance queries use.
                ObbenixDB db = sqlHelper.FindDB(cltGUID, out sqldb_id);
                error = sqlHelper.InitSQL(db, null, true, null, false, false, true, null, true, false, null, false, null);
                if (error != TzCommandError.AllOK)
                {
                    return error;
                }

                error = OnAT.GetAccountTable(this, ref dt, sqldb_id);

                if (error != TzCommandError.AllOK)
                {
                    return error;
                }

                // for the returned, find balances
                error = TzReportCalculator.GetAccountsBalancesNoDataView(this, sqldb_id,
                    false, TableColumnToArray(dt, TzAccountFilter.ID), dtFrom, dtUntil, ref sqlExec);
                if (error != TzCommandError.AllOK)
                {
                    return error;
                }

                // Only the counts, amounts and carried-forward balances are added. balance and
                // balanceFC are written below without being added here, so the table from
                // GetAccountTable must already contain them.
                dt.Columns.Add("postingsCount", typeof(int));
                dt.Columns.Add("debitPostingsCount", typeof(int));
                dt.Columns.Add("creditPostingsCount", typeof(int));
                dt.Columns.Add("debitAmount", typeof(decimal));
                dt.Columns.Add("creditAmount", typeof(decimal));
                dt.Columns.Add("balanceCF", typeof(decimal));
                dt.Columns.Add("balanceCFFC", typeof(decimal));

                foreach (DataRow dr in dt.Rows)
                {
                    // Finds this account's balance row by ID. res[0] is read without a length
                    // check, so every account in dt needs a matching row in sqlExec.
                    DataRow[] res = sqlExec.Select("accountID =" + dr["accountID"]);

                    dr["postingsCount"] = res[0]["postingsCount"];
                    dr["debitPostingsCount"] = res[0]["debitPostingsCount"];
                    dr["creditPostingsCount"] = res[0]["creditPostingsCount"];
                    dr["debitAmount"] = res[0]["debitAmount"];
                    dr["creditAmount"] = res[0]["creditAmount"];

                    // For accTypeFID 2 or 3, all four balances are sign-inverted: a computed
                    // balance of 150.00 is stored as -150.00. Other types keep the computed sign.
                    // Posting counts and amounts are copied unchanged either way.
                    if ((int)dr["accTypeFID"] == 2 || (int)dr["accTypeFID"] == 3)
                    {
                        dr["balance"] = -(decimal)res[0]["balance"];
                        dr["balanceFC"] = -(decimal)res[0]["balanceFC"];
                        dr["balanceCF"] = -(decimal)res[0]["balanceCF"];
                        dr["balanceCFFC"] = -(decimal)res[0]["balanceCFFC"];
                    }
                    else
                    {
                        dr["balance"] = res[0]["balance"];
                        dr["balanceFC"] = res[0]["balanceFC"];
                        dr["balanceCF"] = res[0]["balanceCF"];
                        dr["balanceCFFC"] = res[0]["balanceCFFC"];
                    }
                }
            }
            else // from Request or TZ_CI
            {
                // Defaults to the client of the current connection info; a clientName input
                // replaces it.
                int clientID = TZ_CI.ClientID;

                // The clientName check is optional; when it fails, the current client's data is
                // initialised instead.
                if (CheckOnInputValues(ds_in, "Account", 1, "clientName", "System.String", -1) == TzCommandError.AllOK)
                {
                    var clientName = ds_in.Tables["Account"].Rows[0]["clientName"].ToString();

                    // The first cached client whose trimmed name matches under EqualNoCase is
                    // taken, so among clients whose names match only the first counts.
                    var client = sqlHelper.ClientCache.Clients.FirstOrDefault(c => c[TzClientFilter.Name].StringTrimValue
                        .EqualNoCase(clientName));

                    if (client == null)
                    {
                        return TzCommandError.NoClient;
                    }

                    clientID = client.ID;
                    // The named client is opened through its data virtual path rather than through
                    // a database object.
                    error = sqlHelper.InitSQL(null, client[TzClientFrnFilter.DataVirtualPath].StringTrimValue,
                        true, null, false, false, true, null, true, false, null, false, null);
                }
                else
                {
                    error = sqlHelper.InitSQL(null, null, true, null, false, false, true, null, true, false, null, false, null);
                }

                if (error != TzCommandError.AllOK)
                {
                    return error;
                }

                //check for account types

                if (CheckOnInputValues(ds_in, "Account", -1, "accountType", "System.Int32") == TzCommandError.AllOK)
                {
                    // Collects the requested types row by row; a value of 0 adds every
                    // TzAccountTypeEnum value and stops reading. For example, rows 3, 0, 5 give
                    // type 3 followed by all enum values, and 5 is never read. Repeated values are
                    // kept as given.
                    var types = new List<TzAccountTypeEnum>();
                    foreach (DataRow dr in TZ_CI.ds_in.Tables["Account"].Rows)
                    {
                        var type = (int)dr["accountType"];

                        if (type == 0)
                        {
                            types.AddRange((TzAccountTypeEnum[])Enum.GetValues(typeof(TzAccountTypeEnum)));
                            break;
                        }

                        types.Add((TzAccountTypeEnum)type);
                    }

                    // When types are given, the table is filtered by type and no client ID is
                    // passed.
                    error = OnAT.GetAccountTable(this, types.ToArray(), ref dt);
                    if (error != TzCommandError.AllOK)
                    {
                        return error;
                    }
                }
                else
                {
                    // When no types are given, every account of clientID is returned, whether that
                    // is the current or the named client.
                    error = OnAT.GetAccountTable(this, ref dt, clientID);
                    if (error != TzCommandError.AllOK)
                    {
                        return error;
                    }
                }
            }

            // Both paths end here, with dt as the single output table.
            AddOutTable(dt);
            return TzCommandError.AllOK;
        }
    }
}
