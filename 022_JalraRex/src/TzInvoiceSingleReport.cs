/*
 * Builds the data set for printing one invoice, found either by the ID in the report filter or,
 * when that ID is empty, as the newest entry for the subclass's person role and client. It then
 * reads the client's VAT setting, the invoice's postings, its bank account, and the party with its
 * debtor or creditor record, all through one reused TzDBManager whose table and filters are
 * changed before each select. Tables are linked through a shared invoiceRel column, and VAT totals
 * are summed per rate into an extra table. The party table becomes m_dataMember while the others
 * are queued with AddOutReportTable.
 */
using System;
using System.Collections.Generic;
using System.Data;
using IxtaVik;

namespace JalraRex;

/// <summary>
/// Subclasses choose only PersonRole; the filter setup and the whole data load are shared here.
/// </summary>
internal abstract class TzInvoiceSingleReport : TzReportBase
{
    /// <summary>
    /// Used to select the newest invoice when no ID is given and to decide whether the debtor or
    /// the creditor table is related and sent out.
    /// </summary>
    protected abstract TzPersonRole PersonRole { get; }

    /// <summary>
    /// Calls the base first and stops on its error, because the code below relies on m_reportFilter
    /// existing with at least one row; invoiceID is then seeded with Guid.Empty so the Guid cast in
    /// GetDataMember finds a value and falls back to the newest-invoice search.
    /// </summary>
    internal override TzCommandError CreateFilter(TzNetClient TZ_CI)
    {
        var tzCmdError = base.CreateFilter(TZ_CI);
        if (tzCmdError != TzCommandError.OK)
        {
            return tzCmdError;
        }

        // Add fields for ReportFilter
        m_reportFilter.Columns.Add("invoiceID", typeof(Guid));
        m_reportFilter.Columns.Add("invoiceTitle", typeof(string));
        m_reportFilter.Columns.Add("creditNoteTitle", typeof(string));
        m_reportFilter.Columns.Add("body", typeof(string));
        m_reportFilter.Columns.Add("creditNoteBody", typeof(string));
        m_reportFilter.Columns.Add("salutation", typeof(string));
        m_reportFilter.Columns.Add("remarks", typeof(string));
        m_reportFilter.Columns.Add("isAddressPositionLeft", typeof(bool));

        // Insert element
        m_reportFilter.Rows[0]["invoiceID"] = Guid.Empty;

        return TzCommandError.OK;
    }

