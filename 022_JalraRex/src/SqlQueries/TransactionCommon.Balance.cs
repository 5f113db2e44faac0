/*
 * Builds and runs the SQL that keeps the per-account, per-fiscal-year Balance rows current, and
 * reads balances back from them and from the postings. Two update methods add or subtract either
 * an amount or a count of one. They act on the debit or the credit columns of the rows that match
 * an account and a list of fiscal years. CalculateBalance walks a table of counter detail rows,
 * resolves each row to a tree node and builds a signed total from accounts, groups and results;
 * group and result totals come from the client object. The remaining readers total stored balances
 * for an account list, or build monthly sums directly from confirmed postings. Id lists that
 * arrive as text pass through SqlIdList.Sanitize before they are joined into the SQL.
 */
using System;
using System.Data;

using IxtaVik;
using ObbenixRW.Structure;
using JalraRex.Types;
using System.Data.Common;
using System.Reflection.Emit;

namespace JalraRex.SqlQueries
{
    class Balance
    {

        /// <summary>
        /// Adds the amount and its foreign-currency amount when boolIncreaseOrDecrease is true, and
        /// subtracts them when it is false. The debit columns are used when boolDebitCredit is
        /// true, otherwise the credit columns. Every Balance row of the account in any listed
        /// fiscal year is changed. Calling again with the same amounts and the opposite direction
        /// flag undoes the change.
        /// </summary>
        internal static TzCommandError dbUpdateBalance(TzNetClient TZ_CI, string strFiscalYearFIDList, int intAccountFID, decimal decAmount, decimal decAmountFC, bool boolDebitCredit, bool boolIncreaseOrDecrease)
        {
            TzDBManager dbm = new TzDBManager(TZ_CI, false);
 
            // Amounts are rounded to two decimals before they reach the database. Decimal.Round
            // rounds half to even, so 10.005 becomes 10.00 and 10.015 becomes 10.02.
            decAmount = Decimal.Round(decAmount, 2);
            decAmountFC = Decimal.Round(decAmountFC, 2);

            dbm.CommandText = "UPDATE Balance SET ";
            
            // The operator is joined into the SQL text rather than bound as a parameter, so only
            // the literals "+" and "-" can appear at this point.
            string strPostfix = "-";

            if (boolIncreaseOrDecrease)
                strPostfix = "+";

            if (boolDebitCredit)
                dbm.CommandText += "amountDebit = amountDebit" + strPostfix + " @amountDebit, amountDebitFC = amountDebitFC " + strPostfix + " @amountDebitFC ";
            else
                dbm.CommandText += "amountCredit = amountCredit" + strPostfix + " @amountCredit, amountCreditFC = amountCreditFC " + strPostfix + " @amountCreditFC ";

            // The fiscal year list is cut down to integer ids before it is joined in, so "3, x,5"
            // becomes "3,5". An account with no Balance row for a listed year is left alone,
            // because an UPDATE with no matching rows changes nothing.
            dbm.CommandText += " WHERE (fiscalYearFID IN (" + SqlIdList.Sanitize(strFiscalYearFIDList) + ")) AND (accountFID = @accountFID)";

            dbm.CommandParameters.AddWithValue("@amountDebit", SqlDbType.Float).Value = decAmount;
            dbm.CommandParameters.AddWithValue("@amountDebitFC", SqlDbType.Float).Value = decAmountFC;
            dbm.CommandParameters.AddWithValue("@accountFID", intAccountFID);

            dbm.CommandParameters.AddWithValue("@amountCredit", SqlDbType.Float).Value = decAmount;
            dbm.CommandParameters.AddWithValue("@amountCreditFC", SqlDbType.Float).Value = decAmountFC;

            return dbm.dbExec();
        }

