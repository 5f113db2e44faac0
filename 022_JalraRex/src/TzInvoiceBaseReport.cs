/*
 * Builds the data for open-invoice reports on debtors or creditors: a filter row with defaults, an
 * invoice query shaped by that row, per-row balance, aging and authorization adjustments, and
 * related posting and recap tables. CreateFilter (or GetFilter for a filter that already exists)
 * and OnAfterSelectFilter prepare the shared m_reportFilter row. GetDataMember then calls
 * OnGetInvoiceList to fill m_dataMember, corrects and prunes its rows, loads the postings of the
 * invoices that remain, sorts them, and links them to the invoices through a column both tables
 * rename to invoiceRel. The sorted postings also feed TzReportCalculator, whose three result
 * tables are linked the same way and passed to AddOutReportTable. Protected virtual properties let
 * derived reports switch the authorization filter, the open-invoice view filter and the
 * proportional scaling of posting amounts.
 */
using System;
using System.Collections;
using System.Data;

namespace JalraRex
{
    /// <summary>
    /// Derived reports set Group: DebitInvoices selects the debtor open-invoice view and the debtor
    /// credit line and free code, and any other group selects the creditor ones.
    /// </summary>
    internal abstract class TzInvoiceBaseReport : TzReportBase
    {
        /// <summary>
        /// Create the report filter structure
        /// </summary>
        internal override IxtaVik.TzCommandError CreateFilter(TzNetClient TZ_CI)
        {
            IxtaVik.TzCommandError lzErr;
            DateTime dtMinDate = DateTime.Now, dtMaxDate = DateTime.Now;

            lzErr = base.CreateFilter(TZ_CI);
            if (lzErr != IxtaVik.TzCommandError.OK)
                return lzErr;

            // These five columns are also added by GetFilter when missing, so OnGetInvoiceList and
            // GetDataMember can read them from filters made either way.
            m_reportFilter.Columns.Add("partyFID", typeof(int));
            m_reportFilter.Columns.Add("personRoleFID", typeof(int));
            m_reportFilter.Columns.Add("accountFID", typeof(int));
            m_reportFilter.Columns.Add("openStatus", typeof(int));
            m_reportFilter.Columns.Add("reportDate", typeof(DateTime));

            m_reportFilter.Columns.Add("invoiceFID", typeof(Guid));
            m_reportFilter.Columns.Add("withDueDate", typeof(bool));
            m_reportFilter.Columns.Add("withDetails", typeof(bool));
            m_reportFilter.Columns.Add("showRecap", typeof(bool));
            m_reportFilter.Columns.Add("sinceFirstLimit", typeof(int));
            m_reportFilter.Columns.Add("sinceSecondLimit", typeof(int));
            m_reportFilter.Columns.Add("afterFirstLimit", typeof(int));
            m_reportFilter.Columns.Add("afterSecondLimit", typeof(int));
            m_reportFilter.Columns.Add("inclNotAuthorized", typeof(bool));
            m_reportFilter.Columns.Add("onlyNotAuthorized", typeof(bool));
            m_reportFilter.Columns.Add("authorizerFID", typeof(int));
            m_reportFilter.Columns.Add("invoiceOrder", typeof(int));
            m_reportFilter.Columns.Add("newPagePerParty", typeof(bool));
            m_reportFilter.Columns.Add("partyNumbers", typeof(int[]));
            m_reportFilter.Columns.Add("allParties", typeof(bool));

            DataRow filterRow = m_reportFilter.Rows[0];

            // A partyFID of -1 means no single party: OnGetInvoiceList then adds a criterion
            // PartyFID equal to -1 unless allParties is true, in which case no party criterion is
            // added at all.
            filterRow["partyFID"] = -1;
            // personRoleFID of -1 makes OnGetInvoiceList skip the role criterion, as
            // TzPersonRoleEnum.Any also does.
            filterRow["personRoleFID"] = -1;
            // accountFID of -1 makes GetDataMember skip its account loop, so rows of every account
            // stay.
            filterRow["accountFID"] = -1;
            // openStatus is cast to TzInvoiceSelectEnum in OnGetInvoiceList; a value matching none
            // of Open, Custom or BalanceOpen adds no date or balance criterion.
            filterRow["openStatus"] = 0;
            filterRow["reportDate"] = DateTime.Now;

            // Guid.Empty means no single invoice is selected; any other GUID adds an InvoiceFID
            // equality criterion.
            filterRow["invoiceFID"] = Guid.Empty;
            filterRow["withDueDate"] = false;
            filterRow["withDetails"] = false;
            filterRow["showRecap"] = false;
            // Day limits for the six aging columns GetDataMember adds when withDueDate is set.
            // With 30, 15, 15 and 30 the buckets are: more than 30 days overdue, 16 to 30, 1 to
            // 15, from 14 days before due up to the due day, 15 to 30 days before, and more than
            // 30 days before.
            filterRow["sinceFirstLimit"] = 30;
            filterRow["sinceSecondLimit"] = 15;
            filterRow["afterFirstLimit"] = 15;
            filterRow["afterSecondLimit"] = 30;
            // GetDataMember stores the negation of inclNotAuthorized, so this default of true
            // leaves not-authorized invoices in the report.
            filterRow["inclNotAuthorized"] = true;
            filterRow["onlyNotAuthorized"] = false;
            // authorizerFID of -1 skips the per-authorizer row removal in GetDataMember.
            filterRow["authorizerFID"] = -1;
            // PartyName is also what the default branches of both order switches fall back to, so
            // an out-of-range stored value sorts the same way.
            filterRow["invoiceOrder"] = (int)IxtaVik.TzInvoiceReportOrder.PartyName;
            filterRow["newPagePerParty"] = false;
            // allParties must hold a bool: OnGetInvoiceList casts it without a DBNull check.
            filterRow["allParties"] = false;
            // An empty array keeps OnGetInvoiceList off the party-number list path and on the
            // partyFID path.
            filterRow["partyNumbers"] = new int[0];

            // The reportDate written above is pulled inside the range GetDates returns; when
            // GetDates fails that error is returned and the date stays unclamped.
            lzErr = SQLTransaction.GetDates(TZ_CI, ref dtMinDate, ref dtMaxDate);
            if (lzErr != IxtaVik.TzCommandError.OK)
                return lzErr;

            // If now lies before the range start the date becomes the start; if after the range
            // end, the end. A date inside the range is left as it is.
            if ((DateTime)FilterRow["reportDate"] < dtMinDate)
                FilterRow["reportDate"] = dtMinDate;

            if ((DateTime)FilterRow["reportDate"] > dtMaxDate)
                FilterRow["reportDate"] = dtMaxDate;


            return IxtaVik.TzCommandError.OK;
        }

