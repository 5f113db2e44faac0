/*
 * Builds a debtor or creditor account statement. It reads the selected parties, then each party's
 * carried-forward balance per currency at the start date, then the party postings within the date
 * range. The output has one opening row per party and currency, followed by that currency's
 * postings with running balances. CreateFilter, or GetFilter for a stored filter, supplies the
 * single filter row that GetDataMember reads. GetDataMember fills m_dataMember with party rows and
 * builds a separate posting table. It then renames both party key columns to partyRel and links
 * the two tables. Subclasses set PersonRole and may override DataViewType and UseAuthorizedFilter.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using JalraRex.SqlQueries;
using IxtaVik;
using IxtaVik.Bootstrap;

namespace JalraRex;

/// <summary>
/// Abstract statement report whose subclasses choose the role; all query, balance and sign logic
/// below branches on PersonRole.
/// </summary>
internal abstract class TzPartyStatementReport : TzReportBase
{
    /// <summary>
    /// Picks the debitor or creditor criteria, which inactive flag is read, the sign of the running
    /// balance, and, cast to int, the posting transaction type filter.
    /// </summary>
    protected abstract TzPersonRole PersonRole { get; }

    /// <summary>
    /// Runs four queries on one reused TzDBManager, in order: parties, carried-forward balances,
    /// postings, client default base currency. It then merges balances and postings per party and
    /// currency into a new table. Any failing step returns its error at once; NoError is returned
    /// only after the output table and relation are registered.
    /// </summary>
    internal override TzCommandError GetDataMember(TzNetClient TZ_CI)
    {
        var newError = TzCommandError.NoError;
        // True only when the subclass enables UseAuthorizedFilter and the filter row asks to leave
        // out not-authorized postings; with the default UseAuthorizedFilter of false it is never
        // true.
        var onlyAuthorized = UseAuthorizedFilter && (bool) m_reportFilter.Rows[0]["inclNotAuthorized"] == false;
        var dateFrom = (DateTime) m_reportFilter.Rows[0]["dateFrom"];
        var dateUntil = (DateTime) m_reportFilter.Rows[0]["dateUntil"];
        // Held at false, so the empty-currency and empty-party checks in the merge loop always
        // take effect.
        var includeEmpty = false;
        var includeInactivate = (bool) m_reportFilter.Rows[0]["includeInactive"];
        var allParties = (bool) m_reportFilter.Rows[0]["allParties"];
        // Party codes chosen in the filter; an empty array means no explicit selection, and
        // allParties then decides.
        var partyNumbers = ConvertToIntArray(m_reportFilter.Rows[0]["partyNumbers"]);

        // get party
        var dbm = new TzDBManager(TZ_CI, TzTable.vwMFCI003);
        dbm.Criteria.Add(TzPartyFilter.Client, TzSQLOperator.Equal, TZ_CI.ClientID);
        TzDBDataViewManager dvm = null;
        // The plain data view instance is tried first. Only when that fails is a second attempt
        // made: with the current view if it is one of the three accounting views, otherwise with
        // DataViewType. An error is returned only if that second attempt also fails.
        newError = TzDBDataViewManager.GetInstance(TZ_CI, ref dvm);
        if (newError != TzCommandError.NoError)
        {
            if (TZ_CI.CurrentView != null &&
                (TZ_CI.CurrentView.DataViewEnum == TzDataViewEnum.SalesAccounting ||
                 TZ_CI.CurrentView.DataViewEnum == TzDataViewEnum.SalesAccountingOP ||
                 TZ_CI.CurrentView.DataViewEnum == TzDataViewEnum.PurchaseAccounting))
            {
                newError = TzDBDataViewManager.GetInstance(TZ_CI, TZ_CI.CurrentView.DataViewEnum, false, ref dvm);
                if (newError != TzCommandError.NoError)
                    return newError;
            }
            else
            {
                newError = TzDBDataViewManager.GetInstance(TZ_CI, DataViewType, ref dvm);
                if (newError != TzCommandError.NoError)
                    return newError;
            }
        }

        dvm.FillDBManager(dbm);
        // Localized text written into every opening-balance row created below.
        var strIntialpostInfo = TZ_CI.LocalizeString(LocLanguage, 35068, null);

        // Restricts the party query to the report's role; inactive parties of that role are
        // excluded unless includeInactive is set.
        if (PersonRole == TzPersonRole.Debitor)
        {
            dbm.Criteria.Add(TzPartyFrnFilter.IsDebitor, TzSQLOperator.Equal, true);
            if (includeInactivate == false)
                dbm.Criteria.Add(TzPartyFrnFilter.IsInactivDebtor, TzSQLOperator.Equal, false);
        }
        else
        {
            dbm.Criteria.Add(TzPartyFrnFilter.IsKreditor, TzSQLOperator.Equal, true);
            if (includeInactivate == false)
                dbm.Criteria.Add(TzPartyFrnFilter.IsInactivCreditor, TzSQLOperator.Equal, false);
        }

        var paramsFound = false;

        // When the request carries a ReportSettings row with partyFID and isTyped, the report
        // narrows to that one party. The filter's party list and allParties are then ignored, and
        // IsTyped takes the passed value.
        if (SQLTransaction.CheckOnOptionalInputValues(
                TZ_CI.ds_in, "ReportSettings", 1,
                "partyFID", "System.Int32", "isTyped", "System.Boolean") ==
            TzCommandError.NoError)
        {
            var iPartyFID = (int) TZ_CI.ds_in.Tables["ReportSettings"].Rows[0]["partyFID"];
            IsTyped = (bool) TZ_CI.ds_in.Tables["ReportSettings"].Rows[0]["isTyped"];
            dbm.Criteria.Add(TzPartyFilter.FID, TzSQLOperator.Equal, iPartyFID);
            paramsFound = true;
        }

        // Party columns read; the role-specific inactive flag added to FrnFlt is the one the merge
        // loop reads to decide whether an empty party is kept.
        dbm.SelFlt = dbm.SelFlt.Empty |
                     TzPartyFilter.FID |
                     TzPartyFilter.Code |
                     TzPartyFilter.PrintAccount |
                     TzPartyFilter.IsInactive |
                     TzPartyFilter.IsInactivDK |
                     TzPartyFilter.Name |
                     TzPartyFilter.MatchCode |
                     TzPartyFilter.Dispostatus |
                     TzPartyFilter.TextLabel;
        dbm.FrnFlt = dbm.FrnFlt.Empty |
                     TzPartyFrnFilter.InactiveAfterDate |
                     (PersonRole == TzPersonRole.Debitor ? TzPartyFrnFilter.IsInactivDebtor : TzPartyFrnFilter.IsInactivCreditor);

        if (paramsFound == false)
        {
            // An explicit code list becomes an IN criterion and is also handed to dbSelectSplit.
            if (partyNumbers.Any())
            {
                dbm.Criteria.Add(TzPartyFilter.Code, TzSQLOperator.In, partyNumbers);
                newError = dbm.dbSelectSplit(out m_dataMember, partyNumbers);
                if (newError != TzCommandError.NoError)
                    return newError;
            }
            else
            {
                // With no codes chosen and allParties false, the query is limited to Code = -1
                // rather than left open; only allParties true selects every party that passed the
                // role criteria.
                if (allParties == false)
                    dbm.Criteria.Add(TzPartyFilter.Code, TzSQLOperator.Equal, -1);
                newError = dbm.dbSelect(out m_dataMember);
                if (newError != TzCommandError.NoError)
                    return newError;
            }
        }
        else
            newError = dbm.dbSelect(out m_dataMember);

        if (newError != TzCommandError.NoError)
            return newError;

        // Ids of the parties found; an empty result is replaced by the single id -1 so the balance
        // and posting criteria still receive a value.
        var partyFIDs = SQLTransaction.TableColumnToArray(m_dataMember, "partyID").Cast<int>().ToList();
        if (partyFIDs.Count == 0)
            partyFIDs.Add(-1);

        // The same grouped ids feed both the balance criteria and the posting criteria through
        // GetCriteria, so both sets cover exactly the parties in m_dataMember.
        var splitIds = GetInteravls(partyFIDs);

        // Get calculated partner balance
        DataTable dtCalculatedBalances = null;
        // Carried-forward balances as of dateFrom, one row per party and currency; the merge loop
        // reads partyFID, currencyFID, isoCode, balanceCF and balanceCFFC from it.
        newError = Party.GetPartyCurrencyBalanceCF(
            TZ_CI,
            PersonRole,
            dateFrom,
            GetCriteria(TzAttributProvider.GetFullName(TzPartyFilter.FID), splitIds),
            ref dtCalculatedBalances);
        if (newError != TzCommandError.NoError)
            return newError;

        // Get postings
        dbm.Table = TzTable.vwMFCI021;
        dbm.SelFlt = dbm.SelFlt.Empty |
                     TzPostingFilter.DocumentDate |
                     TzPostingFilter.PostingDate |
                     TzPostingFilter.Text |
                     TzPostingFilter.Text1 |
                     TzPostingFilter.InvoiceIdentifier |
                     TzPostingFilter.ModifyDate |
                     TzPostingFilter.TransactionFID |
                     TzPostingFilter.InvoiceCurrencyUnit |
                     TzPostingFilter.IsDebit |
                     TzPostingFilter.ExchangeRate |
                     TzPostingFilter.PostingIndex |
                     TzPostingFilter.Amount;
        dbm.FrnFlt = dbm.FrnFlt.Empty |
                     TzPostingFrnFilter.InvoiceCurrencyAmountFC |
                     TzPostingFrnFilter.InvoiceCurrencyAmountVatFC |
                     TzPostingFrnFilter.InvoiceCurrencyAccountCodeC |
                     TzPostingFrnFilter.InvoiceCurrencyAmountBrute |
                     TzPostingFrnFilter.InvoiceCurrencyVatAmount |
                     TzPostingFrnFilter.Reference |
                     TzPostingFrnFilter.InvoiceNumber |
                     TzPostingFrnFilter.AccountCode |
                     TzPostingFrnFilter.DocumentDate |
                     TzPostingFrnFilter.InvoiceCurrencyAmountVat |
                     TzPostingFrnFilter.BookingKeyCode |
                     TzPostingFrnFilter.PostingType |
                     TzPostingFrnFilter.PostingID |
                     TzPostingFrnFilter.InvoicePaymentAccountFID |
                     TzPostingFrnFilter.InvoiceCurrencyRate |
                     TzPostingFrnFilter.InvoiceCurrencyCode |
                     TzPostingFrnFilter.GLAccountTypeFID |
                     TzPostingFrnFilter.PartyFID |
                     TzPostingFrnFilter.ContraAccount;
        // Postings of the selected parties with document date from dateFrom to dateUntil, both
        // ends included.
        dbm.Criteria.Add(new TzCriteriaItem(GetCriteria(TzAttributProvider.GetFullName(TzPostingFrnFilter.PartyFID), splitIds)));
        dbm.Criteria.Add(TzPostingFrnFilter.DocumentDate, TzSQLOperator.GreaterEqual, dateFrom);
        dbm.Criteria.Add(TzPostingFrnFilter.DocumentDate, TzSQLOperator.LesserEqual, dateUntil);
        // Only postings of this role's transaction type are read; the IsDebitor/IsKreditor
        // criteria follow PersonRole.
        dbm.Criteria.Add(TzPostingFrnFilter.TransactionType, TzSQLOperator.Equal, (int) PersonRole);
        // Exactly one of the two role flags is required true, the other false, so a posting marked
        // for both roles matches neither report.
        dbm.Criteria.Add(TzPostingFrnFilter.IsDebitor, TzSQLOperator.Equal, PersonRole == TzPersonRole.Debitor);
        dbm.Criteria.Add(TzPostingFrnFilter.IsKreditor, TzSQLOperator.Equal, PersonRole == TzPersonRole.Creditor);
        if (onlyAuthorized)
            dbm.Criteria.Add(TzPostingFrnFilter.IsAuthorized, TzSQLOperator.Equal, true);
        // Sorted by document date, then modify date; the merge loop re-sorts each party and
        // currency subset with two extra keys.
        dbm.Order.Add(TzPostingFrnFilter.DocumentDate);
        dbm.Order.Add(TzPostingFilter.ModifyDate);
        newError = dbm.dbSelect(out DataTable dtPostings);
        if (newError != TzCommandError.NoError)
            return newError;

        //Get KC account for intial posting
        TzDataTable dtDefault = null;
        // Reads the client's default row to learn the base currency; Rows[0] expects that row to
        // exist.
        dbm.Table = TzTable.vwMFCI138;
        dbm.SelFlt = dbm.SelFlt.Empty |
                     TzIsDefaultFilter.FIDBaseCurrency;

        dbm.FrnFlt = dbm.FrnFlt.Empty;
        dbm.Criteria.Add(TzIsDefaultFilter.Client, TzSQLOperator.Equal, TZ_CI.ClientID, true);
        newError = dbm.dbSelect(out dtDefault);
        if (newError != TzCommandError.NoError)
            return newError;

        // Compared with each balance row's currency to set isKCAccount on the opening rows.
        var iBaseID = dtDefault.Rows[0][TzIsDefaultFilter.FIDBaseCurrency].IntValue;

        // prepare data to by able to concatenate partner balance informations und calculated balances
        dtPostings.Columns.Add("balance", typeof(decimal));
        dtPostings.Columns.Add("debitAmount", typeof(decimal));
        dtPostings.Columns.Add("creditAmount", typeof(decimal));
        dtPostings.Columns.Add("balanceFC", typeof(decimal));
        dtPostings.Columns.Add("debitAmountFC", typeof(decimal));
        dtPostings.Columns.Add("creditAmountFC", typeof(decimal));
        dtPostings.Columns.Add("originalAmount", typeof(decimal));
        dtPostings.Columns.Add("originalAmountFC", typeof(decimal));
        dtPostings.Columns.Add("isCFPosting", typeof(bool));

        // Output table with the posting schema; it receives the opening rows and every kept
        // posting.
        var postingDt = dtPostings.Clone();

        // remove original amounts
        postingDt.Columns.Remove("originalAmount");
        // The original amounts stay only on the source rows in dtPostings and are not part of the
        // output table.
        postingDt.Columns.Remove("originalAmountFC");

        // Set per party to the currency of each opening row, so it ends holding the last currency
        // in isoCode order.
        m_dataMember.Columns.Add("currencyCode", typeof(string));
        // add party data and postings
        for (var i = 0; i < m_dataMember.Rows.Count; i++)
        {
            var row = m_dataMember.Rows[i];
            var iPartyFID = (int) row["partyID"];

            // get posting informations belongs to current party
            var selectedBalances = dtCalculatedBalances.Select($"partyFID = {iPartyFID}", "isoCode");
            // Becomes true once any currency of this party has produced output; from then on the
            // party row is no longer removed.
            var kcPostingCreated = false;
            for (var postingIndex = 0; postingIndex < selectedBalances.Length; postingIndex++)
            {
                var cutDataRow = selectedBalances[postingIndex];
                var cpDataRow = postingDt.NewRow();
                cpDataRow["partyFID"] =  iPartyFID;

                // Both start as the carried-forward balance and are then advanced posting by
                // posting into the running balance.
                var dAmount = (decimal)cutDataRow["balanceCF"];
                var dFcAmount = (decimal)cutDataRow["balanceCFFC"];
                cpDataRow["balance"] = dAmount;
                cpDataRow["balanceFC"] = dFcAmount;
                cpDataRow["docDate"] = dateFrom;
                cpDataRow["text"] = strIntialpostInfo;
                cpDataRow["currencyFID"] = cutDataRow["currencyFID"];
                cpDataRow["currencyCode"] = cutDataRow["isoCode"];
                cpDataRow["invoiceCurrencyCode"] = cutDataRow["isoCode"];
                cpDataRow["isKCAccount"] = iBaseID == (int)cpDataRow["currencyFID"];
                cpDataRow["isCFPosting"] = true;

                // update datamember data
                row["currencyCode"] = cpDataRow["currencyCode"];

                // Derived rate, for example home 1100 and foreign 1000 gives 1.1; a zero foreign
                // amount or equal amounts give 1, which also avoids dividing by zero.
                if (dFcAmount == decimal.Zero || dAmount == dFcAmount)
                    cpDataRow["exchangeRate"] = 1;
                else
                    cpDataRow["exchangeRate"] = dAmount / dFcAmount;

                // remove row if there is nothing to display
                var isInactive = PersonRole == TzPersonRole.Debitor ? (bool) row["isInactivDebtor"] : (bool) row["isInactivCreditor"];
                // Postings for this party in this currency. The sort by date, modify date,
                // transaction and posting index sets the running-balance order. It also keeps rows
                // of one transaction adjacent, which the look-ahead below relies on.
                var selectedPosting = dtPostings.Select($"partyFID = {iPartyFID}AND invoiceCurrencyFID = {(int) cpDataRow["currencyFID"]}",
                    "docDate, modifyDate, transactionFID, postingIndex");
                // The party row is dropped only at its last currency when that currency has no
                // postings and a zero balance. Two more conditions must hold: no earlier currency
                // of the party produced output, and the party is not flagged inactive. Example: an
                // active party with one currency, balance 0 and no postings disappears from the
                // report.
                if (includeEmpty == false && selectedPosting.Length == 0 &&
                    kcPostingCreated == false && dAmount == decimal.Zero &&
                    postingIndex + 1 == selectedBalances.Length && isInactive == false)
                {
                    m_dataMember.Rows.RemoveAt(i);
                    i--;
                    continue;
                }

                // import all calculated partner data to new datatable
                if (includeEmpty == false && selectedPosting.Length == 0 &&
                    dAmount == decimal.Zero)
                {
                    continue;
                }

                // update datamember table
                postingDt.Rows.Add(cpDataRow);
                kcPostingCreated = true;

                // import all postings
                for (var iPosting = 0; iPosting < selectedPosting.Length; iPosting++)
                {
                    // A posting is kept when it is not an IncomingPayment or it passes the account
                    // test. That test asks: is invoicePaymentAccountFID set or is postingIndex 1,
                    // and is invoicePaymentAccountFID unset or different from accountFID? The
                    // posting must also not be TransferInvNetPosition. Only kept postings are
                    // imported and change the running balance.
                    var currentPosting = selectedPosting[iPosting];
                    // Saves the read amounts before the discount handling below can overwrite
                    // amount and fcAmount.
                    currentPosting["originalAmount"] = currentPosting["amount"];
                    currentPosting["originalAmountFC"] = currentPosting["fcAmount"];

                    // The credit entry of the payment transactions (from outgoing invoice payment)
                    // and the last credit entry of a transfer posting (from bank account) are filtered out
                    // because they are equal to the debit entries (bank account).
                    // Exception: the due date difference is entered from a nominal account. In this case, the
                    // credit entry for a KD payment is also displayed.
                    //
                    // Example: Payment transaction from outgoing invoice payment
                    // The view "vwractAccountingECD" returns four lines:
                    // 1) debit:  bank account,      1000,-, invoice doc number 1
                    // 2) credit: debitor account,   1000,-, invoice doc number 1
                    // 3) credit: debitor account,   1000,-, bank doc number
                    // 4) debit:  bank account,      1000,-, bank doc number
                    // The 3rd record is filtered out because this operation
                    // is identical to the 4th record, except for another document number.
                    if ((TzTransactionType.IncomingPayment != (TzTransactionType) currentPosting["transactionTypeFID"]
                         || (((int) currentPosting["invoicePaymentAccountFID"] != -1 || (int) currentPosting["postingIndex"] == 1)
                             && ((int) currentPosting["invoicePaymentAccountFID"] == -1 || (int) currentPosting["invoicePaymentAccountFID"] != (int) currentPosting["accountFID"])))
                        &&
                        TzPostingType.TransferInvNetPosition != (TzPostingType) currentPosting["postingTypeFID"]
                       )
                    {
                        // is difference due date posting with currency outside of KC
                        if (TzTransactionType.InvoicePayment == (TzTransactionType) currentPosting["transactionTypeFID"]
                            && TzPostingType.Discount == (TzPostingType) currentPosting["postingTypeFID"])
                        {
                            // Signed values, debit positive and credit negative. They start a
                            // difference sum that the look-ahead extends with the payment rows of
                            // the same invoice and transaction.
                            var dDiffAmount = (bool) currentPosting["isDebit"]
                                ? (decimal) currentPosting["amount"]
                                : -(decimal) currentPosting["amount"];
                            var dDiffFcAmount = (bool) currentPosting["isDebit"]
                                ? (decimal) currentPosting["fcAmount"]
                                : -(decimal) currentPosting["fcAmount"];
                            var dDiffVatAmount = (bool) currentPosting["isDebit"]
                                ? (decimal) currentPosting["vatAmount"]
                                : -(decimal) currentPosting["vatAmount"];
                            var dDiffVatFcAmount = (bool) currentPosting["isDebit"]
                                ? (decimal) currentPosting["vatFcAmount"]
                                : -(decimal) currentPosting["vatFcAmount"];
                            decimal dBalance = default,
                                dBalanceFC = default;

                            // get all rows from that transaktion id
                            for (var postingIndexInner = iPosting + 1; postingIndexInner < selectedPosting.Length; postingIndexInner++)
                            {
                                // Scans forward and stops at the first row of another invoice or
                                // another transaction, or at a FgnCurrencyAmount posting. The rows
                                // it touches stay in selectedPosting, so the outer loop later
                                // visits them in their changed form.
                                var cutInnertDataRow = selectedPosting[postingIndexInner];
                                if ((Guid) currentPosting["invoiceFID"] != (Guid) cutInnertDataRow["invoiceFID"] ||
                                    TzPostingType.FgnCurrencyAmount == (TzPostingType) cutInnertDataRow["postingTypeFID"] ||
                                    (Guid) cutInnertDataRow["transactionFID"] != (Guid) currentPosting["transactionFID"])
                                {
                                    break;
                                }

                                // A row carrying rate 1 while the invoice rate differs gets its
                                // foreign amounts recomputed from the home amounts with the
                                // invoice rate and currency unit.
                                if ((decimal) cutInnertDataRow["exchangeRate"] == 1
                                    && (decimal) cutInnertDataRow["invoiceRate"] != 1)
                                {
                                    cutInnertDataRow["fcAmount"] = TzFormat.CalcFCAmount(
                                        (decimal) cutInnertDataRow["amount"],
                                        (decimal) cutInnertDataRow["invoiceRate"],
                                        (decimal) cutInnertDataRow["invoiceCurrencyUnit"]
                                    );
                                    cutInnertDataRow["vatFcAmount"] = TzFormat.CalcFCAmount(
                                        (decimal) cutInnertDataRow["vatAmount"],
                                        (decimal) cutInnertDataRow["invoiceRate"],
                                        (decimal) cutInnertDataRow["invoiceCurrencyUnit"]
                                    );
                                }

                                // Payment rows are added into the difference and then have their
                                // direction flipped. For example, a discount debit of 30 plus a
                                // payment credit of 1000 gives -970.
                                if (TzPostingType.PaymentInVat == (TzPostingType) cutInnertDataRow["postingTypeFID"] ||
                                    TzPostingType.Payment == (TzPostingType) cutInnertDataRow["postingTypeFID"] ||
                                    TzPostingType.PaymentInIncVat == (TzPostingType) cutInnertDataRow["postingTypeFID"])
                                {
                                    dDiffAmount += (bool) cutInnertDataRow["isDebit"] ?
                                        (decimal) cutInnertDataRow["amount"] :
                                        -(decimal) cutInnertDataRow["amount"];
                                    dDiffFcAmount += (bool) cutInnertDataRow["isDebit"] ?
                                        (decimal) cutInnertDataRow["fcAmount"] :
                                        -(decimal) cutInnertDataRow["fcAmount"];
                                    dDiffVatAmount += (bool) cutInnertDataRow["isDebit"] ?
                                        (decimal) cutInnertDataRow["vatAmount"] :
                                        -(decimal) cutInnertDataRow["vatAmount"];
                                    dDiffVatFcAmount += (bool) cutInnertDataRow["isDebit"] ?
                                        (decimal) cutInnertDataRow["vatFcAmount"] :
                                        -(decimal) cutInnertDataRow["vatFcAmount"];
                                    // display normal posting for diff due date
                                    cutInnertDataRow["isDebit"] = !(bool) cutInnertDataRow["isDebit"];
                                }

                                // invert valus that display the correct direction
                                var sCntrAccCode = (string) cutInnertDataRow["accountCode"];
                                // Every look-ahead row, payment or not, has accountCode and
                                // contraAccount swapped before the outer loop reaches it.
                                cutInnertDataRow["accountCode"] = cutInnertDataRow["contraAccount"];
                                cutInnertDataRow["contraAccount"] = sCntrAccCode;
                            }

                            // Net difference including VAT, in home and foreign currency.
                            dBalance = dDiffAmount + dDiffVatAmount;
                            dBalanceFC = dDiffFcAmount + dDiffVatFcAmount;

                            // The foreign balance is recomputed from the home difference,
                            // including the VAT part, when the discount row was not converted.
                            if ((decimal) currentPosting["exchangeRate"] == decimal.One
                                && (decimal) currentPosting["invoiceRate"] != decimal.One)
                            {
                                // When the discount row itself was not converted, the foreign
                                // total is recomputed from the home total including VAT, instead
                                // of being summed.
                                dBalanceFC = TzFormat.CalcFCAmount(dBalance,
                                    (decimal) currentPosting["invoiceRate"],
                                    (decimal) currentPosting["invoiceCurrencyUnit"]);
                            }

                            // The discount row now carries the net difference. Its sign sets the
                            // direction: a total of 0 becomes credit. Amounts become absolute
                            // values, and VAT is zeroed because it is already in the total.
                            // Example: -970 becomes a credit of 970.
                            currentPosting["isDebit"] = dBalance > 0;
                            currentPosting["amount"] = Math.Abs(dBalance);
                            currentPosting["fcAmount"] = Math.Abs(dBalanceFC);
                            currentPosting["vatAmount"] = 0;
                            currentPosting["vatFcAmount"] = 0;
                        }


                        // Debit and credit columns show gross amounts, amount plus VAT, with the
                        // other side zero.
                        if ((bool) currentPosting["isDebit"])
                        {
                            currentPosting["debitAmount"] = (decimal) currentPosting["amount"] + (decimal) currentPosting["vatAmount"];
                            currentPosting["creditAmount"] = 0;
                            currentPosting["debitAmountFC"] = (decimal) currentPosting["fcAmount"] +
                                                              (decimal) currentPosting["vatFcAmount"];
                            currentPosting["creditAmountFC"] = 0;
                        }
                        else
                        {
                            currentPosting["creditAmount"] = (decimal) currentPosting["amount"] + (decimal) currentPosting["vatAmount"];
                            currentPosting["debitAmount"] = 0;
                            currentPosting["creditAmountFC"] = (decimal) currentPosting["fcAmount"] +
                                                               (decimal) currentPosting["vatFcAmount"];
                            currentPosting["debitAmountFC"] = 0;
                        }

                        // adding / subtracting inner, due to the credit / debit
                        if (((bool) currentPosting["isDebit"] && PersonRole == TzPersonRole.Debitor)
                            ||
                            (!(bool) currentPosting["isDebit"] && PersonRole == TzPersonRole.Creditor))
                        {
                            // Debits raise a debitor's balance and credits raise a creditor's; the
                            // opposite side lowers it. Example: debitor opening 100, debit 50 plus
                            // 9.50 VAT gives 159.50, then a credit of 59.50 brings it back to 100.
                            dAmount += (decimal) currentPosting["amount"] + (decimal) currentPosting["vatAmount"];
                            dFcAmount += (decimal) currentPosting["fcAmount"] + (decimal) currentPosting["vatFcAmount"];
                        }
                        else
                        {
                            dAmount -= (decimal) currentPosting["amount"] + (decimal) currentPosting["vatAmount"];
                            dFcAmount -= (decimal) currentPosting["fcAmount"] + (decimal) currentPosting["vatFcAmount"];
                        }

                        // Balance after this posting, so each output row shows the running total
                        // at that point.
                        currentPosting["balance"] = dAmount;
                        currentPosting["balanceFC"] = dFcAmount;
                        currentPosting["isCFPosting"] = false;
                        // Copied into the output after its opening row, keeping the sorted order
                        // within the currency block.
                        postingDt.ImportRow(currentPosting);
                    }
                }
            }
        }

        // Both key columns get the same name so AddRelation can link each party row to its opening
        // and posting rows.
        m_dataMember.Columns["partyID"]!.ColumnName = "partyRel";
        postingDt.Columns["partyFID"]!.ColumnName = "partyRel";
        AddRelation(m_dataMember.Columns["partyRel"], postingDt.Columns["partyRel"]);
        AddOutReportTable(TZ_CI, postingDt);

        return TzCommandError.NoError;
    }

    /// <summary>
    /// Calls the base filter setup, then works out default dates. It adds the filter columns that
    /// GetDataMember reads and loads the role's parties for selection. Finally it writes default
    /// values into the single filter row.
    /// </summary>
    internal override TzCommandError CreateFilter(TzNetClient TZ_CI)
    {
        var iErr = base.CreateFilter(TZ_CI);

        if (iErr != TzCommandError.NoError)
            return iErr;

        // calculate dates
        var dateFrom = DateTime.Now;
        var dateUntil = DateTime.Now;
        iErr = SQLTransaction.GetDates(TZ_CI, ref dateFrom, ref dateUntil);
        if (iErr != TzCommandError.NoError)
            return iErr;

        // These names must match the casts in GetDataMember, or reading the filter row fails.
        m_reportFilter.Columns.Add("dateFrom", typeof(DateTime));
        m_reportFilter.Columns.Add("dateUntil", typeof(DateTime));
        m_reportFilter.Columns.Add("newPagePerParty", typeof(bool));
        m_reportFilter.Columns.Add("includeInactive", typeof(bool));
        m_reportFilter.Columns.Add("includeEmpty", typeof(bool));
        m_reportFilter.Columns.Add("inclNotAuthorized", typeof(bool));
        m_reportFilter.Columns.Add("partyNumbers", typeof(int[]));
        m_reportFilter.Columns.Add("allParties", typeof(bool));

        var dbm = new TzDBManager(TZ_CI, false);
        dbm.Table = TzTable.vwMFCI138;
        dbm.SelFlt = TzFilter.EmptyFilter |
                     TzIsDefaultFilter.HidePostingsFromCFStatement |
                     TzIsDefaultFilter.HidePostingsFromDKStatement;
        dbm.Criteria.Add(TzIsDefaultFilter.Client, TzSQLOperator.Equal, TZ_CI.ClientID, true);
        iErr = dbm.dbSelect(out TzDataTable dtAccounting);
        if (iErr != TzCommandError.NoError)
            return iErr;
        // The client's default row; its hide flags affect only the sort order of the party list
        // below.
        var drAccounting = dtAccounting.Rows[0];
        // use hide posting setting, if CF or DK statement
        var hidePostingsFromStatement = ((PersonRole == TzPersonRole.Debitor) && drAccounting[TzIsDefaultFilter.HidePostingsFromDKStatement].BooleanValue) ||
                                        ((PersonRole == TzPersonRole.Creditor) && drAccounting[TzIsDefaultFilter.HidePostingsFromCFStatement].BooleanValue);

        dbm.Table = TzTable.vwMFCI003;
        dbm.SelFlt = dbm.SelFlt.Empty |
                     TzPartyFilter.FID |
                     TzPartyFilter.PrintAccount |
                     TzPartyFilter.IsInactive |
                     TzPartyFilter.IsInactivDK |
                     TzPartyFilter.Code |
                     TzPartyFilter.Name |
                     TzPartyFilter.MatchCode |
                     TzPartyFilter.AddressFID;
        dbm.FrnFlt = dbm.FrnFlt.Empty;
        dbm.Criteria.Add(TzPartyFilter.Client, TzSQLOperator.Equal, TZ_CI.ClientID, true);
        // Role restriction without an inactive criterion, so inactive parties also appear for
        // selection.
        if (PersonRole == TzPersonRole.Creditor)
            dbm.Criteria.Add(TzPartyFrnFilter.IsKreditor, TzSQLOperator.Equal, true);
        if (PersonRole == TzPersonRole.Debitor)
            dbm.Criteria.Add(TzPartyFrnFilter.IsDebitor, TzSQLOperator.Equal, true);
        // With the role's hide flag set, parties are listed by PrintAccount; otherwise they are
        // listed by Code.
        if (hidePostingsFromStatement)
            dbm.Order.Add(TzPartyFilter.PrintAccount);
        else
            dbm.Order.Add(TzPartyFilter.Code);

        iErr = dbm.dbSelect(out DataTable dtParty);
        if (iErr != TzCommandError.NoError)
            return iErr;

        AddOutReportFilterTable(TZ_CI, dtParty);

        // Defaults: new page per party and inactive parties left out. Not-authorized postings are
        // included, so onlyAuthorized starts false. allParties is false with no codes, so until
        // parties are chosen GetDataMember limits its query to Code = -1.
        var drFilter = m_reportFilter.Rows[0];
        drFilter["dateFrom"] = dateFrom;
        drFilter["dateUntil"] = dateUntil;
        drFilter["newPagePerParty"] = true;
        drFilter["includeEmpty"] = false;
        drFilter["includeInactive"] = false;
        drFilter["inclNotAuthorized"] = true;
        drFilter["allParties"] = false;
        drFilter["partyNumbers"] = Array.Empty<int>();

        return TzCommandError.NoError;
    }

    /// <summary>
    /// After the base call loads a stored filter, adds allParties and partyNumbers when absent,
    /// with CreateFilter's defaults. This lets older filter rows still pass GetDataMember's casts.
    /// </summary>
    internal override TzCommandError GetFilter(TzNetClient TZ_CI, DataTable dtFilter)
    {
        var tzError = base.GetFilter(TZ_CI, dtFilter);
        if (tzError != TzCommandError.NoError)
            return tzError;

        if (!m_reportFilter.Columns.Contains("allParties"))
        {
            m_reportFilter.Columns.Add("allParties", typeof(bool));
            FilterRow["allParties"] = false;
        }

        if (!m_reportFilter.Columns.Contains("partyNumbers"))
        {
            m_reportFilter.Columns.Add("partyNumbers", typeof(int[]));
            FilterRow["partyNumbers"] = Array.Empty<int>();
        }

        return TzCommandError.NoError;
    }

    /// <summary>
    /// Used only by GetDataMember's second data-view attempt when the current view is not an
    /// accounting view.
    /// </summary>
    protected virtual TzDataViewEnum DataViewType => TzDataViewEnum.SalesAccounting;
    /// <summary>
    /// Overridden to true by reports that honour the inclNotAuthorized setting; the default false
    /// ignores it.
    /// </summary>
    protected virtual bool UseAuthorizedFilter => false;
}