        /// <summary>
        /// Moves the posting counter of the account's Balance rows in the listed fiscal years up or
        /// down by one. boolDebitCredit picks numDebit or numCredit, and boolIncreaseOrDecrease
        /// picks +1 or -1.
        /// </summary>
        internal static TzCommandError dbUpdateNumberOfPostings(TzNetClient TZ_CI, string strFiscalYearFIDList, int intAccountFID, bool boolDebitCredit, bool boolIncreaseOrDecrease)
        {

            TzDBManager dbm = new TzDBManager(TZ_CI, false);

            dbm.CommandText = "UPDATE Balance SET ";

            if (boolDebitCredit)
                dbm.CommandText += "numDebit = numDebit ";
            else
                dbm.CommandText += "numCredit = numCredit ";

            // The assembled text reads, for example, "numCredit = numCredit - 1" for a credit
            // decrease.
            if (boolIncreaseOrDecrease)
                dbm.CommandText += "+ 1 ";
            else
                dbm.CommandText += "- 1 ";

            dbm.CommandText += " WHERE fiscalYearFID IN (" + SqlIdList.Sanitize(strFiscalYearFIDList) + ") AND accountFID = @accountFID";
            dbm.CommandParameters.AddWithValue("@accountFID", intAccountFID);

            return dbm.dbExec();

        }