        /// <summary>
        /// Builds one invoice query from filter row 0 and returns the result through dtInvoice;
        /// GetDataMember passes m_dataMember here and then reads joined columns such as the
        /// balances, credit lines, free codes, isAuthorized, authorizerFID and accountFID from it.
        /// Any failing step returns its error right away.
        /// </summary>
        internal virtual IxtaVik.TzCommandError OnGetInvoiceList(TzNetClient TZ_CI, ref DataTable dtInvoice)
        {
            IxtaVik.TzCommandError lzErr = IxtaVik.TzCommandError.FAILURE;
            int liPartyID, liPersRoleID, liOpenStat;
            DateTime ldValueDate;
            Guid lgInvFID;
            bool lbWithDueDate, lbWithDet, lbAllParties;
            int[] lclNums;
            IxtaVik.TzInvoiceReportOrder lmInvOrder;
            DateTime ldMinDate = DateTime.Now, ldMaxDate = DateTime.Now;

            // Columns that GetFilter added to an existing row hold DBNull, so each read falls back
            // to the same value CreateFilter would have stored.
            liPartyID = Convert.IsDBNull(m_reportFilter.Rows[0]["partyFID"]) ?
                -1 : (int)m_reportFilter.Rows[0]["partyFID"];

            liPersRoleID = Convert.IsDBNull(m_reportFilter.Rows[0]["personRoleFID"]) ?
                (int)IxtaVik.TzPersonRoleEnum.Any : (int)m_reportFilter.Rows[0]["personRoleFID"];

            liOpenStat = Convert.IsDBNull(m_reportFilter.Rows[0]["openStatus"]) ?
                0 : (int)m_reportFilter.Rows[0]["openStatus"];

            ldValueDate = Convert.IsDBNull(m_reportFilter.Rows[0]["reportDate"]) ?
                DateTime.Now : (DateTime)m_reportFilter.Rows[0]["reportDate"];

            lgInvFID = Convert.IsDBNull(m_reportFilter.Rows[0]["invoiceFID"]) ?
                Guid.Empty : (Guid)m_reportFilter.Rows[0]["invoiceFID"];

            lbWithDueDate = Convert.IsDBNull(m_reportFilter.Rows[0]["withDueDate"]) ?
                false : (bool)m_reportFilter.Rows[0]["withDueDate"];

            lbWithDet = Convert.IsDBNull(m_reportFilter.Rows[0]["withDetails"]) ?
                false : (bool)m_reportFilter.Rows[0]["withDetails"];

            // allParties is cast directly; both CreateFilter and GetFilter store false when they
            // create the column.
            lbAllParties = (bool)m_reportFilter.Rows[0]["allParties"];

            // partyNumbers holds an int[] from CreateFilter or GetFilter;
            // TzReportBase.ConvertToIntArray turns the cell into the array checked for length
            // further down.
            lclNums = TzReportBase.ConvertToIntArray(m_reportFilter.Rows[0]["partyNumbers"]);

            lmInvOrder = (IxtaVik.TzInvoiceReportOrder) (int)FilterRow["invoiceOrder"];
            // GetDates supplies the lower bound for the Open criterion and the LimitDateFrom
            // parameter, and the upper bound clamped below.
            lzErr = SQLTransaction.GetDates(TZ_CI, ref ldMinDate, ref ldMaxDate);
            if (lzErr != IxtaVik.TzCommandError.OK)
                return lzErr;

            // Moves the report date to the last second of its day so invoices dated later that
            // same day still count. Example: a report date at 10:00 becomes 23:59:59 of the same
            // day.
            ldValueDate = new DateTime(ldValueDate.Year, ldValueDate.Month, ldValueDate.Day, 23, 59, 59);

            // The upper limit is the earlier of the range end and the report day's end; a report
            // date after the range end leaves ldMaxDate at the range end.
            if (ldMaxDate > ldValueDate)
                ldMaxDate = ldValueDate;

            IxtaVik.TzDataViewEnum liView = (IxtaVik.TzDataViewEnum)(-1);

            // DebitInvoices reads the debtor open-invoice view; every other group reads the
            // creditor one.
            if (this.Group == IxtaVik.TzReportGroup.DebitInvoices)
                liView = IxtaVik.TzDataViewEnum.DebtorOpenInvoices;
            else
                liView = IxtaVik.TzDataViewEnum.CreditorOpenInvoices;

            IxtaVik.TzDBManager lzDBMgr = new IxtaVik.TzDBManager(TZ_CI, IxtaVik.TzTable.Invoice);

            TzDBDataViewManager dvMgr = null;

            lzErr = TzDBDataViewManager.GetInstance(TZ_CI, liView, ref dvMgr);
            if (lzErr != IxtaVik.TzCommandError.OK)
                return lzErr;

            // When a derived report asks for it, the view manager's open-invoice filter is hidden
            // only for the FillDBManager call and restored right after, so the hide does not
            // outlast this query.
            if (this.HideOpenInvocieFilter == true)
                (dvMgr as TzInvoiceDVManager).HideOpenInvoiceFilter();

            dvMgr.FillDBManager(lzDBMgr, false);

            if (this.HideOpenInvocieFilter == true)
                (dvMgr as TzInvoiceDVManager).RestoreOpenInvoiceFilter();

            // All own invoice fields are selected; the joined fields below include everything
            // GetDataMember reads back, such as PartyBalanceAmount, PostingBalance,
            // CustomBalanceAmount, PostingCustomBalance and the debtor and creditor credit lines
            // and free codes.
            lzDBMgr.SelFlt = lzDBMgr.SelFlt.All;

            lzDBMgr.FrnFlt = lzDBMgr.FrnFlt.Empty |
                IxtaVik.TzInvoiceFrnFilter.InvoiceTotalAmount |
                IxtaVik.TzInvoiceFrnFilter.InvoiceTotalAmountFC |
                IxtaVik.TzInvoiceFrnFilter.CommentCount |
                IxtaVik.TzInvoiceFrnFilter.DetailCount |
                IxtaVik.TzInvoiceFrnFilter.ApprovedAmount |
                IxtaVik.TzInvoiceFrnFilter.PartyNumber |
                IxtaVik.TzInvoiceFrnFilter.FreePartyNumber |
                IxtaVik.TzInvoiceFrnFilter.PartyName |
                IxtaVik.TzInvoiceFrnFilter.ApprovedAmountFC |
                IxtaVik.TzInvoiceFrnFilter.ApprovalCount |
                IxtaVik.TzInvoiceFrnFilter.AccountFID |
                IxtaVik.TzInvoiceFrnFilter.AvailableAmount |
                IxtaVik.TzInvoiceFrnFilter.AvailableAmountFC |
                IxtaVik.TzInvoiceFrnFilter.AuthorizerFID |
                IxtaVik.TzInvoiceFrnFilter.FreePartyName |
                IxtaVik.TzInvoiceFrnFilter.PartyFreeCode |
                IxtaVik.TzInvoiceFrnFilter.IsAuthorized |
                IxtaVik.TzInvoiceFrnFilter.AccountDesc |
                IxtaVik.TzInvoiceFrnFilter.PartyInChargeFID |
                IxtaVik.TzInvoiceFrnFilter.VoucherLFID |
                IxtaVik.TzInvoiceFrnFilter.VoucherDate |
                IxtaVik.TzInvoiceFrnFilter.CurrencyCode |
                IxtaVik.TzInvoiceFrnFilter.AuthorizerName |
                IxtaVik.TzInvoiceFrnFilter.PaymentID |
                IxtaVik.TzInvoiceFrnFilter.PaymentEffectDate |
                IxtaVik.TzInvoiceFrnFilter.AccountNumber |
                IxtaVik.TzInvoiceFrnFilter.PartyCountry |
                IxtaVik.TzInvoiceFrnFilter.PartyCity |
                IxtaVik.TzInvoiceFrnFilter.PartyZipCode |
                IxtaVik.TzInvoiceFrnFilter.PostingAmount |
                IxtaVik.TzInvoiceFrnFilter.PostingAmountFC |
                IxtaVik.TzInvoiceFrnFilter.DebtorCreditLine |
                IxtaVik.TzInvoiceFrnFilter.PartyBalanceAmount |
                IxtaVik.TzInvoiceFrnFilter.PartyBalanceAmountFC |
                IxtaVik.TzInvoiceFrnFilter.CreditorCreditLine |
                IxtaVik.TzInvoiceFrnFilter.DebtorFreeCode |
                IxtaVik.TzInvoiceFrnFilter.CreditorFreeCode |
                IxtaVik.TzInvoiceFrnFilter.PartyStreet |
                IxtaVik.TzInvoiceFrnFilter.PartyLanguage |
                IxtaVik.TzInvoiceFrnFilter.PartyTitle |
                IxtaVik.TzInvoiceFrnFilter.PartyPaymentTerm |
                IxtaVik.TzInvoiceFrnFilter.DunningLevel |
                IxtaVik.TzInvoiceFrnFilter.DunningDate |
                IxtaVik.TzInvoiceFrnFilter.PartyLayout |
                IxtaVik.TzInvoiceFrnFilter.LastPaymentDate |
                IxtaVik.TzInvoiceFrnFilter.ReminderCount |
                IxtaVik.TzInvoiceFrnFilter.CustomInvoiceDate |
                IxtaVik.TzInvoiceFrnFilter.PaymentCount |
                IxtaVik.TzInvoiceFrnFilter.PaymentAmount |
                IxtaVik.TzInvoiceFrnFilter.PaymentAmountFC |
                IxtaVik.TzInvoiceFrnFilter.DiscountAmount |
                IxtaVik.TzInvoiceFrnFilter.DiscountAmountFC |
                IxtaVik.TzInvoiceFrnFilter.ExchangeRate |
                IxtaVik.TzInvoiceFrnFilter.VoucherNumber |
                IxtaVik.TzInvoiceFrnFilter.CustomBalanceAmount |
                IxtaVik.TzInvoiceFrnFilter.CustomBalanceAmountFC |
                IxtaVik.TzInvoiceFrnFilter.PostingCustomBalance |
                IxtaVik.TzInvoiceFrnFilter.PostingCustomBalanceFC |
                IxtaVik.TzInvoiceFrnFilter.PostingBalance |
                IxtaVik.TzInvoiceFrnFilter.PostingBalanceFC;

            // Restricts the invoices to the rows whose SessionFID equals the client's ID.
            lzDBMgr.Criteria.Add(IxtaVik.TzInvoiceFilter.SessionFID, IxtaVik.TzSQLOperator.AreEqual,
                                 TZ_CI.ClientID, true);

            // The role criterion is only added for a concrete role; both Any and the -1 default
            // leave roles unrestricted.
            if (liPersRoleID != (int)IxtaVik.TzPersonRoleEnum.Any && liPersRoleID != -1)
            {
                lzDBMgr.Criteria.Add(IxtaVik.TzInvoiceFilter.PersonRoleFID, IxtaVik.TzSQLOperator.AreEqual,
                                     liPersRoleID, true);
            }

            switch((IxtaVik.TzInvoiceSelectEnum)liOpenStat)
            {
                // Open keeps invoices whose value date lies between the GetDates start and the
                // clamped upper limit, both ends included.
                case IxtaVik.TzInvoiceSelectEnum.Open:
                    lzDBMgr.Criteria.Add(IxtaVik.TzInvoiceFilter.ValueDate,
                                    IxtaVik.TzSQLOperator.SmallerOrEqual,
                                    ldMaxDate, true);
                    lzDBMgr.Criteria.Add(IxtaVik.TzInvoiceFilter.ValueDate,
                                    IxtaVik.TzSQLOperator.GreaterOrEqual,
                                    ldMinDate, true);
                    break;
                // Custom builds one outer group of three inner groups joined by Or: value date at
                // or after the limit with a nonzero custom balance; posting custom invoice date at
                // or after the limit with a nonzero posting balance; or posting custom invoice
                // date at or after the limit but before the value date, a nonzero posting custom
                // balance, and a value date before the limit.
                case IxtaVik.TzInvoiceSelectEnum.Custom:
                    lzDBMgr.Criteria.BeginGroup();

	                        lzDBMgr.Criteria.BeginGroup();
	                            lzDBMgr.Criteria.Add(IxtaVik.TzInvoiceFilter.ValueDate,
                                        IxtaVik.TzSQLOperator.GreaterOrEqual,ldMaxDate, true);
		                    // Inside each inner group the conditions are joined by And, so every
		                    // condition of that group must hold.
		                    lzDBMgr.Criteria.GroupOperator(IxtaVik.TzSQLGroupOperator.And);
		                    lzDBMgr.Criteria.Add(IxtaVik.TzInvoiceFrnFilter.CustomBalanceAmount,
                                        IxtaVik.TzSQLOperator.AreNotEqual, 0, true);
		                lzDBMgr.Criteria.EndGroup();

		                lzDBMgr.Criteria.GroupOperator(IxtaVik.TzSQLGroupOperator.Or);

		                lzDBMgr.Criteria.BeginGroup();
                            lzDBMgr.Criteria.Add(IxtaVik.TzInvoiceFrnFilter.PostingCustomInvoiceDate,
                                        IxtaVik.TzSQLOperator.GreaterOrEqual,ldMaxDate, true);
		                    lzDBMgr.Criteria.GroupOperator(IxtaVik.TzSQLGroupOperator.And);
                            lzDBMgr.Criteria.Add(IxtaVik.TzInvoiceFrnFilter.PostingBalance,
                                        IxtaVik.TzSQLOperator.AreNotEqual, 0, true);
		                lzDBMgr.Criteria.EndGroup();

		                lzDBMgr.Criteria.GroupOperator(IxtaVik.TzSQLGroupOperator.Or);

		                lzDBMgr.Criteria.BeginGroup();
                            lzDBMgr.Criteria.Add(IxtaVik.TzInvoiceFrnFilter.PostingCustomInvoiceDate,
                                        IxtaVik.TzSQLOperator.GreaterOrEqual, ldMaxDate, true);

		                    lzDBMgr.Criteria.GroupOperator(IxtaVik.TzSQLGroupOperator.And);
		                    // This condition compares two invoice columns with each other, not a
		                    // column with a constant.
		                    lzDBMgr.Criteria.Add(IxtaVik.TzInvoiceFrnFilter.PostingCustomInvoiceDate,
                                        IxtaVik.TzSQLOperator.IsLessThan, IxtaVik.TzInvoiceFilter.ValueDate, true);

		                    lzDBMgr.Criteria.GroupOperator(IxtaVik.TzSQLGroupOperator.And);
		                    lzDBMgr.Criteria.Add(IxtaVik.TzInvoiceFrnFilter.PostingCustomBalance,
                                        IxtaVik.TzSQLOperator.AreNotEqual, 0, true);

		                    lzDBMgr.Criteria.GroupOperator(IxtaVik.TzSQLGroupOperator.And);
                            lzDBMgr.Criteria.Add(IxtaVik.TzInvoiceFilter.ValueDate,
                                        IxtaVik.TzSQLOperator.SmallerThan, ldMaxDate, true);
		                lzDBMgr.Criteria.EndGroup();

                    lzDBMgr.Criteria.EndGroup();
                    // Sets And as the operator after the closing Custom group.
                    lzDBMgr.Criteria.GroupOperator(IxtaVik.TzSQLGroupOperator.And);
	                break;
                // BalanceOpen keeps invoices valued at or after the limit whose party layout is 0
                // and that have a nonzero posting summary link.
                case IxtaVik.TzInvoiceSelectEnum.BalanceOpen:
                    lzDBMgr.Criteria.Add(IxtaVik.TzInvoiceFilter.ValueDate,
                                    IxtaVik.TzSQLOperator.GreaterOrEqual,ldMaxDate, true);
                    lzDBMgr.Criteria.Add(IxtaVik.TzInvoiceFrnFilter.PartyLayout,
                                    IxtaVik.TzSQLOperator.AreEqual, 0, true);
                    lzDBMgr.Criteria.Add(IxtaVik.TzInvoiceFrnFilter.PostingSummaryFID,
                                    IxtaVik.TzSQLOperator.AreNotEqual, 0, true);
                    break;
            }

            // Passes the report day without its time and the upper limit's date part; the 23:59:59
            // set above is dropped here, so a limit at 23:59:59 is passed as that day at midnight.
            lzDBMgr.SetParam(IxtaVik.TzFieldParam.InvoiceValueDate, ldValueDate.Date);
            lzDBMgr.SetParam(IxtaVik.TzFieldParam.LimitDateFrom, ldMinDate);
            lzDBMgr.SetParam(IxtaVik.TzFieldParam.LimitDateTo, ldMaxDate.Date);


            // A selected invoice narrows the query to that single invoice on top of every
            // criterion added above.
            if (lgInvFID != Guid.Empty)
            {
                lzDBMgr.Criteria.Add(IxtaVik.TzInvoiceFilter.InvoiceFID,
                                        IxtaVik.TzSQLOperator.AreEqual, lgInvFID, true);
            }

            // Clears any order the view manager filled in, so only the order chosen below applies;
            // GetPostingSortExpression sorts the postings by the same leading keys.
            lzDBMgr.Order.Reset();

            // Each order ends with currency and then value date, so one party's invoices group by
            // currency and run oldest first; InvoiceDate sorts by date first and then currency.
            switch (lmInvOrder)
            {
                case IxtaVik.TzInvoiceReportOrder.FreeNumber:
                        lzDBMgr.Order.Add(IxtaVik.TzInvoiceFrnFilter.FreePartyNumber);
                        lzDBMgr.Order.Add(IxtaVik.TzInvoiceFrnFilter.CurrencyCode);
                        lzDBMgr.Order.Add(IxtaVik.TzInvoiceFilter.ValueDate);
                    break;
                case IxtaVik.TzInvoiceReportOrder.PartyNumber:
                    lzDBMgr.Order.Add(IxtaVik.TzInvoiceFrnFilter.PartyNumber);
                    lzDBMgr.Order.Add(IxtaVik.TzInvoiceFrnFilter.CurrencyCode);
                    lzDBMgr.Order.Add(IxtaVik.TzInvoiceFilter.ValueDate);
                    break;
                case IxtaVik.TzInvoiceReportOrder.PartyName:
                    lzDBMgr.Order.Add(IxtaVik.TzInvoiceFrnFilter.PartyName);
                    lzDBMgr.Order.Add(IxtaVik.TzInvoiceFrnFilter.CurrencyCode);
                    lzDBMgr.Order.Add(IxtaVik.TzInvoiceFilter.ValueDate);
                    break;
                case IxtaVik.TzInvoiceReportOrder.InvoiceDate:
                    lzDBMgr.Order.Add(IxtaVik.TzInvoiceFilter.ValueDate);
                    lzDBMgr.Order.Add(IxtaVik.TzInvoiceFrnFilter.CurrencyCode);
                    break;
                default:
                    lzDBMgr.Order.Add(IxtaVik.TzInvoiceFrnFilter.PartyName);
                    lzDBMgr.Order.Add(IxtaVik.TzInvoiceFrnFilter.CurrencyCode);
                    lzDBMgr.Order.Add(IxtaVik.TzInvoiceFilter.ValueDate);
                    break;
            }

            // The client's fiscal year is passed as a query parameter on every path.
            lzDBMgr.SetParam(IxtaVik.TzFieldParam.FiscalYearFID, TZ_CI.FiscalYearID);

            // A non-empty party-number list wins over partyFID and allParties: the list path
            // returns here, so neither of those is read.
            if (lclNums.LongLength > 0)
            {
                lzDBMgr.Criteria.Add(IxtaVik.TzInvoiceFrnFilter.PartyNumber,
                    IxtaVik.TzSQLOperator.IsIn, lclNums, true);

                // The number list is passed both as the IsIn criterion value and to dbSelectSplit;
                // its error code is the method's result.
                lzErr = lzDBMgr.dbSelectSplit(out dtInvoice, lclNums, false);
                    return lzErr;
            }
            else
            {
                // Without a list, one party is selected by partyFID; with partyFID -1 and
                // allParties false the criterion asks for party -1 instead, and only allParties
                // true leaves parties unrestricted.
                if (liPartyID != -1)
                {
                    lzDBMgr.Criteria.Add(IxtaVik.TzInvoiceFilter.PartyFID,
                    IxtaVik.TzSQLOperator.AreEqual,
                    liPartyID, true);
                }
                else if (lbAllParties == false)
                {
	                lzDBMgr.Criteria.Add(IxtaVik.TzInvoiceFilter.PartyFID,
                        IxtaVik.TzSQLOperator.AreEqual, -1, true);
                }

                lzErr = lzDBMgr.dbSelect(out dtInvoice);
                return lzErr;
            }
        }

