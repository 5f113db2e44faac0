/*
 * Holds the invoice command handlers of the partial OnInvoice class and the TzInvoiceCalculator
 * that rebuilds stored invoice balances. CreateFromQrBill parses a QR-bill payload and finds the
 * pay method for the bill's account and currency. It builds an invoice row, a posting template and
 * generated postings, imports them as one invoice and returns the stored invoice. The
 * recalculation handlers pass the client's request to TzInvoiceCalculator. Its Load reads
 * invoices, their InvoiceBalance rows, postings and transactions, Settle sums them per invoice and
 * fiscal year, and the Select methods compare the sums while the Update methods rewrite them
 * through Store. Every handler stops at the first result other than NoError and returns it, and
 * output goes to the client only through AddOutTable.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Obbenix.Scan.Parsers;
using Obbenix.Scan.Parsers.QrBillData;
using IxtaVik;

namespace JalraRex;

internal partial class OnInvoice : SQLTransaction
{
    /// <summary>
    /// Related (foreign) invoice columns, built by OR-ing flags onto the empty filter; adding or
    /// removing a flag changes which related fields a query given this filter can bring back.
    /// </summary>
    private static readonly TzFilter invoiceFrnFilter = TzFilter.EmptyFilter
                                                        | TzInvoiceFrnFilter.CompanyFID
                                                        | TzInvoiceFrnFilter.PersonFID
                                                        | TzInvoiceFrnFilter.RelatedTimeRecordFID
                                                        | TzInvoiceFrnFilter.CashMovementFID
                                                        | TzInvoiceFrnFilter.CashMovementPayMethod
                                                        | TzInvoiceFrnFilter.CompanyName
                                                        | TzInvoiceFrnFilter.PayTermFID
                                                        | TzInvoiceFrnFilter.MainPersonFID
                                                        | TzInvoiceFrnFilter.SmCompanyFID
                                                        | TzInvoiceFrnFilter.CompanyAddress
                                                        | TzInvoiceFrnFilter.CompanyZIP
                                                        | TzInvoiceFrnFilter.CompanyCity
                                                        | TzInvoiceFrnFilter.CompanyCondoName
                                                        | TzInvoiceFrnFilter.CompanyCondoStreet
                                                        | TzInvoiceFrnFilter.CompanyCondoZIP
                                                        | TzInvoiceFrnFilter.CompanyCondoCity
                                                        | TzInvoiceFrnFilter.CompanyContactPersonDept
                                                        | TzInvoiceFrnFilter.CompanyPayAddress
                                                        | TzInvoiceFrnFilter.CompanyPayZIP
                                                        | TzInvoiceFrnFilter.CompanyPayCity
                                                        | TzInvoiceFrnFilter.SmCompanyName
                                                        | TzInvoiceFrnFilter.SmCompanyAddress
                                                        | TzInvoiceFrnFilter.SmCompanyZIP
                                                        | TzInvoiceFrnFilter.SmCompanyCity
                                                        | TzInvoiceFrnFilter.SmCompanyPayAddress
                                                        | TzInvoiceFrnFilter.SmCompanyPayZIP
                                                        | TzInvoiceFrnFilter.SmCompanyPayCity
                                                        | TzInvoiceFrnFilter.SmCompanyTaxNumber
                                                        | TzInvoiceFrnFilter.SmCompanyContactPersonDept
                                                        | TzInvoiceFrnFilter.SmCompanyCondoName
                                                        | TzInvoiceFrnFilter.SmCompanyCondoStreet
                                                        | TzInvoiceFrnFilter.SmCompanyCondoZIP
                                                        | TzInvoiceFrnFilter.SmCompanyCondoCity
                                                        | TzInvoiceFrnFilter.SmPersonRoleName
                                                        | TzInvoiceFrnFilter.CompCurrencyFID
                                                        | TzInvoiceFrnFilter.InvCurrencyFID
                                                        | TzInvoiceFrnFilter.CompCurrencyName
                                                        | TzInvoiceFrnFilter.CompCurrencyISO
                                                        | TzInvoiceFrnFilter.InvCurrencyName
                                                        | TzInvoiceFrnFilter.InvCurrencyISO
                                                        | TzInvoiceFrnFilter.InvCurrencyExchangeRateFactor
                                                        | TzInvoiceFrnFilter.InvCurrencyDecimalLen
                                                        | TzInvoiceFrnFilter.CompSmCompanyContactCPFID
                                                        | TzInvoiceFrnFilter.PayMethodName
                                                        | TzInvoiceFrnFilter.CompIDBankCategoryFID
                                                        | TzInvoiceFrnFilter.CheckBookName
                                                        | TzInvoiceFrnFilter.CheckBookIsSecured
                                                        | TzInvoiceFrnFilter.CheckBookExpenseGLFID
                                                        | TzInvoiceFrnFilter.ReceiveVatEstimated
                                                        | TzInvoiceFrnFilter.ReceiveVatEstimatedMethodFID
                                                        | TzInvoiceFrnFilter.SendVatEstimated
                                                        | TzInvoiceFrnFilter.SendVatEstimatedMethodFID
                                                        | TzInvoiceFrnFilter.AliasAutoFID
                                                        | TzInvoiceFrnFilter.AliasManualFID
                                                        | TzInvoiceFrnFilter.CompPictureParty
                                                        | TzInvoiceFrnFilter.PLAutogroupFID
                                                        | TzInvoiceFrnFilter.InvoiceAmount
                                                        | TzInvoiceFrnFilter.InvoiceBalance
                                                        | TzInvoiceFrnFilter.HasAttachment
                                                        | TzInvoiceFrnFilter.TotalTimeTracked
                                                        | TzInvoiceFrnFilter.IDTimeTrackingStatus
                                                        | TzInvoiceFrnFilter.IsSelfScanner
                                                        | TzInvoiceFrnFilter.IsExportedToHolding
                                                        | TzInvoiceFrnFilter.IsExportedToHoldingDefLng
                                                        | TzInvoiceFrnFilter.IsExportedToMandator
                                                        | TzInvoiceFrnFilter.IsExportedToAbacus
                                                        | TzInvoiceFrnFilter.ImageSource
                                                        | TzInvoiceFrnFilter.PaymentStatus;

    /// <summary>
    /// Erstellt eine neue Rechnung auf Basis eines QR-Bill QR-Codes
    /// </summary>
    /// <param name="TZ_CI"></param>
    /// <returns></returns>
    internal static TzCommandError CreateFromQrBill(TzNetClient TZ_CI)
    {
        // The QrBill input table must pass validation, with a string column content and the row
        // count 1, before Rows[0] is read below.
        TzCommandError cmdErr;
        if ((cmdErr = CheckInputValues(TZ_CI.ds_in, "QrBill", 1, new[] {
                new TzParameter("content", typeof(String))
            })) != TzCommandError.NoError)
            return cmdErr;

        // The role is fixed to FrontOffice, so the ternary below resolves to MODFRONT_INVOICE_OUT
        // and the new invoice is stored with PersonRoleFID FrontOffice.
        var userRole = TzPersonRole.FrontOffice;

        var accessArea = (TzAccessArea)(userRole == TzPersonRole.BackOffice ? (int)TzModulesBackOffice.MODBACK_INVOICE : (int)TzModulesFrontOffice.MODFRONT_INVOICE_OUT);
        // Either the insert or the modify right is enough to create an invoice here, as for saving one.
        if (!TZ_CI.Access(accessArea, TzAccessMethod.Insert) && !TZ_CI.Access(accessArea, TzAccessMethod.Modify))
            return TzCommandError.OperationDenied;

        // Get Parameters
        var content = (String)TZ_CI.ds_in.Tables["QrBill"].Rows[0]["content"]!;

        // Parse QR-Bill
        QrBill qrBill = null;
        // A parse failure does not escape as an exception: its message is added to the client's
        // errors and the result of AddErrorMessage becomes the command's result.
        var parser = new QrBillParser(null);
        try
        {
            qrBill = parser.Parse(content);
        }
        catch (Exception ex)
        {
            return TZ_CI.AddErrorMessage(ex.Message);
        }

        // One manager serves the cash movement, defaults and pay term reads below; each read sets
        // its own table and column filter before selecting.
        var dbManager = new TzDBManager(TZ_CI);

        // Get CashMovement
        if ((cmdErr = GetQrCodePaymethods(TZ_CI, qrBill.Account, qrBill.Currency, -1, out var dt)) != TzCommandError.NoError)
            return cmdErr;

        // No pay method matches the bill's account and currency, so the bill cannot be booked;
        // when several match, only the first row is used from here on.
        if (dt.Rows.Count == 0)
            return TzCommandError.QrIbanNotApplicable;

        // From the first matching row the code takes the ID as the invoice's CashMovementFID, the
        // PayMethodFID and the AccountFID used for the postings.
        var dtQrCodePaymethods = new TzDataTable(dt);
        dbManager.Table = TzTable.tabCashMovement;
        dbManager.SelFlt = dbManager.SelFlt.All;
        dbManager.FrnFlt = dbManager.FrnFlt.Empty
                           | TzPartyFrnFilter.PayTermFID
                           | TzPartyFrnFilter.AccountFID;
        // The selected row supplies the pay term, account, main person, company and company name
        // below; the code reads Rows[0] of the result without a count check.
        dbManager.Criteria.Add(TzPartyFilter.ID, TzSQLOperator.Equal, dtQrCodePaymethods.Rows[0][TzPayMethodFilter.PayMethodFID].IntValue);
        if ((cmdErr = dbManager.dbSelect(out TzDataTable dtPartyView)) != TzCommandError.NoError)
            return cmdErr;

        // Stays null when the bill carries no currency, which skips the currency conversion
        // further down.
        TzDataTable dtCurrencyRates = null;
        if (!String.IsNullOrEmpty(qrBill.Currency))
            // Wechselkurs laden 
            if ((cmdErr = OnAT.GetCurrencyRate(TZ_CI, out dtCurrencyRates, false, qrBill.Currency)) != TzCommandError.NoError)
                return cmdErr;

        // Create Invoice
        var dtInvoiceView = new TzDataTable(TzTable.tabInvoiceView);
        // The bill amount goes into both TotalAmount and Balance, since nothing has been paid yet;
        // ExtReference and ExtDate stay null when the bill has no billing information.
        var drInvoice = dtInvoiceView.AddNewRow();
        int intPayMethodFID = dtQrCodePaymethods.Rows[0][TzPayMethodFilter.PayMethodFID].IntValue;
        drInvoice[TzInvoiceFilter.PersonRoleFID].Value = userRole;
        // The unstructured message is only a first description; it is replaced by the first
        // generated posting's text when postings exist.
        drInvoice[TzInvoiceFilter.Description].Value = qrBill.UnstructuredMessage;
        drInvoice[TzInvoiceFilter.ExtReference].Value = qrBill.BillingInformation?.BillNumber;
        drInvoice[TzInvoiceFilter.ExtDate].Value = qrBill.BillingInformation?.VaucherDate;
        drInvoice[TzInvoiceFilter.TotalAmount].Value = qrBill.Amount;
        drInvoice[TzInvoiceFilter.Balance].Value = qrBill.Amount;
        drInvoice[TzInvoiceFilter.Reference].Value = qrBill.Reference;
        drInvoice[TzInvoiceFilter.PayMethodFID].Value = intPayMethodFID;
        drInvoice[TzInvoiceFilter.CashMovementFID].Value = dtQrCodePaymethods.Rows[0].ID;
        // Main person, company and company name come from the party row read above, not from the
        // bill.
        drInvoice[TzInvoiceFrnFilter.MainPersonFID].Value = dtPartyView.Rows[0][TzPartyFilter.MainPersonFID].Value;
        drInvoice[TzInvoiceFrnFilter.SmCompanyFID].Value = dtPartyView.Rows[0][TzPartyFilter.CompanyFID].Value;
        drInvoice[TzInvoiceFrnFilter.CompanyName].Value = dtPartyView.Rows[0][TzPartyFilter.CompanyName].Value;

        // Reads the client's defaults; the row gives the value written to invoiceNum and
        // defCurrencyFID for the currency comparison.
        dbManager.Table = TzTable.tabIsDefault;
        dbManager.SelFlt = dbManager.SelFlt.Empty
                           | TzIsDefaultFilter.CompanyClientFID
                           | TzIsDefaultFilter.DefaultHolding
                           | TzIsDefaultFilter.DefaultDebitPayTermFID;
        dbManager.Criteria.Add(TzIsDefaultFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID);
        if ((cmdErr = dbManager.dbSelect(out TzDataTable dtCompany)) != TzCommandError.NoError)
            return cmdErr;

        // With no defaults row the invoice keeps its unconverted amounts and no exchange rate.
        if (dtCompany != null && dtCompany.Rows.Count > 0)
        {
            drInvoice["invoiceNum"].Value = dtCompany.Rows[0][TzIsDefaultFilter.CompanyClientFID].IntValue;

            // Conversion runs only when rates were loaded and the rate table's first currencyFID
            // differs from the client's default currency; with the same currency the amounts stay
            // as on the bill.
            if (dtCurrencyRates != null && dtCurrencyRates.Rows.Count > 0 && dtCurrencyRates.Rows[0]["currencyFID"].IntValue != dtCompany.Rows[0]["defCurrencyFID"].IntValue)
            {
                // WK 
                var c = dtCurrencyRates.Rows
                    .AsEnumerable()
                    .Where(c => c[TzCurrencyRateFilter.Date].DateValue <= drInvoice[TzInvoiceFilter.ExtDate].DateTimeValue)
                    .FirstOrDefault();
                // The rate used is the first row, in the order GetCurrencyRate returned them,
                // whose date is not after the bill's ExtDate; it is also stored as exchangeRate.
                var currencyRate = c[TzCurrencyRateFilter.Rate].DecimalValue;

                // Umrechnung der Faktura-Beträge von Quelle in Zielwährung
                drInvoice["totalAmount"].Value = TzFormat.CalcAmount(drInvoice[TzInvoiceFilter.TotalAmount].DecimalValue, currencyRate, decimal.One, TZ_CI.isVATSwissRounded);
                // Balance is computed from its own unconverted value, which equals the original
                // total amount, so both end equal; reading the just-converted totalAmount here
                // would convert it twice.
                drInvoice["balance"].Value = TzFormat.CalcAmount(drInvoice[TzInvoiceFilter.Balance].DecimalValue, currencyRate, decimal.One, TZ_CI.isVATSwissRounded);
                // Stores the rate actually applied so the stored amounts can be traced back to the
                // bill amount.
                drInvoice["exchangeRate"].Value = currencyRate;
            }
        }

        // The bill's payment conditions, as (days, discount) pairs, are matched to a pay term;
        // without billing information or conditions the party's default pay term is used instead.
        if (qrBill.BillingInformation != null && qrBill.BillingInformation.Conditions.Length > 0)
        {
            var conditions = new List<(int, decimal)>();
            foreach (Condition pt in qrBill.BillingInformation?.Conditions)
                conditions.Add((pt.Days, pt.Discount));

            // GetPayterm returns -1 when no pay term matches, and then ExtDate and PayTermFID are
            // left as they were.
            if ((cmdErr = GetPayterm(TZ_CI, conditions.ToArray(), out var intPayTermFID, out var isCashDiscount)) != TzCommandError.NoError)
                return cmdErr;

            if (intPayTermFID != -1)
            {
                // Shifts ExtDate by the first condition's days, e.g. a voucher date of 1 March
                // with 30 days becomes 31 March; later conditions do not move the date.
                drInvoice[TzInvoiceFilter.ExtDate].Value = drInvoice[TzInvoiceFilter.ExtDate].DateTimeValue.AddDays(conditions[0].Item1);
                drInvoice[TzInvoiceFilter.PayTermFID].Value = intPayTermFID;
            }
        }
        else
        {
            // Default path: the pay term linked to the party row found for the cash movement.
            dbManager.Table = TzTable.tabPayTermView;
            dbManager.SelFlt = dbManager.SelFlt.All;
            dbManager.Criteria.Add(TzPayTermFilter.ID, TzSQLOperator.Equal, dtPartyView.Rows[0][TzPartyFrnFilter.PayTermFID].IntValue);
            if ((cmdErr = dbManager.dbSelect(out TzDataTable dtDefaultPayTerm)) != TzCommandError.NoError)
                return cmdErr;

            if (dtDefaultPayTerm.Rows.Count > 0)
            {
                // Same shift as above using the default pay term's days; with no pay term row the
                // date stays the bill's voucher date.
                drInvoice[TzInvoiceFilter.ExtDate].Value = drInvoice[TzInvoiceFilter.ExtDate].DateTimeValue.AddDays(dtDefaultPayTerm.Rows[0][TzPayTermFilter.Days].IntValue);
                drInvoice[TzInvoiceFilter.PayTermFID].Value = dtDefaultPayTerm.Rows[0].ID;
            }
        }

        // Create Posting Template
        var dtPostingTemplateView = new TzDataTable(TzTable.tabTransaction);
        // Posting template for the invoice transaction; the transaction type value is passed as it
        // stands.
        var dr = dtPostingTemplateView.AddNewRow();
        dr[TzTransactionFilter.TransactionTypeFID].Value = 3;
        // Read after the pay term shift, so the posting date is the shifted ExtDate, not the
        // bill's voucher date.
        DateTime invoiceDate = drInvoice[TzInvoiceFilter.ExtDate].DateValue;
        dr[TzTransactionFilter.PostingDate].Value = invoiceDate;

        // VAT lines as (rate, amount) from the bill; the amount may be null, and the list stays
        // empty without billing information.
        var VAT = new List<(decimal, decimal?)>();
        if (qrBill.BillingInformation != null)
            foreach (Vat o in qrBill.BillingInformation.VatDetails)
                VAT.Add((o.Rate, o.Amount));

        // Posting Text
        DataTable dtTexts = null;
        // Loads the default posting texts; a failure here aborts before any postings are
        // generated.
        if ((cmdErr = OnDefaultText.GetTextByType(TZ_CI, TzJokerType.Posting, ref dtTexts)) != TzCommandError.NoError)
            return cmdErr;

        var strText = String.Empty;
        (string, string) strNotes = (String.Empty, String.Empty);
        // textIndex 1 fills the first note and 2 the second, other indexes are ignored, and a
        // later row with the same index overwrites an earlier one.
        foreach (DataRow sr in dtTexts.Rows)
        {
            var intDefTxtIndex = Convert.ToInt32(sr["textIndex"]);
            var value = Convert.ToString(sr["text"]).Trim();
            if (intDefTxtIndex == 1)
                strNotes.Item1 = value;
            else if (intDefTxtIndex == 2)
                strNotes.Item2 = value;
        }

        // Create Invoice Postings
        if ((cmdErr = GenerateInvoicePostings(TZ_CI, invoiceDate,
                intPayMethodFID,
                VAT.ToArray(),
                dtInvoiceView.Export(),
                dtQrCodePaymethods.Rows[0][TzPayMethodFilter.AccountFID].IntValue,
                dtPartyView.Rows[0][TzPartyFrnFilter.AccountFID].IntValue,
                strText,
                strNotes,
                true,
                userRole,
                out var dtPostings)) != TzCommandError.NoError)
            return cmdErr;

        // With no postings generated the description stays the bill's unstructured message.
        if (dtPostings.Rows.Count > 0)
            drInvoice[TzInvoiceFilter.Description].Value = dtPostings.Rows[0]["text"].StringTrimValue;

        // Import Data
        var ds = new DataSet();
        // The import receives the invoice, the transaction template and the postings in that
        // order, as one invoice import.
        ds.Tables.Add(dtInvoiceView.Export());
        ds.Tables.Add(dtPostingTemplateView.Export());
        ds.Tables.Add(dtPostings.Export());

        // Only the transaction table is selected in the import filter.
        var flt = TzFilter.EmptyFilter | TzTable.tabTransaction;
        var dbMan = new TzDataManager(TZ_CI, true);
        if ((cmdErr = dbMan.Import(TzImportKind.Invoice, flt, ds, false)) != TzCommandError.NoError)
            return cmdErr;

        // Select Invoice for Response
        var transactionManager = dbMan.GetManager(TzTable.tabTransaction) as TzTransactionManager;
        // The import assigns the invoice's key; copying lastInvoiceID into the row lets GetInvoice
        // load and return the stored invoice.
        drInvoice.Guid = transactionManager.lastInvoiceID;
        // The response is the invoice read back from the database, so it carries the stored values
        // rather than the row built here.
        return GetInvoice(TZ_CI, drInvoice, false, false, false);
    }

    /// <summary>
    /// Admin applies no debtor or creditor filter, so every invoice of the client whose stored
    /// balance differs from the rebuilt one is returned.
    /// </summary>
    internal static TzCommandError SelectRecalculationInvoices(TzNetClient ci)
    {
        DataTable dt = null;
        // dt is only assigned on success; on an error nothing is added to the output.
        TzCommandError err = TzInvoiceCalculator.SelectRecalculatedAmounts(ci, TzPersonRole.Admin, ref dt);
        if (err != TzCommandError.NoError)
            return err;
        ci.AddOutTable(dt);
        return TzCommandError.NoError;
    }

    internal static TzCommandError RecalculateInvoiceAmounts(TzNetClient ci)
    {
        // The Invoice input table may hold any number of rows, each needing an invoiceID of type
        // Guid.
        TzCommandError err = CheckOnInputValues(ci.ds_in, "Invoice", -1, "invoiceID", "System.Guid");
        if (err != TzCommandError.NoError)
            return err;

        DataTable input = ci.ds_in.Tables["Invoice"];

        // Admin again means no role filter; ids that are not invoices of this client, or are
        // deleted, are left alone by the calculator.
        err = TzInvoiceCalculator.UpdateRecalculatedAmounts(ci, TzPersonRole.Admin, input);
        if (err != TzCommandError.NoError)
            return err;
        return TzCommandError.NoError;
    }

    /// <summary>
    /// Select akList of candidates for correcting a potential duplicate updating problem with invoice amounts
    /// </summary>
    /// <param name="ci"></param>
    /// <returns></returns>
    internal static TzCommandError SelectDuplicateRecalculationInvoices(TzNetClient ci)
    {
        TzCommandError err = TzCommandError.NoError;
        DataTable dt = null;
        // Each result row names an invoice and fiscal year whose balance is stored in more than
        // one row, with that row count.
        err = TzInvoiceCalculator.SelectInvoicesWithDuplicatePostings(ci, ref dt);
        if (err != TzCommandError.NoError)
            return err;
        ci.AddOutTable(dt);
        return TzCommandError.NoError;
    }

    /// <summary>
    /// Corrects any potential duplicate updating problem with invoice amounts
    /// </summary>
    /// <param name="ci"></param>
    /// <returns></returns>
    internal static TzCommandError RecalculateDuplicateInvoiceAmounts(TzNetClient ci)
    {
        // Finds the duplicated invoices and rewrites all their balance rows from the postings in
        // one call.
        return TzInvoiceCalculator.UpdateInvoicesWithDuplicatePostings(ci);
    }

    internal static TzCommandError SaveSingleInvoiceReportOptions(TzNetClient ci)
    {
        // Report titles may come in any number with all their columns; the defaults table must
        // hold exactly one row with the five report names.
        TzCommandError err = TzDataManager.CheckInputValues(ci, TzTable.tabReportTitle, -1, new TzFilter(typeof(TzReportTitleFilter)).All);
        if (err != TzCommandError.NoError)
            return err;

        err = TzDataManager.CheckInputValues(ci, TzTable.tabIsDefault, 1, TzFilter.EmptyFilter
                           | TzIsDefaultFilter.ReportName1
                           | TzIsDefaultFilter.ReportName2
                           | TzIsDefaultFilter.ReportName3
                           | TzIsDefaultFilter.ReportName4
                           | TzIsDefaultFilter.ReportName5);
        if (err != TzCommandError.NoError)
            return err;

        // The first defaults row holds the report names written back below.
        var titles = new TzDataTable(ci.GetDataTableIn(TzTable.tabReportTitle));
        var language = new TzDataRow(ci.GetDataTableIn(TzTable.tabIsDefault).Rows[0]);

        // All report titles of the client are deleted first and the input rows inserted in their
        // place, so the stored set is replaced, not merged.
        var dbMan = new TzDBManager(ci);
        dbMan.Table = TzTable.tabReportTitle;
        dbMan.Criteria.Add(TzReportTitleFrnFilter.ClientFID, TzSQLOperator.Equal, ci.ClientID);
        err = dbMan.dbDelete();
        if (err != TzCommandError.NoError)
            return err;

        // Each input row is inserted as it came in; the first insert error stops the loop and is
        // returned.
        foreach (TzDataRow dr in titles.Rows)
        {
            dbMan.Table = TzTable.tabReportTitle;
            dbMan.DataRow = dr;
            err = dbMan.dbInsert();
            if (err != TzCommandError.NoError)
                return err;
        }

        dbMan.Table = TzTable.tabIsDefault;
        dbMan.DataRow = language;
        // Only the five report name columns of the defaults row are written; its other columns are
        // not touched.
        dbMan.UpdFlt = dbMan.UpdFlt.Empty
                   | TzIsDefaultFilter.ReportName1
                   | TzIsDefaultFilter.ReportName2
                   | TzIsDefaultFilter.ReportName3
                   | TzIsDefaultFilter.ReportName4
                   | TzIsDefaultFilter.ReportName5;
        err = dbMan.dbUpdate();
        if (err != TzCommandError.NoError)
            return err;
        return TzCommandError.NoError;
    }

    internal static TzCommandError GetSingleInvoiceReportOptions(TzNetClient ci)
    {
        TzCommandError err;
        // Each read is filtered by the client; the tables are added to the output only after all
        // three reads succeed, so an error returns no partial output.
        var dbMan = new TzDBManager(ci);
        dbMan.Table = TzTable.tabReportTitle;
        dbMan.SelFlt = dbMan.SelFlt.All;
        dbMan.Criteria.Add(TzReportTitleFrnFilter.ClientFID, TzSQLOperator.Equal, ci.ClientID);
        err = dbMan.dbSelect(out TzDataTable dtMulti);
        if (err != TzCommandError.NoError)
            return err;

        dbMan.Table = TzTable.tabLanguageView;
        dbMan.SelFlt = dbMan.SelFlt.All;
        dbMan.Criteria.Add(TzLanguageFilter.ClientFID, TzSQLOperator.Equal, ci.ClientID);
        err = dbMan.dbSelect(out TzDataTable dtLanguage);
        if (err != TzCommandError.NoError)
            return err;

        // Reads the report names from the defaults table; the three
        // tables go out in this order, which the caller relies on.
        dbMan.Table = TzTable.tabIsDefault;
        dbMan.SelFlt = dbMan.SelFlt.Empty
                   | TzIsDefaultFilter.ReportName1
                   | TzIsDefaultFilter.ReportName2
                   | TzIsDefaultFilter.ReportName3
                   | TzIsDefaultFilter.ReportName4
                   | TzIsDefaultFilter.ReportName5;
        dbMan.Criteria.Add(TzIsDefaultFilter.ClientFID, TzSQLOperator.Equal, ci.ClientID);
        err = dbMan.dbSelect(out TzDataTable dt);
        if (err != TzCommandError.NoError)
            return err;

        ci.AddOutTable(dtMulti);
        ci.AddOutTable(dtLanguage);
        ci.AddOutTable(dt);
        return TzCommandError.NoError;
    }

    /// <summary>
    /// Builds a new posting row that copies the ISO 20022, access path, access status and journal
    /// fields of the given posting; company, index, type and cost center come from the tuple and
    /// fixed values.
    /// </summary>
    private static TzPostingDataRow CreatePostingDataRow(TzPostingDataRow drPosting, ref (int ccId, int postingIndex, string costCenterCode) a)
    {
        var drNewPosting = new TzPostingDataRow();
        drNewPosting[TzPostingFilter.ISO20022FID].Value = drPosting[TzPostingFilter.ISO20022FID].Value;
        drNewPosting[TzPostingFilter.AccessPathName].Value = drPosting[TzPostingFilter.AccessPathName].Value;
        drNewPosting[TzPostingFilter.AccessPathEDIIX].Value = drPosting[TzPostingFilter.AccessPathEDIIX].Value;
        drNewPosting[TzPostingFilter.AccessStatus].Value = drPosting[TzPostingFilter.AccessStatus].Value;
        drNewPosting[TzPostingFilter.AccessStatusDate].Value = drPosting[TzPostingFilter.AccessStatusDate].Value;
        drNewPosting[TzPostingFilter.AccessRequestDate].Value = drPosting[TzPostingFilter.AccessRequestDate].Value;
        drNewPosting[TzPostingFilter.JournalNumber].Value = drPosting[TzPostingFilter.JournalNumber].Value;
        drNewPosting[TzPostingFilter.AppCompanyFID].Value = a.ccId;
        // The index is pre-incremented through the ref tuple, so consecutive calls number on: with
        // postingIndex 4 the new row gets 5 and the caller's tuple holds 5 afterwards.
        drNewPosting[TzPostingFilter.PostingIndex].Value = ++a.postingIndex;
        drNewPosting[TzPostingFilter.PostingTypeFID].Value = 8;
        drNewPosting[TzPostingFrnFilter.CostCenterCode].Value = a.costCenterCode;
        return drNewPosting;
    }
}

/// <summary>
/// Rebuilds the invoice balances (InvoiceBalance: per invoice and fiscal year the debit and credit
/// of what settles it, in foreign currency too, confirmed and not confirmed transactions apart)
/// from the postings, by the rule an invoice's balance is read with
/// (TzCriteriaFilter.invoice_CustomBalance): the postings linked to the invoice (invoiceFID) that
/// are not its own (transactionFID = invoiceFID), of transactions not deleted, leaving out the
/// write-off, discount, difference and sub postings (they repeat a part of the settled amount on
/// another account). The open balance of an invoice is its amount less what settled it.
/// </summary>
public static class TzInvoiceCalculator
{
    /// <summary>
    /// Posting types that Settle skips, as they repeat part of a settled amount on another account.
    /// </summary>
    static readonly int[] SubPostingTypes = { (int)TzPostingType.WriteOff, (int)TzPostingType.Discount, (int)TzPostingType.Difference, (int)TzPostingType.SubPosting };

    /// <summary>What settles an invoice in one fiscal year.</summary>
    public struct Settlement
    {
        /// <summary>
        /// Confirmed sums go to BalanceDedit, BalanceCredit, BalanceDebitFC and BalanceCreditFC;
        /// the not confirmed sums go to the Base columns, as StoredSums and Store map them.
        /// </summary>
        public decimal Debit, Credit, DebitFC, CreditFC, NotConfirmedDebit, NotConfirmedCredit, NotConfirmedDebitFC, NotConfirmedCreditFC;

        /// <summary>
        /// Exact decimal equality of all eight sums; decimal comparison ignores scale, so 1.0 and
        /// 1.00 count as the same.
        /// </summary>
        internal bool SameAs(Settlement o) => Debit == o.Debit && Credit == o.Credit && DebitFC == o.DebitFC && CreditFC == o.CreditFC
            && NotConfirmedDebit == o.NotConfirmedDebit && NotConfirmedCredit == o.NotConfirmedCredit
            && NotConfirmedDebitFC == o.NotConfirmedDebitFC && NotConfirmedCreditFC == o.NotConfirmedCreditFC;

        /// <summary>
        /// Field-by-field sum into a new value; the default Settlement is all zeros and so leaves a
        /// value unchanged, which Total and StoredSums rely on as their start.
        /// </summary>
        internal Settlement Add(Settlement o) => new Settlement
        {
            Debit = Debit + o.Debit, Credit = Credit + o.Credit, DebitFC = DebitFC + o.DebitFC, CreditFC = CreditFC + o.CreditFC,
            NotConfirmedDebit = NotConfirmedDebit + o.NotConfirmedDebit, NotConfirmedCredit = NotConfirmedCredit + o.NotConfirmedCredit,
            NotConfirmedDebitFC = NotConfirmedDebitFC + o.NotConfirmedDebitFC, NotConfirmedCreditFC = NotConfirmedCreditFC + o.NotConfirmedCreditFC,
        };
    }

    /// <summary>
    /// The open balance of an invoice: its amount, the settled debit less credit added for a
    /// debtor's invoice (a payment is a credit on the debtor) and subtracted for a creditor's.
    /// 0 is paid, more is open, less is overpaid.
    /// </summary>
    public static decimal OpenBalance(TzPersonRole role, decimal totalAmount, decimal debit, decimal credit)
    {
        // Debtor invoice of 100 with a credit of 100: 100 + 1 × (0 − 100) = 0, paid. Creditor
        // invoice of 200 with a debit of 50: 200 − 1 × (50 − 0) = 150, still open.
        return totalAmount + (role == TzPersonRole.Creditor ? -1 : 1) * (debit - credit);
    }

    /// <summary>Sums the postings that settle invoices per invoice and fiscal year of their transaction.</summary>
    public static Dictionary<(Guid Invoice, int FiscalYear), Settlement> Settle(TzDataTable postings, TzDataTable transactions)
    {
        // Lookup of the loaded transactions by ID; ToDictionary throws on a repeated
        // transactionID.
        Dictionary<Guid, TzDataRow> byID = transactions.Rows.ToDictionary(t => t[TzTransactionFilter.transactionID].GuidValue);
        var sums = new Dictionary<(Guid, int), Settlement>();
        foreach (TzDataRow p in postings.Rows)
        {
            Guid invoice = p[TzPostingFilter.invoiceFID].GuidValue;
            Guid transaction = p[TzPostingFilter.transactionFID].GuidValue;
            // A posting counts only if it is linked to an invoice, is not the invoice's own
            // posting, is not a write-off, discount, difference or sub posting, and belongs to a
            // loaded, not deleted transaction.
            if (invoice == Guid.Empty || invoice == transaction || SubPostingTypes.Contains(p[TzPostingFilter.postingTypeFID].IntValue)
                || !byID.TryGetValue(transaction, out TzDataRow t) || t[TzTransactionFilter.isDeleted].BooleanValue)
                continue;
            // The fiscal year is that of the transaction, so payments of one invoice booked in two
            // fiscal years give two keys.
            var key = (invoice, t[TzTransactionFilter.fiscalYearFID].IntValue);
            // A missing key yields the all-zero Settlement; since the struct is a copy, the result
            // must be written back to the dictionary at the end of the loop.
            sums.TryGetValue(key, out Settlement s);
            decimal amount = p[TzPostingFilter.amount].DecimalValue;
            decimal amountFC = p[TzPostingFilter.fcAmount].DecimalValue;
            bool isDebit = p[TzPostingFilter.isDebit].BooleanValue;
            // Example: confirmed credit 60 and not confirmed credit 40 on one invoice and fiscal
            // year give Credit 60 and NotConfirmedCredit 40, kept apart.
            if (t[TzTransactionFilter.isConfirmed].BooleanValue)
            {
                if (isDebit) { s.Debit += amount; s.DebitFC += amountFC; }
                else { s.Credit += amount; s.CreditFC += amountFC; }
            }
            else
            {
                if (isDebit) { s.NotConfirmedDebit += amount; s.NotConfirmedDebitFC += amountFC; }
                else { s.NotConfirmedCredit += amount; s.NotConfirmedCreditFC += amountFC; }
            }
            sums[key] = s;
        }
        return sums;
    }

    /// <summary>
    /// The invoices (of the role; Admin: all) whose stored balances differ from the rebuilt ones,
    /// with their open balance as stored and as rebuilt.
    /// </summary>
    internal static TzCommandError SelectRecalculatedAmounts(TzNetClient ci, TzPersonRole role, ref DataTable dt)
    {
        // No id list, so the role alone limits the invoices loaded.
        TzCommandError err = Load(ci, role, null, out TzDataTable invoices, out TzDataTable stored, out var computed);
        if (err != TzCommandError.NoError)
            return err;
        dt = new DataTable("Invoice");
        dt.Columns.Add("invoiceID", typeof(Guid));
        dt.Columns.Add("invoiceNum", typeof(int));
        dt.Columns.Add("personRoleFID", typeof(int));
        dt.Columns.Add("totalAmount", typeof(decimal));
        dt.Columns.Add("balance", typeof(decimal));
        dt.Columns.Add("recalculatedBalance", typeof(decimal));
        dt.Columns.Add("balanceFC", typeof(decimal));
        dt.Columns.Add("recalculatedBalanceFC", typeof(decimal));
        // Several stored rows for one invoice and fiscal year are added together here, so a
        // duplicated row shows up as a larger sum than the rebuilt one.
        var storedSums = StoredSums(stored);
        foreach (TzDataRow invoice in invoices.Rows)
        {
            Guid id = invoice[TzInvoiceFilter.invoiceID].GuidValue;
            // Differs compares all eight sums, including the not confirmed ones, so an invoice can
            // be listed even when its displayed open balances are equal.
            if (Differs(id, storedSums, computed))
            {
                TzPersonRole invoiceRole = (TzPersonRole)invoice[TzInvoiceFilter.personRoleFID].IntValue;
                // Sums over all fiscal years of the invoice; only the confirmed debit and credit
                // enter the open balances shown.
                Settlement s = Total(id, storedSums), c = Total(id, computed);
                decimal amount = invoice[TzInvoiceFilter.totalAmount].DecimalValue, amountFC = invoice[TzInvoiceFilter.totalAmountFC].DecimalValue;
                // Example: debtor invoice 100, stored credit 100 twice (duplicated) and rebuilt
                // credit 100 give balance −100 and recalculatedBalance 0.
                dt.Rows.Add(id, invoice[TzInvoiceFilter.invoiceNum].IntValue, (int)invoiceRole, amount,
                    OpenBalance(invoiceRole, amount, s.Debit, s.Credit), OpenBalance(invoiceRole, amount, c.Debit, c.Credit),
                    OpenBalance(invoiceRole, amountFC, s.DebitFC, s.CreditFC), OpenBalance(invoiceRole, amountFC, c.DebitFC, c.CreditFC));
            }
        }
        return TzCommandError.NoError;
    }

    /// <summary>Stores the rebuilt balances of the given invoices (rows of invoiceID).</summary>
    internal static TzCommandError UpdateRecalculatedAmounts(TzNetClient ci, TzPersonRole role, DataTable input)
    {
        // Distinct ids in an ArrayList, as the IN criteria take them; a repeated id in the input
        // is loaded and stored once.
        var ids = new ArrayList(input.Rows.Cast<DataRow>().Select(r => (Guid)r["invoiceID"]).Distinct().ToList());
        TzCommandError err = Load(ci, role, ids, out TzDataTable invoices, out _, out var computed);
        if (err != TzCommandError.NoError)
            return err;
        // Only invoices that Load returned are rewritten, so unknown, deleted or other-role ids in
        // the input are dropped; an invoice with no counting postings ends with no balance rows.
        return Store(ci, invoices.Rows.Select(i => i[TzInvoiceFilter.invoiceID].GuidValue), computed);
    }

    /// <summary>The invoices whose balance of a fiscal year is stored in more than one row (updated twice), with the number of rows.</summary>
    internal static TzCommandError SelectInvoicesWithDuplicatePostings(TzNetClient ci, ref DataTable dt)
    {
        // Admin loads every invoice of the client; only the stored balance rows are used here.
        TzCommandError err = Load(ci, TzPersonRole.Admin, null, out _, out TzDataTable stored, out _);
        if (err != TzCommandError.NoError)
            return err;
        dt = new DataTable("Invoice");
        dt.Columns.Add("invoiceID", typeof(Guid));
        dt.Columns.Add("fiscalYearFID", typeof(int));
        dt.Columns.Add("count", typeof(int));
        // Each group is one invoice and fiscal year stored more than once; its count is the number
        // of stored rows.
        foreach (var group in Duplicates(stored))
            dt.Rows.Add(group.Key.Item1, group.Key.Item2, group.Count());
        return TzCommandError.NoError;
    }

    /// <summary>Rebuilds the balances of the invoices stored in more than one row per fiscal year.</summary>
    internal static TzCommandError UpdateInvoicesWithDuplicatePostings(TzNetClient ci)
    {
        // The first load only finds the duplicated invoices; the second one rebuilds their
        // balances from the postings.
        TzCommandError err = Load(ci, TzPersonRole.Admin, null, out _, out TzDataTable stored, out _);
        if (err != TzCommandError.NoError)
            return err;
        var ids = new ArrayList(Duplicates(stored).Select(g => g.Key.Item1).Distinct().ToList());
        // Without duplicates there is nothing to rewrite, so neither the second load nor the store
        // runs.
        if (ids.Count == 0)
            return TzCommandError.NoError;
        err = Load(ci, TzPersonRole.Admin, ids, out TzDataTable invoices, out _, out var computed);
        if (err != TzCommandError.NoError)
            return err;
        return Store(ci, invoices.Rows.Select(i => i[TzInvoiceFilter.invoiceID].GuidValue), computed);
    }

    /// <summary>
    /// Groups the stored rows by invoice and fiscal year and keeps the groups with more than one
    /// row.
    /// </summary>
    static IEnumerable<IGrouping<(Guid, int), TzDataRow>> Duplicates(TzDataTable stored) =>
        stored.Rows.GroupBy(r => (r[TzInvoiceBalanceFilter.InvoiceGuid].GuidValue, r[TzInvoiceBalanceFilter.FiscalYearFID].IntValue)).Where(g => g.Count() > 1);

    /// <summary>
    /// Adds the settlements of every fiscal year of one invoice; an invoice with no key gives all
    /// zeros.
    /// </summary>
    static Settlement Total(Guid invoice, Dictionary<(Guid Invoice, int FiscalYear), Settlement> sums) =>
        sums.Where(p => p.Key.Invoice == invoice).Aggregate(new Settlement(), (t, p) => t.Add(p.Value));

    /// <summary>
    /// Checks every fiscal year known on either side; a side without the key counts as all zeros,
    /// so a stored all-zero row against no rebuilt row is not a difference.
    /// </summary>
    static bool Differs(Guid invoice, Dictionary<(Guid Invoice, int FiscalYear), Settlement> stored, Dictionary<(Guid Invoice, int FiscalYear), Settlement> computed) =>
        stored.Keys.Concat(computed.Keys).Where(k => k.Invoice == invoice).Distinct()
            .Any(k => !stored.GetValueOrDefault(k).SameAs(computed.GetValueOrDefault(k)));

    static Dictionary<(Guid Invoice, int FiscalYear), Settlement> StoredSums(TzDataTable stored)
    {
        var sums = new Dictionary<(Guid, int), Settlement>();
        foreach (TzDataRow r in stored.Rows)
        {
            // Rows with the same invoice and fiscal year are summed rather than replaced, e.g. two
            // rows with credit 50 each give 100.
            var key = (r[TzInvoiceBalanceFilter.InvoiceGuid].GuidValue, r[TzInvoiceBalanceFilter.FiscalYearFID].IntValue);
            sums[key] = sums.GetValueOrDefault(key).Add(new Settlement
            {
                Debit = r[TzInvoiceBalanceFilter.BalanceDedit].DecimalValue, Credit = r[TzInvoiceBalanceFilter.BalanceCredit].DecimalValue,
                DebitFC = r[TzInvoiceBalanceFilter.BalanceDebitFC].DecimalValue, CreditFC = r[TzInvoiceBalanceFilter.BalanceCreditFC].DecimalValue,
                NotConfirmedDebit = r[TzInvoiceBalanceFilter.BalanceDeditBase].DecimalValue, NotConfirmedCredit = r[TzInvoiceBalanceFilter.BalanceCreditBase].DecimalValue,
                NotConfirmedDebitFC = r[TzInvoiceBalanceFilter.BalanceDebitBaseFC].DecimalValue, NotConfirmedCreditFC = r[TzInvoiceBalanceFilter.BalanceCreditBaseFC].DecimalValue,
            });
        }
        return sums;
    }

    /// <summary>The client's invoices (of the role; all for Admin; only those of ids when given), their stored balance rows and the balances rebuilt from their postings.</summary>
    static TzCommandError Load(TzNetClient ci, TzPersonRole role, ArrayList ids, out TzDataTable invoices, out TzDataTable stored,
        out Dictionary<(Guid Invoice, int FiscalYear), Settlement> computed)
    {
        // computed starts empty so that the early returns below still hand back a usable
        // dictionary.
        stored = null;
        computed = new Dictionary<(Guid, int), Settlement>();
        TzDBManager dbm = new TzDBManager(ci);
        dbm.Table = TzTable.Invoice;
        dbm.SelFlt = dbm.SelFlt.Empty | TzInvoiceFilter.invoiceID | TzInvoiceFilter.invoiceNum | TzInvoiceFilter.personRoleFID
            | TzInvoiceFilter.totalAmount | TzInvoiceFilter.totalAmountFC;
        dbm.Criteria.Add(TzInvoiceFilter.clientFID, TzSQLOperator.Equal, ci.ClientID, true);
        dbm.Criteria.Add(TzInvoiceFilter.isDeleted, TzSQLOperator.Equal, false, true);
        // Only Debtor and Creditor narrow the invoices by role; any other role, Admin included,
        // loads both kinds.
        if (role == TzPersonRole.Debtor || role == TzPersonRole.Creditor)
            dbm.Criteria.Add(TzInvoiceFilter.personRoleFID, TzSQLOperator.Equal, (int)role, true);
        if (ids != null)
            dbm.Criteria.Add(TzInvoiceFilter.invoiceID, TzSQLOperator.In, ids, true);
        // With an id list the split select is used and given the ids; without one a plain select
        // reads all the client's invoices.
        TzCommandError err = ids == null ? dbm.dbSelect(out invoices) : dbm.dbSelectSplit(out invoices, ids);
        if (err != TzCommandError.NoError)
            return err;
        var invoiceIDs = new ArrayList(invoices.Rows.Select(i => i[TzInvoiceFilter.invoiceID].GuidValue).ToList());
        // No invoices: an empty balance table and empty sums are returned without further queries.
        if (invoiceIDs.Count == 0)
        {
            stored = new TzDataTable(TzTable.InvoiceBalance);
            return TzCommandError.NoError;
        }

        // Each following query starts from Reset and sets its own table, columns and criteria.
        dbm.Reset();
        dbm.Table = TzTable.InvoiceBalance;
        dbm.SelFlt = dbm.SelFlt.All;
        // All stored balance rows of the loaded invoices, every fiscal year, duplicates included.
        dbm.Criteria.Add(TzInvoiceBalanceFilter.InvoiceGuid, TzSQLOperator.In, invoiceIDs, true);
        if ((err = dbm.dbSelectSplit(out stored, invoiceIDs)) != TzCommandError.NoError)
            return err;

        dbm.Reset();
        dbm.Table = TzTable.Posting;
        dbm.SelFlt = dbm.SelFlt.Empty | TzPostingFilter.invoiceFID | TzPostingFilter.transactionFID | TzPostingFilter.postingTypeFID
            | TzPostingFilter.amount | TzPostingFilter.fcAmount | TzPostingFilter.isDebit;
        // Postings are found by the invoice they point to; Settle later drops the invoice's own
        // ones and the excluded types.
        dbm.Criteria.Add(TzPostingFilter.invoiceFID, TzSQLOperator.In, invoiceIDs, true);
        if ((err = dbm.dbSelectSplit(out TzDataTable postings, invoiceIDs)) != TzCommandError.NoError)
            return err;
        // Only the transactions the postings refer to are loaded, for their fiscal year, confirmed
        // and deleted flags.
        var transactionIDs = new ArrayList(postings.Rows.Select(p => p[TzPostingFilter.transactionFID].GuidValue).Distinct().ToList());
        // No postings means nothing settles these invoices; stored is returned and computed stays
        // empty.
        if (transactionIDs.Count == 0)
            return TzCommandError.NoError;

        dbm.Reset();
        dbm.Table = TzTable.Transaction;
        dbm.SelFlt = dbm.SelFlt.Empty | TzTransactionFilter.transactionID | TzTransactionFilter.fiscalYearFID
            | TzTransactionFilter.isConfirmed | TzTransactionFilter.isDeleted;
        dbm.Criteria.Add(TzTransactionFilter.transactionID, TzSQLOperator.In, transactionIDs, true);
        if ((err = dbm.dbSelectSplit(out TzDataTable transactions, transactionIDs)) != TzCommandError.NoError)
            return err;
        // Postings whose transaction was not returned are skipped inside Settle.
        computed = Settle(postings, transactions);
        return TzCommandError.NoError;
    }

    /// <summary>Replaces the stored balance rows of the invoices by the rebuilt ones (one row per fiscal year).</summary>
    static TzCommandError Store(TzNetClient ci, IEnumerable<Guid> invoices, Dictionary<(Guid Invoice, int FiscalYear), Settlement> computed)
    {
        // Invoices are rewritten one at a time; the first error stops the loop and is returned.
        TzDBManager dbm = new TzDBManager(ci);
        TzCommandError err;
        foreach (Guid invoice in invoices)
        {
            dbm.Reset();
            dbm.Table = TzTable.InvoiceBalance;
            // All balance rows of the invoice are deleted first, duplicates included, so
            // afterwards each fiscal year has at most one row.
            dbm.Criteria.Add(TzInvoiceBalanceFilter.InvoiceGuid, TzSQLOperator.Equal, invoice, true);
            if ((err = dbm.dbDelete()) != TzCommandError.NoError)
                return err;
            // An invoice with no rebuilt sums keeps no balance rows after the delete.
            foreach (var pair in computed.Where(p => p.Key.Invoice == invoice))
            {
                Settlement s = pair.Value;
                dbm.Reset();
                dbm.Table = TzTable.InvoiceBalance;
                // Each inserted row gets a new Guid, which dbInsertWithID stores as given.
                dbm.DataRow[TzInvoiceBalanceFilter.ID].Value = Guid.NewGuid();
                dbm.DataRow[TzInvoiceBalanceFilter.InvoiceGuid].Value = invoice;
                dbm.DataRow[TzInvoiceBalanceFilter.FiscalYearFID].Value = pair.Key.FiscalYear;
                dbm.DataRow[TzInvoiceBalanceFilter.BalanceDedit].Value = s.Debit;
                dbm.DataRow[TzInvoiceBalanceFilter.BalanceCredit].Value = s.Credit;
                dbm.DataRow[TzInvoiceBalanceFilter.BalanceDebitFC].Value = s.DebitFC;
                dbm.DataRow[TzInvoiceBalanceFilter.BalanceCreditFC].Value = s.CreditFC;
                dbm.DataRow[TzInvoiceBalanceFilter.BalanceDeditBase].Value = s.NotConfirmedDebit;
                dbm.DataRow[TzInvoiceBalanceFilter.BalanceCreditBase].Value = s.NotConfirmedCredit;
                dbm.DataRow[TzInvoiceBalanceFilter.BalanceDebitBaseFC].Value = s.NotConfirmedDebitFC;
                dbm.DataRow[TzInvoiceBalanceFilter.BalanceCreditBaseFC].Value = s.NotConfirmedCreditFC;
                if ((err = dbm.dbInsertWithID()) != TzCommandError.NoError)
                    return err;
            }
        }
        return TzCommandError.NoError;
    }
}
