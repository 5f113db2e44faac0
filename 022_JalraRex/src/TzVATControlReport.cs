/*
 * Builds a VAT control report: a summary table (m_dataMember, named "VATControl") with one row per
 * account and VAT rate, plus an optional table of the postings behind each row. CreateFilter and
 * GetFilter prepare the filter row. GetDataMember reads dateFrom, dateUntil and withDetails from
 * the first row of m_reportFilter, so that row must be set up first. Debug clients take a path
 * that queries postings directly and totals them row by row. All other clients get their figures
 * from VatControlReportCalculator. Both paths build the same summary schema and link each detail
 * row to its summary row through the vatRel and accountRel columns.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using JalraRex.Action.Reports.VAT;
using JalraRex.Action.Reports.VAT.VatCalulators;
using JalraRex.Action.Reports.VAT.VatCalulators.Model;

namespace JalraRex
{
    using System;
    using System.Collections.Generic;
    using JalraRex.Action.Reports.VAT.VatCalulators.Model;
    using System.Data;
    using Model = JalraRex.Action.Reports.VAT.VatCalulators.Model;

    using IxtaVik;

    class TzVATControlReport : TzGLReport
    {
        /// <summary>
        /// The report type reuses the numeric value of the vw_VATControl table enum through a cast
        /// between the two enum types.
        /// </summary>
        internal override TzReportType Type { get { return (TzReportType)(TzTable.vw_VATControl); } }

        /// <summary>
        /// Lets the base set up its filter first and stops on its error. It then asks
        /// SQLTransaction.GetDates for the default period and stores it, together with withDetails
        /// = false, in the first filter row. With that default the detail table stays empty unless
        /// a caller turns it on.
        /// </summary>
        internal override TzCommandError CreateFilter(TzNetClient TZ_CI)
        {
            TzCommandError error = base.CreateFilter(TZ_CI);
            if (error != TzCommandError.cmdOK)
                return error;

            DateTime dateFrom = DateTime.Now;
            DateTime dateUntil = DateTime.Now;
            // Both dates are passed by ref, so GetDates can replace the current-time start values;
            // on failure the filter is left without the new columns.
            error = SQLTransaction.GetDates(TZ_CI, ref dateFrom, ref dateUntil);
            if (error != TzCommandError.cmdOK) return error;

            m_reportFilter.Columns.Add("dateFrom", typeof(DateTime));
            m_reportFilter.Columns.Add("dateUntil", typeof(DateTime));
            m_reportFilter.Columns.Add("withDetails", typeof(bool));
            // Expects base.CreateFilter to have left at least one row in m_reportFilter; the three
            // new values go into that row only.
            DataRow dr = m_reportFilter.Rows[0];
            dr["dateFrom"] = dateFrom;
            dr["dateUntil"] = dateUntil;
            dr["withDetails"] = false;
            return TzCommandError.cmdOK;
        }


        /// <summary>
        /// After the base filter is loaded, makes sure the withDetails column exists. GetDataMember
        /// reads that column by name, and a column that is present but holds DBNull is read there
        /// as false.
        /// </summary>
        internal override TzCommandError GetFilter(TzNetClient TZ_CI, DataTable dtFilter)
        {
            TzCommandError error = base.GetFilter(TZ_CI, dtFilter);
            if (error != TzCommandError.cmdOK)
                return error;

            if (!m_reportFilter.Columns.Contains("withDetails"))
                m_reportFilter.Columns.Add("withDetails", typeof(bool));

            return error;
        }

        /// <summary>
        /// Debug clients go through the query-and-total path; everyone else uses the calculator
        /// path. Both fill m_dataMember and publish a detail table.
        /// </summary>
        internal override TzCommandError GetDataMember(TzNetClient TZ_CI)
        {

            if (TZ_CI.IsDebug)
            {
                return GetDataMemberOldApproach(TZ_CI);
            }

            return GetDataMemberNewApproach(TZ_CI);
        }

        /// <summary>
        /// Reads the client's payment-based flag and the VAT rates of the current VAT period, then
        /// builds the summary schema and an empty posting schema. It runs
        /// VatControlReportCalculator over the filter's date range and copies its account amounts
        /// into summary rows. When withDetails is set, it also copies its postings into detail
        /// rows. Any failing query returns its error before m_dataMember is replaced.
        /// </summary>
        internal TzCommandError GetDataMemberNewApproach(TzNetClient TZ_CI)
        {
            // 1. Setup
            var error = TzCommandError.cmdOK;
            TzDBManager dbm = new TzDBManager(TZ_CI);
            TzDataTable t = null;

            // 2. Get Client Data
            dbm.Table = TzTable.Client;
            // Only the vatpostingispaid field is selected, for the logged-in client.
            dbm.SelFlt = dbm.SelFlt.Empty | TzClientFilter.ccvatpostingispaid;
            dbm.Criteria.Add(TzClientFilter.ccclientID, TzSQLOperator.soEqual, TZ_CI.ClientID);

            error = dbm.dbSelect(out t);
            if (error != TzCommandError.cmdOK)
                return error;

            // Row 0 is expected to exist for the client ID. The flag picks the posting source
            // below and adds payment-related columns to the posting schema.
            bool useVatRate = t.Rows[0][TzClientFilter.ccvatpostingispaid].BooleanValue;

            // 3. Get VAT Rates
            TzDataTable dtVAT = null;

            dbm.Table = TzTable.VatRate;
            // VAT rates are joined to their VAT period data and limited to this client and the
            // client's current VAT period.
            dbm.SelFlt = dbm.SelFlt.Empty | TzVATFilter.vrvatID | TzVATFilter.vrvatCode;

            dbm.FrnFlt = dbm.FrnFlt.Empty | TzVATFrnFilter.vpclientFID | TzVATFrnFilter.vpvatPeriodFID | TzVATFrnFilter.vpvalidFrom | TzVATFrnFilter.vpvalidUntil;
            dbm.Criteria.Add(TzVATFilter.vrclientFID, TzSQLOperator.soEqual, TZ_CI.ClientID);
            dbm.Criteria.Add(TzVATFrnFilter.vpvatPeriodID, TzSQLOperator.soEqual, TZ_CI.VatPeriodID);


            // Ordering by code fixes the order of vatRelations passed to the calculator.
            dbm.Order.Add(TzVATFilter.vrvatCode);

            error = dbm.dbSelect(out dtVAT);
            if (error != TzCommandError.cmdOK)
                return error;

            // Each VAT rate row becomes a Model.Vat of its ID and trimmed code; the list keeps the
            // code order of the query.
            var vatRelations = dtVAT.Rows.Select(dr => new Model.Vat(dr["vatID"].IntValue, dr["code"].StringTrimValue)).ToList();


            DateTime from = (DateTime)m_reportFilter.Rows[0]["dateFrom"];
            DateTime until = (DateTime)m_reportFilter.Rows[0]["dateUntil"];
            // A DBNull withDetails counts as false, so a filter created without the flag produces
            // no detail rows.
            bool withDetails = !Convert.IsDBNull(m_reportFilter.Rows[0]["withDetails"]) && ((bool)m_reportFilter.Rows[0]["withDetails"]);

            // Summary schema: the difference columns hold calculated VAT minus booked VAT, in the
            // local and the foreign currency.
            m_dataMember = new DataTable("VATControl");

            m_dataMember.Columns.Add("accountCode", typeof(string));
            m_dataMember.Columns.Add("accountName", typeof(string));
            m_dataMember.Columns.Add("vatRel", typeof(int));
            m_dataMember.Columns.Add("accountRel", typeof(int));
            m_dataMember.Columns.Add("vatCode", typeof(string));
            m_dataMember.Columns.Add("vatPercent", typeof(decimal));
            m_dataMember.Columns.Add("vatQuote", typeof(decimal));
            m_dataMember.Columns.Add("amount", typeof(decimal));
            m_dataMember.Columns.Add("vatAmount", typeof(decimal));
            m_dataMember.Columns.Add("currencyCode", typeof(string));
            m_dataMember.Columns.Add("exchangeRate", typeof(decimal));
            m_dataMember.Columns.Add("vatCalculatedAmount", typeof(decimal));
            m_dataMember.Columns.Add("difference", typeof(decimal));
            m_dataMember.Columns.Add("fcAmount", typeof(decimal));
            m_dataMember.Columns.Add("vatFcAmount", typeof(decimal));
            m_dataMember.Columns.Add("vatCalculatedFcAmount", typeof(decimal));
            m_dataMember.Columns.Add("fcDifference", typeof(decimal));
            m_dataMember.Columns.Add("isInputTax", typeof(bool));

            // Fields of the posting view that shape the detail table; on this path they serve only
            // as schema, and no posting query uses them.
            TzFilter postingSelFlt = TzFilter.EmptyFilter
             | TzPostingFilter.pfcurrRate
            | TzPostingFilter.pfperiodFID
            | TzPostingFilter.pfdocNum
            | TzPostingFilter.pfaccountFID
            | TzPostingFilter.pfvatFID
            | TzPostingFilter.pftext
            | TzPostingFilter.pfpersonRoleFID
            | TzPostingFilter.pfinvoiceFID
            | TzPostingFilter.pfpartyFID
            | TzPostingFilter.pfpartyNum
            | TzPostingFilter.pffreePartyNum
            | TzPostingFilter.pfinvoiceNum
            | TzPostingFilter.pffreeInvoiceNum
            | TzPostingFilter.pfisDebit
            | TzPostingFilter.pfpaymentCondFID;


            TzFilter postingFrnFlt = TzFilter.EmptyFilter
            | TzPostingFrnFilter.pfnaccountCode
            | TzPostingFrnFilter.pfnaccountName
            | TzPostingFrnFilter.pfncurrencyCode
            | TzPostingFrnFilter.pfncurrencyFID
            | TzPostingFrnFilter.pfninvoiceNum
            | TzPostingFrnFilter.pfntext
            | TzPostingFrnFilter.pfnvatCode
            | TzPostingFrnFilter.pfndocDate
            | TzPostingFrnFilter.pfnpostAmount
            | TzPostingFrnFilter.pfnpostVat
            | TzPostingFrnFilter.pfnpaymentCondCode
            | TzPostingFrnFilter.pfnpersonRole;

            // Payment-based clients get extra columns for rate, quote, discounted VAT amounts and
            // payment amount.
            if (useVatRate)
            {
                postingFrnFlt |= TzPostingFrnFilter.pfncurrRate
                | TzPostingFrnFilter.pfnquote
                | TzPostingFrnFilter.pfndiscVatAmount
                | TzPostingFrnFilter.pfndiscVatAmountFc
                | TzPostingFrnFilter.pfnpaymentAmount;
            }


            TzDataRow dr = new TzDataRow(TzTable.vw_Posting);
            // CreateTableSchema gives an empty table with the view's columns for these filters;
            // the two added columns receive recalculated VAT per detail row.
            DataTable dtPosting = dr.CreateTableSchema(TzFilter.EmptyFilter | postingSelFlt | postingFrnFlt);
            dtPosting.Columns.Add("vatAmountCalculated", typeof(decimal));
            dtPosting.Columns.Add("postVatFcCalculated", typeof(decimal));


#region newImplementation
            //New Implementation START
            // 4. new Implementation
            PostingFinder pFinder = new PostingFinder(TZ_CI);
            // The same VatPeriodsCollection feeds both the payment-based posting source and the
            // calculator, so both see the same periods.
            VatPeriodsCollection vatPeriodsCollection = new VatPeriodsCollection(new VatPeriodsFinder(dbm, TZ_CI.ClientID));

            IVatPostingSource vatPostingSource;
            // Without the payment flag, postings come straight from PostingFinder; with it, a
            // payment-based source works from the same finder plus the VAT periods.
            if (!useVatRate)
            {
                vatPostingSource = new Model.VatPostingSource(pFinder);                
            }
            else
            {
                vatPostingSource = new VatPaymentBasedPostingSource(pFinder, vatPeriodsCollection);
            }

            var calculator = new VatControlReportCalculator(vatPeriodsCollection, vatPostingSource);

            // The result holds per-VAT account amounts for the summary and the individual postings
            // for the details.
            VatControlReport report =  calculator.Calculate(vatRelations, new DateRange(from, until));

            // getVirtualId gives each distinct combination of account ID, VAT ID, rate value and
            // quote a number counting up from 1. Example: the first key "12_3_7.7_100" gets 1, the
            // same key later gets 1 again, and "12_3_8.1_100" gets 2. Both loops below share it,
            // so a posting receives the same accountRel as the summary row for its account, VAT
            // and rate.
            int currentVirtualId = 1;
            Dictionary<string, int> virtualIdDictionary = new Dictionary<string, int>();
            int getVirtualId(Account account, Vat vat, Rate rate)
            {
                string key = $"{account.Id}_{vat.Id}_{rate.Value}_{rate.Quote}";

                if (!virtualIdDictionary.TryGetValue(key, out int id))
                {
                    id = currentVirtualId++;
                    virtualIdDictionary.Add(key, id);
                }

                return id;
            }

            // One summary row is written per account amount within each VAT entry of the result.
            foreach (var details in report.VatAmountDetails)
            {
                foreach (AccountVatAmount accountDetails in details.AccountAmounts)
                {
                    DataRow reportRow = m_dataMember.NewRow();
                    // The row is added to the table before its fields are set; a column left unset
                    // stays DBNull.
                    m_dataMember.Rows.Add(reportRow);

                    reportRow["accountCode"] = accountDetails.Account.Code;
                    reportRow["accountName"] = accountDetails.Account.Name;
                    reportRow["vatRel"] = details.Vat.Id;
                    reportRow["accountRel"] = getVirtualId(accountDetails.Account, details.Vat, accountDetails.Amount.Rate);
                    reportRow["vatCode"] = details.Vat.Code;
                    reportRow["vatPercent"] = accountDetails.Amount.Rate.Value;
                    reportRow["vatQuote"] = accountDetails.Amount.Rate.Quote;
                    reportRow["currencyCode"] = accountDetails.Currency.Code;
                    reportRow["exchangeRate"] = accountDetails.ExchangeRate.Rate;
                    reportRow["amount"] = accountDetails.Amount.NetAmount;
                    reportRow["vatAmount"] = accountDetails.Amount.VatAmount;
                    reportRow["fcAmount"] = accountDetails.ForeignAmount.NetAmount;
                    reportRow["vatFcAmount"] = accountDetails.ForeignAmount.VatAmount;

                    // Calculate recomputes VAT from the amount. Example: calculated 7.70 against
                    // booked 7.68 gives a difference of 0.02. The foreign-currency pair is handled
                    // the same way.
                    Model.Amount calculatedAmount = accountDetails.Amount.Calculate();
                    Model.Amount calculatedForeignAmount = accountDetails.ForeignAmount.Calculate();

                    reportRow["vatCalculatedAmount"] = calculatedAmount.VatAmount;
                    reportRow["difference"] = calculatedAmount.VatAmount - accountDetails.Amount.VatAmount;
                    reportRow["vatCalculatedFcAmount"] = calculatedForeignAmount.VatAmount;
                    reportRow["fcDifference"] = calculatedForeignAmount.VatAmount - accountDetails.ForeignAmount.VatAmount;
                    reportRow["isInputTax"] = accountDetails.IsInputTax;
                }
            }
            
            // Without withDetails, dtPosting stays empty but is still renamed, related and
            // published below.
            if (withDetails)
            {
                foreach (Posting posting in report.VatPostings)
                {
                    DataRow reportRow = dtPosting.NewRow();
                    dtPosting.Rows.Add(reportRow);
                    reportRow["accountCode"] = posting.Account.Code;
                    reportRow["accountName"] = posting.Account.Name;
                    reportRow["vatCode"] = posting.Vat.Code;
                    reportRow["vatPercent"] = posting.Amount.Rate.Value;
                    reportRow["vatQuote"] = posting.Amount.Rate.Quote;
                    reportRow["currencyCode"] = posting.Currency.Code;
                    reportRow["exchangeRate"] = posting.ExchangeRate.Rate;
                    reportRow["amount"] = posting.Amount.NetAmount;
                    reportRow["vatAmount"] = posting.Amount.VatAmount;
                    reportRow["fcAmount"] = posting.ForeignAmount.NetAmount;
                    reportRow["vatFcAmount"] = posting.ForeignAmount.VatAmount;
                    reportRow["isDebit"] = posting.IsDebit;

                    Amount calculatedAmount = posting.Amount.Calculate();
                    Amount calculatedForeignAmount = posting.ForeignAmount.Calculate();

                    reportRow["vatAmountCalculated"] = calculatedAmount.VatAmount;
                    reportRow["postVatFcCalculated"] = calculatedForeignAmount.VatAmount;

                    // The null-conditional access yields null for postings with no invoice, so
                    // these invoice-related fields carry no value for them.
                    reportRow["partyNum"] = posting.Invoice?.Party.Num;
                    reportRow["invoiceNum"] = posting.Invoice?.Num;
                    reportRow["freePartyNum"] = posting.Invoice?.Party.FreeNum;
                    reportRow["freeInvoiceNum"] = posting.Invoice?.FreeNum;

                    // The role is cast to int? so that a missing invoice gives null instead of an
                    // exception.
                    reportRow["personRoleFID"] = (int?)posting.Invoice?.PersonRole;

                    // A DocNum of -1 leaves the docNum column unset for that row.
                    if(posting.DocNum != -1)
                        reportRow["docNum"] = posting.DocNum;
                    reportRow["docDate"] = posting.Date;
                    reportRow["text"] = posting.Text;
                    reportRow["vatFID"] = posting.Vat.Id;
                    // Uses the same key function as the summary rows, so the detail row's
                    // accountRel equals the summary row's accountRel for the same account, VAT and
                    // rate.
                    reportRow["accountFID"] = getVirtualId(posting.Account, posting.Vat, posting.Amount.Rate);
                }
            }

            // The schema from the view names these columns with FID; renaming them gives the
            // relation columns the same names as in the summary table.
            dtPosting.Columns["personRoleFID"].ColumnName = "personRole";
            dtPosting.Columns["vatFID"].ColumnName = "vatRel";
            dtPosting.Columns["accountFID"].ColumnName = "accountRel";

            // Links summary rows to detail rows, first by VAT ID and then by the virtual account
            // ID.
            AddRelation(m_dataMember.Columns["vatRel"], dtPosting.Columns["vatRel"]);
            AddRelation(m_dataMember.Columns["accountRel"], dtPosting.Columns["accountRel"]);
            // 6 Finalize
            AddOutReportTable(TZ_CI, dtPosting);
            return TzCommandError.cmdOK;
#endregion
        }

        /// <summary>
        /// Loads the client's payment-based flag, the VAT rates, currencies and fiscal years, then
        /// queries postings together with invoice balance columns. For payment-based clients it
        /// also adds one row per partly paid invoice with an earlier due date. For each VAT rate it
        /// sorts the rows, scales invoice rows by their paid share and sums them into one summary
        /// row per account and VAT percent, giving each group a virtual accountRel. Differences are
        /// filled in at the end, once all sums are known.
        /// </summary>
        internal TzCommandError GetDataMemberOldApproach(TzNetClient TZ_CI)
        {
            TzCommandError error = TzCommandError.cmdOK;
            TzDBManager dbm = new TzDBManager(TZ_CI);
            TzDataTable t = null;

            // Mandant
            dbm.Table = TzTable.Client;
            dbm.SelFlt = dbm.SelFlt.Empty | TzClientFilter.ccvatpostingispaid;
            dbm.Criteria.Add(TzClientFilter.ccclientID, TzSQLOperator.soEqual, TZ_CI.ClientID);

            error = dbm.dbSelect(out t);
            if (error != TzCommandError.cmdOK)
                return error;
            // Row 0 of the client query is expected to exist; the flag drives the criteria, the
            // extra columns and the invoice handling below.
            bool useVatRate = t.Rows[0][TzClientFilter.ccvatpostingispaid].BooleanValue;

            // VAT RATE
            DataTable dtVAT = null;
            dbm.Table = TzTable.VatRate;
            dbm.SelFlt = dbm.SelFlt.Empty | TzVATFilter.vrvatID | TzVATFilter.vrvatCode;
            dbm.FrnFlt = dbm.FrnFlt.Empty | TzVATFrnFilter.vpclientFID | TzVATFrnFilter.vpvatPeriodFID | TzVATFrnFilter.vpvalidFrom | TzVATFrnFilter.vpvalidUntil;
            dbm.Criteria.Add(TzVATFilter.vrclientFID, TzSQLOperator.soEqual, TZ_CI.ClientID);
            dbm.Criteria.Add(TzVATFrnFilter.vpvatPeriodID, TzSQLOperator.soEqual, TZ_CI.VatPeriodID);

            dbm.Order.Add(TzVATFilter.vrvatCode);

            error = dbm.dbSelect(out dtVAT);
            if (error != TzCommandError.cmdOK)
                return error;

            // Currency
            dbm.Table = TzTable.Currency;
            // Currency rows provide the "unit" value used when the exchange rate of a summary row
            // is recalculated.
            dbm.SelFlt = dbm.SelFlt.Empty | TzCurrencyFilter.curID | TzCurrencyFilter.cursysCurrency | TzCurrencyFilter.cursysPos;
            dbm.Criteria.Add(TzCurrencyFilter.curclientFID, TzSQLOperator.soEqual, TZ_CI.ClientID);

            DataTable dtCur;
            error = dbm.dbSelect(out dtCur);
            if (error != TzCommandError.cmdOK)
                return error;

            // Distinct VAT IDs of the loaded rates, used for the IN criteria of both posting
            // queries.
            List<int> lstVatFID = new List<int>();
            foreach (DataRow drVatRate in dtVAT.Rows)
            {
                if (!lstVatFID.Contains((int)drVatRate["vatID"]))
                    lstVatFID.Add((int)drVatRate["vatID"]);
            }

            DateTime from = (DateTime)m_reportFilter.Rows[0]["dateFrom"];
            DateTime until = (DateTime)m_reportFilter.Rows[0]["dateUntil"];
            bool withDetails = !Convert.IsDBNull(m_reportFilter.Rows[0]["withDetails"]) && ((bool)m_reportFilter.Rows[0]["withDetails"]);

            m_dataMember = new DataTable("VATControl");

            m_dataMember.Columns.Add("accountCode", typeof(string));
            m_dataMember.Columns.Add("accountName", typeof(string));
            m_dataMember.Columns.Add("vatRel", typeof(int));
            m_dataMember.Columns.Add("accountRel", typeof(int));
            m_dataMember.Columns.Add("vatCode", typeof(string));
            m_dataMember.Columns.Add("vatPercent", typeof(decimal));
            m_dataMember.Columns.Add("vatQuote", typeof(decimal));
            m_dataMember.Columns.Add("amount", typeof(decimal));
            m_dataMember.Columns.Add("vatAmount", typeof(decimal));
            m_dataMember.Columns.Add("currencyCode", typeof(string));
            m_dataMember.Columns.Add("exchangeRate", typeof(decimal));
            m_dataMember.Columns.Add("vatCalculatedAmount", typeof(decimal));
            m_dataMember.Columns.Add("difference", typeof(decimal));
            m_dataMember.Columns.Add("fcAmount", typeof(decimal));
            m_dataMember.Columns.Add("vatFcAmount", typeof(decimal));
            m_dataMember.Columns.Add("vatCalculatedFcAmount", typeof(decimal));
            m_dataMember.Columns.Add("fcDifference", typeof(decimal));
            m_dataMember.Columns.Add("isInputTax", typeof(bool));


            TzFilter postingSelFlt = TzFilter.EmptyFilter
            | TzPostingFilter.pfcurrRate
            | TzPostingFilter.pfperiodFID
            | TzPostingFilter.pfdocNum
            | TzPostingFilter.pfaccountFID
            | TzPostingFilter.pfvatFID
            | TzPostingFilter.pftext
            | TzPostingFilter.pfpersonRoleFID
            | TzPostingFilter.pfinvoiceFID
            | TzPostingFilter.pfpartyFID
            | TzPostingFilter.pfpartyNum
            | TzPostingFilter.pffreePartyNum
            | TzPostingFilter.pfinvoiceNum
            | TzPostingFilter.pffreeInvoiceNum
            | TzPostingFilter.pfisDebit
            | TzPostingFilter.pfpaymentCondFID;

            TzFilter postingFrnFlt = TzFilter.EmptyFilter
            | TzPostingFrnFilter.pfnaccountCode
            | TzPostingFrnFilter.pfnaccountName
            | TzPostingFrnFilter.pfncurrencyCode
            | TzPostingFrnFilter.pfncurrencyFID
            | TzPostingFrnFilter.pfninvoiceNum
            | TzPostingFrnFilter.pfntext
            | TzPostingFrnFilter.pfnvatCode
            | TzPostingFrnFilter.pfndocDate
            | TzPostingFrnFilter.pfnpostAmount
            | TzPostingFrnFilter.pfnpostVat
            | TzPostingFrnFilter.pfnpaymentCondCode
            | TzPostingFrnFilter.pfnpersonRole;

            if (useVatRate)
            {
                postingFrnFlt |= TzPostingFrnFilter.pfncurrRate
                | TzPostingFrnFilter.pfnquote
                | TzPostingFrnFilter.pfndiscVatAmount
                | TzPostingFrnFilter.pfndiscVatAmountFc
                | TzPostingFrnFilter.pfnpaymentAmount;
            }

            TzDataRow dr = new TzDataRow(TzTable.vw_Posting);
            DataTable dtPosting = dr.CreateTableSchema(TzFilter.EmptyFilter | postingSelFlt | postingFrnFlt);
            dtPosting.Columns.Add("vatAmountCalculated", typeof(decimal));
            dtPosting.Columns.Add("postVatFcCalculated", typeof(decimal));

            TzDBDataViewManager dvm = null;
            // The data view manager adds its posting-with-currency criteria to dbm before the
            // posting query.
            error = TzDBDataViewManager.GetInstance(TZ_CI, TzDataViewEnum.dvePostingWithCurrency, ref dvm);
            if (error != TzCommandError.cmdOK)
                return error;

            // FiscalYear
            TzDataTable dtFP = null;
            // The descending sort with TopValue 1 returns the fiscal year with the latest
            // fyFIDtoDate. Its value becomes the due-date limit for open invoices further down.
            dbm.Table = TzTable.FiscalYear;
            dbm.TopValue = 1;
            dbm.SelFlt = dbm.SelFlt.Empty | TzFiscalYearFilter.fyFIDtoDate;
            dbm.Criteria.Add(TzFiscalYearFilter.fyclientFID, TzSQLOperator.soEqual, TZ_CI.ClientID);

            dbm.Order.Add(TzFiscalYearFilter.fyFIDtoDate, SortOrder.soDesc);

            error = dbm.dbSelect(out dtFP);
            if (error != TzCommandError.cmdOK)
                return error;

            DataTable dtGetPostingInvoiceBalance = null;
            DataTable dtFiscalYear = null;

            // Fiscal year IDs of the client; the posting query is limited to them through the IN
            // criterion.
            dbm.Table = TzTable.FiscalYear;

            dbm.SelFlt = dbm.SelFlt.Empty | TzFiscalYearFilter.fyFID;
            dbm.Criteria.Add(TzFiscalYearFilter.fyclientFID, TzSQLOperator.soEqual, TZ_CI.ClientID);

            dbm.Order.Add(TzFiscalYearFilter.fyFIDtoDate, SortOrder.soDesc);

            error = dbm.dbSelect(out dtFiscalYear);
            if (error != TzCommandError.cmdOK)
                return error;

            // dbm is reset before the posting query is assembled on vw_Posting.
            dbm.Reset();

            dbm.Table = TzTable.vw_Posting;

            dvm.FillDBManagerCriteria(dbm);
            dbm.SelFlt = dbm.SelFlt.Empty | postingSelFlt;
            dbm.FrnFlt = dbm.FrnFlt.Empty | postingFrnFlt;

            dbm.Criteria.Add(TzPostingFilter.pfvatFID, TzSQLOperator.soIn, lstVatFID);
            dbm.Criteria.Add(TzPostingFrnFilter.pfnfiscalYearFID, TzSQLOperator.soIn, SQLTransaction.TableColumnToArray(dtFiscalYear, TzFiscalYearFilter.fyFID));
            // Without the payment flag a posting counts only if its document date lies inside the
            // range.
            if (!useVatRate)
            {
                dbm.Criteria.Add(TzPostingFrnFilter.pfndocDate, TzSQLOperator.soGreaterEqual, from);
                dbm.Criteria.Add(TzPostingFrnFilter.pfndocDate, TzSQLOperator.soLessEqual, until);
            }
            else
            {
                // With the payment flag the criterion reads: (date in range AND (discVatAmount = 0
                // OR discVatAmount <> postAmount)) OR paymentAmount <> postAmount. This also lets
                // in postings outside the range whose payment differs from the posted amount.
                dbm.Criteria.BeginGroup();
                dbm.Criteria.BeginGroup();
                dbm.Criteria.Add(TzPostingFrnFilter.pfndocDate, TzSQLOperator.soGreaterEqual, from);
                dbm.Criteria.Add(TzPostingFrnFilter.pfndocDate, TzSQLOperator.soLessEqual, until);
                dbm.Criteria.BeginGroup();
                dbm.Criteria.Add(TzPostingFrnFilter.pfndiscVatAmount, TzSQLOperator.soEqual, 0);
                dbm.Criteria.GroupOperator(TzSQLGroupOperator.goOr);
                dbm.Criteria.Add(TzPostingFrnFilter.pfndiscVatAmount, TzSQLOperator.soNotEqual, TzPostingFrnFilter.pfnpostAmount);
                dbm.Criteria.EndGroup();
                dbm.Criteria.EndGroup();
                dbm.Criteria.GroupOperator(TzSQLGroupOperator.goOr);
                dbm.Criteria.Add(TzPostingFrnFilter.pfnpaymentAmount, TzSQLOperator.soNotEqual, TzPostingFrnFilter.pfnpostAmount);
                dbm.Criteria.EndGroup();
            }

            dbm.Order.Reset();

            // These parameters are set after the criteria and before the select that fills
            // dtGetPostingInvoiceBalance.
            dbm.SetParam(TzFieldParam.FilterFromDate, until);
            dbm.SetParam(TzFieldParam.ToDate, from);
            dbm.SetParam(TzFieldParam.ExpirationDate, until);

            error = dbm.dbSelect(out dtGetPostingInvoiceBalance);
            if (error != TzCommandError.cmdOK)
                return error;

            // Payment-based clients read the NoValuation balance columns. Their values are moved
            // under the plain names, so the valuation code below reads one pair of names in both
            // modes.
            if (useVatRate)
            {
                dtGetPostingInvoiceBalance.Columns.Remove("invoiceCustomBalance");
                dtGetPostingInvoiceBalance.Columns.Remove("invoicePeriodBalance");
                dtGetPostingInvoiceBalance.Columns["invoiceCustomBalanceNoValuation"].ColumnName = "invoiceCustomBalance";
                dtGetPostingInvoiceBalance.Columns["invoicePeriodBalanceNoValuation"].ColumnName = "invoicePeriodBalance";
            }

            // Loaded lazily on the first VAT rate, and only in payment mode: open-invoice postings
            // grouped by VAT ID, then reused for every later rate.
            Dictionary<int, List<TzDataRow>> dicVatPostings = null;
            foreach (DataRow drVat in dtVAT.Rows)
            {
                int vatfid = (int)drVat["vatID"];
                bool forInputTax = (bool)drVat["isInputTax"];
                // dicAccounts maps the original account ID, then the VAT percent, to its summary
                // row. dicCur maps the virtual accountRel to the currency row used for the rate
                // calculation. Both are rebuilt for each VAT rate.
                Dictionary<int, Dictionary<decimal, DataRow>> dicAccounts = new Dictionary<int, Dictionary<decimal, DataRow>>();
                Dictionary<int, DataRow> dicCur = new Dictionary<int, DataRow>();

                DataRow reportRow = null;
                if (useVatRate)
                {
                    // Get VatPeriodSum from Postings
                    DateTime fromDate = dtFP.Rows[0][TzFiscalYearFilter.fyFIDtoDate].DateValue;
                    if (dicVatPostings == null)
                    {
                        dicVatPostings = new Dictionary<int, List<TzDataRow>>();
                        TzDataTable dtVatPostings = null;

                        dbm.Table = TzTable.vw_Posting;
                        dbm.SelFlt = dbm.SelFlt = dbm.SelFlt.Empty
                        | postingSelFlt
                        ;
                        dbm.FrnFlt = dbm.FrnFlt.Empty
                        | postingFrnFlt
                        | TzPostingFrnFilter.pfndiscVatAmountFc
                        | TzPostingFrnFilter.pfndiscVatAmount
                        | TzPostingFrnFilter.pfndueDate
                        | TzPostingFrnFilter.pfntext
                        | TzPostingFrnFilter.pfninvoiceNum
                        | TzPostingFrnFilter.pfnpaymentAmount
                        | TzPostingFrnFilter.pfndocDate
                        | TzPostingFrnFilter.pfnpostAmount
                        | TzPostingFrnFilter.pfnpersonRole
                        | TzPostingFrnFilter.pfnvatFID
                        ;
                        dbm.Criteria.Add(TzPostingFrnFilter.pfndocDate, TzSQLOperator.soGreaterEqual, from);
                        dbm.Criteria.Add(TzPostingFrnFilter.pfndocDate, TzSQLOperator.soLessEqual, until);
                        // Open-invoice rows: document date in range, due before the latest
                        // fiscal-year date, linked to an invoice, not fully paid, with a loaded
                        // VAT ID, not a transfer payment condition, and belonging to this client.
                        dbm.Criteria.Add(TzPostingFrnFilter.pfndueDate, TzSQLOperator.soLess, fromDate);
                        dbm.Criteria.Add(TzPostingFilter.pfinvoiceFID, TzSQLOperator.soNotEqual, System.Guid.Empty);
                        dbm.Criteria.Add(TzPostingFrnFilter.pfnpaymentAmount, TzSQLOperator.soNotEqual, TzPostingFrnFilter.pfnpostAmount);
                        dbm.Criteria.Add(TzPostingFrnFilter.pfnvatFID, TzSQLOperator.soIn, lstVatFID);
                        dbm.Criteria.Add(TzPostingFrnFilter.pfnpaymentCondTransfer, TzSQLOperator.soEqual, false);
                        dbm.Criteria.Add(TzPostingFrnFilter.pfnclientFID, TzSQLOperator.soEqual, TZ_CI.ClientID);
                        dbm.SetParam(TzFieldParam.FilterFromDate, until);
                        dbm.SetParam(TzFieldParam.ToDate, from);
                        dbm.SetParam(TzFieldParam.ExpirationDate, until);
                        dbm.Order.Add(TzPostingFilter.pfinvoiceFID);

                        // The distinct select is ordered by invoice ID, which the loop below
                        // relies on to detect a new invoice.
                        error = dbm.dbSelectDistinct(out dtVatPostings);
                        if (error != TzCommandError.cmdOK)
                            return error;

                        foreach (var vatPosting in dtVatPostings.Rows)
                        {
                            if (!dicVatPostings.ContainsKey(vatPosting[TzPostingFrnFilter.pfnvatFID].IntValue))
                                dicVatPostings.Add(vatPosting[TzPostingFrnFilter.pfnvatFID].IntValue, new List<TzDataRow>());
                            dicVatPostings[vatPosting[TzPostingFrnFilter.pfnvatFID].IntValue].Add(vatPosting);
                        }
                    }
                    decimal rate = (decimal)drVat["rate"];
                    decimal quote = (decimal)drVat["quote"];
                    string vatCode = drVat["code"].ToString();

                    // A new synthetic row is made each time the invoice ID changes. Example:
                    // postings of invoices A, A, B yield one row for A and one for B, each built
                    // from the first posting of its invoice.
                    Guid invoiceFID = Guid.Empty;
                    List<TzDataRow> vatPostings = new List<TzDataRow>();
                    if (dicVatPostings.ContainsKey(vatfid))
                        vatPostings = dicVatPostings[vatfid];
                    foreach (TzDataRow drPF in vatPostings)
                    {
                        if (invoiceFID != drPF[TzPostingFilter.pfinvoiceFID].GuidValue)
                        {
                            invoiceFID = drPF[TzPostingFilter.pfinvoiceFID].GuidValue;
                            reportRow = dtGetPostingInvoiceBalance.NewRow();
                            // Synthetic rows get account -1 and an empty code. They therefore all
                            // fall into one summary row per VAT percent, which sorts first by
                            // account code.
                            reportRow["accountFID"] = -1;
                            reportRow["accountCode"] = string.Empty;
                            reportRow["invoiceNum"] = drPF[TzPostingFrnFilter.pfninvoiceNum].Value;
                            reportRow["text"] = drPF[TzPostingFrnFilter.pfntext].Value;
                            reportRow["currencyCode"] = drPF[TzPostingFrnFilter.pfncurrencyCode].Value;
                            reportRow["currencyFID"] = drPF[TzPostingFrnFilter.pfncurrencyFID].Value;
                            reportRow["exchangeRate"] = drPF[TzPostingFilter.pfcurrRate].Value;
                            reportRow["vatFID"] = vatfid;
                            // The due date is stored as docDate, so the in-range test below
                            // compares the due date.
                            reportRow["docDate"] = drPF[TzPostingFrnFilter.pfndueDate].DateValue;
                            reportRow["invoiceAmount"] = drPF[TzPostingFrnFilter.pfnpostAmount].Value;
                            reportRow["invoicePeriodBalance"] = drPF[TzPostingFrnFilter.pfnpaymentAmount].Value;

                            decimal amount = drPF[TzPostingFrnFilter.pfnpostAmount].DecimalValue;
                            decimal amountFc = drPF[TzPostingFrnFilter.pfndiscVatAmountFc].DecimalValue;
                            decimal vatAmount = 0, vatAmountFC = 0;

                            // A rate of 100 treats the whole amount as VAT. Otherwise
                            // CalcVATAmount splits the amount into net and VAT parts and
                            // overwrites amount and amountFc with the net value.
                            if (rate != 100)
                            {
                                TzFormat.CalcVATAmount(amount, rate, quote, true, TZ_CI.isVATSwissRounded, out amount, out vatAmount);
                                TzFormat.CalcVATAmount(amountFc, rate, quote, true, TZ_CI.isVATSwissRounded, out amountFc, out vatAmountFC);
                            }
                            else
                            {
                                vatAmount = amount;
                                vatAmountFC = amountFc;
                            }

                            reportRow["amount"] = amount;
                            reportRow["fcAmount"] = amountFc;
                            reportRow["vatFcAmount"] = vatAmountFC;
                            reportRow["vatAmount"] = vatAmount;
                            reportRow["vatPercent"] = rate;
                            reportRow["vatQuote"] = quote;
                            reportRow["vatCode"] = vatCode;

                            // Any role other than supplier is marked as debit, which sets the sign
                            // used when the row is summed.
                            reportRow["isDebit"] = drPF[TzPostingFrnFilter.pfnpersonRole].IntValue != (int)TzPersonRole.persSupplier;

                            // The insert position does not matter here, because the rows are read
                            // back through a sorted Select.
                            dtGetPostingInvoiceBalance.Rows.InsertAt(reportRow, 0);
                        }
                    }
                }
                // Rows for this VAT ID, ordered by account code, date and document number. numFID
                // restarts at 1 for every VAT rate.
                DataRow[] rows = dtGetPostingInvoiceBalance.Select("vatFID = " + vatfid, "accountCode, docDate, docNum");
                int numFID = 1;
                foreach (DataRow dtPostingRow in rows)
                {
                    // Only payment-mode rows that carry an invoice amount are scaled by the paid
                    // share of their invoice.
                    if (useVatRate && !Convert.IsDBNull(dtPostingRow["invoiceAmount"])
                        )
                    {
                        // Get invoice valuation
                        if ((DateTime)dtPostingRow["docDate"] < from || (DateTime)dtPostingRow["docDate"] > until)
                        {
                            if ((decimal)dtPostingRow["invoiceAmount"] != decimal.Zero
                                && (decimal)dtPostingRow["invoicePeriodBalance"] != decimal.Zero
                                && (decimal)dtPostingRow["invoicePeriodBalance"] != (decimal)dtPostingRow["invoiceAmount"])
                            {
                                decimal valuationFactor = decimal.One - (((decimal)dtPostingRow["invoicePeriodBalance"] / (decimal)dtPostingRow["invoiceAmount"]));
                                dtPostingRow["amount"] = valuationFactor * (decimal)dtPostingRow["amount"];
                                dtPostingRow["vatAmount"] = valuationFactor * (decimal)dtPostingRow["vatAmount"];
                                dtPostingRow["fcAmount"] = valuationFactor * (decimal)dtPostingRow["fcAmount"];
                                dtPostingRow["vatFcAmount"] = valuationFactor * (decimal)dtPostingRow["vatFcAmount"];
                            }
                        }
                        else
                        {
                            if ((decimal)dtPostingRow["invoiceAmount"] != decimal.Zero
                                && (decimal)dtPostingRow["invoiceCustomBalance"] != decimal.Zero
                                && (decimal)dtPostingRow["invoiceCustomBalance"] != (decimal)dtPostingRow["invoiceAmount"])
                            {
                                decimal valuationFactor = decimal.One - (((decimal)dtPostingRow["invoiceCustomBalance"] / (decimal)dtPostingRow["invoiceAmount"]));
                                dtPostingRow["amount"] = valuationFactor * (decimal)dtPostingRow["amount"];
                                dtPostingRow["vatAmount"] = valuationFactor * (decimal)dtPostingRow["vatAmount"];
                                dtPostingRow["fcAmount"] = valuationFactor * (decimal)dtPostingRow["fcAmount"];
                                dtPostingRow["vatFcAmount"] = valuationFactor * (decimal)dtPostingRow["vatFcAmount"];
                            }
                        }
                    }
                    // A summary row is created for the first row of each original account and VAT
                    // percent pair; later rows of the pair reuse it.
                    if (!dicAccounts.ContainsKey((int)dtPostingRow["accountFID"]) || !dicAccounts[(int)dtPostingRow["accountFID"]].ContainsKey((decimal)dtPostingRow["vatPercent"]))
                    {
                        if (dicAccounts.ContainsKey((int)dtPostingRow["accountFID"]) == false)
                            dicAccounts.Add((int)dtPostingRow["accountFID"], new Dictionary<decimal, DataRow>());

                        reportRow = m_dataMember.NewRow();
                        reportRow["accountCode"] = (dtPostingRow["accountCode"]);
                        reportRow["accountName"] = (dtPostingRow["accountName"]);
                        reportRow["vatCode"] = (drVat["code"]);
                        reportRow["vatPercent"] = (dtPostingRow["vatPercent"]);
                        reportRow["vatQuote"] = (dtPostingRow["vatQuote"]);
                        reportRow["vatRel"] = (dtPostingRow["vatFID"]);
                        reportRow["currencyCode"] = (dtPostingRow["currencyCode"]);
                        // The rate starts at 1 and is recalculated from the running totals after
                        // every row is added.
                        reportRow["exchangeRate"] = 1;

                        reportRow["amount"] = 0;
                        reportRow["vatAmount"] = 0;
                        reportRow["vatCalculatedAmount"] = 0;
                        reportRow["fcAmount"] = 0;
                        reportRow["vatFcAmount"] = 0;
                        reportRow["vatCalculatedFcAmount"] = 0;
                        reportRow["isInputTax"] = forInputTax;

                        dicAccounts[(int)dtPostingRow["accountFID"]].Add((decimal)dtPostingRow["vatPercent"], reportRow);
                        // The source row's accountFID is replaced by the next virtual number,
                        // which becomes the summary row's accountRel. dicAccounts stays keyed by
                        // the original ID.
                        dtPostingRow["accountFID"] = numFID++;
                        reportRow["accountRel"] = dtPostingRow["accountFID"];
                        if (!dicCur.ContainsKey((int)dtPostingRow["accountFID"]))
                            dicCur.Add((int)dtPostingRow["accountFID"], dtCur.Select("currencyID = " + dtPostingRow["currencyFID"])[0]);

                        m_dataMember.Rows.Add(reportRow);
                    }
                    else
                    {
                        // Later rows of the pair take over the summary row's accountRel, so their
                        // detail copies link to the same parent.
                        reportRow = dicAccounts[(int)dtPostingRow["accountFID"]][(decimal)dtPostingRow["vatPercent"]];
                        dtPostingRow["accountFID"] = reportRow["accountRel"];
                    }
                    // Debit rows count -1 and credit rows +1, and input-tax rates flip the sign.
                    // Example: a debit row under an input-tax rate adds with +1.
                    int signDebitCredit = 1;
                    if (Convert.ToBoolean(dtPostingRow["isDebit"]))
                        signDebitCredit = -1;
                    if (forInputTax)
                        signDebitCredit = -1 * signDebitCredit;

                    reportRow["amount"] = (decimal)reportRow["amount"] + ((decimal)dtPostingRow["amount"] * signDebitCredit);
                    // The VAT totals are rounded to two decimals after each addition; the net
                    // totals are not rounded.
                    reportRow["vatAmount"] = decimal.Round((decimal)reportRow["vatAmount"] + ((decimal)dtPostingRow["vatAmount"] * signDebitCredit), 2);
                    reportRow["fcAmount"] = (decimal)reportRow["fcAmount"] + ((decimal)dtPostingRow["fcAmount"] * signDebitCredit);
                    reportRow["vatFcAmount"] = decimal.Round((decimal)reportRow["vatFcAmount"] + ((decimal)dtPostingRow["vatFcAmount"] * signDebitCredit), 2);


                    decimal sumAmount = (decimal)dtPostingRow["amount"] * signDebitCredit;
                    decimal vatAmountCalculated = 0;
                    // The return value is assigned after the out parameter has been written, so
                    // vatAmountCalculated ends up holding the method's return value. That value is
                    // rounded to two places and added to the calculated total.
                    vatAmountCalculated = TzFormat.CalcVATAmount(sumAmount, (decimal)dtPostingRow["vatPercent"], (decimal)dtPostingRow["vatQuote"], true, false, out sumAmount, out vatAmountCalculated);
                    reportRow["vatCalculatedAmount"] = (decimal)reportRow["vatCalculatedAmount"] + decimal.Round(vatAmountCalculated, 2);


                    decimal sumFcAmount = (decimal)dtPostingRow["fcAmount"] * signDebitCredit;
                    decimal vatFcAmountCalculated = 0;
                    vatFcAmountCalculated = TzFormat.CalcVATAmount(sumFcAmount, (decimal)dtPostingRow["vatPercent"], (decimal)dtPostingRow["vatQuote"], true, false, out sumFcAmount, out vatFcAmountCalculated);
                    reportRow["vatCalculatedFcAmount"] = (decimal)reportRow["vatCalculatedFcAmount"] + decimal.Round(vatFcAmountCalculated, 2);
                    decimal accAmount = decimal.One;
                    // The rate is recalculated from the local and foreign totals and the unit of
                    // the group's currency; each row overwrites it, so the last row's result
                    // remains.
                    reportRow["exchangeRate"] = TzFormat.CalcRate((decimal)reportRow["amount"], (decimal)reportRow["fcAmount"], (decimal)dicCur[(int)dtPostingRow["accountFID"]]["unit"], ref accAmount);

                    if (withDetails)
                    {
                        // ImportRow copies the columns that exist in dtPosting by name, including
                        // the virtual accountFID. The calculated VAT is then written to that copy,
                        // the last row of the table.
                        dtPosting.ImportRow(dtPostingRow);
                        // Column lookup falls back to a case-insensitive match, so "Amount" and
                        // "FcAmount" find the amount and fcAmount columns.
                        decimal dtAmount = (decimal)dtPostingRow["Amount"];
                        decimal dtVatAmountCalculated = 0;
                        decimal dtFcAmount = (decimal)dtPostingRow["FcAmount"];
                        decimal dtVatFcAmountCalculated = 0;
                        dtVatAmountCalculated = TzFormat.CalcVATAmount(dtAmount, (decimal)dtPostingRow["vatPercent"], (decimal)dtPostingRow["vatQuote"], true, false, out dtAmount, out dtVatAmountCalculated);
                        dtPosting.Rows[dtPosting.Rows.Count - 1]["vatAmountCalculated"] = decimal.Round(dtVatAmountCalculated, 2);
                        dtVatFcAmountCalculated = TzFormat.CalcVATAmount(dtFcAmount, (decimal)dtPostingRow["vatPercent"], (decimal)dtPostingRow["vatQuote"], true, false, out dtFcAmount, out dtVatFcAmountCalculated);
                        dtPosting.Rows[dtPosting.Rows.Count - 1]["postVatFcCalculated"] = decimal.Round(dtVatFcAmountCalculated, 2);
                    }
                }
            }

            // Differences are taken only after every summary row holds its complete totals.
            foreach (DataRow dtrow in m_dataMember.Rows)
            {
                dtrow["difference"] = (decimal)dtrow["vatCalculatedAmount"] - (decimal)dtrow["vatAmount"];
                dtrow["fcDifference"] = (decimal)dtrow["vatCalculatedFcAmount"] - (decimal)dtrow["vatFcAmount"];
            }

            // The renames give the detail columns the relation names used by the summary table, as
            // in the calculator path.
            dtPosting.Columns["personRoleFID"].ColumnName = "personRole";
            dtPosting.Columns["vatFID"].ColumnName = "vatRel";
            dtPosting.Columns["accountFID"].ColumnName = "accountRel";


            AddRelation(m_dataMember.Columns["vatRel"], dtPosting.Columns["vatRel"]);
            AddRelation(m_dataMember.Columns["accountRel"], dtPosting.Columns["accountRel"]);

            AddOutReportTable(TZ_CI, dtPosting);

            return TzCommandError.cmdOK;
        }
    }
}