        /// <summary>
        /// Order matters here: the invoice list is loaded first, then balances are rewritten, rows
        /// are pruned, aging columns are filled, postings for the rows that remain are loaded and
        /// sorted, and only then are relations and recap tables built. Pruning before loading
        /// postings keeps the posting query to the invoices actually shown.
        /// </summary>
        internal override IxtaVik.TzCommandError GetDataMember(TzNetClient TZ_CI)
        {
            IxtaVik.TzCommandError lzErr;
            int liPartyID, liPersRoleID, liOpenStat;
            DateTime ldValueDate;
            Guid lgInvFID;
            bool lbWithDueDate, lbWithDet, lbInclNotAuth, lbOnlyNotAuth;
            int liAuthorizerID, lzAccountFID;

            DateTime ldMinDate = DateTime.Now, ldMaxDate = DateTime.Now;
            // OnGetInvoiceList replaces m_dataMember; an error is returned before any filter value
            // is read here.
            lzErr = this.OnGetInvoiceList(TZ_CI, ref m_dataMember);
            if (lzErr != IxtaVik.TzCommandError.OK)
                return (lzErr);

            // The same DBNull fallbacks as OnGetInvoiceList; here reportDate keeps its time of
            // day, and that value drives the due-day counts and one posting parameter.
            liPartyID = Convert.IsDBNull(m_reportFilter.Rows[0]["partyFID"]) ?
                -1 : (int)m_reportFilter.Rows[0]["partyFID"];

            liPersRoleID = Convert.IsDBNull(m_reportFilter.Rows[0]["personRoleFID"]) ?
                (int)IxtaVik.TzPersonRoleEnum.Any : (int)m_reportFilter.Rows[0]["personRoleFID"];

            liOpenStat = Convert.IsDBNull(m_reportFilter.Rows[0]["openStatus"]) ?
                0 : (int)m_reportFilter.Rows[0]["openStatus"];

            ldValueDate = Convert.IsDBNull(m_reportFilter.Rows[0]["reportDate"]) ?
                DateTime.Now : (DateTime)m_reportFilter.Rows[0]["reportDate"];

            lgInvFID = Convert.IsDBNull(m_reportFilter.Rows[0]["invoiceFID"]) ?
                Guid.Empty : (Guid)m_reportFilter.Rows[0]["invoiceFID"];

            lbWithDueDate = Convert.IsDBNull(m_reportFilter.Rows[0]["withDueDate"]) ?
                false : (bool)m_reportFilter.Rows[0]["withDueDate"];

            lbWithDet = Convert.IsDBNull(m_reportFilter.Rows[0]["withDetails"]) ?
                false : (bool)m_reportFilter.Rows[0]["withDetails"];

            // lbInclNotAuth is true when the filter does not include not-authorized invoices, so a
            // true value means not-authorized rows are removed.
            lbInclNotAuth = !(bool)m_reportFilter.Rows[0]["inclNotAuthorized"];
            lbOnlyNotAuth = (bool)FilterRow["onlyNotAuthorized"];
            liAuthorizerID = (int)FilterRow["authorizerFID"];
            lzAccountFID = (int)FilterRow["accountFID"];

            // ldMaxDate here is not clamped to the report day as in OnGetInvoiceList; it is used
            // only as the LimitDateTo parameter of the posting query.
            lzErr = SQLTransaction.GetDates(TZ_CI, ref ldMinDate, ref ldMaxDate);
            if (lzErr != IxtaVik.TzCommandError.OK)
                return lzErr;

            // creditLine and freeCode give the report one column pair whichever group runs, copied
            // from the debtor or creditor columns in the loop below.
            m_dataMember.Columns.Add("creditLine", typeof(decimal));
            m_dataMember.Columns.Add("freeCode", typeof(string));

            bool lbIsDeleted = false;

            // Rows are removed inside this loop, so Rows.Count is read on every pass instead of
            // being cached.
            for (int i = 0; i < m_dataMember.Rows.Count; i++)
            {
                if (this.Group == IxtaVik.TzReportGroup.DebitInvoices)
                {
                    m_dataMember.Rows[i]["creditLine"] = m_dataMember.Rows[i]["debtorCreditLine"];
                    m_dataMember.Rows[i]["freeCode"] = m_dataMember.Rows[i]["debtorFreeCode"];
                }
                else
                {
                    m_dataMember.Rows[i]["creditLine"] = m_dataMember.Rows[i]["creditorCreditLine"];
                    m_dataMember.Rows[i]["freeCode"] = m_dataMember.Rows[i]["creditorFreeCode"];
                }

                // The wrapper gives typed access to the same row by filter enum, with DecimalValue
                // and DateValue reads.
                IxtaVik.TzDataRow lzInvRow = new IxtaVik.TzDataRow(m_dataMember.Rows[i]);

                // When party and posting balances differ, the posting balance is taken off the
                // balance, total and custom balance. Example: party balance 1000, posting balance
                // 200 and invoice amount 1000 give balance 800 and totalAmount 800; the invoice
                // date switches to CustomInvoiceDate.
                if (lzInvRow[IxtaVik.TzInvoiceFrnFilter.PartyBalanceAmount].DecimalValue != lzInvRow[IxtaVik.TzInvoiceFrnFilter.PostingBalance].DecimalValue)
                {
                    m_dataMember.Rows[i]["balance"] = lzInvRow[IxtaVik.TzInvoiceFrnFilter.PartyBalanceAmount].DecimalValue - lzInvRow[IxtaVik.TzInvoiceFrnFilter.PostingBalance].DecimalValue;
                    m_dataMember.Rows[i]["totalAmount"] = lzInvRow[IxtaVik.TzInvoiceFilter.InvoiceAmount].DecimalValue - lzInvRow[IxtaVik.TzInvoiceFrnFilter.PostingBalance].DecimalValue;
                    m_dataMember.Rows[i]["balanceFC"] = lzInvRow[IxtaVik.TzInvoiceFrnFilter.PartyBalanceAmountFC].DecimalValue - lzInvRow[IxtaVik.TzInvoiceFrnFilter.PostingBalanceFC].DecimalValue;
                    m_dataMember.Rows[i]["totalAmountFC"] = lzInvRow[IxtaVik.TzInvoiceFilter.InvoiceAmountFC].DecimalValue - lzInvRow[IxtaVik.TzInvoiceFrnFilter.PostingBalanceFC].DecimalValue;
                    m_dataMember.Rows[i]["customBalance"] = lzInvRow[IxtaVik.TzInvoiceFrnFilter.CustomBalanceAmount].DecimalValue - lzInvRow[IxtaVik.TzInvoiceFrnFilter.PostingBalance].DecimalValue;
                    m_dataMember.Rows[i]["customBalanceFC"] = lzInvRow[IxtaVik.TzInvoiceFrnFilter.CustomBalanceAmountFC].DecimalValue - lzInvRow[IxtaVik.TzInvoiceFrnFilter.PostingBalanceFC].DecimalValue;
                    m_dataMember.Rows[i]["invoiceDate"] = lzInvRow[IxtaVik.TzInvoiceFrnFilter.CustomInvoiceDate].Value;
                }
                // This check runs after the one above and overwrites its values: an invoice valued
                // after the report date with a nonzero posting custom balance shows that balance
                // instead, dated by PostingCustomInvoiceDate.
                if (lzInvRow[IxtaVik.TzInvoiceFrnFilter.PostingCustomBalance].DecimalValue != decimal.Zero && lzInvRow[IxtaVik.TzInvoiceFilter.ValueDate].DateValue > ldValueDate)
                {
                       m_dataMember.Rows[i]["balance"] = lzInvRow[IxtaVik.TzInvoiceFrnFilter.PostingCustomBalance].DecimalValue;
                       m_dataMember.Rows[i]["balanceFC"] = lzInvRow[IxtaVik.TzInvoiceFrnFilter.PostingCustomBalanceFC].DecimalValue;
                       m_dataMember.Rows[i]["customBalance"] = lzInvRow[IxtaVik.TzInvoiceFrnFilter.PostingCustomBalance].DecimalValue;
                       m_dataMember.Rows[i]["customBalanceFC"] = lzInvRow[IxtaVik.TzInvoiceFrnFilter.PostingCustomBalanceFC].DecimalValue;
                       m_dataMember.Rows[i]["invoiceDate"] = lzInvRow[IxtaVik.TzInvoiceFrnFilter.PostingCustomInvoiceDate].Value;
                }


                // Specific row removal based on the filter parameters
                if (this.UseAuthorizedFilter && (lbInclNotAuth || lbOnlyNotAuth) == true)
                {
                    // Reset on each row, because it tells the authorizer check below whether index
                    // i still points at the row being examined.
                    lbIsDeleted = false;

                    // onlyNotAuthorized is tested first, so when it is set the inclNotAuthorized
                    // value plays no part.
                    if (lbOnlyNotAuth == true)
                    {
                        if ((bool)m_dataMember.Rows[i]["isAuthorized"] == true)
                        {
                            // Decrementing i undoes the loop's i++, so the row that slid into this
                            // index is examined on the next pass instead of being skipped.
                            m_dataMember.Rows.RemoveAt(i--);
                            lbIsDeleted = true;
                        }
                    }
                    else if (lbInclNotAuth == true)
                    {
                        // Runs when not-authorized invoices are excluded: every row whose
                        // isAuthorized is false is removed.
                        if ((bool)m_dataMember.Rows[i]["isAuthorized"] == false)
                        {
                            m_dataMember.Rows.RemoveAt(i--);
                            lbIsDeleted = true;
                        }
                    }

                    // After a removal i has been stepped back and Rows[i] is another row or index
                    // -1, so the authorizer check only runs when the current row stayed.
                    if (lbIsDeleted == false && liAuthorizerID != -1)
                    {
                        if ((int)m_dataMember.Rows[i]["authorizerFID"] != liAuthorizerID)
                        {
                            m_dataMember.Rows.RemoveAt(i--);
                            lbIsDeleted = true;
                        }
                    }
                }
            }

            // A second pass removes rows of any other account, using the same index step-back as
            // the loop above.
            if (lzAccountFID != -1)
            {
                for (int i = 0; i < m_dataMember.Rows.Count; i++)
                {
                    if ((int)m_dataMember.Rows[i]["accountFID"] != lzAccountFID)
                    {
                        m_dataMember.Rows.RemoveAt(i);
                        i--;
                    }
                }
            }

            // lzInvDBMgr is reset and given the Posting table before each use, in either branch
            // below.
            IxtaVik.TzDBManager lzInvDBMgr = new IxtaVik.TzDBManager(TZ_CI, false, null);

            // The six aging columns are created only when requested; the report reads them only in
            // that case.
            if (lbWithDueDate == true)
            {
                m_dataMember.Columns.Add("dueSince3", typeof(decimal));
                m_dataMember.Columns.Add("dueSince2", typeof(decimal));
                m_dataMember.Columns.Add("dueSince1", typeof(decimal));
                m_dataMember.Columns.Add("dueWithin1", typeof(decimal));
                m_dataMember.Columns.Add("dueWithin2", typeof(decimal));
                m_dataMember.Columns.Add("dueWithin3", typeof(decimal));

                // Limits are read as set on the filter; with since-first above since-second and
                // after-first below after-second, as with the defaults, every day count lands in
                // exactly one bucket.
                int liSinceFirstLim = (int)m_reportFilter.Rows[0]["sinceFirstLimit"];
                int liSinceSecondLim = (int)m_reportFilter.Rows[0]["sinceSecondLimit"];
                int liAfterFirstLim = (int)m_reportFilter.Rows[0]["afterFirstLimit"];
                int liAfterSecondLim = (int)m_reportFilter.Rows[0]["afterSecondLimit"];

                foreach (DataRow invRow in m_dataMember.Rows)
                {
                    // Days counts whole days after the due date and truncates toward zero.
                    // Example: a report date nine and a half days after the due date gives 9 and
                    // lands in dueSince1; nine and a half days before gives -9 and lands in
                    // dueWithin1.
                    TimeSpan ldTimeSpan = ldValueDate.Subtract((DateTime)invRow["dueDate"]);
                    int liDays = ldTimeSpan.Days;

                    // Each bucket receives the row's customBalance; the five other aging cells of
                    // the row are left empty.
                    if (liDays > liSinceFirstLim)
                        invRow["dueSince3"] = invRow["customBalance"];

                    if (liDays <= liSinceFirstLim && liDays > liSinceSecondLim)
                        invRow["dueSince2"] = invRow["customBalance"];

                    if (liDays <= liSinceSecondLim && liDays > 0)
                        invRow["dueSince1"] = invRow["customBalance"];

                    // The due day itself (0 days) counts as dueWithin1, not as overdue.
                    if (liDays <= 0 && liDays > -liAfterFirstLim)
                        invRow["dueWithin1"] = invRow["customBalance"];

                    // With the defaults, exactly 15 days before due starts dueWithin2 and exactly
                    // 30 days before still belongs to it; 31 days before goes to dueWithin3.
                    if (liDays <= -liAfterFirstLim && liDays >= -liAfterSecondLim)
                        invRow["dueWithin2"] = invRow["customBalance"];

                    if (liDays < -liAfterSecondLim)
                        invRow["dueWithin3"] = invRow["customBalance"];
                };
            }

            // If every row was removed the empty posting table is kept, so the sort, relations and
            // recap steps below still run on an empty table.
            IxtaVik.TzDataTable dbInvPostings = new IxtaVik.TzDataTable(IxtaVik.TzTable.Posting);
            if (m_dataMember.Rows.Count > 0)
            {
                // The remaining invoice IDs limit the posting query in both branches.
                ArrayList larInvoiceID = SQLTransaction.TableColumnToArray(m_dataMember, "invoiceID");

                // Without payment subtraction the postings are fetched as stored, ordered by
                // posting date, with no date parameters.
                if (this.SubstractPartyPayment == false)
                {
                    lzInvDBMgr.Reset();

                    lzInvDBMgr.Table = IxtaVik.TzTable.Posting;
                    lzInvDBMgr.SelFlt = lzInvDBMgr.SelFlt.All;
                    lzInvDBMgr.FrnFlt = lzInvDBMgr.FrnFlt.Empty |
                        IxtaVik.TzPostingFrnFilter.FreePartyNumber |
                        IxtaVik.TzPostingFrnFilter.FreePartyName |
                        IxtaVik.TzPostingFrnFilter.InvoiceAmount |
                        IxtaVik.TzPostingFrnFilter.InvoiceAmountFC |
                        IxtaVik.TzPostingFrnFilter.InvoiceCustomBalance |
                        IxtaVik.TzPostingFrnFilter.InvoiceCustomBalanceFC |
                        IxtaVik.TzPostingFrnFilter.Balance |
                        IxtaVik.TzPostingFrnFilter.BalanceFC |
                        IxtaVik.TzPostingFrnFilter.CustomBalance |
                        IxtaVik.TzPostingFrnFilter.CustomBalanceFC |
                        IxtaVik.TzPostingFrnFilter.DueDate |
                        IxtaVik.TzPostingFrnFilter.PartyName |
                        IxtaVik.TzPostingFrnFilter.PartyNumber |
                        IxtaVik.TzPostingFrnFilter.Amount |
                        IxtaVik.TzPostingFrnFilter.AmountFC |
                        IxtaVik.TzPostingFrnFilter.AccountDesc |
                        IxtaVik.TzPostingFrnFilter.VatAccountFID |
                        IxtaVik.TzPostingFrnFilter.VatAccountNumber |
                        IxtaVik.TzPostingFrnFilter.AccountNumber |
                        IxtaVik.TzPostingFrnFilter.AccountFID |
                        IxtaVik.TzPostingFrnFilter.InvoiceIDNumber |
                        IxtaVik.TzPostingFrnFilter.BankCode |
                        IxtaVik.TzPostingFrnFilter.BankReference |
                        IxtaVik.TzPostingFrnFilter.BankStruct |
                        IxtaVik.TzPostingFrnFilter.BarCode |
                        IxtaVik.TzPostingFrnFilter.ApprovedStat |
                        IxtaVik.TzPostingFrnFilter.BeneficiaryBIC |
                        IxtaVik.TzPostingFrnFilter.CurrencyCode |
                        IxtaVik.TzPostingFrnFilter.ClearingDate |
                        IxtaVik.TzPostingFrnFilter.Comment |
                        IxtaVik.TzPostingFrnFilter.CommentCount |
                        IxtaVik.TzPostingFrnFilter.CommentDate |
                        IxtaVik.TzPostingFrnFilter.CommentType |
                        IxtaVik.TzPostingFrnFilter.CommLayout |
                        IxtaVik.TzPostingFrnFilter.CommTransType |
                        IxtaVik.TzPostingFrnFilter.DisplayRank |
                        IxtaVik.TzPostingFrnFilter.FiscalNumber |
                        IxtaVik.TzPostingFrnFilter.FiscalPrinted |
                        IxtaVik.TzPostingFrnFilter.IsCredit |
                        IxtaVik.TzPostingFrnFilter.LegacyCredits |
                        IxtaVik.TzPostingFrnFilter.OIOBeneficiary |
                        IxtaVik.TzPostingFrnFilter.OIOTextCode |
                        IxtaVik.TzPostingFrnFilter.OIOTransType |
                        IxtaVik.TzPostingFrnFilter.PartyLayout |
                        IxtaVik.TzPostingFrnFilter.PaymentCode |
                        IxtaVik.TzPostingFrnFilter.PaymentInfo |
                        IxtaVik.TzPostingFrnFilter.Quantity |
                        IxtaVik.TzPostingFrnFilter.RealExchangeRate |
                        IxtaVik.TzPostingFrnFilter.RealExchangeRateFC |
                        IxtaVik.TzPostingFrnFilter.Reference |
                        IxtaVik.TzPostingFrnFilter.RestDueDate |
                        IxtaVik.TzPostingFrnFilter.SignatureDate |
                        IxtaVik.TzPostingFrnFilter.VatCode |
                        IxtaVik.TzPostingFrnFilter.VatCodeAccountFID |
                        IxtaVik.TzPostingFrnFilter.VatCount |
                        IxtaVik.TzPostingFrnFilter.VatPerc |
                        IxtaVik.TzPostingFrnFilter.VatPosIndex |
                        IxtaVik.TzPostingFrnFilter.VatProvisionalFID |
                        IxtaVik.TzPostingFrnFilter.ValueDate |
                        IxtaVik.TzPostingFrnFilter.VatFID |
                        IxtaVik.TzPostingFrnFilter.VatAmount |
                        IxtaVik.TzPostingFrnFilter.VatFcAmount |
                        IxtaVik.TzPostingFrnFilter.FreeName |
                        IxtaVik.TzPostingFrnFilter.FreeCode |
                        IxtaVik.TzPostingFrnFilter.CustomerStatementID;

                    // Only postings belonging to the invoices left in m_dataMember are fetched.
                    lzInvDBMgr.Criteria.Add(IxtaVik.TzPostingFilter.InvoiceFID,
                        IxtaVik.TzSQLOperator.IsIn, larInvoiceID, true);



		            lzInvDBMgr.Order.Add(IxtaVik.TzPostingFilter.PostingDate);

                    // The same ID list is passed to dbSelectSplit as for the criterion; a failure
                    // is returned before any relation is built.
                    lzErr = lzInvDBMgr.dbSelectSplit(out dbInvPostings, larInvoiceID, false);
                    
                    if (lzErr != IxtaVik.TzCommandError.OK)
                        return lzErr;
                }
                else
                {
	                // With payment subtraction the query gets the report and range dates as
	                // parameters and adds the approved amounts, and each posting is then scaled to
	                // the invoice's custom balance.
	                lzInvDBMgr.Reset();

	                lzInvDBMgr.Table = IxtaVik.TzTable.Posting;
	                lzInvDBMgr.SelFlt = lzInvDBMgr.SelFlt.All;
	                lzInvDBMgr.FrnFlt = lzInvDBMgr.FrnFlt.Empty |
                        IxtaVik.TzPostingFrnFilter.FreePartyNumber |
                        IxtaVik.TzPostingFrnFilter.FreePartyName |
                        IxtaVik.TzPostingFrnFilter.InvoiceAmount |
                        IxtaVik.TzPostingFrnFilter.InvoiceAmountFC |
                        IxtaVik.TzPostingFrnFilter.InvoiceCustomBalance |
                        IxtaVik.TzPostingFrnFilter.InvoiceCustomBalanceFC |
                        IxtaVik.TzPostingFrnFilter.Balance |
                        IxtaVik.TzPostingFrnFilter.BalanceFC |
                        IxtaVik.TzPostingFrnFilter.CustomBalance |
                        IxtaVik.TzPostingFrnFilter.CustomBalanceFC |
                        IxtaVik.TzPostingFrnFilter.DueDate |
                        IxtaVik.TzPostingFrnFilter.PartyName |
                        IxtaVik.TzPostingFrnFilter.PartyNumber |
                        IxtaVik.TzPostingFrnFilter.Amount |
                        IxtaVik.TzPostingFrnFilter.AmountFC |
                        IxtaVik.TzPostingFrnFilter.ApprovedAmount |
                        IxtaVik.TzPostingFrnFilter.ApprovedAmountFC |
                        IxtaVik.TzPostingFrnFilter.AccountDesc |
                        IxtaVik.TzPostingFrnFilter.VatAccountFID |
                        IxtaVik.TzPostingFrnFilter.VatAccountNumber |
                        IxtaVik.TzPostingFrnFilter.AccountNumber |
                        IxtaVik.TzPostingFrnFilter.AccountFID |
                        IxtaVik.TzPostingFrnFilter.InvoiceIDNumber |
                        IxtaVik.TzPostingFrnFilter.BankCode |
                        IxtaVik.TzPostingFrnFilter.BankReference |
                        IxtaVik.TzPostingFrnFilter.BankStruct |
                        IxtaVik.TzPostingFrnFilter.BarCode |
                        IxtaVik.TzPostingFrnFilter.ApprovedStat |
                        IxtaVik.TzPostingFrnFilter.BeneficiaryBIC |
                        IxtaVik.TzPostingFrnFilter.CurrencyCode |
                        IxtaVik.TzPostingFrnFilter.ClearingDate |
                        IxtaVik.TzPostingFrnFilter.Comment |
                        IxtaVik.TzPostingFrnFilter.CommentCount |
                        IxtaVik.TzPostingFrnFilter.CommentDate |
                        IxtaVik.TzPostingFrnFilter.CommentType |
                        IxtaVik.TzPostingFrnFilter.CommLayout |
                        IxtaVik.TzPostingFrnFilter.CommTransType |
                        IxtaVik.TzPostingFrnFilter.DisplayRank |
                        IxtaVik.TzPostingFrnFilter.FiscalNumber |
                        IxtaVik.TzPostingFrnFilter.FiscalPrinted |
                        IxtaVik.TzPostingFrnFilter.IsCredit |
                        IxtaVik.TzPostingFrnFilter.LegacyCredits |
                        IxtaVik.TzPostingFrnFilter.OIOBeneficiary |
                        IxtaVik.TzPostingFrnFilter.OIOTextCode |
                        IxtaVik.TzPostingFrnFilter.OIOTransType |
                        IxtaVik.TzPostingFrnFilter.PartyLayout |
                        IxtaVik.TzPostingFrnFilter.PaymentCode |
                        IxtaVik.TzPostingFrnFilter.PaymentInfo |
                        IxtaVik.TzPostingFrnFilter.Quantity |
                        IxtaVik.TzPostingFrnFilter.RealExchangeRate |
                        IxtaVik.TzPostingFrnFilter.RealExchangeRateFC |
                        IxtaVik.TzPostingFrnFilter.Reference |
                        IxtaVik.TzPostingFrnFilter.RestDueDate |
                        IxtaVik.TzPostingFrnFilter.SignatureDate |
                        IxtaVik.TzPostingFrnFilter.VatCode |
                        IxtaVik.TzPostingFrnFilter.VatCodeAccountFID |
                        IxtaVik.TzPostingFrnFilter.VatCount |
                        IxtaVik.TzPostingFrnFilter.VatPerc |
                        IxtaVik.TzPostingFrnFilter.VatPosIndex |
                        IxtaVik.TzPostingFrnFilter.VatProvisionalFID |
                        IxtaVik.TzPostingFrnFilter.ValueDate |
                        IxtaVik.TzPostingFrnFilter.VatFID |
                        IxtaVik.TzPostingFrnFilter.VatAmount |
                        IxtaVik.TzPostingFrnFilter.VatFcAmount |
                        IxtaVik.TzPostingFrnFilter.FreeName |
                        IxtaVik.TzPostingFrnFilter.FreeCode |
                        IxtaVik.TzPostingFrnFilter.CustomerStatementID;

	                lzInvDBMgr.Criteria.Add(IxtaVik.TzPostingFilter.InvoiceFID,
		                IxtaVik.TzSQLOperator.IsIn, larInvoiceID, true);

	                // ldValueDate is passed with its time of day and ldMaxDate as GetDates
	                // returned it, unlike the date-only values given to the invoice query.
	                lzInvDBMgr.SetParam(IxtaVik.TzFieldParam.InvoiceValueDate, ldValueDate);
                    lzInvDBMgr.SetParam(IxtaVik.TzFieldParam.LimitDateFrom, ldMinDate);
	                lzInvDBMgr.SetParam(IxtaVik.TzFieldParam.LimitDateTo, ldMaxDate);

	                // Postings come back grouped by party and then by posting date; the final
	                // report order is applied later in memory.
	                lzInvDBMgr.Order.Add(IxtaVik.TzPostingFilter.PartyFID);
	                lzInvDBMgr.Order.Add(IxtaVik.TzPostingFilter.PostingDate);

	                lzErr = lzInvDBMgr.dbSelectSplit(out dbInvPostings, larInvoiceID, false);
	                if (lzErr != IxtaVik.TzCommandError.OK)
		                return lzErr;

	                // percentuale di base per mettere a posto il amounts
	                foreach (IxtaVik.TzDataRow lzRow in dbInvPostings.Rows)
	                {
		                // Scaling is skipped when the invoice amount is zero, which would divide
		                // by zero, when the custom balance is zero, and when it equals the amount,
		                // where the ratio would be 1 and change nothing.
		                if (lzRow["invoiceAmount"].DecimalValue != decimal.Zero &&
			                lzRow["invoiceCustomBalance"].DecimalValue != decimal.Zero &&
                            lzRow["invoiceCustomBalance"].DecimalValue != lzRow["invoiceAmount"].DecimalValue)
		                {
			                // Example: invoice amount 1000 and custom balance 250 give 0.25, so a
			                // posting of 400 becomes 100 and its VAT and foreign-currency amounts
			                // shrink by the same ratio.
			                decimal perc = lzRow["invoiceCustomBalance"].DecimalValue / lzRow["invoiceAmount"].DecimalValue;
			                lzRow["amount"].Value = perc * lzRow["amount"].DecimalValue;
			                lzRow["vatAmount"].Value = perc * lzRow["vatAmount"].DecimalValue;
			                lzRow["fcAmount"].Value = perc * lzRow["fcAmount"].DecimalValue;
			                lzRow["vatFcAmount"].Value = perc * lzRow["vatFcAmount"].DecimalValue;
		                }

	                }
                }
            }
            
            // Postings are sorted by the same invoice order the invoice query used, so both tables
            // list parties, currencies and invoices in matching order.
            IxtaVik.TzInvoiceReportOrder lzInvOrder = (IxtaVik.TzInvoiceReportOrder)(int)FilterRow["invoiceOrder"];

            string sort = GetPostingSortExpression(lzInvOrder);

            // The posting wrapper is exported to a plain DataTable so its DefaultView can take a
            // sort expression.
            DataTable dtPostingSortedExport = dbInvPostings.Export();

            dtPostingSortedExport.DefaultView.Sort = sort;

            // ToTable copies the rows in view order, giving a table that is itself sorted rather
            // than only viewed sorted.
            DataTable dtPostingsSorted = dtPostingSortedExport.DefaultView.ToTable();
            // Both sides are renamed to invoiceRel so the relation and the report join on one
            // column name; the posting's transactionFID holds the invoice ID.
            dtPostingsSorted.Columns["transactionFID"].ColumnName = "invoiceRel";

            m_dataMember.Columns["invoiceID"].ColumnName = "invoiceRel";

            // Links each invoice row to its postings; the sorted table then goes into the report's
            // output tables.
            AddRelation(m_dataMember.Columns["invoiceRel"], dtPostingsSorted.Columns["invoiceRel"]);
            TzReportBase.AddOutReportTable(TZ_CI, dtPostingsSorted);

            Guid liTransFID = Guid.Empty;

            // The calculator is given the first invoice's ID, or Guid.Empty when no invoice
            // remains.
            if (m_dataMember.Rows.Count > 0)
            {
                liTransFID = (Guid)m_dataMember.Rows[0]["invoiceRel"];
            }

            // The sorted postings are turned into a sort table, a recap sum table and a rolling
            // sum table; an error stops the method before any of them is linked or added.
            lzErr = TzReportCalculator.CalculateRecapitualtion(TZ_CI, liTransFID, dtPostingsSorted,
                out DataTable dtOutSortTable, out DataTable dtOutRecapSum, out DataTable dtOutRollingSum);

            if (lzErr != IxtaVik.TzCommandError.OK)
                return lzErr;

            if (lbWithDet == false && this.SubstractPartyPayment == false)
                dbInvPostings.Clear();

            // Each calculator table carries its invoice link in relID, renamed so it can be
            // related to m_dataMember's invoiceRel like the postings.
            dtOutSortTable.Columns["relID"].ColumnName = "invoiceRel";
            dtOutRecapSum.Columns["relID"].ColumnName = "invoiceRel";
            dtOutRollingSum.Columns["relID"].ColumnName = "invoiceRel";

            // All three result tables become children of the invoice rows before being added to
            // the output tables.
            AddRelation(m_dataMember.Columns["invoiceRel"], dtOutSortTable.Columns["invoiceRel"]);
            AddRelation(m_dataMember.Columns["invoiceRel"], dtOutRecapSum.Columns["invoiceRel"]);
            AddRelation(m_dataMember.Columns["invoiceRel"], dtOutRollingSum.Columns["invoiceRel"]);

            TzReportBase.AddOutReportTable(TZ_CI, dtOutSortTable);
            TzReportBase.AddOutReportTable(TZ_CI, dtOutRecapSum);
            TzReportBase.AddOutReportTable(TZ_CI, dtOutRollingSum);

            return IxtaVik.TzCommandError.OK;
        }

