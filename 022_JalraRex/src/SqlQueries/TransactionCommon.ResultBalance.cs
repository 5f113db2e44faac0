/*
 * Maintains and reads the result carry-forward figures held in the Balance table. The update
 * method shifts resultCFDebitAmount and resultCFCreditAmount on the result account of a later
 * fiscal year of the same client, or of the same year. The select method totals debit and credit,
 * starting balances included, over accounts whose accTypeFID is 1 or 2, for one year or the year
 * before it. Both take a manager from the caller and reset it before building their command, so
 * they can run one after another on one instance.
 */
using System;
using System.Data;

using JalraRex.Types;
using IxtaVik;
using System.Data.Common;

namespace JalraRex.SqlQueries
{
    class ResultBalance
    {
        /// <summary>
        /// Adds the rounded debit and credit amounts to the result carry-forward columns when
        /// boolIncreaseOrDecrease is true, and subtracts them when it is false. The target account
        /// is the resultAccountFID of the client's first fiscal year that starts after the given
        /// year, or at or after it when fromCurrentYear is true. Only rows of fiscal years starting
        /// after the given year's start, or at it, are changed.
        /// </summary>
        internal static TzCommandError dbUpdateResultBalance(TzDBManager dbm, 
            decimal resultAmountDebit, decimal resultAmountCredit, int fiscalYearFID, bool boolIncreaseOrDecrease,bool fromCurrentYear)
        {
            dbm.Reset();

            // Both amounts are rounded half to even to two decimals before binding, the same
            // rounding dbUpdateBalance uses.
            decimal amountCredit = Decimal.Round(resultAmountCredit, 2);
            decimal amountDebit = Decimal.Round(resultAmountDebit, 2);

            string prefix = "-";

            if (boolIncreaseOrDecrease)
                prefix = "+";

            // Worked case: one client has years A, B and C in date order, and B is given. With
            // fromCurrentYear false, the MIN subquery picks C, so C's result account is updated in
            // the rows of every fiscal year whose dateFrom is after B's. With true, it picks B,
            // and that account is updated in the rows of B and C. If the given year is the
            // client's last and fromCurrentYear is false, the subquery returns NULL, no row
            // matches and nothing changes.
            dbm.CommandText = "UPDATE Balance SET resultCFDebitAmount = resultCFDebitAmount " + prefix + "@amountDebit, resultCFCreditAmount = resultCFCreditAmount " + prefix + " @amountCredit\r\n" +
                                "WHERE Balance.accountFID = " +
                                    "(SELECT resultAccountFID\r\n" +
                                "\t\t\t\t\t\t\t                                FROM FiscalYear\r\n" +
                                    "\t\t\t\t\t\t\t                                WHERE clientFID = (SELECT clientFID \r\n" +
                                    "\t\t\t\t\t\t\t\t\t\t\t                                   FROM FiscalYear \r\n" +
                                    "\t\t\t\t\t\t\t\t\t\t\t                                   WHERE fiscalYearID = @fiscalYearID)\r\n" +
                                    "\t\t\t\t\t\t\t\t\t                                                AND dateFrom = (SELECT MIN(dateFrom)\r\n" +
                                    "\t\t\t\t\t\t\t\t\t\t\t\t\t                                                FROM FiscalYear\r\n" +
                                    "\t\t\t\t\t\t\t\t\t\t\t\t\t                                                WHERE dateFrom >" + (fromCurrentYear ? "=" : string.Empty) + " (SELECT dateFrom \r\n" +
                                    "\t\t\t\t\t\t\t\t\t\t\t\t\t\t                                                              FROM FiscalYear \r\n" +
                                    "\t\t\t\t\t\t\t\t\t\t\t\t\t\t                                                              WHERE fiscalYearID = @fiscalYearID)\r\n" +
                                    "\t\t\t\t\t\t\t\t\t\t\t\t\t\t                                                                    AND clientFID = (SELECT clientFID \r\n" +
                                    "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t                                                                     FROM FiscalYear \r\n" +
                                    "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t                                                                     WHERE fiscalYearID = @fiscalYearID))\r\n" +
                                    "\t\t\t\t\t\t\t                                 )\r\n" +
                                    "\t\t                            AND fiscalYearFID IN (SELECT fiscalYearID\r\n" +
                                    "\t\t\t\t\t\t\t                              FROM FiscalYear\r\n" +
                                    "\t\t\t\t\t\t\t                              WHERE dateFrom >" + (fromCurrentYear ? "=" : string.Empty) + "\t(SELECT dateFrom \r\n" +
                                    "\t\t\t\t\t\t\t\t\t\t\t\t                                                                            FROM FiscalYear \r\n" +
                                    "\t\t\t\t\t\t\t\t\t\t\t\t                                                                            WHERE fiscalYearID = @fiscalYearID))" ;

            dbm.CommandParameters.AddWithValue("@amountDebit", SqlDbType.Float).Value = amountDebit;
            dbm.CommandParameters.AddWithValue("@amountCredit", SqlDbType.Float).Value = amountCredit;
            dbm.CommandParameters.AddWithValue("@fiscalYearID", SqlDbType.Int).Value = fiscalYearFID;

            return dbm.dbExec();
        }