        /// <summary>
        /// Sums the balances that dtCounterDetail selects for one fiscal year into decAmount and
        /// decFcAmount, which are first reset to zero. The boolean state column of each row sets
        /// the sign: true adds the node's balance and false subtracts it. A failing query ends the
        /// walk and returns its error, leaving the partial sums in the ref parameters.
        /// </summary>
        internal static TzCommandError CalculateBalance(TzNetClient TZ_CI, ref decimal decAmount, ref decimal decFcAmount,
                                                            DataTable dtCounterDetail,  
                                                            int intFiscalYearFID)
        {

            TzCommandError cError = TzCommandError.cmdError_Error;

            decAmount = 0;
            decFcAmount = 0;

            // One manager instance serves every lookup in the loop. Each lookup sets Table and its
            // filters again before it runs.
            TzDBManager dbm = new TzDBManager(TZ_CI, false);

            // Rows.Count is read again on every pass because the countersItem case appends rows to
            // dtCounterDetail. The appended rows are handled later in this same loop, so nested
            // counters are expanded level by level.
            for (int i = 0; i < dtCounterDetail.Rows.Count; i++)
            {
                DataTable dt = null;

                int coaTreeViewFID = (int)dtCounterDetail.Rows[i]["coaTreeViewFID"];

                // A coaTreeViewFID of -1 skips the lookup. dt then stays null, and the check below
                // passes over the row.
                if (coaTreeViewFID != -1)
                {
                    dbm.Table = TzTable.tb_COATreeView;
                    dbm.SelFlt = dbm.SelFlt.All;
                    dbm.Criteria.Add(TzCOATreeViewFilter.coaTreeView_ID, TzSQLOperator.EqualTo, coaTreeViewFID, true);

                    cError = dbm.dbSelect(out dt);

                    if (cError != TzCommandError.cmdError_None)
                        return cError;
                }

                if (dt == null)
                    continue;

                // Only the first row of the tree view lookup is read. Its type column is stored as
                // a byte and cast to the tree item enum.
                TzTreeItemType intType = (TzTreeItemType) ((byte)dt.Rows[0]["type"]);

                switch (intType)
                {
                    // Header nodes add nothing to the total.
                    case TzTreeItemType.headerItem:
                        break;
                    case TzTreeItemType.accountItem:
                    case TzTreeItemType.counterItem:
                    case TzTreeItemType.counterRestItem:

                        DataTable dtAccount = null;

                        dbm.Table = TzTable.tb_Account;

                        dbm.SelFlt = dbm.SelFlt.Empty;

                        // Asks for the account_balanceCF fields, computed for the fiscal year
                        // passed through SetParam below. The code then reads the result from the
                        // balance and balanceFC columns.
                        dbm.FrnFlt = dbm.FrnFlt.Empty | 
                                        TzAccountFrnFilter.account_balanceCF | TzAccountFrnFilter.account_balanceCFFC;
                                
                        dbm.Criteria.Add(TzAccountFilter.account_ID, TzSQLOperator.EqualTo, (int)dt.Rows[0]["accountFID"], true);

                        dbm.SetParam(TzFieldParam.param_fiscalYearFID, intFiscalYearFID);

                        cError = dbm.dbSelect(out dtAccount);

                        if (cError != TzCommandError.cmdError_None)
                            return cError;

                        // Exactly one account row is required. No row, or more than one, is
                        // returned as a general error instead of being summed.
                        if ((dtAccount == null) || (dtAccount.Rows.Count != 1))
                            return TzCommandError.cmdError_Error;

                        // The two state checks are complementary, so exactly one of them applies.
                        // For example, state false with a balance of 250 and a running total of
                        // 400 leaves 150.
                        if ((bool)dtCounterDetail.Rows[i]["state"])
                        { 
                            decAmount += (decimal)dtAccount.Rows[0]["balance"];
                            decFcAmount += (decimal)dtAccount.Rows[0]["balanceFC"];
                        }
                        
                        if (!((bool)dtCounterDetail.Rows[i]["state"]))
                        { 
                            decAmount -= (decimal)dtAccount.Rows[0]["balance"];
                            decFcAmount -= (decimal)dtAccount.Rows[0]["balanceFC"];
                        }

                        break;

                    case TzTreeItemType.groupItem:

                        decimal decAmountGrp = 0;
                        decimal decFCAmountGrp = 0;
                        int intAccountCountGrp = 0;

                        // The group total comes from the client object. intAccountCountGrp reports
                        // how many accounts of the group were counted and decides whether the
                        // result adjustment below runs.
                        cError = TZ_CI.bllCalcBalanceOfGroup(ref decAmountGrp, ref decFCAmountGrp, ref intAccountCountGrp,
                                                                dt, intFiscalYearFID, -1);

                        if (cError != TzCommandError.cmdError_None)
                            return cError;

                        if (intAccountCountGrp > 0)
                        {
                            decimal decAmountRes = 0;

                            cError = TZ_CI.bllCalcBalanceOfResult(
                                                    ref decAmountRes, ref decFCAmountGrp,
                                                    (int)dt.Rows[0]["coaFID"], (int)dt.Rows[0]["accAreaFID"],
                                                    intFiscalYearFID, -1);
                            if (cError != TzCommandError.cmdError_None)
                                return cError;

                            // The result balance is added once per counted account. For example, a
                            // group total of 100, a result balance of 20 and three accounts give
                            // 100 + 20 * 3 = 160.
                            decAmountGrp += decAmountRes * intAccountCountGrp;
                        }
                            
                        if ((bool)dtCounterDetail.Rows[i]["state"])
                        {
                            decAmount += decAmountGrp;
                        }

                        if (!((bool)dtCounterDetail.Rows[i]["state"]))
                        {
                            decAmount -= decAmountGrp;
                        }

                        break;

                    case TzTreeItemType.countersItem:

                        // Child counters are the CounterDetail rows whose coaTreeViewFID equals
                        // the coaTreeViewID of this node.
                        dbm.Table = TzTable.tb_CounterDetail;
                        dbm.SelFlt = dbm.SelFlt | TzCounterDetailFilter.counterDetail_isProfitCenter |
                                                    TzCounterDetailFilter.counterDetail_counterName;

                        dbm.Criteria.Add(TzCounterDetailFilter.counterDetail_coaTreeViewFID, TzSQLOperator.EqualTo,
                                            (int)dt.Rows[0]["coaTreeViewID"], true);

                        DataTable dtSubCounters = null;

                        cError = dbm.dbSelect(out dtSubCounters);

                        if (cError != TzCommandError.cmdError_None)
                            return cError;

                        // ImportRow copies each child row into dtCounterDetail. When the outer
                        // loop reaches the copy, the child's own coaTreeViewFID and state columns
                        // decide how it is summed. The countersItem row itself adds no amount.
                        for (int j = 0; j < dtSubCounters.Rows.Count;j++) 
                        {
                            DataRow drSubCounter = dtSubCounters.Rows[j];

                            // Zweige anhängen
                            dtCounterDetail.ImportRow(drSubCounter);
                            

                        }


                        break;

                    // Result nodes add or subtract the result balance that the client object
                    // returns for the node's coaFID and accAreaFID.
                    case TzTreeItemType.resultItem:
                    case TzTreeItemType.resultRestItem:

                        decimal decAmountRes2 = 0;
                        decimal decFCAmountRes2 = 0;

                        cError = TZ_CI.bllCalcBalanceOfResult(
                                                ref decAmountRes2, ref decFCAmountRes2,
                                                (int)dt.Rows[0]["coaFID"], (int)dt.Rows[0]["accAreaFID"],
                                                intFiscalYearFID, -1);
                        if (cError != TzCommandError.cmdError_None)
                            return cError;


                        if ((bool)dtCounterDetail.Rows[i]["state"])
                            decAmount += decAmountRes2;

                        if (!((bool)dtCounterDetail.Rows[i]["state"]))
                            decAmount -= decAmountRes2;

                        break;

                }

            }
            // Returns the code of the last query that ran, which is cmdError_None whenever the
            // loop finishes after at least one query.
            return cError;
        }