        /// <summary>
        /// Sort keys mirror the invoice query's order and add invoiceFID and postingIndex, so the
        /// postings of one invoice stay together in posting order; the column names are those of
        /// the exported posting table.
        /// </summary>
        private string GetPostingSortExpression(IxtaVik.TzInvoiceReportOrder invoiceOrder)
        {
            string expression;
            switch (invoiceOrder)
            {
                case IxtaVik.TzInvoiceReportOrder.FreeNumber:
                    expression = "freePartyNum, currencyCode, invoiceDate, invoiceFID, postingIndex";
                    break;
                case IxtaVik.TzInvoiceReportOrder.PartyNumber:
                    expression = "partyNum, currencyCode, invoiceDate, invoiceFID, postingIndex";
                    break;
                case IxtaVik.TzInvoiceReportOrder.PartyName:
                    expression = "partyName, currencyCode, invoiceDate, invoiceFID, postingIndex";
                    break;
                case IxtaVik.TzInvoiceReportOrder.InvoiceDate:
                    expression = "invoiceDate, currencyCode, invoiceFID, postingIndex";
                    break;
                default:
                    expression = "partyName, currencyCode, invoiceDate, invoiceFID, postingIndex";
                    break;
            }

            return expression;
        }

        /// <summary>
        /// Runs after a stored filter is selected: reportDate is reset to now each time and pulled
        /// into the GetDates range, so a saved report date never carries over.
        /// </summary>
        internal override IxtaVik.TzCommandError OnAfterSelectFilter(TzNetClient TZ_CI)
        {
            IxtaVik.TzCommandError lzErr;

            lzErr = base.OnAfterSelectFilter(TZ_CI);
            if (lzErr != IxtaVik.TzCommandError.OK)
                return (lzErr);

            DateTime ldMinDate = DateTime.Now, ldMaxDate = DateTime.Now;

            // Filters without a reportDate column keep the base result and skip GetDates entirely.
            if (m_reportFilter != null && m_reportFilter.Columns.Contains("reportDate"))
            {
                // If now lies before the range the date becomes the range start, if after it the
                // range end.
                FilterRow["reportDate"] = DateTime.Now;

                lzErr = SQLTransaction.GetDates(TZ_CI, ref ldMinDate, ref ldMaxDate);
                if (lzErr != IxtaVik.TzCommandError.OK)
                    return lzErr;

                if ((DateTime)FilterRow["reportDate"] < ldMinDate)
                    FilterRow["reportDate"] = ldMinDate;

                if ((DateTime)FilterRow["reportDate"] > ldMaxDate)
                    FilterRow["reportDate"] = ldMaxDate;
            }

            return IxtaVik.TzCommandError.OK;
        }

