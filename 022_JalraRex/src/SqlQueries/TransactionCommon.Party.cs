/*
 * Reads the carried-forward balance per party and currency for one person role, up to a cut-off
 * date. A single statement first works through each paymethod of the selected parties that has
 * that role. For each one it adds the invoice totals before the date to a signed sum of the
 * related confirmed postings. It then groups these per-paymethod figures by party and currency and
 * adds the currency's isoCode. The result is written to dtParty as a table named Party.
 */
using System;
using System.Data;

using IxtaVik;


namespace JalraRex.SqlQueries
{
    class Party
    {
        /// <summary>
        /// partyListCriteria is inserted word for word as the first condition of the inner WHERE,
        /// so it has to be a complete SQL predicate over Paymethod, Party or Account columns.
        /// dateUntil is an exclusive bound in every subquery.
        /// </summary>
        internal static TzCommandError GetPartyCurrencyBalanceCF(IDBInfo dbInfo, TzPersonRole personRole, DateTime dateUntil,
            string partyListCriteria, ref DataTable dtParty)
        { 
            TzDBManager dbm = new TzDBManager(dbInfo, false);
            // for every party
            // find paymethod in the account list with the same personRole as the party
            // for the paymethod, sum the figures from the invoices 
            // for all payprocedure (except CF) belonging to the paymethod with date<dateuntil 
            // and from the postings belonging to those invoices
            dbm.CommandText = @"SELECT partyFID,  currencyFID, SUM(balanceCF) as balanceCF, SUM(balanceCFFC) as balanceCFFC, isoCode
                                FROM 
                                (SELECT Paymethod.partyFID, Account.currencyFID,
                                (IsNull((SELECT SUM(Invoice.totalAmount) 
		                                 FROM Invoice 
                                         WHERE Invoice.partyFID = Paymethod.partyFID AND invoiceDate < @dateUntil
                                                AND Invoice.personRoleFID = @personRole AND Invoice.isDeleted = 0
						                        AND Invoice.paymethodFID = Paymethod.paymethodID),0) + (5 - 2 * @personRole)*

                                IsNull((SELECT SUM( Posting.amount*(Posting.isDebit * 2 -1)) 
		                                 FROM Posting
                                         LEFT JOIN Invoice ON Posting.invoiceFID = Invoice.invoiceID
                                         LEFT JOIN [Transaction] ON Posting.transactionFID = [Transaction].transactionID
                                         WHERE Invoice.partyFID = Paymethod.partyFID AND Invoice.personRoleFID = @personRole 
															AND Invoice.paymethodFID = Paymethod.paymethodID
		                                AND NOT(Posting.transactionFID = Posting.invoiceFID) 
                                              AND  [Transaction].isConfirmed = 1 AND [Transaction].isDeleted = 0 AND [Transaction].docDate < @dateUntil"
                                            + string.Format(" AND postingTypeFID != {0} ", (int)TzPostingType.postingType_closingBalance) + @"
                                               AND Posting.postingTypeFID NOT IN (4,5,7)),0) ) as balanceCF,

                                (IsNull((SELECT SUM(Invoice.totalAmountFC) 
		                                 FROM Invoice 
                                         WHERE Invoice.partyFID = Paymethod.partyFID AND invoiceDate < @dateUntil
                                                AND Invoice.personRoleFID = @personRole AND Invoice.isDeleted = 0
						                        AND Invoice.paymethodFID = Paymethod.paymethodID),0) + (5 - 2 * @personRole)*

                                IsNull((SELECT SUM(Posting.fcAmount*(Posting.isDebit * 2 -1)) 
		                                 FROM Posting
                                         LEFT JOIN Invoice ON Posting.invoiceFID = Invoice.invoiceID
                                         LEFT JOIN [Transaction] ON Posting.transactionFID = [Transaction].transactionID
                                         WHERE Invoice.partyFID = Paymethod.partyFID AND Invoice.personRoleFID = @personRole
															AND Invoice.paymethodFID = Paymethod.paymethodID
		                                AND NOT(Posting.transactionFID = Posting.invoiceFID) 
                                              AND  [Transaction].isConfirmed = 1 AND [Transaction].isDeleted = 0 AND [Transaction].docDate < @dateUntil"
                                            + string.Format(" AND postingTypeFID != {0} ", (int)TzPostingType.postingType_closingBalance) + @"
                                               AND Posting.postingTypeFID NOT IN (4,5,7)),0) ) as balanceCFFC
                                FROM Paymethod
                                LEFT JOIN Party ON Paymethod.partyFID = Party.partyID
                                LEFT JOIN Account ON Paymethod.accountFID = Account.accountID
                                WHERE " + partyListCriteria + @" AND Paymethod.personRole = @personRole) AS PartyBalanceCF
                                LEFT JOIN Currency ON currencyFID = Currency.currencyID
                                GROUP BY partyFID, currencyFID, isoCode ";

            // The same @personRole value drives both the sign factor and every role filter in the
            // statement.
            dbm.CommandParameters.AddWithValue("@personRole", personRole);
            dbm.CommandParameters.AddWithValue("@dateUntil", dateUntil);

            return dbm.dbFill("Party", out dtParty);
        }
        
    }
}