        /// <summary>
        /// Applies a result item as an increase, starting from the year after the item's fiscal
        /// year. This is the same as calling the full overload with boolIncreaseOrDecrease true and
        /// fromCurrentYear false.
        /// </summary>
        internal static TzCommandError dbUpdateResultBalance(TzDBManager dbm, TzResultItem item)
        {
            return dbUpdateResultBalance(dbm,item.AmountDebit, item.AmountCredit, item.FiscalYearFID, true,false);
           
        }

        /// <summary>
        /// Reads total debit and credit for the Balance rows of accounts whose accTypeFID is 1 or 2
        /// in the given fiscal year. With forPrevYear, it uses instead the client's fiscal year
        /// with the latest dateFrom before the given one. Both outputs start at zero and stay at
        /// zero when the query returns no usable sum.
        /// </summary>
        internal static TzCommandError dbSelectResultDebitCreditAmount(TzDBManager dbm, int fiscalYearFID, bool forPrevYear, out decimal debitAmount, out decimal creditAmount)
        {
            dbm.Reset();
            debitAmount = decimal.Zero;
            creditAmount = decimal.Zero;

            // Starting balances are split by sign and account type. For type 1, a non-negative
            // startingBalance adds to the debit total, and a negative one adds its absolute value
            // to the credit total; type 2 does the reverse. For example, a type 1 row with
            // amountDebit 10, amountCredit 5 and startingBalance -50 adds 10 to debit and 55 to
            // credit. A type 2 row with startingBalance 30 adds 30 to credit.
            dbm.CommandText = "SELECT SUM(amountDebit +\tCASE accTypeFID\r\n" +
                                    "\t\t\t\t\t\t\t                                WHEN 1 THEN \r\n" +
                                    "\t\t\t\t\t\t\t\t\t                                CASE \r\n" +
                                    "\t\t\t\t\t\t\t\t\t\t                                WHEN startingBalance >= 0 THEN startingBalance \r\n" +
                                    "\t\t\t\t\t\t\t\t\t\t                                ELSE 0 END\r\n" +
                                    "                                \t\t\t\t\t\t\t\t\r\n" +
                                    "\t\t\t\t\t\t\t                                WHEN 2 THEN \r\n" +
                                    "\t\t\t\t\t\t\t\t\t                                CASE \r\n" +
                                    "\t\t\t\t\t\t\t\t\t\t                                WHEN startingBalance < 0 THEN -startingBalance \r\n" +
                                    "\t\t\t\t\t\t\t\t\t\t                                ELSE 0 END\r\n" +
                                    "\t\t\t\t\t\t                                END/* + resultCFDebitAmount*/)  AS debitAmount,\r\n" +
                                    "\t                                   SUM(amountCredit+ CASE accTypeFID\r\n" +
                                    "\t\t\t\t\t\t\t                                WHEN 1 THEN \r\n" +
                                    "\t\t\t\t\t\t\t\t\t                                CASE \r\n" +
                                    "\t\t\t\t\t\t\t\t\t\t                                WHEN startingBalance < 0 THEN -startingBalance \r\n" +
                                    "\t\t\t\t\t\t\t\t\t\t                                ELSE 0 END\r\n" +
                                    "                                \t\t\t\t\t\t\t\t\r\n" +
                                    "\t\t\t\t\t\t\t                                WHEN 2 THEN \r\n" +
                                    "\t\t\t\t\t\t\t\t\t                                CASE \r\n" +
                                    "\t\t\t\t\t\t\t\t\t\t                                WHEN startingBalance >= 0 THEN startingBalance \r\n" +
                                    "\t\t\t\t\t\t\t\t\t\t                                ELSE 0 END\r\n" +
                                    "\t\t\t\t\t\t                                END/* + resultCFCreditAmount*/)   AS creditAmount\r\n" +
                                     "\r\n" +
                                     "\r\n" + 
                                    "                                FROM Balance \r\n" +
                                    "                                LEFT JOIN Account ON accountID = accountFID\r\n" + 
                                    "                                WHERE accTypeFID IN (1, 2) AND fiscalYearFID = ";

            if (forPrevYear)
            {

                // When the given year is the client's earliest, this subquery returns NULL.
                // fiscalYearFID = NULL then matches no row, both sums come back NULL and the
                // outputs stay at zero.
                dbm.CommandText += "  ( SELECT fiscalYearID\r\n" +
                                        "                                        FROM FiscalYear\r\n" +
                                        "                                        WHERE clientFID =\t(SELECT clientFID \r\n" +
                                        "\t\t\t\t\t                                        FROM FiscalYear \r\n" +
                                        "\t\t\t\t\t                                        WHERE fiscalYearID = @fiscalYearID)\r\n" +
                                        "\t                                        AND dateFrom = (SELECT MAX(dateFrom)\r\n" +
                                        "\t                                        FROM FiscalYear\r\n" +
                                        "\t                                        WHERE dateFrom <" + "\t(SELECT dateFrom \r\n" +
                                        "\t\t\t\t\t\t                                        FROM FiscalYear \r\n" +
                                        "\t\t\t\t\t\t                                        WHERE fiscalYearID = @fiscalYearID)\r\n" +
                                        "\t\t\t\t\t\t\t\t                                        AND clientFID =\t(SELECT clientFID \r\n" +
                                        "\t\t\t\t\t\t\t\t\t\t\t\t                                        FROM FiscalYear \r\n" +
                                        "\t\t\t\t\t\t\t\t\t\t\t\t                                        WHERE fiscalYearID = @fiscalYearID)))";

            }
            else
            {
                dbm.CommandText += "@fiscalYearID";

            }

            dbm.CommandParameters.AddWithValue("@fiscalYearID", SqlDbType.Int).Value = fiscalYearFID;

            DataTable dt;
            TzCommandError cErr = dbm.dbFill("Balance", out dt);
            if (cErr != TzCommandError.cmdError_None)
                return cErr;

            // A null table, or a table with no rows, counts as success with both amounts at zero.
            if (dt != null)
            {
                if (dt.Rows.Count > 0)
                {

                    // A DBNull sum, which SUM gives when no row matches, becomes zero. Any other
                    // value is unboxed directly as decimal.
                    debitAmount = Convert.IsDBNull(dt.Rows[0]["debitAmount"]) ? decimal.Zero : (decimal)dt.Rows[0]["debitAmount"];
                    creditAmount = Convert.IsDBNull(dt.Rows[0]["creditAmount"]) ? decimal.Zero : (decimal)dt.Rows[0]["creditAmount"];
                }
                else
                {
                    return TzCommandError.cmdError_None;
                }
            }
            return TzCommandError.cmdError_None;
        }
    }
}