        /// <summary>
        /// Brings a filter that exists already up to the columns this report reads, then looks up
        /// the authorizer's name and adds the user and account tables used for the filter. Columns
        /// added to an existing row start as DBNull, which is why OnGetInvoiceList and
        /// GetDataMember fall back to defaults on DBNull for several of them.
        /// </summary>
        internal override IxtaVik.TzCommandError GetFilter(TzNetClient TZ_CI, DataTable dtFilter)
        {
            IxtaVik.TzCommandError lzErr;
            DataTable dtUsers = null;
            DataTable dtAccount = null;

            lzErr = base.GetFilter(TZ_CI, dtFilter);
            if (lzErr != IxtaVik.TzCommandError.OK)
                return lzErr;

            if (m_reportFilter.Columns.Contains("partyFID") == false)
                m_reportFilter.Columns.Add("partyFID", typeof(int));

            if (m_reportFilter.Columns.Contains("personRoleFID") == false)
                m_reportFilter.Columns.Add("personRoleFID", typeof(int));

            if (m_reportFilter.Columns.Contains("openStatus") == false)
                m_reportFilter.Columns.Add("openStatus", typeof(int));

            if (m_reportFilter.Columns.Contains("reportDate") == false)
                m_reportFilter.Columns.Add("reportDate", typeof(DateTime));

            if (m_reportFilter.Columns.Contains("invoiceFID") == false)
                m_reportFilter.Columns.Add("invoiceFID", typeof(Guid));

            if (m_reportFilter.Columns.Contains("withDueDate") == false)
                m_reportFilter.Columns.Add("withDueDate", typeof(bool));

            if (m_reportFilter.Columns.Contains("withDetails") == false)
                m_reportFilter.Columns.Add("withDetails", typeof(bool));

            if (m_reportFilter.Columns.Contains("sinceFirstLimit") == false)
                m_reportFilter.Columns.Add("sinceFirstLimit", typeof(int));

            if (m_reportFilter.Columns.Contains("sinceSecondLimit") == false)
                m_reportFilter.Columns.Add("sinceSecondLimit", typeof(int));

            if (m_reportFilter.Columns.Contains("afterFirstLimit") == false)
                m_reportFilter.Columns.Add("afterFirstLimit", typeof(int));

            if (m_reportFilter.Columns.Contains("afterSecondLimit") == false)
                m_reportFilter.Columns.Add("afterSecondLimit", typeof(int));

            if (m_reportFilter.Columns.Contains("authorizerName") == false)
                m_reportFilter.Columns.Add("authorizerName", typeof(string));

            // showRecap, allParties and partyNumbers also get a value when their column is
            // created, since allParties is cast without a DBNull check and partyNumbers must hold
            // an array.
            if (m_reportFilter.Columns.Contains("showRecap") == false)
            {
                m_reportFilter.Columns.Add("showRecap", typeof(bool));
                FilterRow["showRecap"] = false;
            }

            if (m_reportFilter.Columns.Contains("allParties") == false)
            {
                m_reportFilter.Columns.Add("allParties", typeof(bool));
                FilterRow["allParties"] = false;
            }

            if (m_reportFilter.Columns.Contains("partyNumbers") == false)
            {
                m_reportFilter.Columns.Add("partyNumbers", typeof(int[]));
                FilterRow["partyNumbers"] = new int[0];
            }

            IxtaVik.TzDBManager lzDBMgr = new IxtaVik.TzDBManager(TZ_CI, false, null);
            // Loads the client's users, both for the authorizer name and as an output filter
            // table.
            lzErr = TZ_CI.GetClientUsers(TZ_CI, TZ_CI.ClientID, out dtUsers);
            if (lzErr != IxtaVik.TzCommandError.OK)
                return lzErr;

            // Builds a select expression from the stored authorizer ID; for example an
            // authorizerFID of 7 gives userID = 7.
            DataRow[] foundRow = dtUsers.Select("userID = " + FilterRow["authorizerFID"]);

            // The first match supplies the name; with no match, such as the -1 default,
            // authorizerName becomes an empty string.
            if (foundRow.Length != 0)
                FilterRow["authorizerName"] = (string)foundRow[0]["name"];
            else
                FilterRow["authorizerName"] = string.Empty;
            
            TzReportBase.AddOutReportFilterTable(TZ_CI, dtUsers);

            // The account table is added to the filter tables as well; a failure is returned
            // before it is added.
            lzErr = OnAT.GetAccountTable(TZ_CI, ref dtAccount, -1);
            if (lzErr != IxtaVik.TzCommandError.OK)
                return lzErr;

            TzReportBase.AddOutReportFilterTable(TZ_CI, dtAccount);

            // Reaching this line means GetAccountTable returned OK, so the result here is OK.
            return lzErr;
        }

        protected virtual bool UseValueDate
        {
            get { return true; }
        }

        /// <summary>
        /// False here keeps GetDataMember's authorization and authorizer row removal off; a derived
        /// report returns true to enable it.
        /// </summary>
        protected virtual bool UseAuthorizedFilter
        {
            get { return false; }
        }

        /// <summary>
        /// True makes OnGetInvoiceList hide the open-invoice filter of the view manager while it
        /// fills the invoice query.
        /// </summary>
        protected virtual bool HideOpenInvocieFilter
        {
            get { return false; }
        }

        /// <summary>
        /// True here picks the posting query with date parameters and scales each posting by custom
        /// balance over invoice amount; false fetches postings as stored, and the fetched table is
        /// cleared after the recap when details are off.
        /// </summary>
        protected virtual bool SubstractPartyPayment
        {
            get { return true; }
        }
    }
}
