/*
 * These TzNetClient members create chart-of-accounts tree-view elements and compute balances for
 * tree nodes. Creating an element inserts its row and, when its stored Type is 2, links the new
 * element to each row that qCOAViewAccView returns for the same chart. The group balance walks the
 * subtree breadth-first from one start node, sorts the account leaves it finds by account type,
 * and counts Result nodes. It then sums account balances per fiscal year through separate account
 * selects. The result balance collects the account leaves of one chart area and passes them to a
 * SqlQueries.Balance helper. Each method builds its own TzDBManager and stops at the first
 * database error it gets back, returning that error.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using IxtaVik;
namespace JalraRex {
    public partial class TzNetClient : INetClient, IDisposable, IQueryManager, IDBInfo, IObbenixInstanceQueryManager, IDBQueryManager, IDBInfoProvider, IErrorManager {
        
       /// <summary>
       /// Inserts row_CoaTreeView and hands the inserted data back in dt_CoaTreeView. For a Type of
       /// 2 it also writes one COATreeViewLink row per row of qCOAViewAccView that has the same
       /// coaFID. It returns None on success, or the first error from any insert or select.
       /// </summary>
       private TzCommandError CreateCOATreeViewElement(TzDataRow row_CoaTreeView, ref DataTable dt_CoaTreeView) {
            TzCommandError cmdErr = TzCommandError.None;
            TzDBManager dbm = new TzDBManager(this, false, null);
            dbm.DataRow = row_CoaTreeView;
            // SelFlt is set to All before the insert, because the returned row is then read for
            // its key, its coaFID and its Type.
            dbm.SelFlt = dbm.SelFlt.All;
            cmdErr = dbm.dbInsert(out dt_CoaTreeView);
            if (cmdErr != TzCommandError.None) {
                return cmdErr;
            }
            // Row 0 of the returned table is taken as the new element. Its primary key, res,
            // becomes the ptrFID of every link row written below.
            TzDataRow new_CoaTreeView = new TzDataRow(dt_CoaTreeView.Rows[0]);
            int res = new_CoaTreeView.PKey.IntValue;
            int coa_fid = new_CoaTreeView[TzCOATreeViewFilter.coaFID].IntValue;
            int type = new_CoaTreeView[TzCOATreeViewFilter.Type].IntValue;
            if (type == 2) {
                // The same manager is pointed at the view. Its accumulated Criteria and its
                // DataRow carry over from the insert above.
                dbm.Table = TzTable.qCOAViewAccView;
                dbm.SelFlt = dbm.SelFlt.Empty | TzCOAViewFilter.coaAccountFID;
                dbm.Criteria.Add(TzCOAViewFilter.coaFID, TzSQLOperator.Equal, coa_fid, true);
                TzDataTable dt_COAViewAccView = null;
                cmdErr = dbm.dbSelect(out dt_COAViewAccView);
                if (cmdErr != TzCommandError.None) {
                    return cmdErr;
                }
                // Each link gets the new element as ptrFID and the selected row's primary key as
                // coaTreeViewFID. If the select returns no rows, no links are written and None is
                // returned.
                foreach (TzDataRow row_coaViewAccView in dt_COAViewAccView.Rows) {
                    int acc_fid = row_coaViewAccView.PKey.IntValue;
                    dbm.Table = TzTable.COATreeViewLink;
                    // The three link fields are set on dbm.DataRow before each dbInsert, so one
                    // row buffer serves every link insert in this loop.
                    dbm.DataRow[TzCOATreeViewStateFilter.ptrFID].Value = res;
                    dbm.DataRow[TzCOATreeViewStateFilter.coaTreeViewFID].Value = acc_fid;
                    dbm.DataRow[TzCOATreeViewStateFilter.Selected].Value = true;
                    cmdErr = dbm.dbInsert();
                    if (cmdErr != TzCommandError.None) {
                        return cmdErr;
                    }
                }
            }
            return cmdErr;
        }
       /// <summary>
       /// Computes balances for the current fiscal year and, optionally, the previous one for the
       /// subtree rooted at row 0 of dtCOATreeView. It also counts the Result nodes in that
       /// subtree. A null or empty table returns None with all outputs at zero, and a table without
       /// a coaFID column returns Failed.
       /// </summary>
       internal TzCommandError bllCalcBalanceOfGroup(ref decimal decAmount_currentFY, ref decimal decAmount_previousFY, ref int intNumOfResults, DataTable dtCOATreeView, int intCurrentFiscalYearID, int intPreviousFiscalYearID) {
            IxtaVik.TzCommandError cmdErr = TzCommandError.Failed;
            decAmount_currentFY = default(decimal);
            decAmount_previousFY = default(decimal);
            intNumOfResults = 0;
            if ((dtCOATreeView == null) || (dtCOATreeView.Rows.Count == 0)) {
                return TzCommandError.None;
            }
            if (dtCOATreeView.Columns.Contains("coaFID") == false) {
                return TzCommandError.Failed;
            }
            // Only row 0 is used as the start node, and its coaFID limits every child lookup to
            // the same chart. The unboxing casts need coaFID, coaTreeViewID and accountFID stored
            // as int and type stored as byte; only coaFID is checked to exist.
            int intCOAFID = (int)dtCOATreeView.Rows[0]["coaFID"];
            // dtCalcCOAView is the work queue of group nodes still to expand. It starts with just
            // the start node.
            DataTable dtCalcCOAView = new DataTable();
            dtCalcCOAView.Columns.Add("coaTreeViewID", typeof(int));
            dtCalcCOAView.Columns.Add("type", typeof(byte));
            dtCalcCOAView.Columns.Add("accountFID", typeof(int));
            DataRow nr = dtCalcCOAView.NewRow();
            nr["coaTreeViewID"] = (int)dtCOATreeView.Rows[0]["coaTreeViewID"];
            nr["type"] = (byte)dtCOATreeView.Rows[0]["type"];
            nr["accountFID"] = (int)dtCOATreeView.Rows[0]["accountFID"];
            dtCalcCOAView.Rows.Add(nr);
            IList coaAccounts_Ind1 = new System.Collections.ArrayList(); // Ind1, Typ 1, Passiv
            IList coaAccounts_Ind2 = new System.Collections.ArrayList(); // Ind2, Typ 2, Aktiv
            IList coaAccounts_Ind3 = new System.Collections.ArrayList(); // Ind3, Typ 3, Aufwand
            IList coaAccounts_Ind4 = new System.Collections.ArrayList(); // Ind4, Typ 4, Ertrag
            int intCnt_Element = 0;
            TzDBManager dbm = new TzDBManager(this, false, null);
            // Rows.Count is read again on each pass, so groups appended inside the loop are
            // expanded later in the same loop. This makes a breadth-first walk that ends once no
            // queued node has group children.
            for (intCnt_Element = 0; intCnt_Element < dtCalcCOAView.Rows.Count; intCnt_Element++) {
                nr = dtCalcCOAView.Rows[intCnt_Element];
                dbm.Table = TzTable.COATreeViewA;
                dbm.SelFlt = dbm.SelFlt.Empty | TzCOATreeViewFilter.coaTreeViewID | TzCOATreeViewFilter.Type | TzCOATreeViewFilter.accountFID;
                // The accTypeFID column, read below for Account children, has to come back from
                // this select with its foreign filter.
                dbm.FrnFlt = dbm.FrnFlt.Empty | TzCOATreeViewFrnFilter.AccountReferences;
                dbm.Criteria.Add(TzCOATreeViewFilter.coaFID, TzSQLOperator.Equal, intCOAFID, true);
                dbm.Criteria.Add(TzCOATreeViewFilter.ptrFID, TzSQLOperator.Equal, (int)nr["coaTreeViewID"], true);
                IList arrAllElementTypes = new System.Collections.ArrayList();
                arrAllElementTypes.Add((byte)TzTreeItemType.Account);
                arrAllElementTypes.Add((byte)TzTreeItemType.Group);
                arrAllElementTypes.Add((byte)TzTreeItemType.Result);
                // Only Account, Group and Result children are fetched. Children of any other item
                // type are never queued or counted.
                dbm.Criteria.Add(TzCOATreeViewFilter.Type, TzSQLOperator.InList, arrAllElementTypes, true);
                DataTable dtCOATreeViewElements = null;
                cmdErr = dbm.dbSelect(out dtCOATreeViewElements);
                if (cmdErr != TzCommandError.None) {
                    return cmdErr;
                }
                for (int intCnt_Node = 0; intCnt_Node < dtCOATreeViewElements.Rows.Count; intCnt_Node++) {
                    DataRow rowTreeViewElement = dtCOATreeViewElements.Rows[intCnt_Node];
                    // Group children are queued with the same three fields as the start node, so
                    // their own children are fetched on a later pass.
                    if ((byte)rowTreeViewElement["type"] == (byte)TzTreeItemType.Group) {
                        DataRow rowNewTreeViewElement = dtCalcCOAView.NewRow();
                        rowNewTreeViewElement["coaTreeViewID"] = (int)rowTreeViewElement["coaTreeViewID"];
                        rowNewTreeViewElement["type"] = (byte)rowTreeViewElement["type"];
                        rowNewTreeViewElement["accountFID"] = (int)rowTreeViewElement["accountFID"];
                        dtCalcCOAView.Rows.Add(rowNewTreeViewElement);
                    } else if ((byte)rowTreeViewElement["type"] == (byte)TzTreeItemType.Account) {
                        // Account types outside these four cases match no case, so their accounts
                        // add nothing to either total.
                        switch ((TzAccountTypeEnum)rowTreeViewElement["accTypeFID"]) {
                            case TzAccountTypeEnum.Liability:
                                coaAccounts_Ind1.Add((int)rowTreeViewElement["accountFID"]);
                                break;
                            case TzAccountTypeEnum.Asset:
                                coaAccounts_Ind2.Add((int)rowTreeViewElement["accountFID"]);
                                break;
                            case TzAccountTypeEnum.Expense:
                                coaAccounts_Ind3.Add((int)rowTreeViewElement["accountFID"]);
                                break;
                            case TzAccountTypeEnum.Income:
                                coaAccounts_Ind4.Add((int)rowTreeViewElement["accountFID"]);
                                break;
                        }
                    }
                    // Result children are only counted; they are neither expanded nor summed. The
                    // count keeps growing across the whole subtree.
                    if ((byte)rowTreeViewElement["type"] == (byte)TzTreeItemType.Result) {
                        intNumOfResults++;
                    }
                }
            }
            // Balance-sheet accounts (liabilities, assets) and income-statement accounts
            // (expenses, income) may not be mixed in one subtree. A mix returns Failed with both
            // balances at zero, but intNumOfResults keeps the count already made.
            if (((coaAccounts_Ind1.Count != 0) || (coaAccounts_Ind2.Count != 0)) && ((coaAccounts_Ind3.Count != 0) || (coaAccounts_Ind4.Count != 0))) {
                return TzCommandError.Failed;
            }
            if (((coaAccounts_Ind3.Count != 0) || (coaAccounts_Ind4.Count != 0)) && ((coaAccounts_Ind1.Count != 0) || (coaAccounts_Ind2.Count != 0))) {
                return TzCommandError.Failed;
            }
            // Because mixing is rejected, colAccountsBal holds either liabilities or expenses, and
            // colAccountsBalNeg holds either assets or income.
            IList colAccountsBal = new System.Collections.ArrayList();
            IList colAccountsBalNeg = new System.Collections.ArrayList();
            foreach (int intAccFID in coaAccounts_Ind1) {
                colAccountsBal.Add(intAccFID);
            }
            foreach (int intAccFID in coaAccounts_Ind3) {
                colAccountsBal.Add(intAccFID);
            }
            foreach (int intAccFID in coaAccounts_Ind2) {
                colAccountsBalNeg.Add(intAccFID);
            }
            foreach (int intAccFID in coaAccounts_Ind4) {
                colAccountsBalNeg.Add(intAccFID);
            }
            // Despite the names, decAmountNeg_currentFY collects the colAccountsBal total and
            // decAmountNeg_previousFY collects the colAccountsBalNeg total. Both lists are queried
            // for the same fiscal year.
            decimal decAmountNeg_currentFY = 0;
            decimal decAmountNeg_previousFY = 0;
            DataTable dtSelRes = null;
            // An empty list skips its query, and its total stays at 0.
            if (colAccountsBal.Count > 0) {
                dbm.Table = TzTable.Account;
                dbm.SelFlt = dbm.SelFlt.Empty;
                dbm.FrnFlt = dbm.FrnFlt.Empty | TzAccountFrnFilter.Balance;
                dbm.Criteria.Add(TzAccountFilter.accountID, TzSQLOperator.InList, colAccountsBal, true);
                // The fyrFID parameter selects the fiscal year. Each returned account row is read
                // for a "balance" value that must unbox as decimal.
                dbm.SetParam(TzFieldParam.fyrFID, intCurrentFiscalYearID);
                cmdErr = dbm.dbSelect(out dtSelRes);
                if (cmdErr != TzCommandError.None) {
                    return cmdErr;
                }
                if (dtSelRes != null) {
                    for (intCnt_Element = 0; intCnt_Element < dtSelRes.Rows.Count; intCnt_Element++) {
                        decAmountNeg_currentFY += (decimal)dtSelRes.Rows[intCnt_Element]["balance"];
                    }
                    dtSelRes.Rows.Clear();
                }
            }
            if (colAccountsBalNeg.Count > 0) {
                dbm.Table = TzTable.Account;
                dbm.SelFlt = dbm.SelFlt.Empty;
                dbm.FrnFlt = dbm.FrnFlt.Empty | TzAccountFrnFilter.Balance;
                dbm.Criteria.Add(TzAccountFilter.accountID, TzSQLOperator.InList, colAccountsBalNeg, true);
                dbm.SetParam(TzFieldParam.fyrFID, intCurrentFiscalYearID);
                cmdErr = dbm.dbSelect(out dtSelRes);
                if (cmdErr != TzCommandError.None) {
                    return cmdErr;
                }
                if (dtSelRes != null) {
                    for (intCnt_Element = 0; intCnt_Element < dtSelRes.Rows.Count; intCnt_Element++) {
                        decAmountNeg_previousFY += (decimal)dtSelRes.Rows[intCnt_Element]["balance"];
                    }
                    dtSelRes.Rows.Clear();
                }
            }
            // das eigentliche Ergebnis
            if (colAccountsBal.Count > 0) {
                // Example: liabilities of 500 and assets of 800 give 500 − 800 = −300. With only
                // assets of 800, colAccountsBal is empty and the result is 800 as it stands, not
                // −800.
                decAmount_currentFY = decAmountNeg_currentFY - decAmountNeg_previousFY;
            } else {
                decAmount_currentFY = decAmountNeg_previousFY;
            }
            // **********************************
            // ** Ergebnis des Vorjahres        *
            // **********************************
            if (intPreviousFiscalYearID != -1) {
                // An intPreviousFiscalYearID of -1 skips this part and leaves decAmount_previousFY
                // at 0. Both totals are reset here so the previous-year sums start again from
                // zero.
                decAmountNeg_currentFY = 0;
                decAmountNeg_previousFY = 0;
                if (colAccountsBal.Count > 0) {
                    dbm.Table = TzTable.Account;
                    dbm.SelFlt = dbm.SelFlt.Empty;
                    dbm.FrnFlt = dbm.FrnFlt.Empty | TzAccountFrnFilter.Balance;
                    dbm.Criteria.Add(TzAccountFilter.accountID, TzSQLOperator.InList, colAccountsBal, true);
                    dbm.SetParam(TzFieldParam.fyrFID, intPreviousFiscalYearID);
                    cmdErr = dbm.dbSelect(out dtSelRes);
                    if (cmdErr != TzCommandError.None) {
                        return cmdErr;
                    }
                    if (dtSelRes != null) {
                        for (intCnt_Element = 0; intCnt_Element < dtSelRes.Rows.Count; intCnt_Element++) {
                            decAmountNeg_currentFY += (decimal)dtSelRes.Rows[intCnt_Element]["balance"];
                        }
                        dtSelRes.Rows.Clear();
                    }
                }
                if (colAccountsBalNeg.Count > 0) {
                    dbm.Table = TzTable.Account;
                    dbm.SelFlt = dbm.SelFlt.Empty;
                    dbm.FrnFlt = dbm.FrnFlt.Empty | TzAccountFrnFilter.Balance;
                    dbm.Criteria.Add(TzAccountFilter.accountID, TzSQLOperator.InList, colAccountsBalNeg, true);
                    dbm.SetParam(TzFieldParam.fyrFID, intPreviousFiscalYearID);
                    cmdErr = dbm.dbSelect(out dtSelRes);
                    if (cmdErr != TzCommandError.None) {
                        return cmdErr;
                    }
                    if (dtSelRes != null) {
                        for (intCnt_Element = 0; intCnt_Element < dtSelRes.Rows.Count; intCnt_Element++) {
                            decAmountNeg_previousFY += (decimal)dtSelRes.Rows[intCnt_Element]["balance"];
                        }
                    }
                }
                // das eigentliche Ergebnis
                if (colAccountsBal.Count > 0) {
                    // This follows the same rule as the current year, now applied to the
                    // previous-year totals.
                    decAmount_previousFY = decAmountNeg_currentFY - decAmountNeg_previousFY;
                } else {
                    decAmount_previousFY = decAmountNeg_previousFY;
                }
            }
            // If neither list holds an account, cmdErr still holds the result of the last child
            // select, which is None. An account-free group therefore returns None with zero
            // balances.
            return cmdErr;
        }
        /// <summary>
        /// Sums the balances of all Account nodes of one chart (intCoaFID) and area (intAccAreaFID)
        /// through the Balance query helper. It does this once for the current fiscal year and,
        /// unless intPreviousFiscalYearFID is -1, once for the previous one. Unlike the group
        /// calculation it does not walk the tree by parent and applies no sign rule of its own.
        /// </summary>
        internal TzCommandError bllCalcBalanceOfResult(ref decimal decAmount_currentFY, ref decimal decAmount_previousFY, int intCoaFID, int intAccAreaFID, int intCurrentFiscalYearFID, int intPreviousFiscalYearFID) {
            TzCommandError cmdErr = TzCommandError.Failed;
            decAmount_currentFY = 0;
            decAmount_previousFY = 0;
            TzDBManager dbm = new TzDBManager(this, false, null);
            dbm.Table = TzTable.COATreeViewA;
            dbm.SelFlt = dbm.SelFlt.Empty | TzCOATreeViewFilter.accountFID;
            dbm.Criteria.Add(TzCOATreeViewFilter.coaFID, TzSQLOperator.Equal, intCoaFID, true);
            dbm.Criteria.Add(TzCOATreeViewFilter.coaAreaFID, TzSQLOperator.Equal, intAccAreaFID, true);
            dbm.Criteria.Add(TzCOATreeViewFilter.Type, TzSQLOperator.Equal, (byte)TzTreeItemType.Account, true);
            DataTable dtCOATreeViewA = null;
            cmdErr = dbm.dbSelect(out dtCOATreeViewA);
            if (cmdErr != TzCommandError.None) {
                return cmdErr;
            }
            // TableRowsToList turns the accountFID column of the selected rows into the string
            // list that the balance helper takes.
            string strAccountList = TableRowsToList(dtCOATreeViewA, "accountFID");
            decimal decBalance = 0;
            // The helper writes the amount into decAmount_currentFY. decBalance receives its
            // second ref output, which this method never returns.
            cmdErr = JalraRex.SqlQueries.Balance.CalculateBalanceByAccountListAndFiscalYearFID(this, ref decAmount_currentFY, ref decBalance, strAccountList, intCurrentFiscalYearFID);
            if (cmdErr != TzCommandError.None) {
                return cmdErr;
            }

            // If the previous-year call fails, its error is returned, while decAmount_currentFY
            // keeps the value already computed.
            if (intPreviousFiscalYearFID != -1) {
                cmdErr = JalraRex.SqlQueries.Balance.CalculateBalanceByAccountListAndFiscalYearFID(this, ref decAmount_previousFY, ref decBalance, strAccountList, intPreviousFiscalYearFID);
                return cmdErr;
            }
            return cmdErr;
        }
    }
}