        /// <summary>
        /// Returns the summed balance of all listed accounts for one fiscal year, in home and
        /// foreign currency: debit minus credit plus starting balance. An empty list returns
        /// cmdError_None with both amounts at zero and sends no query to the database.
        /// </summary>
        internal static TzCommandError CalculateBalanceByAccountListAndFiscalYearFID(TzNetClient TZ_CI, ref decimal decAmount, ref decimal decFcAmount, string strAccountList, int intFiscalYearFID)
        {

            decAmount = 0;
            decFcAmount = 0;

            if (strAccountList.Length == 0)
                return TzCommandError.cmdError_None;

            TzDBManager dbm = new TzDBManager(TZ_CI, false);
            // SUM over the matching Balance rows always gives exactly one row. When no row
            // matches, both columns in that row are NULL.
            dbm.CommandText = "SELECT SUM(amountDebit - amountCredit + startingBalance) AS amount, SUM(amountDebitFC - amountCreditFC + startingBalanceFC) AS amountFC FROM Balance LEFT JOIN Account ON Balance.accountFID = Account.accountID WHERE (accountFID IN (";

            dbm.CommandText += SqlIdList.Sanitize(strAccountList);

            dbm.CommandText += ")) AND (fiscalYearFID = @fiscalYearFID)";

            DataTable dt = new DataTable();
            dbm.CommandParameters.AddWithValue("@fiscalYearFID", intFiscalYearFID);

            TzCommandError cError = dbm.dbFill("Balance", out dt);

            if (cError == TzCommandError.cmdError_None)
            {
                // NULL sums are skipped, so the amounts keep their starting zero. For example, no
                // Balance row for the year gives 0 and 0.
                if (!Convert.IsDBNull(dt.Rows[0]["amount"]))
                    decAmount = Convert.ToDecimal(dt.Rows[0]["amount"]);

                if (!Convert.IsDBNull(dt.Rows[0]["amountFC"]))
                    decFcAmount = Convert.ToDecimal(dt.Rows[0]["amountFC"]);
            }

            return cError;
        }

        /// <summary>
        /// Shorthand for the overload below with combineAmounts false, so the results are split by
        /// year and month.
        /// </summary>
        internal static TzCommandError dbGetMonthlyAccountBalances(TzNetClient TZ_CI, ref DataTable dt, string strAccountList, DateTime dateFrom, DateTime dateUntil)
        {
          return dbGetMonthlyAccountBalances(TZ_CI, ref dt,strAccountList, dateFrom, dateUntil,false);

        }

