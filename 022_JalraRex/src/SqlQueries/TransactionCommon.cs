/*
 * Holds two small query helpers and the id list filter that the other query builders here use. One
 * helper reads the earliest and latest document date of the transactions in a fiscal year. The
 * other reports, per account, whether any posting of a non-deleted transaction still refers to it.
 * SqlIdList.Sanitize cuts comma-separated id text down to integers, so the list can be joined into
 * an IN clause.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Data;

using IxtaVik;
using System.Data.Common;
using ObbenixRW.Structure;

namespace JalraRex.SqlQueries
{
    class TransactionCommon
    {

        internal class Transaction
        {

            /// <summary>
            /// With no transactions in the year, MIN and MAX return NULL, so the single Range row
            /// holds DBNull in dateFrom and dateUntil.
            /// </summary>
            internal static TzCommandError dbSelectExistingDateRange(TzNetClient TZ_CI, ref DataTable dt, int intFiscalYearFID)
            {
                TzDBManager dbm = new TzDBManager(TZ_CI, false);

                string strCmdText = "SELECT /*IsNull(*/MIN(docDate)/*,(SELECT docdateFrom \r\n" +
                                    "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\tFROM FiscalYear\r\n" +
                                    "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\tWHERE fiscalYearID = @fiscalYearFID)) */ AS dateFrom,\r\n" +
                                    "\t\t\t\t\t\t\t\t\t\t  /*IsNull(*/MAX(docDate)/*,( SELECT docdateUntil \r\n" +
                                    "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\tFROM FiscalYear\r\n" +
                                    "\t\t\t\t\t\t\t\t\t\t\t\t\t\t\t\tWHERE fiscalYearID = @fiscalYearFID))*/  AS dateUntil\r\n" +
                                    "\t\t\t\t\t\t\t\t\tFROM [Transaction]\r\n" +
                                    "\t\t\t\t\t\t\t\t\tWHERE fiscalYearFID = @fiscalYearFID";

                dbm.CommandText = strCmdText;
                dbm.CommandParameters.AddWithValue("@fiscalYearFID", intFiscalYearFID);

                return dbm.dbFill("Range", out dt);
            }            

        }

        internal class Posting
        {

            /// <summary>
            /// Fills dtAccounts with accountID and an isEmpty bit for each listed account. isEmpty
            /// is 0 when a posting of a non-deleted transaction uses the account as its account,
            /// VAT account or VAT acquisition account, and 1 otherwise. The check covers only the
            /// listed fiscal years unless strFiscalYearFID is empty. boolState is set only when
            /// exactly one account row comes back, and is true if that account is used. An empty
            /// account list returns cmdError_None and leaves both ref arguments unchanged.
            /// </summary>
            internal static TzCommandError dbIsAccountsUsedInPostings(TzNetClient TZ_CI, ref DataTable dtAccounts, ref bool boolState, IList accountList, string strFiscalYearFID)
            {

                // build the account list query condition
                System.Text.StringBuilder sb = new System.Text.StringBuilder();
                for (int i = 0; i < accountList.Count; i++)
                {
                    if (i > 0)
                        sb.Append(",");
                    sb.Append(accountList[i].ToString());
                }

                string strAccountList = SqlIdList.Sanitize(sb.ToString());

                if (strAccountList.Length == 0)
                    return TzCommandError.cmdError_None;

                TzDBManager dbm = new TzDBManager(TZ_CI, false);

                string fiscalYearJoin = strFiscalYearFID == string.Empty ? string.Empty : @" AND [Transaction].fiscalYearFID IN ({0}) ";
                // The placeholder is replaced with the fiscal year condition before string.Format
                // runs, so its {0} receives the sanitized year list. When the condition is empty,
                // the {0} argument is simply not used.
                string strCmdText = @"
                SELECT accountID, CAST (CASE WHEN EXISTS(SELECT * 
									FROM Posting 
									LEFT JOIN [Transaction] ON transactionFID = transactionID
									WHERE [Transaction].isDeleted = 0 AND (Posting.accountFID = accountID OR Posting.vatAccountFID = accountID OR Posting.vatAcquisitionAccountFID = accountID) __PLACEHOLDER__ )
						THEN 0 ELSE 1 END AS BIT) as isEmpty
                FROM Account
                WHERE accountID IN ({1})".Replace("__PLACEHOLDER__", fiscalYearJoin);

                dbm.CommandText = string.Format(strCmdText, SqlIdList.Sanitize(strFiscalYearFID), strAccountList);

                TzCommandError cError = dbm.dbFill("Account", out dtAccounts);

                if (cError != TzCommandError.cmdError_None)
                    return cError;

                if (dtAccounts.Rows.Count == 1)    
                    boolState = !Convert.ToBoolean(dtAccounts.Rows[0]["isEmpty"]);
                
                return cError;
            }            

        }



    }

    internal static class SqlIdList
    {
        // keeps only the integer ids of a comma separated list
        internal static string Sanitize(string idList)
        {
            // Null and empty input are returned unchanged.
            if (string.IsNullOrEmpty(idList))
                return idList;

            List<string> ids = new List<string>();
            foreach (string part in idList.Split(','))
            {
                long value;
                // Whitespace around each part is trimmed and a leading sign is accepted. Decimals,
                // text and values outside the long range are dropped, so "12, 7 ,abc,-3,1.5"
                // becomes "12,7,-3".
                if (long.TryParse(part.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture, out value))
                    ids.Add(value.ToString(CultureInfo.InvariantCulture));
            }

            // If every part is dropped, the result is an empty string.
            return string.Join(",", ids);
        }
    }
}
