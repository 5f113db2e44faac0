/*
 * Builds a VAT return as a one-row DataTable that holds, for each VAT group code, a VAT amount, a
 * net amount and a rate, plus date, creator, simplified-flag, print-date and currency fields, and
 * sets it as the report's data member. CreateFilter adds and defaults the filter columns.
 * GetFilter loads VAT codes, period groups, group details, client flags, currencies and daily
 * rates into named filter output tables. GetDataMember later reads those tables by name and
 * removes them. SaveReportFilter rewrites the current period's VAT-to-group mapping. Dictionaries
 * filled on first use cache rates, periods and group codes for the life of the instance.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Collections;
using IxtaVik;
using JalraRex;
using System.Data.SqlTypes;

namespace JalraRex
{
    using JalraRex.Action.Reports.VAT;
    using JalraRex.Action.Reports.VAT.VatCalulators;
    using JalraRex.Action.Reports.VAT.VatCalulators.Model;

    #region added for simplefied VAT handling
    /// <summary>
    /// VAT Report
    /// </summary>
    class TzVATOfficialReport : TzGLReport
    {
        /// <summary>
        /// VAT rate rows keyed first by VAT period id and then by VAT rate id. They are loaded once
        /// for the client by GetVATRate, which reads them by period id and then by the VAT id it is
        /// passed.
        /// </summary>
        private Dictionary<int, Dictionary<int, TzDataRow>> dictVatRates;
        /// <summary>
        /// The client's VAT periods, ordered by start value descending and loaded once by
        /// GetVATPeriodID. Because of that order, the first row whose start is on or before a date
        /// is the latest period already begun by that date.
        /// </summary>
        private TzDataTable dtVATPeriodCashe;
        /// <summary>
        /// Group codes keyed by VAT id and then by VAT period id, filled once by GetGroupCodes.
        /// Each list holds distinct trimmed codes.
        /// </summary>
        private System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.IList<string>>> dictCodes;
        /// <summary>
        /// VAT rows keyed by VAT id and then by VAT period id, filled by FillVatCache.
        /// GetVATPeriodID compares the rate in these rows with a posting's percent.
        /// </summary>
        private Dictionary<int, Dictionary<int, TzDataRow>> dictVatCache;
        internal override TzReportType Type
        {
            get
            {
                return TzReportType.VatOfficialReport;
            }
        }

        internal override bool Singleton
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Extends the base filter with this report's columns and seeds row 0, which
        /// base.CreateFilter must already have created, with defaults. An error from the base call
        /// or from the date lookup is returned before any column is added.
        /// </summary>
        internal override TzCommandError CreateFilter(TzNetClient TZ_CI)
        {
            TzCommandError error = base.CreateFilter(TZ_CI);

            if (error != TzCommandError.ErrorNoError)
            {
                return error;
            }

            // These are only initial values for the ref parameters. GetDates replaces them with
            // the default report range.
            DateTime dtFrom = DateTime.Now;
            DateTime dtUntil = DateTime.Now;
            error = SQLTransaction.GetDates(TZ_CI, ref dtFrom, ref dtUntil);

            if (error != TzCommandError.ErrorNoError)
            {
                return error;
            }

            m_reportFilter.Columns.Add("dateFrom", typeof(DateTime));
            m_reportFilter.Columns.Add("dateUntil", typeof(DateTime));
            m_reportFilter.Columns.Add("emptyBlank", typeof(bool));
            m_reportFilter.Columns.Add("creatorName", typeof(string));
            m_reportFilter.Columns.Add("creatorPhone", typeof(string));
            m_reportFilter.Columns.Add("creatorDetails", typeof(string));
            m_reportFilter.Columns.Add("vatSimplefied", typeof(bool));
            m_reportFilter.Columns.Add("deductPreviousReports", typeof(bool));
            m_reportFilter.Columns.Add("offsetTop", typeof(int));
            m_reportFilter.Columns.Add("offsetLeft", typeof(int));
            m_reportFilter.Columns.Add("isRatePreprinted", typeof(bool));
            m_reportFilter.Columns.Add("isReconciliation", typeof(bool));

            DataTable dt;
            // Adds one decimal column per row of the "Vat" filter output table, named by that
            // row's vatID, so each VAT code can carry an amount in the filter.
            foreach (DataRow dr in TzReportBase.GetOutReportFilterTable(TZ_CI, "Vat").Rows)
            {
                m_reportFilter.Columns.Add(dr["vatID"].ToString(), typeof(decimal));
                m_reportFilter.Columns[dr["vatID"].ToString()].DefaultValue = 0;
            }

            m_reportFilter.Columns.Add("currencyFID", typeof(int));
            m_reportFilter.Columns.Add("exchangeRate", typeof(decimal));

            DataRow drOut = m_reportFilter.Rows[0];

            dt = TzReportBase.GetOutReportFilterTable(TZ_CI, "Client");

            // Reads the client flag from the first row of the "Client" filter output table, so
            // that table must hold at least one row.
            drOut["vatSimplefied"] = dt.Rows[0]["vatSimplefied"];
            drOut["dateFrom"] = dtFrom;
            drOut["dateUntil"] = dtUntil;
            drOut["emptyBlank"] = false;
            // Previous reports are deducted unless the caller clears this. A currencyFID of -1 and
            // an exchangeRate of 0 mean that no foreign currency and no fixed rate were chosen;
            // both data paths test for these values.
            drOut["deductPreviousReports"] = true;
            drOut["creatorName"] = string.Empty;
            drOut["creatorPhone"] = string.Empty;
            drOut["creatorDetails"] = string.Empty;
            drOut["isRatePreprinted"] = false;
            drOut["isReconciliation"] = false;
            drOut["currencyFID"] = -1;
            drOut["exchangeRate"] = 0;
            drOut["offsetTop"] = 0;
            drOut["offsetLeft"] = 0;

            return TzCommandError.ErrorNoError;
        }

        /// <summary>
        /// Debug sessions run the inline calculation in GetDataMemberOldApproach; every other
        /// session uses the calculator in GetDataMemberNewApproach. Both fill m_dataMember with a
        /// one-row VatGroup table of the same shape.
        /// </summary>
        internal override TzCommandError GetDataMember(TzNetClient TZ_CI)
        {
            if (TZ_CI.IsDebug)
            {
                return this.GetDataMemberOldApproach(TZ_CI);
            }

            return this.GetDataMemberNewApproach(TZ_CI);
        }

        /// <summary>
        /// Reads the filter and client settings, clamps the date range and checks that the
        /// session's VAT period matches the range end. It then resolves the target currency and
        /// hands the work to VatOfficialReportCalculator. Finally it copies the calculator's group
        /// totals and the header fields into the data row. Any database error or compatibility
        /// refusal is returned at once, and m_dataMember is left unset.
        /// </summary>
        internal TzCommandError GetDataMemberNewApproach(TzNetClient TZ_CI)
        {
            TzCommandError error = TzCommandError.ErrorNoError;

            // The column can be missing when the filter row did not come from CreateFilter. It is
            // added so the client flag can be written into row 0.
            if (!m_reportFilter.Columns.Contains("vatSimplefied"))
            {
                m_reportFilter.Columns.Add("vatSimplefied", typeof(bool));
            }

            DataTable dtClient = TzReportBase.GetOutReportFilterTable(TZ_CI, "Client");
            // Both client flags are read from the first row of the "Client" table that GetFilter
            // stored. A DBNull value there would make the bool cast throw.
            bool vatPaymentBased = (bool)dtClient.Rows[0]["vatPaymentBased"];
            m_reportFilter.Rows[0]["vatSimplefied"] = dtClient.Rows[0]["vatSimplefied"];
            bool deductPreviousReports = (bool)m_reportFilter.Rows[0]["deductPreviousReports"];


            int currencyFID = (int)m_reportFilter.Rows[0]["currencyFID"];
            decimal exchangeRate = (decimal)m_reportFilter.Rows[0]["exchangeRate"];
            DataTable dtGroup = TzReportBase.GetOutReportFilterTable(TZ_CI, "VatGroupDetail");

            DateTime dtFrom = DateTime.Now;
            DateTime dtUntil = DateTime.Now;

            error = SQLTransaction.GetDates(TZ_CI, ref dtFrom, ref dtUntil);
            if (error != TzCommandError.ErrorNoError)
            {
                return error;
            }

            // With deduction, the start is the later of the filter's dateFrom and the GetDates
            // start. Without deduction, the filter's dateFrom is used as is. The end is always the
            // earlier of the two end dates. Example: a filter starting on the 1st with a range
            // start on the 5th gives the 5th with deduction and the 1st without it.
            if (deductPreviousReports)
            {
                dtFrom = (DateTime)m_reportFilter.Rows[0]["dateFrom"] > dtFrom.Date ? ((DateTime)m_reportFilter.Rows[0]["dateFrom"]).Date : dtFrom.Date;
            }
            else
            {
                dtFrom = ((DateTime)m_reportFilter.Rows[0]["dateFrom"]).Date;
            }
            dtUntil = ((DateTime)m_reportFilter.Rows[0]["dateUntil"]).Date < dtUntil.Date ? ((DateTime)m_reportFilter.Rows[0]["dateUntil"]).Date : dtUntil.Date;

            TzDBManager dbMan = new TzDBManager(TZ_CI);

            bool withWarning = true;
            // The period check runs by default. It is skipped only when the input dataset carries
            // a VATReportSettings table with a withWarning column whose first row is false.
            if (TZ_CI.ds_in.Tables.Contains("VATReportSettings") && TZ_CI.ds_in.Tables["VATReportSettings"].Columns.Contains("withWarning"))
            {
                withWarning = (bool)TZ_CI.ds_in.Tables["VATReportSettings"].Rows[0]["withWarning"];
            }
            if (withWarning)
            {
                // Loads the client's VAT periods in ascending start order. The loop keeps the last
                // period whose start is on or before dtUntil. If that period differs from the
                // session's VatPeriodID, a VATReportDetails table holding the suggested period id
                // is added to ds_out and ErrorIncompatibleVATPeriod is returned. If no period has
                // started by dtUntil, the check passes.
                dbMan.Table = TzTable.VATPeriodList;
                dbMan.SelFlt = dbMan.SelFlt.Empty | TzVATPeriodFilter.Value | TzVATPeriodFilter.ID;
                dbMan.Criteria.Add(TzVATPeriodFilter.FiscalYearID, TzSQLOperator.IsEqual, TZ_CI.ClientID, true);
                dbMan.Order.Add(TzVATPeriodFilter.Value);
                TzDataTable dtPeriods;
                error = dbMan.dbSelect(out dtPeriods);
                if (error != TzCommandError.ErrorNoError)
                {
                    return error;
                }
                TzDataRow drSelected = null;
                foreach (TzDataRow dr in dtPeriods)
                {
                    if (dtUntil.Date >= dr[TzVATPeriodFilter.Value].DateValue)
                    {
                        drSelected = dr;
                    }
                }
                if (drSelected != null && drSelected.ID != TZ_CI.VatPeriodID)
                {
                    DataTable dtOut = TZ_CI.ds_out.Tables.Add("VATReportDetails");
                    dtOut.Columns.Add("vatPeriodFID", typeof(Int32));
                    dtOut.Rows.Add(new object[] { drSelected.ID });
                    return TzCommandError.ErrorIncompatibleVATPeriod;
                }
            }

            // Looks up the client's default currency id and its trimmed code. The code goes to the
            // output unless a different currency was chosen.
            dbMan.Table = TzTable.IsDefault;
            dbMan.SelFlt = dbMan.SelFlt.Empty | TzIsDefaultFilter.SCur;
            dbMan.FrnFlt = dbMan.FrnFlt.Empty | TzIsDefaultFrnFilter.Code;
            dbMan.Criteria.Add(TzIsDefaultFilter.FID, TzSQLOperator.IsEqual, TZ_CI.ClientID, true);
            TzDataTable dtCurr;
            error = dbMan.dbSelect(out dtCurr);

            string currCode;
            Currency currency;

            if (error != TzCommandError.ErrorNoError)
            {
                return error;
            }

            currCode = dtCurr.Rows[0][TzIsDefaultFrnFilter.Code].StringTrimValue;

            // The switch happens only for a positive currencyFID that differs from the default
            // currency. An unknown id returns ErrorInvalidArgument. The chosen currency carries
            // its own factor, while the default currency gets a factor of one.
            if (currencyFID > 0 && dtCurr.Rows[0][TzIsDefaultFilter.SCur].IntValue != currencyFID)
			{
                //currency changed
                dbMan.Table = TzTable.Currency;
                dbMan.SelFlt = dbMan.SelFlt.Empty | TzCurrencyFilter.Code | TzCurrencyFilter.Rate | TzCurrencyFilter.Factor | TzCurrencyFilter.ID;
                dbMan.Criteria.Add(TzCurrencyFilter.ID, TzSQLOperator.IsEqual, currencyFID, true);
                TzDataTable dtObjectCurrency;
                error = dbMan.dbSelect(out dtObjectCurrency);
                if (error != TzCommandError.ErrorNoError)
                {
                    return error;
                }
                if (dtObjectCurrency.Rows.Count == 0)
                {
                    return TzCommandError.ErrorInvalidArgument;
                }

                currCode = dtObjectCurrency.Rows[0][TzCurrencyFilter.Code].StringTrimValue;
                currency = new Currency(dtObjectCurrency.Rows[0][TzCurrencyFilter.ID].IntValue, currCode, dtObjectCurrency.Rows[0][TzCurrencyFilter.Factor].DecimalValue);
            }
            else
            {
                currency = new Currency(dtCurr.Rows[0][TzIsDefaultFilter.SCur].IntValue, currCode, decimal.One);
            }

            // Reads the earliest fiscal-year date for the client (top 1, ascending). A failed
            // lookup ends the method.
            TzDataTable startDate;
            startDate=null;
            dbMan.Table=TzTable.FiscalYearDate;
            dbMan.TopValue=1;
            dbMan.SelFlt=dbMan.SelFlt.Empty|TzFiscalYearFilter.Date;
            dbMan.Criteria.Add(TzFiscalYearFilter.FiscalYearID, TzSQLOperator.IsEqual, TZ_CI.ClientID, true);
            dbMan.Order.Add(TzFiscalYearFilter.Date, SortOrder.Ascending);
            error = dbMan.dbSelect(out startDate);
            if (error != TzCommandError.ErrorNoError)
            {
                return error;
            }

            // Collects each distinct vatFID from the group-detail filter rows, keeping the vatCode
            // of the first row seen for that id.
            List<int> vatIds = new List<int>();
            List<Vat> vatList = new List<Vat>();
            foreach (DataRow dr in dtGroup.Rows)
            {
                if (!vatIds.Contains((int)dr["vatFID"]))
                {
                    vatIds.Add((int)dr["vatFID"]);
                    vatList.Add(new Vat((int)dr["vatFID"], (string)dr["vatCode"]));
                }
            }


            // A zero exchange rate is passed as null, so the converter gets no fixed rate. Any
            // other value is passed as a fixed rate. The default currency id is always the source
            // currency.
            var currencyConverter = new CurrencyConverter(dbMan, TZ_CI.ClientID, dtCurr.Rows[0][TzIsDefaultFilter.SCur].IntValue, exchangeRate != decimal.Zero ? exchangeRate : (decimal?)null);
            var postingFinder = new PostingFinder(TZ_CI);
            var vatPeriodCached = new VatPeriodsCollection(new VatPeriodsFinder(dbMan, TZ_CI.ClientID));
            // Payment-based clients get a posting source that also consults the cached VAT
            // periods. Other clients get the plain posting source. The same period collection is
            // shared with the calculator.
            IVatPostingSource postingProvider = vatPaymentBased ? new VatPaymentBasedPostingSource(postingFinder, vatPeriodCached) : new VatPostingSource(postingFinder);
            var officialVatSavedReportSource = new VatOffcialSavedReportSource(TZ_CI);
            var reportCalculator = new VatOfficialReportCalculator(vatPeriodCached, postingProvider, currencyConverter, officialVatSavedReportSource);

            // The calculator receives the distinct VAT codes, the clamped range, the target
            // currency and the deduction flag. It returns group amounts and, possibly, an error
            // message.
            VatOfficialReport vatReport = reportCalculator.Calculate(vatList, new DateRange(dtFrom, dtUntil), currency, deductPreviousReports);


            // A non-blank message goes through ProcessNotCompatible. The report is still built
            // when the user's settings say to ignore compatibility warnings.
            if (!string.IsNullOrWhiteSpace(vatReport.ErrorMessage))
            {
                error = ProcessNotCompatible(TZ_CI, vatReport.ErrorMessage);
                if (error != TzCommandError.ErrorNoError)
                {
                    return error;
                }
            }

            // The output is a single row named VatGroup. Every VAT group gets three decimal
            // columns: its code for the VAT amount, net_code for the net amount and rate_code for
            // the rate. All three start at zero, so groups without amounts still appear.
            DataTable dtGroupNode = new DataTable("VatGroup");
            dtGroupNode.Rows.Add(dtGroupNode.NewRow());


            TzDataTable dt;
            dt = null;
            dbMan.Table = TzTable.VATGroup;
            dbMan.SelFlt = dbMan.SelFlt.All;
            dbMan.dbSelect(out dt);
            if (error != TzCommandError.ErrorNoError)
            {
                return error;
            }

            foreach (TzDataRow dr in dt.Rows)
            {
                dtGroupNode.Columns.Add(dr[TzVATGroupFilter.Code].StringTrimValue, typeof(decimal));
                dtGroupNode.Rows[0][dr[TzVATGroupFilter.Code].StringTrimValue] = 0;

                dtGroupNode.Columns.Add("net_" + dr[TzVATGroupFilter.Code].StringTrimValue, typeof(decimal));
                dtGroupNode.Rows[0]["net_" + dr[TzVATGroupFilter.Code].StringTrimValue] = 0;

                dtGroupNode.Columns.Add("rate_" + dr[TzVATGroupFilter.Code].StringTrimValue, typeof(decimal));
                dtGroupNode.Rows[0]["rate_" + dr[TzVATGroupFilter.Code].StringTrimValue] = 0;
            }

            // Overwrites the zeros with the calculator's values. Every group code it returns must
            // already exist as a column from the VATGroup load above.
            foreach (var vatGroup in vatReport.GroupAmounts)
            {
                var groupCode = vatGroup.VatGroup.Code;
                dtGroupNode.Rows[0]["rate_" + groupCode] = vatGroup.VatGroup.Rate.Value;
                dtGroupNode.Rows[0]["net_" + groupCode] = vatGroup.Amount.NetAmount;
                dtGroupNode.Rows[0][groupCode] = vatGroup.Amount.VatAmount;
            }

            // "date" and "dateUntil" both hold the clamped range end.
            dtGroupNode.Columns.Add("date", typeof(DateTime));
            dtGroupNode.Rows[0]["date"] = dtUntil;

            dtGroupNode.Columns.Add("dateFrom", typeof(DateTime));
            dtGroupNode.Rows[0]["dateFrom"] = dtFrom;

            dtGroupNode.Columns.Add("dateUntil", typeof(DateTime));
            dtGroupNode.Rows[0]["dateUntil"] = dtUntil;

            dtGroupNode.Columns.Add("emptyBlank", typeof(bool));
            dtGroupNode.Rows[0]["emptyBlank"] = m_reportFilter.Rows[0]["emptyBlank"];

            dtGroupNode.Columns.Add("creatorName", typeof(string));
            dtGroupNode.Rows[0]["creatorName"] = m_reportFilter.Rows[0]["creatorName"];

            dtGroupNode.Columns.Add("creatorPhone", typeof(string));
            dtGroupNode.Rows[0]["creatorPhone"] = m_reportFilter.Rows[0]["creatorPhone"];

            dtGroupNode.Columns.Add("creatorDetails", typeof(string));
            dtGroupNode.Rows[0]["creatorDetails"] = m_reportFilter.Rows[0]["creatorDetails"];

            

            // A blank details field becomes name and phone joined by a space. If name and phone
            // are both blank, the name takes the details value. Example: with all three blank,
            // details becomes " " and then the name becomes " " too.
            if (dtGroupNode.Rows[0]["creatorDetails"].ToString().Trim() == string.Empty)
            {
                dtGroupNode.Rows[0]["creatorDetails"] = dtGroupNode.Rows[0]["creatorName"] + " " + dtGroupNode.Rows[0]["creatorPhone"];
            }

            if (dtGroupNode.Rows[0]["creatorName"].ToString().Trim() == string.Empty && dtGroupNode.Rows[0]["creatorPhone"].ToString().Trim() == string.Empty)
            {
                dtGroupNode.Rows[0]["creatorName"] = dtGroupNode.Rows[0]["creatorDetails"];
            }


            // The simplified flag is stored in a string-typed column here, while the filter holds
            // it as bool.
            dtGroupNode.Columns.Add("vatSimplefied", typeof(string));
            dtGroupNode.Rows[0]["vatSimplefied"] = m_reportFilter.Rows[0]["vatSimplefied"];

            dtGroupNode.Columns.Add("printDate", typeof(DateTime));
            dtGroupNode.Rows[0]["printDate"] = DateTime.Now;


            // Drops the filter output tables that GetFilter added and this method read.
            TzReportBase.RemoveOutReportFilterTable(TZ_CI, "VatGroupDetail");
            TzReportBase.RemoveOutReportFilterTable(TZ_CI, "Vat");
            TzReportBase.RemoveOutReportFilterTable(TZ_CI, "VATGroup");
            TzReportBase.RemoveOutReportFilterTable(TZ_CI, "Client");


            // The finished table becomes the data member, with currencyCode added as a string
            // column. Each of its columns the filter lacks is then copied into filter row 0.
            // Columns the filter already has, such as dateFrom, keep their filter values.
            m_dataMember = dtGroupNode;
            m_dataMember.Columns.Add("currencyCode");
            m_dataMember.Rows[0]["currencyCode"] = currCode;
            foreach (DataColumn col in m_dataMember.Columns)
            {
                if (!m_reportFilter.Columns.Contains(col.ColumnName))
                {
                    m_reportFilter.Columns.Add(col.ColumnName, col.DataType);
                    m_reportFilter.Rows[0][col.ColumnName] = m_dataMember.Rows[0][col.ColumnName];
                }
            }

            return error;
        }

        /// <summary>
        /// Computes the same one-row VatGroup table inline. It loads previously saved report
        /// filters and checks them for compatibility, seeds each period group with minus the saved
        /// amounts, and reads postings for the range. For payment-based clients it adds synthetic
        /// rows for open invoices from earlier fiscal years and prorates amounts by paid share. It
        /// then converts currency, flips debit signs, averages group rates and adds each posting to
        /// the groups mapped to its VAT id and period. Any error is returned at once.
        /// </summary>
        internal TzCommandError GetDataMemberOldApproach(TzNetClient TZ_CI)
		{
			if(!m_reportFilter.Columns.Contains("vatSimplefied"))
			{
				m_reportFilter.Columns.Add("vatSimplefied", typeof(bool));
			}
			TzCommandError error;
			DataTable dtClient = TzReportBase.GetOutReportFilterTable(TZ_CI, "Client");
			bool vatPaymentBased = (bool)dtClient.Rows[0]["vatPaymentBased"];
            m_reportFilter.Rows[0]["vatSimplefied"] = dtClient.Rows[0]["vatSimplefied"];
			bool deductPreviousReports=(bool)m_reportFilter.Rows[0]["deductPreviousReports"];
			

			int currencyFID=(int)m_reportFilter.Rows[0]["currencyFID"];
			decimal exchangeRate=(decimal)m_reportFilter.Rows[0]["exchangeRate"];
			DataTable dtGroup=TzReportBase.GetOutReportFilterTable(TZ_CI, "VatGroupDetail");

			DateTime dtFrom=DateTime.Now;
			DateTime dtUntil=DateTime.Now;

			error=SQLTransaction.GetDates(TZ_CI, ref dtFrom, ref dtUntil);
			if(error != TzCommandError.ErrorNoError)
			{
				return error;
			}

			if(deductPreviousReports)
			{
				// The range is clamped the same way as in the calculator-based path.
				dtFrom=(DateTime)m_reportFilter.Rows[0]["dateFrom"]>dtFrom.Date?((DateTime)m_reportFilter.Rows[0]["dateFrom"]).Date:dtFrom.Date;
			}
			else
			{
                dtFrom = ((DateTime)m_reportFilter.Rows[0]["dateFrom"]).Date;
			}
            dtUntil = ((DateTime)m_reportFilter.Rows[0]["dateUntil"]).Date < dtUntil.Date ? ((DateTime)m_reportFilter.Rows[0]["dateUntil"]).Date : dtUntil.Date;

			TzDBManager dbMan=new TzDBManager(TZ_CI);

            bool withWarning = true;
            if (TZ_CI.ds_in.Tables.Contains("VATReportSettings") && TZ_CI.ds_in.Tables["VATReportSettings"].Columns.Contains("withWarning"))
            {
                withWarning = (bool)TZ_CI.ds_in.Tables["VATReportSettings"].Rows[0]["withWarning"];
            }
            if (withWarning)
            {
                dbMan.Table = TzTable.VATPeriodList;
                dbMan.SelFlt = dbMan.SelFlt.Empty | TzVATPeriodFilter.Value | TzVATPeriodFilter.ID;
                dbMan.Criteria.Add(TzVATPeriodFilter.FiscalYearID, TzSQLOperator.IsEqual, TZ_CI.ClientID, true);
                dbMan.Order.Add(TzVATPeriodFilter.Value);
                TzDataTable dt;
                error = dbMan.dbSelect(out dt);
                if (error != TzCommandError.ErrorNoError)
                {
                    return error;
                }

                TzDataRow drSelected = null;
                foreach (TzDataRow dr in dt)
                {
                    if (dtUntil.Date >= dr[TzVATPeriodFilter.Value].DateValue)
                    {
                        drSelected = dr;
                    }
                }
                if (drSelected != null && drSelected.ID != TZ_CI.VatPeriodID)
                {
                    DataTable dtOut = TZ_CI.ds_out.Tables.Add("VATReportDetails");
                    dtOut.Columns.Add("vatPeriodFID", typeof(Int32));
                    dtOut.Rows.Add(new object[] { drSelected.ID });
                    return TzCommandError.ErrorIncompatibleVATPeriod;
                }
            }

			// dtRateList stays null unless a foreign currency is chosen, and in that case no
			// conversion is applied to postings. tgtRate stays one unless the chosen currency
			// supplies a factor.
			TzCurrencyDailyRateManager dtRateList=null;
			decimal tgtRate=decimal.One;
			string currCode=string.Empty ;
			dbMan.Table=TzTable.IsDefault;
			dbMan.SelFlt=dbMan.SelFlt.Empty|TzIsDefaultFilter.SCur;
			dbMan.FrnFlt=dbMan.FrnFlt.Empty|TzIsDefaultFrnFilter.Code;
			dbMan.Criteria.Add(TzIsDefaultFilter.FID,TzSQLOperator.IsEqual,TZ_CI.ClientID,true);
			TzDataTable dtCurr;
			error=dbMan.dbSelect(out dtCurr);

			if(error != TzCommandError.ErrorNoError)
			{
				return error;
			}

			// The switch happens for any currencyFID other than -1 that differs from the default
			// currency. The currency row is read directly, so the id must exist.
			if(currencyFID!=-1 && dtCurr.Rows[0][TzIsDefaultFilter.SCur].IntValue != currencyFID)
			{
				//currency changed
				TzDataTable dt,rateTable=null;
				dbMan.Table=TzTable.Currency;
				dbMan.SelFlt=dbMan.SelFlt.Empty
					|TzCurrencyFilter.Code
					|TzCurrencyFilter.Rate
                    | TzCurrencyFilter.Factor
					| TzCurrencyFilter.ID;
				dbMan.Criteria.Add(TzCurrencyFilter.ID,TzSQLOperator.IsEqual,currencyFID,true);
				error=dbMan.dbSelect(out dt);

				if(error != TzCommandError.ErrorNoError)
				{
					return error;
				}
								
				currCode=dt.Rows[0][TzCurrencyFilter.Code].StringTrimValue;
				tgtRate=dt.Rows[0][TzCurrencyFilter.Factor].DecimalValue;

				// With no fixed rate, every daily rate of the chosen currency is loaded. With a
				// fixed rate, the currency row's Rate cell is overwritten and no daily-rate table
				// is passed. The rate manager is then built from whichever data is present.
				if(exchangeRate==decimal.Zero)
				{
					dbMan.Table=TzTable.CurrencyDailyRate;
					dbMan.SelFlt=dbMan.SelFlt.Empty
						|TzCurrencyRateFilter.RateDate
						|TzCurrencyRateFilter.Rate
						| TzCurrencyRateFilter.CurrencyID;
					dbMan.Criteria.Add(TzCurrencyRateFilter.CurrencyID,TzSQLOperator.IsEqual,currencyFID,true);
					error=dbMan.dbSelect(out rateTable);

					if(error != TzCommandError.ErrorNoError)
					{
						return error;
					}
				}
				else
				{
					dt.Rows[0][TzCurrencyFilter.Rate].Value=exchangeRate;
				}
				dtRateList=new TzCurrencyDailyRateManager();
				dtRateList.AddData(dt,rateTable);

			}

			// Loads the stored filter bodies for report id 59 in the session's fiscal year. Each
			// body is turned back into a "ReportFilter" table.
			TzDataTable dtRrpCodes=null;
			dbMan.Table=TzTable.ReportFilter;
			dbMan.FrnFlt=dbMan.FrnFlt.Empty|(TzReportFilterFrnFilter.Body);
			dbMan.Criteria.Add(TzReportFilterFrnFilter.RepID,TzSQLOperator.IsEqual,59,true);
			dbMan.Criteria.Add(TzReportFilterFrnFilter.FiscalYearID,TzSQLOperator.IsEqual,TZ_CI.FiscalYearID,true);
			error=dbMan.dbSelect(out dtRrpCodes);
			if(error != TzCommandError.ErrorNoError)
			{
				return error;
			}

			// The first saved table supplies the schema; Clone copies structure only. Later tables
			// add any columns that are missing. Row 0 of each saved table is imported, so
			// prevGroupCodes ends with one row per saved report over the union of their columns.
			// With no saved reports it stays null, and both deduction blocks are skipped.
			DataTable prevGroupCodes=null;

			foreach(DataRow dr in dtRrpCodes.Rows)
			{
                DataTable dtTmp= null;
				SQLTransaction.GetTableFromBytes((byte[])dr["filterBody"], "ReportFilter", ref dtTmp);
				if(prevGroupCodes==null)
				{
					prevGroupCodes=new DataTable();
					prevGroupCodes=dtTmp.Clone();
				}
				else
				{
					foreach(DataColumn dc in dtTmp.Columns)
					{
						if(!prevGroupCodes.Columns.Contains(dc.ColumnName))
						{
							prevGroupCodes.Columns.Add(dc.ColumnName,dc.DataType);
						}
					}
				}

				prevGroupCodes.ImportRow(dtTmp.Rows[0]);
			}

			DataTable dtCurrentVATGroup=new DataTable("VatGroup");
			dtCurrentVATGroup.Rows.Add(dtCurrentVATGroup.NewRow());


			// Loads the VAT groups of the session's current period together with their group
			// codes. These decide which columns receive deductions and postings.
			TzDataTable dtPeriodGroups;
			dtPeriodGroups=null;
			dbMan.Table=TzTable.VATPeriodGroup;
			dbMan.SelFlt=dbMan.SelFlt.All;
			dbMan.FrnFlt=dbMan.FrnFlt.Empty|(TzVATPeriodGroupFrnFilter.VATGroupCode);
			dbMan.Criteria.Add(TzVATPeriodGroupFilter.VATPeriodFID,TzSQLOperator.IsEqual,TZ_CI.VatPeriodID,true);
			error=dbMan.dbSelect(out dtPeriodGroups);

			if(error != TzCommandError.ErrorNoError)
			{
				return error;
			}


			//add columns				
			if(!LastGetForEdit)
			{
				// Runs only when LastGetForEdit is false. It adds columns for every VAT group, not
				// just the current period's, with DefaultValue and row value set to zero.
				TzDataTable dtVatGroups=null;
				dbMan.Table=TzTable.VATGroup;
				dbMan.SelFlt=dbMan.SelFlt.All;
				dbMan.dbSelect(out dtVatGroups);
				if(error != TzCommandError.ErrorNoError)
				{
					return error;
				}

				foreach(TzDataRow dr in dtVatGroups.Rows)
				{
					dtCurrentVATGroup.Columns.Add(dr[TzVATGroupFilter.Code].StringTrimValue,typeof(decimal));
                    dtCurrentVATGroup.Columns[dr[TzVATGroupFilter.Code].StringTrimValue].DefaultValue = 0;
					dtCurrentVATGroup.Rows[0][dr[TzVATGroupFilter.Code].StringTrimValue] = 0;

					dtCurrentVATGroup.Columns.Add("net_" + dr[TzVATGroupFilter.Code].StringTrimValue, typeof(decimal));
                    dtCurrentVATGroup.Columns["net_" + dr[TzVATGroupFilter.Code].StringTrimValue].DefaultValue = 0;
					dtCurrentVATGroup.Rows[0]["net_" + dr[TzVATGroupFilter.Code].StringTrimValue] = 0;

					dtCurrentVATGroup.Columns.Add("rate_" + dr[TzVATGroupFilter.Code].StringTrimValue, typeof(decimal));
                    dtCurrentVATGroup.Columns["rate_" + dr[TzVATGroupFilter.Code].StringTrimValue].DefaultValue = 0;
					dtCurrentVATGroup.Rows[0]["rate_" + dr[TzVATGroupFilter.Code].StringTrimValue] = 0;
				}

                // For each saved-report column that names a known VAT group which is absent from
                // the current period, every saved row with a non-null, non-zero value goes through
                // ProcessNotCompatible. Example: group X saved with 12.5 produces "Group X with
                // value 12.5 does not exist in current period". The method stops unless the user
                // ignores such warnings.
                if (deductPreviousReports && prevGroupCodes != null)
                {
                    foreach (DataColumn dc in prevGroupCodes.Columns)
                    {
                        foreach (TzDataRow dr in dtVatGroups.Rows)
                        {
                            if (dr[TzVATGroupFilter.Code].StringTrimValue == dc.ColumnName)
                            {
                                bool codeExists = false;
                                foreach (TzDataRow dr1 in dtPeriodGroups.Rows)
                                {
                                    if (dr1[TzVATPeriodGroupFrnFilter.VATGroupCode].StringTrimValue == dc.ColumnName)
                                    {
                                        codeExists = true;
                                        break;
                                    }
                                }
                                if (!codeExists)
                                {
                                    foreach (DataRow dr1 in prevGroupCodes.Rows)
                                    {
                                        if (!dr1.IsNull(dc) && (decimal)dr1[dc] != decimal.Zero)
                                        {
                                            error = ProcessNotCompatible(TZ_CI, string.Format("Group {0} with value {1} does not exist in current period", dc.ColumnName, (decimal)dr1[dc]));
                                            if (error != TzCommandError.ErrorNoError)
                                            {
                                                return error;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
			}

			// Adds zero columns for period groups still missing, which is the case when
			// LastGetForEdit skipped the full group load.
			foreach(TzDataRow dr in dtPeriodGroups.Rows)
			{
				if(!dtCurrentVATGroup.Columns.Contains(dr[TzVATPeriodGroupFrnFilter.VATGroupCode].StringTrimValue))
				{
					dtCurrentVATGroup.Columns.Add(dr[TzVATPeriodGroupFrnFilter.VATGroupCode].StringTrimValue,typeof(decimal));
                    dtCurrentVATGroup.Columns[dr[TzVATPeriodGroupFrnFilter.VATGroupCode].StringTrimValue].DefaultValue = 0;
					dtCurrentVATGroup.Rows[0][dr[TzVATPeriodGroupFrnFilter.VATGroupCode].StringTrimValue] = 0;
					
					dtCurrentVATGroup.Columns.Add("net_" + dr[TzVATPeriodGroupFrnFilter.VATGroupCode].StringTrimValue, typeof(decimal));
                    dtCurrentVATGroup.Columns["net_" + dr[TzVATPeriodGroupFrnFilter.VATGroupCode].StringTrimValue].DefaultValue = 0;
					dtCurrentVATGroup.Rows[0]["net_" + dr[TzVATPeriodGroupFrnFilter.VATGroupCode].StringTrimValue] = 0;
					
					dtCurrentVATGroup.Columns.Add("rate_" + dr[TzVATPeriodGroupFrnFilter.VATGroupCode].StringTrimValue, typeof(decimal));
                    dtCurrentVATGroup.Columns["rate_" + dr[TzVATPeriodGroupFrnFilter.VATGroupCode].StringTrimValue].DefaultValue = 0;
					dtCurrentVATGroup.Rows[0]["rate_" + dr[TzVATPeriodGroupFrnFilter.VATGroupCode].StringTrimValue] = 0;
				}
                // For each saved row, a null currencyCode is first set to empty in prevGroupCodes,
                // and a code different from the current one is reported as incompatible. This
                // check repeats for every period group. Saved VAT and net values are then
                // subtracted from the zero starting totals, so postings added later yield only the
                // difference. Example: saved VAT of 100 and postings of 150 give 50.
                if (deductPreviousReports && prevGroupCodes != null)
                {
                    foreach (DataRow dr1 in prevGroupCodes.Rows)
                    {
                        if (dr1.Table.Columns.Contains("currencyCode"))
                        {
                            if (dr1.IsNull("currencyCode"))
                            {
                                dr1["currencyCode"] = string.Empty;
                            }
                            if ((string)dr1["currencyCode"] != currCode)
                            {
                                error = ProcessNotCompatible(TZ_CI, string.Format("Saved period currency {0} is not equal to current currency {1}", dr1["currencyCode"], currCode));
                                if (error != TzCommandError.ErrorNoError)
                                {
                                    return error;
                                }
                            }
                        }

                        if (prevGroupCodes.Columns.Contains(dr[TzVATPeriodGroupFrnFilter.VATGroupCode].StringTrimValue) && !dr1.IsNull(dr[TzVATPeriodGroupFrnFilter.VATGroupCode].StringTrimValue))
                        {
                            dtCurrentVATGroup.Rows[0][dr[TzVATPeriodGroupFrnFilter.VATGroupCode].StringTrimValue] = (decimal)dtCurrentVATGroup.Rows[0][dr[TzVATPeriodGroupFrnFilter.VATGroupCode].StringTrimValue] - (decimal)dr1[dr[TzVATPeriodGroupFrnFilter.VATGroupCode].StringTrimValue];
                        }
                        if (prevGroupCodes.Columns.Contains("net_" + dr[TzVATPeriodGroupFrnFilter.VATGroupCode].StringTrimValue) && !dr1.IsNull("net_" + dr[TzVATPeriodGroupFrnFilter.VATGroupCode].StringTrimValue))
                        {
                            dtCurrentVATGroup.Rows[0]["net_" + dr[TzVATPeriodGroupFrnFilter.VATGroupCode].StringTrimValue] = (decimal)dtCurrentVATGroup.Rows[0]["net_" + dr[TzVATPeriodGroupFrnFilter.VATGroupCode].StringTrimValue] - (decimal)dr1["net_" + dr[TzVATPeriodGroupFrnFilter.VATGroupCode].StringTrimValue];
                        }
                    }
                }
			}

			// Serves only as the schema for the per-group accumulator rows held in htVAT, which
			// sum rates and count VAT items.
			DataTable dtRateCounts = new DataTable();
			dtRateCounts.Columns.Add("rate", typeof(decimal));
			dtRateCounts.Columns.Add("vatItemsCount", typeof(int));

			Hashtable htVAT=new Hashtable();

			// Maps each vatID to its row in the "VAT" filter output table; GetFilter filled that
			// row with the VAT rate for the current period.
			Hashtable htVatIds=SQLTransaction.TableToIntHash(TzReportBase.GetOutReportFilterTable(TZ_CI, "VAT"),"vatID");


			// The data-view manager supplies the posting criteria for this report through
			// FillDBManagerCriteria below.
			TzDBDataViewManager dvm = null;
			error = TzDBDataViewManager.GetInstance(TZ_CI,TzDataViewEnum.VATOfficialReport, ref dvm);
			if (error != TzCommandError.ErrorNoError)
			{
				return error;
			}

            // The earliest fiscal-year date for the client. The payment-based branch uses it as
            // the cutoff for invoices from earlier years.
            TzDataTable startDate;
            startDate = null;
            dbMan.Table = TzTable.FiscalYearDate;
            dbMan.TopValue = 1;
            dbMan.SelFlt = dbMan.SelFlt.Empty | TzFiscalYearFilter.Date;
            dbMan.Criteria.Add(TzFiscalYearFilter.FiscalYearID, TzSQLOperator.IsEqual, TZ_CI.ClientID, true);
            dbMan.Order.Add(TzFiscalYearFilter.Date, SortOrder.Ascending);
            error = dbMan.dbSelect(out startDate);
            if (error != TzCommandError.ErrorNoError)
            {
                return error;
            }

			DataTable dtPosting=null;

			List<int> vatIds = new List<int>();
			foreach (DataRow dr in dtGroup.Rows)
			{
				if (!vatIds.Contains((int)dr["vatFID"]))
				{
                    vatIds.Add((int)dr["vatFID"]);
				}
			}

			// The posting query starts from a reset manager. View criteria, the VAT-id list and
			// the selected posting and document-date fields are applied first.
			dbMan.Reset();
			dbMan.Table=TzTable.Post;
			dvm.FillDBManagerCriteria(dbMan);
			
			dbMan.Criteria.Add(TzPostingFilter.VatID, TzSQLOperator.IsIn, vatIds, true);
			dbMan.SelFlt= dbMan.SelFlt.Empty | TzPostingFilter.Date
				| TzPostingFilter.VatID
				| TzPostingFilter.VatBase
				| TzPostingFilter.VatAmount 
				| TzPostingFilter.BaseAccVatAmount;
			dbMan.FrnFlt = dbMan.FrnFlt.Empty
						|TzPostingFrnFilter.CustomFieldValueDate
				| TzPostingFrnFilter.CustomFieldDocDate;

			// Posting-based clients take postings whose value date lies in the range.
			// Payment-based clients also select invoice amounts and balances. They group the
			// value-date range with a nested condition on the credit-invoice flag and the invoice
			// period amount, and combine that group with a test that the custom invoice period
			// amount differs from the invoice amount.
			if(!vatPaymentBased)//posting based
			{
                dbMan.Criteria.Add(TzPostingFrnFilter.CustomFieldValueDate, TzSQLOperator.IsGreaterThanOrEqual, dtFrom, true);
                dbMan.Criteria.Add(TzPostingFrnFilter.CustomFieldValueDate, TzSQLOperator.IsLessThanOrEqual, dtUntil, true);
                

            }
            else
            {
                dbMan.FrnFlt= dbMan.FrnFlt | TzPostingFrnFilter.AccountCode
					| TzPostingFrnFilter.InvoiceAmount
					| TzPostingFrnFilter.CustomInvoicePeriodAmount
                    |TzPostingFrnFilter.InvoicePeriodAmount
                    | TzPostingFrnFilter.CreditInvoice;

                dbMan.Criteria.BeginGroup();
				dbMan.Criteria.BeginGroup();
				dbMan.Criteria.Add(TzPostingFrnFilter.CustomFieldValueDate, TzSQLOperator.IsGreaterThanOrEqual, dtFrom, true);
				dbMan.Criteria.Add(TzPostingFrnFilter.CustomFieldValueDate, TzSQLOperator.IsLessThanOrEqual, dtUntil, true);
				dbMan.Criteria.BeginGroup();
				dbMan.Criteria.Add(TzPostingFrnFilter.CreditInvoice, TzSQLOperator.IsEqual, 0, true);
				dbMan.Criteria.GroupOperator(TzSQLGroupOperator.And);
				dbMan.Criteria.Add(TzPostingFrnFilter.InvoicePeriodAmount, TzSQLOperator.IsNotEqual, TzPostingFrnFilter.InvoiceAmount, true);
				dbMan.Criteria.EndGroup();
				dbMan.Criteria.EndGroup();
				dbMan.Criteria.GroupOperator(TzSQLGroupOperator.And);
                dbMan.Criteria.Add(TzPostingFrnFilter.CustomInvoicePeriodAmount, TzSQLOperator.IsNotEqual, TzPostingFrnFilter.InvoiceAmount, true);
                dbMan.Criteria.EndGroup();
            }

            // These parameters feed the query's computed fields: Date and Date2 get the range
            // start and end, and ReconciliationDate gets the range end.
            dbMan.SetParam(TzFieldParam.Date2,dtUntil);
			dbMan.SetParam(TzFieldParam.Date,dtFrom);
			dbMan.SetParam(TzFieldParam.ReconciliationDate ,dtUntil);
            
            error = dbMan.dbSelect(out dtPosting);
            if (error != TzCommandError.ErrorNoError)
            {
                return error;
            }

            // For payment-based clients, the valued balance columns are dropped and the
            // NoValuation columns take their names. The proration below therefore reads the
            // balances without valuation.
            if (vatPaymentBased)// payed based
            {
                dtPosting.Columns.Remove("invoiceCustomBalance");
                dtPosting.Columns.Remove("invoicePeriodBalance");
                dtPosting.Columns["invoiceCustomBalanceNoValuation"].ColumnName = "invoiceCustomBalance";
                dtPosting.Columns["invoicePeriodBalanceNoValuation"].ColumnName = "invoicePeriodBalance";

                // Needs at least one fiscal-year date. This second query selects distinct postings
                // in the range whose document date falls before the fiscal-year start, with a
                // non-empty base account, a listed VAT id and an account that is not written off.
                // It is ordered by base account.
                DateTime fiscalYearStart = startDate.Rows[0][TzFiscalYearFilter.Date].DateValue;
                TzDataTable ds1 = null;
                dbMan.Table = TzTable.Post;
                dbMan.SelFlt = dbMan.SelFlt.Empty | TzPostingFilter.Date
                    | TzPostingFilter.BaseAccountCode
                    | TzPostingFilter.BaseAccVatAmount
                    | TzPostingFilter.VatBase;

                dbMan.FrnFlt = dbMan.FrnFlt.Empty
                    | TzPostingFrnFilter.InvoicePeriodAmount
                    | TzPostingFrnFilter.InvoiceAmount
                    | TzPostingFrnFilter.CustomFieldValueDate
                    | TzPostingFrnFilter.CustomInvoicePeriodAmount
                    | TzPostingFrnFilter.CustomFieldDocDate
                    | TzPostingFrnFilter.InvoiceType
                    | TzPostingFrnFilter.VatID;

                dbMan.Criteria.Add(TzPostingFrnFilter.CustomFieldValueDate, TzSQLOperator.IsGreaterThanOrEqual, dtFrom, true);
                dbMan.Criteria.Add(TzPostingFrnFilter.CustomFieldValueDate, TzSQLOperator.IsLessThanOrEqual, dtUntil, true);
                dbMan.Criteria.Add(TzPostingFrnFilter.CustomFieldDocDate, TzSQLOperator.IsLessThan, fiscalYearStart, true);
                dbMan.Criteria.Add(TzPostingFilter.BaseAccountCode, TzSQLOperator.IsNotEqual, Guid.Empty, true);
                dbMan.Criteria.Add(TzPostingFrnFilter.AccountCode, TzSQLOperator.IsNotEqual, TzPostingFrnFilter.InvoiceAmount, true);
                dbMan.Criteria.Add(TzPostingFrnFilter.VatID, TzSQLOperator.IsIn, vatIds, true);
                dbMan.Criteria.Add(TzPostingFrnFilter.AccountWriteOnOff, TzSQLOperator.IsEqual, false, true);// skip off accounts

                dbMan.SetParam(TzFieldParam.Date2, dtUntil);
                dbMan.SetParam(TzFieldParam.Date, dtFrom);
                dbMan.SetParam(TzFieldParam.ReconciliationDate, dtUntil);

                dbMan.Order.Add(TzPostingFilter.BaseAccountCode);
                error = dbMan.dbSelectDistinct(out ds1);
                if (error != TzCommandError.ErrorNoError)
                {
                    return error;
                }

                Guid currentBaseAccCode = Guid.Empty;
                foreach (TzDataRow dr in ds1.Rows)
                {
                    TzDataRow drVatRate;
                    // Finds the rate valid at the value date. When no rate row is found, rate and
                    // add both become zero.
                    error = GetVATRate(TZ_CI, dr[TzPostingFrnFilter.VatID].IntValue, dr[TzPostingFrnFilter.CustomFieldValueDate].DateValue, out drVatRate);
                    if (error != TzCommandError.ErrorNoError)
                    {
                        return error;
                    }
                    decimal rate = drVatRate == null ? decimal.Zero : drVatRate[TzVATRateFilter.Rate].DecimalValue;
                    decimal add = drVatRate == null ? decimal.Zero : drVatRate[TzVATRateFilter.Add].DecimalValue;


                    // Rows are ordered by base account, so only the first row of each account
                    // creates a synthetic posting.
                    if (currentBaseAccCode != dr[TzPostingFilter.BaseAccountCode].GuidValue)
                    {
                        currentBaseAccCode = dr[TzPostingFilter.BaseAccountCode].GuidValue;


                        DataRow ndr = dtPosting.NewRow();
                        ndr["vatFID"] = dr[TzPostingFrnFilter.VatID].IntValue;
                        ndr["docDate"] = dr[TzPostingFrnFilter.CustomFieldDocDate].DateValue;
                        ndr["invoiceAmount"] = dr[TzPostingFrnFilter.InvoiceAmount].Value;
                        ndr["invoicePeriodBalance"] = dr[TzPostingFrnFilter.CustomInvoicePeriodAmount].Value;
                        // The invoice amount is split into net and VAT at the found rate. A rate
                        // of 100 skips the split and treats the whole amount as VAT. Example: an
                        // invoice of 50 at rate 100 gives both amount and VAT 50. Invoice type 2
                        // is the only type not marked as debit.
                        decimal amount = dr[TzPostingFrnFilter.InvoiceAmount].DecimalValue, vat = decimal.Zero;
                        if (rate == 100)
                        {
                            vat = amount;
                        }
                        else
                        {
                            TzFormat.CalcVATAmount(dr[TzPostingFrnFilter.InvoiceAmount].DecimalValue, rate, add, true,TZ_CI.isVATSwissRounded, out amount, out vat);
                        }
                        ndr["amount"] = amount;
                        ndr["vatAmount"] = vat;
                        ndr["vatPercent"] = rate;
                        ndr["isDebit"] = dr[TzPostingFrnFilter.InvoiceType].IntValue != 2;

                        // Synthetic rows are inserted at the top. The loops below visit every row,
                        // so their position does not change the totals.
                        dtPosting.Rows.InsertAt(ndr, 0);
                    }
                }
            }

            // Proration applies only to payment-based rows with an invoice amount. A document date
            // outside the range uses invoicePeriodBalance, and one inside uses
            // invoiceCustomBalance.
            foreach (DataRow dr in dtPosting.Rows)
            {
                if (vatPaymentBased && !dr.IsNull("invoiceAmount"))
                {
                    if ((DateTime)dr["docDate"] < dtFrom || (DateTime)dr["docDate"] > dtUntil)
                    {
                        if ((decimal)dr["invoiceAmount"] != decimal.Zero && (decimal)dr["invoicePeriodBalance"] != decimal.Zero && (decimal)dr["invoicePeriodBalance"] != (decimal)dr["invoiceAmount"])
                        {
                            // invoice created before report dates and payment paid on report date or could not be full paid
                            decimal percentage = decimal.One - (decimal)dr["invoicePeriodBalance"] / (decimal)dr["invoiceAmount"];
                            // The paid share is one minus balance over invoice. Example: invoice
                            // 200 with balance 50 gives 0.75, so amount 80 becomes 60 and VAT 16
                            // becomes 12. A zero balance, a balance equal to the invoice, or a
                            // zero invoice amount leaves the row unchanged.
                            dr["amount"] = percentage * (decimal)dr["amount"];
                            dr["vatAmount"] = percentage * (decimal)dr["vatAmount"];
                        }
                    }
                    else
                    {
                        //reportPeriod
                        if ((decimal)dr["invoiceAmount"] != decimal.Zero && (decimal)dr["invoiceCustomBalance"] != decimal.Zero && (decimal)dr["invoiceCustomBalance"] != (decimal)dr["invoiceAmount"])
                        {
                            decimal percentage = decimal.One - (decimal)dr["invoiceCustomBalance"] / (decimal)dr["invoiceAmount"];
                            dr["amount"] = percentage * (decimal)dr["amount"];
                            dr["vatAmount"] = percentage * (decimal)dr["vatAmount"];
                        }
                    }
                }
                // After proration, amounts are converted with the chosen currency's rate at the
                // document date and the target factor. Debit rows then have their signs flipped,
                // so conversion never sees the reversed sign.
                if (dtRateList != null)
                {
                    dr["vatAmount"] = TzFormat.CalcFCAmount((decimal)dr["vatAmount"],dtRateList.GetRate(currencyFID,(DateTime)dr["docDate"]),tgtRate);
                    dr["amount"] = TzFormat.CalcFCAmount((decimal)dr["amount"],dtRateList.GetRate(currencyFID,(DateTime)dr["docDate"]),tgtRate);
                }
                if ((bool)dr["isDebit"])// Invoice debited, we need to reverse the sign
                {
                    dr["vatAmount"] = -(decimal)dr["vatAmount"];
                    dr["amount"] = -(decimal)dr["amount"];
                }
            }

            // For each group-detail row, the accumulator keyed by vatGroupFID adds the rate of its
            // VAT id and counts it. rate_groupCode is rewritten with the running mean, so it ends
            // as the average of the member rates. Example: 8 and 2.5 give 5.25. A VAT id missing
            // from htVatIds returns ErrorUnknown.
            foreach (DataRow dr in dtGroup.Rows)
            {
                Guid vatFID = (Guid)dr["vatGroupFID"];
                DataRow drVAT;

                if (!htVAT.Contains(vatFID))
                {
                    DataRow rateRow = dtRateCounts.NewRow();
                    rateRow["rate"] = 0;
                    rateRow["vatItemsCount"] = 0;

                    htVAT.Add(vatFID, rateRow);
                }
                drVAT = (DataRow)htVAT[vatFID];

                if (!htVatIds.ContainsKey((int)dr["vatFID"]))
                {
                    return TzCommandError.ErrorUnknown;
                }
                drVAT["rate"] = (decimal)drVAT["rate"] + (decimal)((DataRow)htVatIds[(int)dr["vatFID"]])["rate"];
                drVAT["vatItemsCount"] = (int)drVAT["vatItemsCount"] + 1;
                dtCurrentVATGroup.Rows[0][string.Format("rate_{0}", dr["groupCode"])] = (decimal)drVAT["rate"] / (int)drVAT["vatItemsCount"];
            }

            // Each posting's period is looked up by its invoice date when the client is
            // payment-based and the invoice date is set, and by its document date otherwise. The
            // posting then adds its amount and VAT to every group code mapped to its VAT id in
            // that period. A posting with no mapped codes adds nothing.
            foreach (DataRow dr in dtPosting.Rows)
            {
                int vatPeriodID;
                error = GetVATPeriodID(TZ_CI, vatPaymentBased && !dr.IsNull("invoiceDate") ? (DateTime)dr["invoiceDate"] : (DateTime)dr["docDate"], (int)dr["vatFID"], (decimal)dr["vatPercent"], out vatPeriodID);
                if (error != TzCommandError.ErrorNoError)
                {
                    return error;
                }
                System.Collections.Generic.IList<string> values;
                error = GetGroupCodes(TZ_CI, (int)dr["vatFID"], vatPeriodID, out values);
                if (error != TzCommandError.ErrorNoError)
                {
                    return error;
                }
                if (values != null)
                {
                    foreach (var val in values)
                    {
                        dtCurrentVATGroup.Rows[0][string.Format("net_{0}", val)] = (decimal)dtCurrentVATGroup.Rows[0][string.Format("net_{0}", val)] + (decimal)dr["amount"];
                        dtCurrentVATGroup.Rows[0][val] = (decimal)dtCurrentVATGroup.Rows[0][val] + (decimal)dr["vatAmount"];
                    }
                }                
            }


            // The header fields and creator fallbacks follow the same rules as in the
            // calculator-based path, so both paths output the same layout.
            dtCurrentVATGroup.Columns.Add("date", typeof(DateTime));
			dtCurrentVATGroup.Rows[0]["date"]=dtUntil;

            dtCurrentVATGroup.Columns.Add("dateFrom", typeof(DateTime));
            dtCurrentVATGroup.Rows[0]["dateFrom"] = dtFrom;

            dtCurrentVATGroup.Columns.Add("dateUntil", typeof(DateTime));
            dtCurrentVATGroup.Rows[0]["dateUntil"] = dtUntil;
			
			dtCurrentVATGroup.Columns.Add("emptyBlank",typeof(bool));
			dtCurrentVATGroup.Rows[0]["emptyBlank"]=m_reportFilter.Rows[0]["emptyBlank"];

			dtCurrentVATGroup.Columns.Add("creatorName",typeof(string));
			dtCurrentVATGroup.Rows[0]["creatorName"]=m_reportFilter.Rows[0]["creatorName"];

			dtCurrentVATGroup.Columns.Add("creatorPhone",typeof(string));
			dtCurrentVATGroup.Rows[0]["creatorPhone"]=m_reportFilter.Rows[0]["creatorPhone"];

            dtCurrentVATGroup.Columns.Add("creatorDetails", typeof(string));
			dtCurrentVATGroup.Rows[0]["creatorDetails"]=m_reportFilter.Rows[0]["creatorDetails"];

			if(dtCurrentVATGroup.Rows[0]["creatorDetails"].ToString().Trim() == string.Empty)
			{
				dtCurrentVATGroup.Rows[0]["creatorDetails"]=(dtCurrentVATGroup.Rows[0]["creatorName"])+" "+(dtCurrentVATGroup.Rows[0]["creatorPhone"]);
			}

			if(dtCurrentVATGroup.Rows[0]["creatorName"].ToString().Trim() == string.Empty && dtCurrentVATGroup.Rows[0]["creatorPhone"].ToString().Trim() == string.Empty)
			{
				dtCurrentVATGroup.Rows[0]["creatorName"]=(dtCurrentVATGroup.Rows[0]["creatorDetails"]);
			}


			dtCurrentVATGroup.Columns.Add("vatSimplefied", typeof(string));
			dtCurrentVATGroup.Rows[0]["vatSimplefied"] = m_reportFilter.Rows[0]["vatSimplefied"];

            dtCurrentVATGroup.Columns.Add("printDate", typeof(DateTime));
            dtCurrentVATGroup.Rows[0]["printDate"] = DateTime.Now;

            
            // The filter output tables read above are dropped.
            TzReportBase.RemoveOutReportFilterTable(TZ_CI, "VatGroupDetail");
			TzReportBase.RemoveOutReportFilterTable(TZ_CI, "Vat");
			TzReportBase.RemoveOutReportFilterTable(TZ_CI, "VATGroup");
			TzReportBase.RemoveOutReportFilterTable(TZ_CI, "Client");


            // The data member is exposed and its new columns are copied into the filter row as in
            // the calculator-based path.
            m_dataMember = dtCurrentVATGroup;
			m_dataMember.Columns.Add("currencyCode");
			m_dataMember.Rows[0]["currencyCode"]=currCode;
			foreach(DataColumn dc in m_dataMember.Columns)
			{
				if(!m_reportFilter.Columns.Contains(dc.ColumnName))
				{
					m_reportFilter.Columns.Add(dc.ColumnName,dc.DataType);
					m_reportFilter.Rows[0][dc.ColumnName] = m_dataMember.Rows[0][dc.ColumnName];
				}
			}

			return error;
		}

        /// <summary>
        /// Logs the incompatibility. It returns ErrorNoError only when the input settings carry
        /// withCompatibilityWarning set to false in their first row. A missing table or column, or
        /// a true value, yields ErrorVATPeriodNotCompatible, which the callers return.
        /// </summary>
        private TzCommandError ProcessNotCompatible(TzNetClient TZ_CI, string message)
        {
            TzServer.LogMessage("VAT Report", "VAT Report is not compatible with saved periods: " + message, 1, 0);

            if (TZ_CI.ds_in.Tables.Contains("VATReportSettings") && TZ_CI.ds_in.Tables["VATReportSettings"].Columns.Contains("withCompatibilityWarning"))
            {
                var withCompatibilityWarning = (bool)TZ_CI.ds_in.Tables["VATReportSettings"].Rows[0]["withCompatibilityWarning"];

                if (!withCompatibilityWarning)
                {
                    TzServer.LogMessage("VAT Report", "Ignored by user", 1, 0);
                    return TzCommandError.ErrorNoError;
                }
            }

            return TzCommandError.ErrorVATPeriodNotCompatible;
        }

        /// <summary>
        /// Finds the latest period begun by docDate; passing -1 as vatID skips the rate comparison.
        /// If no period has begun, drVatRate stays null with no error. The client's VAT rate rows
        /// are loaded on the first call, and the row is then looked up by period id and VAT id. A
        /// missing pair leaves null, which callers treat as rate zero.
        /// </summary>
        private TzCommandError GetVATRate(TzNetClient TZ_CI, int vatID, DateTime docDate, out TzDataRow drVatRate)
        {
            drVatRate = null;

            int periodID;
            TzCommandError error = GetVATPeriodID(TZ_CI, docDate, -1, decimal.Zero, out periodID);
            if (error != TzCommandError.ErrorNoError)
            {
                return error;
            }

            if (periodID == -1)
            {
                return TzCommandError.ErrorNoError;
            }

            // The dictionary is assigned before the query runs. A failed load therefore leaves it
            // empty but non-null, and later calls do not reload it. A rate id repeated within one
            // period would make Dictionary.Add throw.
            if (dictVatRates == null)
            {
                dictVatRates = new Dictionary<int, Dictionary<int, TzDataRow>>();
                TzDBManager dbMan = new TzDBManager(TZ_CI)
                {
                    Table = TzTable.VATRate
                };

                dbMan.SelFlt = dbMan.SelFlt.Empty | TzVATRateFilter.VATRateID |
                    TzVATRateFilter.VATPeriodFID |
                    TzVATRateFilter.Rate |
                    TzVATRateFilter.Add;

                dbMan.Criteria.Add(TzVATRateFrnFilter.FiscalYearID, TzSQLOperator.IsEqual, TZ_CI.ClientID, true);

                TzDataTable dtVATRates;
                error = dbMan.dbSelect(out dtVATRates);
                if (error != TzCommandError.ErrorNoError)
                {
                    return error;
                }
                foreach (TzDataRow dr in dtVATRates.Rows)
                {
                    Dictionary<int, TzDataRow> vatPeriodRates;
                    if (!dictVatRates.TryGetValue(dr[TzVATRateFilter.VATPeriodFID].IntValue, out vatPeriodRates))
                    {
                        vatPeriodRates = new Dictionary<int, TzDataRow>();
                        dictVatRates.Add(dr[TzVATRateFilter.VATPeriodFID].IntValue, vatPeriodRates);
                    }
                    vatPeriodRates.Add(dr[TzVATRateFilter.VATRateID].IntValue, dr);
                }
            }

            if (dictVatRates.ContainsKey(periodID) && dictVatRates[periodID].ContainsKey(vatID))
            {
                drVatRate = dictVatRates[periodID][vatID];
            }

            return TzCommandError.ErrorNoError;
        }

        /// <summary>
        /// Walks the periods from newest to oldest and takes the first whose start is on or before
        /// docDate. If a VAT id is given and that VAT has no row for the period, or its rate there
        /// differs from the given rate, the session's VatPeriodID is returned instead. The result
        /// is -1 when no period has begun. Example: periods starting on the 15th and the 1st, a
        /// posting dated the 10th, and a VAT rate that differs there give the session period.
        /// </summary>
        private TzCommandError GetVATPeriodID(TzNetClient TZ_CI, DateTime docDate, int vatID, decimal rate, out int vatPeriodID)
        {
            vatPeriodID = -1;

            if (dtVATPeriodCashe == null)
            {
                TzDBManager dbMan = new TzDBManager(TZ_CI)
                {
                    Table = TzTable.VATPeriodList
                };

                dbMan.SelFlt = dbMan.SelFlt.Empty | TzVATPeriodFilter.FiscalYearID | TzVATPeriodFilter.ID | TzVATPeriodFilter.Value;

                dbMan.Criteria.Add(TzVATPeriodFilter.FiscalYearID, TzSQLOperator.IsEqual, TZ_CI.ClientID, true);

                dbMan.Order.Add(TzVATPeriodFilter.Value, SortOrder.Descending);

                TzCommandError error = dbMan.dbSelect(out dtVATPeriodCashe);
                if (error != TzCommandError.ErrorNoError)
                {
                    return error;
                }
            }
            if (dictVatCache == null)
            {
                TzCommandError error = FillVatCache(TZ_CI);
                if (error != TzCommandError.ErrorNoError)
                {
                    return error;
                }
            }

            foreach (TzDataRow dr in dtVATPeriodCashe.Rows)
            {
                if (dr[TzVATPeriodFilter.Value].DateValue <= docDate)
                {
                    if (vatID != -1)
                    {
                        if (!dictVatCache.ContainsKey(vatID) || !dictVatCache[vatID].ContainsKey(dr.ID) || dictVatCache[vatID][dr.ID][TzVATFrnFilter.Rate].DecimalValue != rate)
                        {
                            vatPeriodID = TZ_CI.VatPeriodID;
                            break;
                        }
                    }
                    vatPeriodID = dr.ID;
                    break;
                }
            }

            return TzCommandError.ErrorNoError;
        }

        /// <summary>
        /// On the first call, loads every group-detail row for the client and indexes distinct
        /// codes by VAT id and then by period id. An unknown VAT id or period id returns null codes
        /// with ErrorNoError, and callers skip that posting.
        /// </summary>
        private TzCommandError GetGroupCodes(TzNetClient TZ_CI, int vatFID, int vatPeriodFID, out System.Collections.Generic.IList<string> codes)
        {
            codes = null;
            if (dictCodes == null)
            {
                dictCodes = new System.Collections.Generic.Dictionary<int, System.Collections.Generic.Dictionary<int, System.Collections.Generic.IList<string>>>();
                TzDBManager dbMan = new TzDBManager(TZ_CI)
                {
                    Table = TzTable.VATGroupDetail
                };

                dbMan.SelFlt = dbMan.SelFlt.Empty
                    | TzVATGroupDetailFilter.VATFID
                    ;

                dbMan.FrnFlt = dbMan.FrnFlt.Empty
                    | TzVATGroupDetailFrnFilter.VATGroupCode
                    | TzVATGroupDetailFrnFilter.VATPeriodFID
                    ;

                dbMan.Criteria.Add(TzVATGroupDetailFrnFilter.FiscalYearID, TzSQLOperator.IsEqual, TZ_CI.ClientID, true);

                TzDataTable dtDetails;
                TzCommandError error = dbMan.dbSelect(out dtDetails);
                if (error != TzCommandError.ErrorNoError)
                {
                    return error;
                }
                foreach (TzDataRow dr in dtDetails.Rows)
                {
                    Dictionary<int, System.Collections.Generic.IList<string>> periodCodes;
                    if (!dictCodes.TryGetValue(dr[TzVATGroupDetailFilter.VATFID].IntValue, out periodCodes))
                    {
                        periodCodes = new Dictionary<int, System.Collections.Generic.IList<string>>();
                        dictCodes.Add(dr[TzVATGroupDetailFilter.VATFID].IntValue, periodCodes);
                    }
                    System.Collections.Generic.IList<string> values;
                    if (!periodCodes.TryGetValue(dr[TzVATGroupDetailFrnFilter.VATPeriodFID].IntValue, out values))
                    {
                        values = new System.Collections.Generic.List<string>();
                        periodCodes.Add(dr[TzVATGroupDetailFrnFilter.VATPeriodFID].IntValue, values);
                    }
                    if (!values.Contains(dr[TzVATGroupDetailFrnFilter.VATGroupCode].StringTrimValue))
                    {
                        values.Add(dr[TzVATGroupDetailFrnFilter.VATGroupCode].StringTrimValue);
                    }

                }
            }
            if (dictCodes.ContainsKey(vatFID) && dictCodes[vatFID].ContainsKey(vatPeriodFID))
            {
                codes = dictCodes[vatFID][vatPeriodFID];
            }
            return TzCommandError.ErrorNoError;
        }

        /// <summary>
        /// Indexes the client's VAT rows by id and then by period id, keeping each row's rate. The
        /// dictionary is assigned before the query, so a failed query leaves it empty. A VAT with
        /// two rows for the same period would make Add throw.
        /// </summary>
        private TzCommandError FillVatCache(TzNetClient TZ_CI)
        {
            dictVatCache = new Dictionary<int, Dictionary<int, TzDataRow>>();
            TzDBManager dbMan = new TzDBManager(TZ_CI)
            {
                Table = TzTable.VAT
            };

            dbMan.SelFlt = dbMan.SelFlt.Empty | TzVATFilter.ID;

            dbMan.FrnFlt = dbMan.FrnFlt.Empty | TzVATFrnFilter.Rate | TzVATFrnFilter.VATPeriodFID;

            dbMan.Criteria.Add(TzVATFilter.ClientFID, TzSQLOperator.IsEqual, TZ_CI.ClientID, true);

            TzDataTable dtVAT;
            TzCommandError error = dbMan.dbSelect(out dtVAT);
            if (error != TzCommandError.ErrorNoError)
            {
                return error;
            }

            foreach (TzDataRow dr in dtVAT.Rows)
            {
                if (!dictVatCache.ContainsKey(dr.ID))
                {
                    dictVatCache.Add(dr.ID, new Dictionary<int, TzDataRow>());
                }
                dictVatCache[dr.ID].Add(dr[TzVATFrnFilter.VATPeriodFID].IntValue, dr);
            }

            return TzCommandError.ErrorNoError;
        }


        /// <summary>
        /// Loads the data that GetDataMember later reads by table name and stores each table as a
        /// filter output table. This covers VAT codes with rates for the current period, its period
        /// groups, the group details of those groups, the groups themselves, client flags,
        /// currencies and daily rates. The base filter is then applied. FilterRow is read only
        /// after that base call.
        /// </summary>
        internal override TzCommandError GetFilter(TzNetClient TZ_CI, DataTable dtFilter)
        {
            TzCommandError error = TzCommandError.ErrorNoError;


            TzDBManager dbMan = new TzDBManager(TZ_CI);

            DataTable dt = null;
            dbMan.Table = TzTable.VAT;
            dbMan.SelFlt = dbMan.SelFlt.Empty | TzVATFilter.ID | TzVATFilter.Code;
            dbMan.FrnFlt = dbMan.FrnFlt.Empty | TzVATFrnFilter.Rate;
            dbMan.Criteria.Add(TzVATFrnFilter.VATPeriodFID, TzSQLOperator.IsEqual, TZ_CI.VatPeriodID, true);
            dbMan.Criteria.Add(TzVATFilter.ClientFID, TzSQLOperator.IsEqual, TZ_CI.ClientID, true);
            dbMan.Order.Add(TzVATFilter.Code);

            error = dbMan.dbSelect(out dt);
            if (error != TzCommandError.ErrorNoError)
            {
                return error;
            }

            TzReportBase.AddOutReportFilterTable(TZ_CI, dt);


            DataTable dtPeriodGroups = null;
            dbMan.Table = TzTable.VATPeriodGroup;
            dbMan.SelFlt = dbMan.SelFlt.All;
            dbMan.Criteria.Add(TzVATPeriodGroupFilter.VATPeriodFID, TzSQLOperator.IsEqual, TZ_CI.VatPeriodID, true);
            error = dbMan.dbSelect(out dtPeriodGroups);
            if (error != TzCommandError.ErrorNoError)
            {
                return error;
            }

            DataTable dtGroupDetails = null;
            dbMan.Table = TzTable.VATGroupDetail;
            dbMan.SelFlt = dbMan.SelFlt.All;
            dbMan.FrnFlt = dbMan.FrnFlt.Empty | TzVATGroupDetailFrnFilter.VATPeriodCode | TzVATGroupDetailFrnFilter.VATGroupCode | TzVATGroupDetailFrnFilter.isNetAmountLiable;
            // The group details are restricted to the ids of the current period's groups; the VAT
            // groups below are restricted in the same way.
            dbMan.Criteria.Add(TzVATGroupDetailFilter.VATPeriodGroupFID, TzSQLOperator.IsIn, SQLTransaction.TableColumnToArray(dtPeriodGroups, TzVATPeriodGroupFilter.ID), true);
            error = dbMan.dbSelect(out dtGroupDetails);
            if (error != TzCommandError.ErrorNoError)
            {
                return error;
            }
            TzReportBase.AddOutReportFilterTable(TZ_CI, dtGroupDetails);

            DataTable dtGroups = null;
            dbMan.Table = TzTable.VATGroup;
            dbMan.SelFlt = dbMan.SelFlt.All;
            dbMan.Criteria.Add(TzVATGroupFilter.ID, TzSQLOperator.IsIn, SQLTransaction.TableColumnToArray(dtPeriodGroups, TzVATPeriodGroupFilter.VATGroupFID), true);
            dbMan.Order.Add(TzVATGroupFilter.Code);
            error = dbMan.dbSelect(out dtGroups);
            if (error != TzCommandError.ErrorNoError)
            {
                return error;
            }
            // Each group gets a "name" column that copies its code.
            dtGroups.Columns.Add("name", typeof(string));
            foreach (DataRow dr in dtGroups.Rows)
            {
                dr["name"] = dr["code"];
            }


            DataTable cdt = null;
            dbMan.Table = TzTable.Client;
            dbMan.SelFlt = dbMan.SelFlt.Empty | TzClientFilter.VatSimplefied | TzClientFilter.VATPaymentBased;
            dbMan.Criteria.Add(TzClientFilter.ID, TzSQLOperator.IsEqual, TZ_CI.ClientID, true);
            error = dbMan.dbSelect(out cdt);
            if (error != TzCommandError.ErrorNoError)
            {
                return error;
            }

            DataTable cur = null;
            dbMan.Table = TzTable.Currency;
            dbMan.SelFlt = dbMan.SelFlt.All;
            dbMan.Criteria.Add(TzCurrencyFilter.ClientFID, TzSQLOperator.IsEqual, TZ_CI.ClientID, true);
            dbMan.Order.Add(TzCurrencyFilter.Code);
            error = dbMan.dbSelect(out cur);
            if (error != TzCommandError.ErrorNoError)
            {
                return error;
            }
            DataTable rate = null;
            dbMan.Table = TzTable.CurrencyDailyRate;
            dbMan.SelFlt = dbMan.SelFlt.All;
            dbMan.FrnFlt = dbMan.FrnFlt | TzCurrencyRateFrnFilter.CurrencyFID;
            dbMan.Criteria.Add(TzCurrencyRateFrnFilter.ClientFID, TzSQLOperator.IsEqual, TZ_CI.ClientID, true);
            error = dbMan.dbSelect(out rate);
            if (error != TzCommandError.ErrorNoError)
            {
                return error;
            }

            TzReportBase.AddOutReportFilterTable(TZ_CI, cdt);
            TzReportBase.AddOutReportFilterTable(TZ_CI, cur);
            TzReportBase.AddOutReportFilterTable(TZ_CI, rate);
            TzReportBase.AddOutReportFilterTable(TZ_CI, dtGroups);

            error = base.GetFilter(TZ_CI, dtFilter);
            if (error != TzCommandError.ErrorNoError)
            {
                return error;
            }

            // The preprinted-rate option is kept only for an empty-blank form of a simplified-VAT
            // client; otherwise it is cleared.
            if (!(bool)FilterRow["emptyBlank"] || !(bool)cdt.Rows[0]["vatSimplefied"])
            {
                this.FilterRow["isRatePreprinted"] = false;
            }

            // Filters that lack the deduction flag get it with a true value, matching the default
            // from CreateFilter.
            if (!m_reportFilter.Columns.Contains("deductPreviousReports"))
            {
                m_reportFilter.Columns.Add("deductPreviousReports", typeof(bool));
                m_reportFilter.Rows[0]["deductPreviousReports"] = true;
            }

            return TzCommandError.ErrorNoError;
        }

        internal override TzCommandError SaveReportFilter(TzNetClient TZ_CI)
        {
            TzCommandError error = base.SaveReportFilter(TZ_CI);

            // A failure of the base save is returned to the caller, and the group mapping below is
            // skipped.
            if (error != TzCommandError.ErrorNoError)
            {
                return error;
            }

            // The mapping is rewritten only when the input holds a valid VATGroupDetail table with
            // Int32 vatFID and Guid vatGroupFID columns. Otherwise the method returns ErrorNoError
            // without touching the mapping. When it is valid, all details of the current period
            // are deleted first. Each input row is then linked to the period group for its
            // vatGroupFID. A group missing from the period returns ErrorInvalidIdentifier, after
            // the delete and any earlier inserts have already run.
            error = SQLTransaction.CheckOnOptionalInputValues(TZ_CI.ds_in, "VATGroupDetail", -1, new object[] { "vatFID", "System.Int32", "vatGroupFID", "System.Guid" });
            if (error == TzCommandError.ErrorNoError)
            {
                TzDBManager dbMan = new TzDBManager(TZ_CI);
                //first delete details
                dbMan.Table = TzTable.VATGroupDetail;
                dbMan.Criteria.Add(TzVATGroupDetailFrnFilter.VATPeriodFID, TzSQLOperator.IsEqual, TZ_CI.VatPeriodID, true);
                error = dbMan.dbDelete();
                if (error != TzCommandError.ErrorNoError)
                {
                    return error;
                }
                DataTable dt = TZ_CI.ds_in.Tables["VATGroupDetail"];
                DataTable dtInserted = null;

                foreach (DataRow dr in dt.Rows)
                {
                    TzDataTable dtPeriodGroup = null;
                    dbMan.Table = TzTable.VATPeriodGroup;
                    dbMan.SelFlt = dbMan.SelFlt.Empty | TzVATPeriodGroupFilter.ID;
                    dbMan.Criteria.Add(TzVATPeriodGroupFilter.VATPeriodFID, TzSQLOperator.IsEqual, TZ_CI.VatPeriodID, true);
                    dbMan.Criteria.Add(TzVATPeriodGroupFilter.VATGroupFID, TzSQLOperator.IsEqual, dr["vatGroupFID"], true);
                    error = dbMan.dbSelect(out dtPeriodGroup);
                    if (error != TzCommandError.ErrorNoError)
                    {
                        return error;
                    }
                    if (dtPeriodGroup.Rows.Count < 1)
                    {
                        return TzCommandError.ErrorInvalidIdentifier;
                    }
                    dbMan.Reset();
                    dbMan.Table = TzTable.VATGroupDetail;
                    dbMan.DataRow[TzVATGroupDetailFilter.VATPeriodGroupFID].Value = dtPeriodGroup.Rows[0][TzVATPeriodGroupFilter.ID].Value;
                    dbMan.DataRow[TzVATGroupDetailFilter.VATFID].Value = (int)dr["vatFID"];
                    error = dbMan.dbInsert(out dtInserted);
                    if (error != TzCommandError.ErrorNoError)
                    {
                        return error;
                    }
                }
            }

            return TzCommandError.ErrorNoError;
        }
    }

    #endregion

}