        /// <summary>
        /// Fills dt from confirmed, non-deleted postings between the two dates, leaving out
        /// closing-balance postings. It returns one row per account and calendar month, or one row
        /// per account when combineAmounts is true.
        /// </summary>
        internal static TzCommandError dbGetMonthlyAccountBalances(TzNetClient TZ_CI, ref DataTable dt, string strAccountList, DateTime dateFrom, DateTime dateUntil,bool combineAmounts)
        {
            TzDBManager dbm = new TzDBManager(TZ_CI, false);

            strAccountList = SqlIdList.Sanitize(strAccountList);

            // A list that is empty, or that loses every entry to Sanitize, becomes "-1". The IN
            // clause then still has an operand and the statement stays valid SQL.
            if (strAccountList == string.Empty)
                strAccountList = "-1";

            // The inner UNION books each posting against up to three accounts. Its own account
            // gets amount, its VAT account gets vatAmount on the same side, and its VAT
            // acquisition account gets vatAmount on the opposite side. The factor 2*isDebit - 1
            // turns the flag into a sign: a debit of 80 gives +80 and a credit of 80 gives -80.
            // isDebit and 1 - isDebit split the same figure into the debit and credit columns. The
            // outer query sums the branches again per account, and also per year and month unless
            // combineAmounts drops those columns from both SELECT and GROUP BY.
            dbm.CommandText = @"SELECT SUM(amount) as amount, SUM(fcAmount) as fcAmount, 
                                        SUM(debitAmount) as debitAmount, SUM(creditAmount) as creditAmount,
                                        SUM(debitAmountFC) as debitAmountFC, SUM(creditAmountFC) as creditAmountFC,"
                                        + (combineAmounts ? string.Empty : "[year], [month],")
                                        + @"accountFID FROM
	                                (
	                                SELECT SUM(amount * (2*isDebit - 1)) as amount, SUM(fcAmount * (2*isDebit - 1)) as fcAmount, 
                                           SUM(amount * isDebit) as debitAmount, SUM(amount * (1 - isDebit)) as creditAmount, 
                                           SUM(fcAmount * isDebit) as debitAmountFC, SUM(fcAmount * (1 - isDebit)) as creditAmountFC,            
                                            accountFID, YEAR(docDate) as [year], MONTH(docDate) as [month]
	                                FROM Posting
	                                LEFT JOIN [Transaction] on transactionFID = transactionID
	                                WHERE accountFID != vatAccountFID AND accountFID IN (" + strAccountList + @") AND docDate >= @dateFrom AND docDate <= @dateUntil AND isConfirmed = 1 AND isDeleted = 0"
                                    + string.Format(" AND postingTypeFID != {0} ", (int)TzPostingType.postingType_closingBalance) + @" 
	                                GROUP BY accountFID,YEAR(docDate),  MONTH(docDate)
	                                
                                    UNION
	                                SELECT SUM(vatAmount * (2*isDebit - 1)) as amount, SUM(vatFcAmount * (2*isDebit - 1)) as fcAmount, 
                                    SUM(vatAmount * isDebit) as debitAmount, SUM(vatAmount * (1 - isDebit)) as creditAmount, 
                                    SUM(vatFcAmount * isDebit) as debitAmountFC, SUM(vatFcAmount * (1 - isDebit)) as creditAmountFC,            
                                    vatAccountFID, YEAR(docDate) as [year], MONTH(docDate) as [month]
	                                FROM Posting
	                                LEFT JOIN [Transaction] on transactionFID = transactionID
	                                WHERE  vatAccountFID != -1 AND vatAccountFID IN (" + strAccountList + @") AND docDate >= @dateFrom AND docDate <= @dateUntil AND isConfirmed = 1 AND isDeleted = 0"
                                    + string.Format(" AND postingTypeFID != {0} ", (int)TzPostingType.postingType_closingBalance) + @"  
	                                GROUP BY vatAccountFID,YEAR(docDate),  MONTH(docDate)

                                    UNION
	                                SELECT SUM(vatAmount * (2*(1 - isDebit) - 1)) as amount, SUM(vatFcAmount * (2*(1 - isDebit) - 1)) as fcAmount, 
                                    SUM(vatAmount * (1 - isDebit)) as debitAmount, SUM(vatAmount * (1 - (1 - isDebit))) as creditAmount, 
                                    SUM(vatFcAmount * (1 - isDebit)) as debitAmountFC, SUM(vatFcAmount * (1 - (1 - isDebit))) as creditAmountFC,            
                                    vatAcquisitionAccountFID, YEAR(docDate) as [year], MONTH(docDate) as [month]
	                                FROM Posting
	                                LEFT JOIN [Transaction] on transactionFID = transactionID
	                                WHERE  vatAcquisitionAccountFID != -1 AND vatAcquisitionAccountFID IN (" + strAccountList + @") AND docDate >= @dateFrom AND docDate <= @dateUntil AND isConfirmed = 1 AND isDeleted = 0"
                                    + string.Format(" AND postingTypeFID != {0} ", (int)TzPostingType.postingType_closingBalance) + @"  
	                                GROUP BY vatAcquisitionAccountFID,YEAR(docDate),  MONTH(docDate)

	                                ) as AccountBalances
                                GROUP BY accountFID" + (combineAmounts ? string.Empty : ",[year], [month]");

            // Both dates pass through the helper before binding, and both bounds are inclusive.
            dbm.CommandParameters.AddWithValue("@dateFrom", TzIxtaVikHelper.SqlDateTime(dateFrom));
            dbm.CommandParameters.AddWithValue("@dateUntil", TzIxtaVikHelper.SqlDateTime(dateUntil));

            return dbm.dbFill("AccountBalances", out dt);

        }

    }
}