    internal override TzCommandError GetDataMember(TzNetClient TZ_CI)
    {
        TzCommandError tzCmdError = TzCommandError.GeneralError;

        TzDBManager dbManager = new TzDBManager(TZ_CI, TzTable.tblInvoice);
        dbManager.Table = TzTable.tblInvoice;
        // Selects every invoice field and joins the listed foreign fields; the invoice row's
        // bankAccountFID and partyFID are read later to load the related tables.
        dbManager.SelFlt = new TzFilter(typeof(TzInvoiceFilter)).All;
        dbManager.FrnFlt =
            TzFilter.EmptyFilter | TzInvoiceFrnFilter.ModifyUserID | TzInvoiceFrnFilter.FY_ |
            TzInvoiceFrnFilter.PartyFID | TzInvoiceFrnFilter.DebtorFID | TzInvoiceFrnFilter.CreditorFID |
            TzInvoiceFrnFilter.DebtDunningFID | TzInvoiceFrnFilter.PayTermFID | TzInvoiceFrnFilter.payDocumentFID |
            TzInvoiceFrnFilter.DepartmentFID | TzInvoiceFrnFilter.CostCentreFID | TzInvoiceFrnFilter.ProjectFID |
            TzInvoiceFrnFilter.RepresentativeFID | TzInvoiceFrnFilter.RepresentativeFID2 | TzInvoiceFrnFilter.SalutationFID | TzInvoiceFrnFilter.SalutationFID2 |
            TzInvoiceFrnFilter.TitleFID | TzInvoiceFrnFilter.TitleFID2 |
            TzInvoiceFrnFilter.InvoiceTitleFID | TzInvoiceFrnFilter.AddressFID | TzInvoiceFrnFilter.DebAddressFID | TzInvoiceFrnFilter.CreditOffsetFID |
            TzInvoiceFrnFilter.PARTY_ | TzInvoiceFrnFilter.DELIVERYCOUNTRYID |
            TzInvoiceFrnFilter.DEBCOUNTRYID |
            TzInvoiceFrnFilter.ASSIGNID | TzInvoiceFrnFilter.FAX | TzInvoiceFrnFilter.EMAIL |
            TzInvoiceFrnFilter.STREET | TzInvoiceFrnFilter.POSTOFFICEBOX | TzInvoiceFrnFilter.LOCALITY |
            TzInvoiceFrnFilter.CasherID;

        // A non-empty ID selects exactly that invoice; Guid.Empty instead picks the latest entry
        // by EntryDate for this person role and client, cut to one row by TopValue.
        if ((Guid)FilterRow["invoiceID"] != Guid.Empty)
        {
            dbManager.Criteria.Add(TzInvoiceFilter.InvoiceID, TzSQLOperator.Equal, (Guid)FilterRow["invoiceID"]);
        }
        else
        {
            // Add criterions
            dbManager.Criteria.Add(TzInvoiceFilter.PersonRole, TzSQLOperator.Equal, (int)PersonRole);
            dbManager.Criteria.Add(TzInvoiceFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID);

            dbManager.Order.Add(TzInvoiceFilter.EntryDate, SortOrder.Descending);
            dbManager.TopValue = 1;
        }
        dbManager.SetParam(TzFieldParam.FiscalYear, TZ_CI.FiscalYearID);
        tzCmdError = dbManager.dbSelect(out DataTable dataMember);
        if (tzCmdError != TzCommandError.OK)
        {
            return tzCmdError;
        }
        // If no invoice row came back, invID falls back to the filter value, which may be
        // Guid.Empty, and the later queries run with it.
        Guid invID = dataMember.Rows.Count > 0 ? (Guid)dataMember.Rows[0]["invoiceID"] : (Guid)FilterRow["invoiceID"];

        // Sender client data
        dbManager.Table = TzTable.tblClient;
        dbManager.SelFlt = TzFilter.EmptyFilter | TzClientFilter.VatSimplefied;
        dbManager.FrnFlt = TzFilter.EmptyFilter | TzClientFrnFilter.CountryID;
        dbManager.Criteria.Add(TzClientFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID);
        // Only vatSimplefied is read from this result, and Rows[0] is indexed without a count
        // check, so the client's row must exist.
        tzCmdError = dbManager.dbSelect(out DataTable clientDataMember);
        if (tzCmdError != TzCommandError.OK)
        {
            return tzCmdError;
        }

        // Postings
        dbManager.Table = TzTable.tblPosting;
        dbManager.SelFlt = new TzFilter(typeof(TzPostingFilter)).All;
        dbManager.FrnFlt =
            TzFilter.EmptyFilter | TzPostingFrnFilter.FiscalYearFID | TzPostingFrnFilter.AccountingYearFID |
            TzPostingFrnFilter.CostCentreFID | TzPostingFrnFilter.ProjectFID | TzPostingFrnFilter.PartyFID |
            TzPostingFrnFilter.TransactionFID | TzPostingFrnFilter.InvoiceFID | TzPostingFrnFilter.AssetAccount;
        // Postings are matched to the invoice by their transactionFID; the VAT check and the VAT
        // totals below run over these rows.
        dbManager.Criteria.Add(TzPostingFilter.TransactionFID, TzSQLOperator.Equal, invID);

        tzCmdError = dbManager.dbSelect(out DataTable postingsDataMember);
        if (tzCmdError != TzCommandError.OK)
        {
            return tzCmdError;
        }

        // Load the Bank Account Table
        int bankAccountID = -1;
        // Without an invoice row, bankAccountID and partyID stay -1 and their queries are still
        // issued with that value.
        if (dataMember.Rows.Count > 0)
        {
            bankAccountID = (int)dataMember.Rows[0]["bankAccountFID"];
        }

        dbManager.Table = TzTable.tblBankAccount;
        // XOR clears the BankAccountID bit from the full field set, since All contains it; the ID
        // is listed among the foreign fields instead.
        dbManager.SelFlt = new TzFilter(typeof(TzBankAccountFilter)).All ^ TzBankAccountFilter.BankAccountID;
        dbManager.FrnFlt = TzFilter.EmptyFilter | TzBankAccountFrnFilter.BankAccountTypeFID | TzBankAccountFrnFilter.Country |
            TzBankAccountFrnFilter.CurrencyFID | TzBankAccountFrnFilter.BankFID | TzBankAccountFrnFilter.BankAccountLanguageFID |
            TzBankAccountFrnFilter.BankAccountID | TzBankAccountFrnFilter.EntryDate | TzBankAccountFrnFilter.ModifyDate |
            TzBankAccountFrnFilter.EntryUserID | TzBankAccountFrnFilter.ModifyUserID;

        dbManager.Criteria.Add(TzBankAccountFilter.BankAccountID, TzSQLOperator.Equal, bankAccountID);

        tzCmdError = dbManager.dbSelect(out DataTable debankaccountData);
        if (tzCmdError != TzCommandError.OK)
        {
            return tzCmdError;
        }


        if ((bool)clientDataMember.Rows[0]["vatSimplefied"])
        {
            // Security check: for simplefied VAT mode all VAT IDs must be the same
            int VatID = -1;
            // Only postings whose transactionFID equals invoiceFID take part; the first vatFID
            // other than -1 is kept and -1 never conflicts. Example: vatFIDs 3, -1, 3 pass, while
            // 3 then 5 returns TZ_RPT_SIMPLIFIED_VAT_PROBLEM.
            foreach (DataRow dr in postingsDataMember.Rows)
            {
                if ((Guid)dr["transactionFID"] == (Guid)dr["invoiceFID"])
                {
                    if (VatID != -1 &&  (int)dr["vatFID"] != -1 && VatID != (int)dr["vatFID"])
                    {
                        return TzCommandError.TZ_RPT_SIMPLIFIED_VAT_PROBLEM;
                    }
                    if (VatID == -1)
                    {
                        VatID = (int)dr["vatFID"];
                    }
                }
            }
        }

        // Debtor / Creditor
        int partyID = -1;
        if (dataMember.Rows.Count > 0)
        {
            partyID = (int)dataMember.Rows[0]["partyFID"];
        }

        dbManager.Table = TzTable.tblParty;
        dbManager.SelFlt = new TzFilter(typeof(TzPartyFilter)).All;
        dbManager.FrnFlt = TzFilter.EmptyFilter | TzPartyFrnFilter.TitleFID | TzPartyFrnFilter.ResponsiblePerson |
            TzPartyFrnFilter.LagesradiantenFID | TzPartyFrnFilter.RiskCountryID | TzPartyFrnFilter.PartyBankFID;
        dbManager.Criteria.Add(TzPartyFilter.PartyID, TzSQLOperator.Equal, partyID);

        tzCmdError = dbManager.dbSelect(out DataTable partyDataMember);
        if (tzCmdError != TzCommandError.OK)
        {
            return tzCmdError;
        }
        // Both the debtor and the creditor rows for the party are loaded, but only the one
        // matching PersonRole is related and sent out.
        dbManager.Table = TzTable.tblDebtor;
        dbManager.SelFlt = new TzFilter(typeof(TzDebtorFilter)).All;
        dbManager.Criteria.Add(TzDebtorFilter.PartyFID, TzSQLOperator.Equal, partyID);

        tzCmdError = dbManager.dbSelect(out DataTable deptorDataMember);
        if (tzCmdError != TzCommandError.OK)
        {
            return tzCmdError;
        }
        dbManager.Table = TzTable.tblCreditor;
        dbManager.SelFlt = new TzFilter(typeof(TzCreditorFilter)).All;
        dbManager.Criteria.Add(TzCreditorFilter.PartyFID, TzSQLOperator.Equal, partyID);

        tzCmdError = dbManager.dbSelect(out DataTable creditorDataMember);
        if (tzCmdError != TzCommandError.OK)
        {
            return tzCmdError;
        }

        // Create the relations
        postingsDataMember.Columns["transactionFID"].ColumnName = "invoiceRel";
        // Together with the posting column renamed just above, the invoice ID becomes invoiceRel,
        // giving AddRelation a shared key name.
        dataMember.Columns["invoiceID"].ColumnName = "invoiceRel";

        // These tables have no invoice column, so invoiceRel is added and filled with invID on
        // their first row only, when one exists.
        partyDataMember.Columns.Add("invoiceRel", typeof(Guid));
        deptorDataMember.Columns.Add("invoiceRel", typeof(Guid));
        creditorDataMember.Columns.Add("invoiceRel", typeof(Guid));
        debankaccountData.Columns.Add("invoiceRel", typeof(Guid));

        if (partyDataMember.Rows.Count > 0)
        {
            partyDataMember.Rows[0]["invoiceRel"] = invID;
        }
        // The party table is the parent in this relation, matching its role as the returned
        // m_dataMember.
        AddRelation(partyDataMember.Columns["invoiceRel"], dataMember.Columns["invoiceRel"]);

        if (debankaccountData.Rows.Count > 0)
        {
            debankaccountData.Rows[0]["invoiceRel"] = invID;
        }

        // Add table one is Debitor, the other is Creditor
        if (PersonRole == TzPersonRole.Debtor)
        {
            if (deptorDataMember.Rows.Count > 0)
            {
                deptorDataMember.Rows[0]["invoiceRel"] = invID;
            }
            // The debtor row hangs under the party through the same invoiceRel value, as the
            // creditor row does in the other branch.
            AddRelation(partyDataMember.Columns["invoiceRel"], deptorDataMember.Columns["invoiceRel"]);

            // Add tables for network
            AddOutReportTable(TZ_CI, deptorDataMember);
        }
        else
        {
            if (creditorDataMember.Rows.Count > 0)
            {
                creditorDataMember.Rows[0]["invoiceRel"] = invID;
            }
            AddRelation(partyDataMember.Columns["invoiceRel"], creditorDataMember.Columns["invoiceRel"]);

            // Add tables for network
            AddOutReportTable(TZ_CI, creditorDataMember);
        }

        // ### Add Sum Postings for Hide Amounts
        Dictionary<decimal, decimal[]> netVatDict = new Dictionary<decimal, decimal[]>();
        // Both dictionaries are keyed by VAT percent and hold {net, VAT}; netVatDict uses amount
        // and vatAmount, netVatDictFC uses fcAmount and vatFcAmount, and both gain keys together.
        Dictionary<decimal, decimal[]> netVatDictFC = new Dictionary<decimal, decimal[]>();
        // isCCPosting is true for rows whose postingTypeFID is ClearingCycleAdjustment; it is set
        // on every posting, including those left out of the totals.
        postingsDataMember.Columns.Add("isCCPosting", typeof(bool));
        foreach (DataRow dr in postingsDataMember.Rows)
        {
            dr["isCCPosting"] = (TzPostingType)dr["postingTypeFID"] == TzPostingType.ClearingCycleAdjustment;
            
            // Exclude Cash Discounts
            if ((int)dr["vatAccountFID"] != -1)
            {

                decimal vatPercent = (decimal)dr["vatPercent"];
                // Debit postings count negative. Example at 8.1%: a credit of 100 with 8.10 VAT
                // and a debit of 20 with 1.62 VAT sum to net 80 and VAT 6.48.
                int sign = (bool)dr["isDebit"] == true ? (-1) : 1;
                decimal netAmount = (decimal)dr["amount"] * (decimal)sign;
                decimal vatAmount = (decimal)dr["vatAmount"] * (decimal)sign;
                decimal netAmountFc = (decimal)dr["fcAmount"] * (decimal)sign;
                decimal vatAmountFc = (decimal)(dr["vatFcAmount"]) * (decimal)sign;
                // either add new entry or add to existing
                if (!netVatDict.ContainsKey(vatPercent))
                {
                    netVatDict.Add(vatPercent, new decimal[] { netAmount, vatAmount });
                    netVatDictFC.Add(vatPercent, new decimal[] { netAmountFc, vatAmountFc });
                }
                else
                {
                    // Existing arrays are updated in place, so the decimal[] stored in the
                    // dictionary carries the running sums.
                    netVatDict[vatPercent][0] = netVatDict[vatPercent][0] + netAmount;
                    netVatDict[vatPercent][1] = netVatDict[vatPercent][1] + vatAmount;

                    netVatDictFC[vatPercent][0] = netVatDictFC[vatPercent][0] + netAmountFc;
                    netVatDictFC[vatPercent][1] = netVatDictFC[vatPercent][1] + vatAmountFc;
                }
            }
        }
        // One VATAmounts row per rate is built from the sums, each tagged with invID so it relates
        // to the invoice.
        DataTable dtVATAmounts = new DataTable("VATAmounts");
        dtVATAmounts.Columns.Add("vatRate", typeof(decimal));
        dtVATAmounts.Columns.Add("netAmount", typeof(decimal));
        dtVATAmounts.Columns.Add("vatAmount", typeof(decimal));
        dtVATAmounts.Columns.Add("netAmountFc", typeof(decimal));
        dtVATAmounts.Columns.Add("vatAmountFc", typeof(decimal));
        dtVATAmounts.Columns.Add("invoiceRel", typeof(Guid));
        foreach (decimal key in netVatDict.Keys)
        {
            DataRow dr = dtVATAmounts.NewRow();
            dtVATAmounts.Rows.Add(dr);
            dr["vatRate"] = key;
            dr["netAmount"] = netVatDict[key][0];
            dr["vatAmount"] = netVatDict[key][1];
            dr["netAmountFc"] = netVatDictFC[key][0];
            dr["vatAmountFc"] = netVatDictFC[key][1];
            dr["invoiceRel"] = invID;
        }

        // Add Posting table
        AddRelation(dataMember.Columns["invoiceRel"], postingsDataMember.Columns["invoiceRel"]);

        // Add VAT table vor totals
        AddRelation(dataMember.Columns["invoiceRel"], dtVATAmounts.Columns["invoiceRel"]);

        // Add Bank Account relation
        AddRelation(dataMember.Columns["invoiceRel"], debankaccountData.Columns["invoiceRel"]);

        // Add tables for network
        AddOutReportTable(TZ_CI, dataMember);
        // The invoice, postings, bank account and VAT tables are queued here; the debtor or
        // creditor table was queued above.
        AddOutReportTable(TZ_CI, postingsDataMember);
        AddOutReportTable(TZ_CI, debankaccountData);
        AddOutReportTable(TZ_CI, dtVATAmounts);

        // The party table becomes the main result, with the other tables reached through the
        // relations set up above.
        m_dataMember = partyDataMember;

        return TzCommandError.OK;
    }
}
