/*
 * Builds and runs one SQL query that returns every account row, or only the requested ones, with
 * two computed columns: its posted balance in base amounts and its balance in foreign-currency
 * amounts, both over a date range. The SQL text is assembled piece by piece. Each balance is a
 * correlated subquery whose WHERE clause stays open while the cost center and confirmation filters
 * are appended, and only then is it closed with ",0)". The result is filled into a table named
 * "Balance".
 */
using System;
using System.Data;
using IxtaVik;
using TZ_NET_CS;


namespace JalraRex.SqlQueries
{
    internal class Account
    {
        /// <summary>
        /// A costCenterFID of -1 means no cost center filter. dateUntil is exclusive, and
        /// boolApplyAccType flips the sign for accounts of type 2 and 3.
        /// </summary>
        internal static TzCommandError SelectAccountsBalanceByDate(TzNetClient TZ_CI, ref DataTable dt, DateTime dateFrom, DateTime dateUntil, bool boolApplyAccType, bool boolIsConfirmed, string strAccountID, int costCenterFID)
        {
            TzDBManager CommandManager = new TzDBManager(TZ_CI);
            // isDebit*2 - 1 turns a debit (1) into +1 and a credit (0) into -1. The VAT
            // acquisition account gets the opposite sign, so a debit there counts -1. When an
            // account is both the main and the VAT account of a posting, the first WHEN matches,
            // so only the amount is counted, not the VAT amount. Postings that match no WHEN give
            // NULL, which SUM ignores, and IsNull turns an account with no postings into 0.
            CommandManager.CommandText = "SELECT Account.*,	IsNull((SELECT SUM (CASE " +
                                                                                        "WHEN accountFID    = Acc.accountID AND vatAccountFID     = Acc.accountID THEN (isDebit*2 - 1)*amount " +
                                                                                        "WHEN accountFID    = Acc.accountID AND NOT(vatAccountFID = Acc.accountID) THEN (isDebit*2 - 1)*amount " +
                                                                                        "WHEN vatAccountFID = Acc.accountID AND NOT(accountFID    = Acc.accountID) THEN (isDebit*2 - 1)*vatAmount " +
                                                                                        "WHEN vatAcquisitionAccountFID = Acc.accountID AND NOT(accountFID    = Acc.accountID) THEN ((1 - isDebit)*2 - 1)*vatAmount " +
                                                                                        "END)* (CASE " +
                                                                                        "WHEN Account.accTypeFID = 2 AND @applyType = 1  THEN -1  " +
                                                                                        "WHEN Account.accTypeFID = 3 AND @applyType = 1  THEN -1 " +
                                                                                        "ELSE 1 END)" +
                                                                        "FROM Posting " +
                                                                        "JOIN Account AS Acc ON Acc.accountID = Account.accountID " +
                                                                        "JOIN [Transaction] ON [Transaction].transactionID = Posting.transactionFID " +
                                                                        "WHERE [Transaction].docDate >= @dateFrom AND [Transaction].docDate < @dateUntil AND [Transaction].isDeleted = 0" +
                                                                              "  AND (Posting.accountFID = Account.accountID OR  Posting.vatAccountFID = Account.accountID OR  Posting.vatAcquisitionAccountFID = Account.accountID)" +
                        (costCenterFID == -1 ? " AND postingTypeFID != " + 8 + " " : " AND Posting.costCenterFID = " + costCenterFID + " ");
            // This filter has to be added before the subquery is closed below, or it would fall
            // outside the balance sum.
            if (boolIsConfirmed)
            {
                CommandManager.CommandText += " AND [Transaction].isConfirmed = 1 ";
            }
            // balanceFC is 0 when the account's currency equals the default currency of the client
            // that owns the first chart of accounts containing the account. Otherwise it repeats
            // the balance logic with the fcAmount and vatFcAmount columns, the same sign rules and
            // the same filters.
            CommandManager.CommandText += " ),0) AS balance, \r\n"
                + "			(CASE \r\n"
                + "		     WHEN Account.currencyFID = ( SELECT isDefault.defCurrencyFID\r\n"
                + "						  FROM isDefault\r\n"
                + "						  WHERE isDefault.clientFID = (SELECT clientFID \r\n"
                + "										FROM COA\r\n"
                + "										WHERE coaID IN \r\n"
                + "										(SELECT TOP 1 coaTreeView.coaFID \r\n"
                + "										FROM COATreeview \r\n"
                + "										WHERE accountFID = Account.accountID)))	\r\n"
                + "		     THEN 0 \r\n"
                + "		     ELSE   IsNull((SELECT     SUM(CASE \r\n"
                + "						WHEN accountFID = Acc.accountID AND vatAccountFID = Acc.accountID THEN (isDebit * 2 - 1) * fcAmount \r\n"
                + "						WHEN accountFID = Acc.accountID AND NOT (vatAccountFID = Acc.accountID) THEN (isDebit * 2 - 1)* fcAmount \r\n"
                + "						WHEN vatAccountFID = Acc.accountID AND NOT (accountFID = Acc.accountID) THEN (isDebit * 2 - 1) * vatFcAmount\r\n"
                + "                        WHEN vatAcquisitionAccountFID = Acc.accountID AND NOT (accountFID = Acc.accountID) THEN ((1 - isDebit)*2 - 1)*vatFcAmount \r\n"
                + "						END)  * (CASE \r\n"
                + "								WHEN Account.accTypeFID = 2  AND @applyType = 1  THEN - 1 \r\n"
                + "								WHEN Account.accTypeFID = 3  AND @applyType = 1  THEN - 1 \r\n"
                + "								ELSE 1 END)\r\n"
                + "                              FROM  Posting \r\n"
                + "							  JOIN Account AS Acc ON Acc.accountID = Account.accountID \r\n"
                + "							  JOIN [Transaction] ON [Transaction].transactionID = Posting.transactionFID "
                + "                              WHERE  [Transaction].docDate >= @dateFrom AND [Transaction].docDate < @dateUntil AND [Transaction].isDeleted = 0\r\n"
                + "									AND   (Posting.accountFID = Account.accountID OR Posting.vatAccountFID = Account.accountID OR Posting.vatAcquisitionAccountFID  = Account.accountID) "
                        + (costCenterFID == -1 ? " AND postingTypeFID != " + 8 + " " : " AND Posting.costCenterFID = " + costCenterFID + " ");
            // This matches the confirmation filter on the base balance, so both columns cover the
            // same postings.
            if (boolIsConfirmed)
            {
                CommandManager.CommandText += "AND [Transaction].isConfirmed = 1 ";
            }
            CommandManager.CommandText += " ),0) END)AS balanceFC  FROM Account";
            // strAccountID is a comma-separated list. Each entry is trimmed of spaces and single
            // quotes and bound as its own parameter. For example, "'A1', 'B2'" gives @accountID0 =
            // A1 and @accountID1 = B2. An empty string returns all accounts.
            if (strAccountID != String.Empty)
            {
                string[] accountIDs = (strAccountID ?? String.Empty).Split(new[] { ',' }, StringSplitOptions.RemoveEmptyEntries);
                string[] parameterNames = new string[accountIDs.Length];
                for (int i = 0; i < accountIDs.Length; i++)
                {
                    parameterNames[i] = "@accountID" + i;
                    CommandManager.CommandParameters.AddWithValue(parameterNames[i], accountIDs[i].Trim().Trim('\''));
                }
                // The generated names are joined into the IN list, giving "IN ( @accountID0,
                // @accountID1 )" for the example above.
                CommandManager.CommandText += " WHERE accountID IN ( " + String.Join(", ", parameterNames) + " )";
            }
            CommandManager.CommandText += " ORDER BY Account.accountID/*, [Transaction].docDate, [Transaction].docNum*/";
            // These parameters are shared by both subqueries, so each is bound once. The flag is
            // compared to 1 in SQL.
            CommandManager.CommandParameters.AddWithValue("@dateFrom", dateFrom);
            CommandManager.CommandParameters.AddWithValue("@dateUntil", dateUntil);
            CommandManager.CommandParameters.AddWithValue("@applyType", boolApplyAccType);
            // The filled table is handed back through dt, and the command's error result is
            // returned to the caller.
            return CommandManager.dbFill("Balance", out dt);
        }
    }
}
