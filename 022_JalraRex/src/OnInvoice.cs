/*
 * Serves the invoice read commands for one client connection. Each static method checks the sales
 * and purchase invoice read rights through TZ_CI.Access, then builds a TzDBManager query on the
 * invoice table. The query is limited to the connection's ClientID and fiscal year and excludes
 * deleted rows. The method runs the query and appends the resulting table to the connection's
 * output with AddOutTable. Every method returns a TzCommandError, TEC_DONE on success, and returns
 * the first failing step's error at once. The two list methods read optional settings from an
 * "InvoiceFilter" input table, and bllFindInvoice resolves a number and role to one invoice before
 * handing it to GetInvoice.
 */
using System;
using System.Collections;
using System.Data;
using IxtaVik;

namespace JalraRex
{
    internal partial class OnInvoice : SQLTransaction
    {
        /// <summary>
        /// Loads every non-deleted invoice of the client for the current fiscal year, ordered by
        /// number, with a small set of summary foreign columns; it takes no input filters.
        /// </summary>
        internal static TzCommandError bllLoadInvoices(TzNetClient TZ_CI)
        {
            TzCommandError error = TzCommandError.TEC_DONE;
            // Both rights are read up front; the request is rejected only when both are missing,
            // and with one missing the query still runs but loses the rows of the other side.
            Boolean permissionOUTAllowed = TZ_CI.Access(TzAccessArea.SALES_INVOICES, TzAccessMethod.TAM_READ);
            Boolean permissionINAllowed = TZ_CI.Access(TzAccessArea.PURCHASE_INVOICES, TzAccessMethod.TAM_READ);
            if (!permissionOUTAllowed && !permissionINAllowed)
                return TzCommandError.TEC_NORIGHTS;

            TzDBManager dbm = new TzDBManager(TZ_CI, TzTable.TTB_INVOICE);

            // SelFlt.All returns all own invoice columns, while FrnFlt starts from Empty so only
            // the derived values ORed in below are produced.
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.FrnFlt = dbm.FrnFlt.Empty |
                TzInvoiceFrnFilter.TFT_PERSON |
                TzInvoiceFrnFilter.TFT_TOTALINCTAX |
                TzInvoiceFrnFilter.TFT_TOTALTRANS |
                TzInvoiceFrnFilter.TFT_TOTALDISCUSED |
                TzInvoiceFrnFilter.TFT_OPENSTATE |
                TzInvoiceFrnFilter.TFT_STATE |
                TzInvoiceFrnFilter.TFT_STATEDATEVALID |
                TzInvoiceFrnFilter.TFT_STATEDESCRIPTION |
                TzInvoiceFrnFilter.TFT_INVNUMBEREXPDATE |
                TzInvoiceFrnFilter.TFT_LINECOUNT;

            // Client scope and the deleted flag are fixed criteria, so no caller can reach another
            // client's or deleted invoices through this method.
            dbm.Criteria.Add(TzInvoiceFilter.TFI_RAFID, TzSQLOperator.TSO_EQ, TZ_CI.ClientID);
            dbm.Criteria.Add(TzInvoiceFilter.TFI_DELETED, TzSQLOperator.TSO_EQ, false);
            // Without the sales-invoice right, rows whose person role is supplier are dropped; the
            // next check drops customer rows without the purchase right, and with both rights
            // neither criterion is added.
            if (!permissionOUTAllowed)
            {
                dbm.Criteria.Add(TzInvoiceFilter.TFI_PERSONROLE, TzSQLOperator.TSO_NE, (int)TzPersonRole.TPR_SUPPLIER);
            }
            if (!permissionINAllowed)
            {
                dbm.Criteria.Add(TzInvoiceFilter.TFI_PERSONROLE, TzSQLOperator.TSO_NE, (int)TzPersonRole.TPR_CUSTOMER);
            }
            // The fiscal year comes from the connection, not from any input table.
            dbm.SetParam(TzFieldParam.TFP_FYEARFID, TZ_CI.FiscalYearID);
            dbm.Order.Add(TzInvoiceFilter.TFI_NUMBER);

            System.Data.DataTable dtInvoice = null;
            // dbSelect fills dtInvoice through the out parameter; on any error nothing is written
            // to the output.
            error = dbm.dbSelect(out dtInvoice);
            if (error != TzCommandError.TEC_DONE)
                return error;

            //Ausgabe
            TZ_CI.AddOutTable(dtInvoice, null, true);
            return error;
        }

        /// <summary>
        /// Lets a data view chosen by the request decide the columns and criteria, adding only the
        /// client scope and fiscal year itself.
        /// </summary>
        internal static TzCommandError bllGetInvoices(TzNetClient TZ_CI)
        {
            TzCommandError tzError = TzCommandError.TEC_FAILED;
            TzDBDataViewManager VM = null;
            // GetInstance supplies the view manager by ref; if it fails, the method returns before
            // any rights check or query.
            tzError = TzDBDataViewManager.GetInstance(TZ_CI, ref VM);
            if (tzError != TzCommandError.TEC_DONE)
                return tzError;

            // The rights check depends on the view: RGOUTVIEW needs the sales right, RGINVIEW the
            // purchase right, and any other view passes without a check.
            switch (VM.DataViewEnum)
            {
                case TzDataViewEnum.TDV_RGOUTVIEW:
                    if (!TZ_CI.Access(TzAccessArea.SALES_INVOICES, TzAccessMethod.TAM_READ))
                        return TzCommandError.TEC_NORIGHTS;
                    break;
                case TzDataViewEnum.TDV_RGINVIEW:
                    if (!TZ_CI.Access(TzAccessArea.PURCHASE_INVOICES, TzAccessMethod.TAM_READ))
                        return TzCommandError.TEC_NORIGHTS;
                    break;
                default:
                    break;
            }

            TzDBManager dbm = new TzDBManager(TZ_CI, TzTable.TTB_INVOICE);

            // Fiscal year and client criteria are set on the manager before the view adds its own
            // settings through FillDBManager.
            dbm.SetParam(TzFieldParam.TFP_FYEARFID, TZ_CI.FiscalYearID);
            dbm.Criteria.Add(TzInvoiceFilter.TFI_RAFID, TzSQLOperator.TSO_EQ, TZ_CI.ClientID);

            DataTable dtInvioce = null;
            VM.FillDBManager(dbm, true);
            // FillDBTable runs the query and hands the rows back through the ref table; the table
            // is written to the output only on TEC_DONE.
            tzError = VM.FillDBTable(dbm, ref dtInvioce);
            if (tzError != TzCommandError.TEC_DONE)
                return tzError;

            TZ_CI.AddOutTable(dtInvioce, null, true);
            return tzError;
        }


        /// <summary>
        /// Builds the full invoice list with many derived amount, currency, period and state
        /// columns. An optional InvoiceFilter table can narrow the list and add a postings table.
        /// </summary>
        internal static TzCommandError bllGetInvoiceList(TzNetClient TZ_CI)
        {
            TzCommandError tzError = TzCommandError.TEC_DONE;
            // dsInput is checked twice, once for the filter and again after the load for the
            // withPostings request.
            DataSet dsInput = TZ_CI.ds_in;
            DataSet dsOutput = TZ_CI.ds_out;

            DataTable dtInvoice = null;
            Boolean permissionOUTAllowed = TZ_CI.Access(TzAccessArea.SALES_INVOICES, TzAccessMethod.TAM_READ);
            Boolean permissionINAllowed = TZ_CI.Access(TzAccessArea.PURCHASE_INVOICES, TzAccessMethod.TAM_READ);
            // This first check rejects only a caller with neither right; the role-specific check
            // follows once the filter has been read.
            if (!permissionOUTAllowed && !permissionINAllowed)
                return TzCommandError.TEC_NORIGHTS;

            TzDBManager dbm = new TzDBManager(TZ_CI, TzTable.TTB_INVOICE);

            dbm.SelFlt = dbm.SelFlt.All; //quick&dirty since this function incooperates this and a payment view
            dbm.FrnFlt = dbm.FrnFlt.Empty |
                TzInvoiceFrnFilter.TFT_NUMBER |
                TzInvoiceFrnFilter.TFT_EXTERNALNUMBER |
                TzInvoiceFrnFilter.TFT_DATE |
                TzInvoiceFrnFilter.TFT_RECEIVEDDATE |
                TzInvoiceFrnFilter.TFT_BOOKEDLINERATE |
                TzInvoiceFrnFilter.TFT_PERSON |
                TzInvoiceFrnFilter.TFT_CURRENCYRATE |
                TzInvoiceFrnFilter.TFT_INVNUMBEREXPDATE |
                TzInvoiceFrnFilter.TFT_LINECOUNT |
                TzInvoiceFrnFilter.TFT_ACCRUALSTATE |
                TzInvoiceFrnFilter.TFT_TOTALTAX |
                TzInvoiceFrnFilter.TFT_TOTALDISCCHF |
                TzInvoiceFrnFilter.TFT_TOTALEXMWST |
                TzInvoiceFrnFilter.TFT_TOTALCASHDISC |
                TzInvoiceFrnFilter.TFT_TOTALCASHDISCCHF |
                TzInvoiceFrnFilter.TFT_TOTALCASHDISCUSED |
                TzInvoiceFrnFilter.TFT_TOTALROUNDDIFF |
                TzInvoiceFrnFilter.TFT_TOTALROUNDDIFFCHF |
                TzInvoiceFrnFilter.TFT_AGEANCHOR |
                TzInvoiceFrnFilter.TFT_TOTALTRANS |
                TzInvoiceFrnFilter.TFT_CURRENCYFID |
                TzInvoiceFrnFilter.TFT_TOTALDISCUSED |
                TzInvoiceFrnFilter.TFT_ORIGBOOKPERIOD |
                TzInvoiceFrnFilter.TFT_BOOKPERIOD |
                TzInvoiceFrnFilter.TFT_CURRENCY |
                TzInvoiceFrnFilter.TFT_FINYEAR |
                TzInvoiceFrnFilter.TFT_CASHDISCDATE |
                TzInvoiceFrnFilter.TFT_ACCRUALPERIOD |
                TzInvoiceFrnFilter.TFT_TOTALINCTAX |
                TzInvoiceFrnFilter.TFT_CASHDISCDATEEXCEEDED |
                TzInvoiceFrnFilter.TFT_TOTALINCTAXCHF |
                TzInvoiceFrnFilter.TFT_TOTALTRANSCHF |
                TzInvoiceFrnFilter.TFT_OPENSTATE |
                TzInvoiceFrnFilter.TFT_STATE |
                TzInvoiceFrnFilter.TFT_STATEDATEVALID |
                TzInvoiceFrnFilter.TFT_CURRENCYUNIT |
                TzInvoiceFrnFilter.TFT_ORIGFINYEAR |
                TzInvoiceFrnFilter.TFT_ACCRUALFINYEAR |
                TzInvoiceFrnFilter.TFT_CASHDISCPERCENT |
                TzInvoiceFrnFilter.TFT_DISCOUNTPERCENTCASE |
                TzInvoiceFrnFilter.TFT_CASHDISCEXPDATE |
                TzInvoiceFrnFilter.TFT_STATEDESCRIPTION |
                TzInvoiceFrnFilter.TFT_DISCEFFECTPERCENT |
                TzInvoiceFrnFilter.TFT_BOOKEDLINERATEREF |
                TzInvoiceFrnFilter.TFT_CASHDISCWOCHF |
                TzInvoiceFrnFilter.TFT_CASHDISCWOUSEDCHF |
                TzInvoiceFrnFilter.TFT_TOTALTAXCHF |
                TzInvoiceFrnFilter.TFT_TOTALEXMWSTCHF |
                TzInvoiceFrnFilter.TFT_TOTALDISCUSEDCHF |
                TzInvoiceFrnFilter.TFT_ACCRUALENDDATE |
                TzInvoiceFrnFilter.TFT_TOTALCASHDISCUSEDCHF |
                TzInvoiceFrnFilter.TFT_RECEIVEDDATETXT |
                TzInvoiceFrnFilter.TFT_CASHDISCEXPDATETXT |
                TzInvoiceFrnFilter.TFT_DESCRIPTION1 |
                TzInvoiceFrnFilter.TFT_DESCRIPTION1VALID |
                TzInvoiceFrnFilter.TFT_DESCRIPTION2 |
                TzInvoiceFrnFilter.TFT_DESCRIPTION2VALID |
                TzInvoiceFrnFilter.TFT_DESCRIPTION3 |
                TzInvoiceFrnFilter.TFT_DESCRIPTION3VALID |
                TzInvoiceFrnFilter.TFT_OPENAMOUNTWDISC |
                TzInvoiceFrnFilter.TFT_OPENAMOUNTCHF |
                TzInvoiceFrnFilter.TFT_DUEDATE |
                TzInvoiceFrnFilter.TFT_DUEDATEVALID |
                TzInvoiceFrnFilter.TFT_BOOKINGSTATUS;


            // The role stays 1 when the filter gives no personRoleFID, and that value is what the
            // rights switch after the filter sees.
            int personRoleNr = 1;
            int currencyFID = -1;

            // discDate defaults to the current time and is passed as the TFP_DWHDATE parameter
            // only when a filter table exists.
            DateTime discDate = DateTime.Now;
            DateTime actPOPeriodDateStart = DateTime.Now;
            DateTime actPOPeriodDateEnd = DateTime.Now;

            // GetDates fills the start and end of the current booking period by ref; a failure
            // ends the request before any filter is read.
            tzError = SQLTransaction.GetDates(TZ_CI, ref actPOPeriodDateStart, ref actPOPeriodDateEnd);
            if (tzError != TzCommandError.TEC_DONE)
                return tzError;

            TzInvoiceFilter ordTable = TzInvoiceFilter.TFI_NUMBER;

            // Every filter entry is optional and applied only when its column exists; all scalar
            // settings are read from row 0, so a present column on an empty table throws.
            if (dsInput.Tables.Contains("InvoiceFilter"))
            {
                //Sortierungsvariablen holen
                DataTable dt = dsInput.Tables["InvoiceFilter"];
                // The unboxing casts here and below need the cell to hold exactly an Int32 (or
                // DateTime, Boolean); another type or DBNull throws InvalidCastException.
                if (dt.Columns.Contains("orderColumn"))
                    ordTable = (TzInvoiceFilter)(int)dt.Rows[0]["orderColumn"];

                if (dt.Columns.Contains("partyFID"))
                {
                    int partFID = (int)dt.Rows[0]["partyFID"];
                    dbm.Criteria.Add(TzInvoiceFilter.TFI_PARTYFID, TzSQLOperator.TSO_EQ, partFID);
                }

                if (dt.Columns.Contains("currencyFID"))
                {
                    currencyFID = (int)dt.Rows[0]["currencyFID"];
                    // -1 means no currency filter: currencyFID 3 adds an equality criterion on the
                    // currency, while -1 adds none.
                    if (currencyFID != -1)
                        dbm.Criteria.Add(TzInvoiceFrnFilter.TFT_CURRENCYFID, TzSQLOperator.TSO_EQ, currencyFID);
                }
                if (dt.Columns.Contains("personRoleFID"))
                {
                    personRoleNr = (int)dt.Rows[0]["personRoleFID"];
                    // TPR_ANYPERSON adds no role criterion here, but it still goes through the
                    // rights switch and the exclusion criteria below.
                    if (personRoleNr != (int)TzPersonRole.TPR_ANYPERSON)
                        dbm.Criteria.Add(TzInvoiceFilter.TFI_PERSONROLE, TzSQLOperator.TSO_EQ, personRoleNr);
                }
                // When selectNextFY is true, the openStatus cases skip the upper date bound, so
                // invoices dated after the end of the current booking period are included.
                Boolean selectNextFY = false;
                if (dt.Columns.Contains("selectNextFY"))
                    selectNextFY = (Boolean)dt.Rows[0]["selectNextFY"];

                if (dt.Columns.Contains("openStatus"))
                {
                    // Each case adds an optional openness criterion plus the period-end bound;
                    // TIS_ALL adds only the bound, and a value outside the four cases adds
                    // nothing.
                    switch ((TzInvoiceSelectEnum)(int)dt.Rows[0]["openStatus"])
                    {
                        case TzInvoiceSelectEnum.TIS_ALL:
                            if (!selectNextFY)
                                dbm.Criteria.Add(TzInvoiceFilter.TFI_DATE, TzSQLOperator.TSO_LTEQ, actPOPeriodDateEnd);//select only the last actual Bookingperiod
                            break;
                        case TzInvoiceSelectEnum.TIS_HALFOPEN:
                            dbm.Criteria.Add(TzInvoiceFrnFilter.TFT_OPENSTATE, TzSQLOperator.TSO_NE, 0);//half pay or shown
                            if (!selectNextFY)
                                dbm.Criteria.Add(TzInvoiceFilter.TFI_DATE, TzSQLOperator.TSO_LTEQ, actPOPeriodDateEnd);//select only the last actual Bookingperiod
                            break;
                        case TzInvoiceSelectEnum.TIS_UNPAID:
                            dbm.Criteria.Add(TzInvoiceFrnFilter.TFT_OPENAMOUNTCHF, TzSQLOperator.TSO_NE, 0);//unpaid
                            if (!selectNextFY)
                                dbm.Criteria.Add(TzInvoiceFilter.TFI_DATE, TzSQLOperator.TSO_LTEQ, actPOPeriodDateEnd);//select only the last actual Bookingperiod
                            break;
                        case TzInvoiceSelectEnum.TIS_UNPOSTED:
                            dbm.Criteria.Add(TzInvoiceFrnFilter.TFT_BOOKSTATE, TzSQLOperator.TSO_NE, 0);//unposted
                            if (!selectNextFY)
                                dbm.Criteria.Add(TzInvoiceFilter.TFI_DATE, TzSQLOperator.TSO_LTEQ, actPOPeriodDateEnd);//select only the last actual Bookingperiod
                            break;
                    }
                }

                if (dt.Columns.Contains("DiscDate"))
                    discDate = (DateTime)dt.Rows[0]["DiscDate"];

                // Both due-date flags are already in the mask set above, so ORing them again
                // leaves FrnFlt unchanged.
                dbm.FrnFlt |= TzInvoiceFrnFilter.TFT_DUEDATEVALID | TzInvoiceFrnFilter.TFT_DUEDATE;

                dbm.SetParam(TzFieldParam.TFP_DWHDATE, discDate);
                // Both columns must exist; either alone is ignored. The raw cell values go into
                // the criteria, and they add to any period-end bound from openStatus.
                if (dt.Columns.Contains("dateFrom") && dt.Columns.Contains("dateUntil"))
                {
                    dbm.Criteria.Add(TzInvoiceFilter.TFI_DATE, TzSQLOperator.TSO_GTEQ, dt.Rows[0]["dateFrom"]);
                    dbm.Criteria.Add(TzInvoiceFilter.TFI_DATE, TzSQLOperator.TSO_LTEQ, dt.Rows[0]["dateUntil"]);
                }

                if (dt.Columns.Contains("invoiceID"))
                {
                    // The IN criterion takes the list that TableColumnToArray builds from the
                    // invoiceID column, so one request can name several invoices.
                    dbm.Criteria.Add(TzInvoiceFilter.TFI_INVOICEFID, TzSQLOperator.TSO_IN, TableColumnToArray(dt, "invoiceID"));
                }
            }

            // The role comes from input, so the rights are checked only after parsing: customer
            // needs the purchase right, supplier the sales right, and other role values pass this
            // switch.
            switch ((TzPersonRole)personRoleNr)
            {
                case TzPersonRole.TPR_CUSTOMER:
                    if (!permissionINAllowed)
                        return TzCommandError.TEC_NORIGHTS;
                    break;
                case TzPersonRole.TPR_SUPPLIER:
                    if (!permissionOUTAllowed)
                        return TzCommandError.TEC_NORIGHTS;
                    break;
                case TzPersonRole.TPR_ANYPERSON:
                    if (!permissionINAllowed && !permissionOUTAllowed)
                        return TzCommandError.TEC_NORIGHTS;
                    break;
            }

            // This applies the same exclusion as in bllLoadInvoices; for example, with
            // TPR_ANYPERSON and only the purchase right, supplier rows are removed.
            if (!permissionOUTAllowed)
            {
                dbm.Criteria.Add(TzInvoiceFilter.TFI_PERSONROLE, TzSQLOperator.TSO_NE, (int)TzPersonRole.TPR_SUPPLIER);
            }
            if (!permissionINAllowed)
            {
                dbm.Criteria.Add(TzInvoiceFilter.TFI_PERSONROLE, TzSQLOperator.TSO_NE, (int)TzPersonRole.TPR_CUSTOMER);
            }

            dbm.Criteria.Add(TzInvoiceFilter.TFI_RAFID, TzSQLOperator.TSO_EQ, TZ_CI.ClientID);
            // The sort column is either the one taken from orderColumn or TFI_NUMBER.
            dbm.Order.Add(ordTable);

            int Fyear = TZ_CI.FiscalYearID;
            dbm.SetParam(TzFieldParam.TFP_FYEARFID, Fyear);

            dbm.Criteria.Add(TzInvoiceFilter.TFI_DELETED, TzSQLOperator.TSO_EQ, false);

            //Load
            tzError = dbm.dbSelect(out dtInvoice);
            if (tzError != TzCommandError.TEC_DONE)
                return tzError;

            //Ausgabe
            TZ_CI.AddOutTable(dtInvoice, null, true);
            // The postings query runs only when the filter has a withPostings column; the column's
            // value itself is not read.
            if (dsInput.Tables.Contains("InvoiceFilter"))
            {
                DataTable dtFilter = dsInput.Tables["InvoiceFilter"];
                if (dtFilter.Columns.Contains("withPostings"))
                {
                    // The posting lookup collects the IDs of the invoices just loaded and reuses
                    // the same manager. Table and both filter masks are reassigned, but the
                    // criteria and parameters set for the invoice query are not cleared in this
                    // method.
                    ArrayList idarr = TableColumnToArray(dtInvoice, TzInvoiceFilter.TFI_INVOICEFID);
                    dbm.Table = TzTable.TTB_POSTING;
                    dbm.SelFlt = dbm.SelFlt.Empty | TzPostingFilter.TPO_ROWID | TzPostingFilter.TPO_PIECEFID | TzPostingFilter.TPO_SHOWINACC | TzPostingFilter.TPO_REPORTING | TzPostingFilter.TPO_INVOICEFID;
                    dbm.FrnFlt = dbm.FrnFlt.Empty | TzPostingFrnFilter.TFT_REVERSAL | TzPostingFrnFilter.TFT_REVERSED;
                    dbm.Criteria.Add(TzPostingFilter.TPO_INVOICEFID, TzSQLOperator.TSO_IN, idarr);
                    TzDataTable dtPostings;
                    // dbSelectSplit receives the ID list along with the IN criterion. If it fails,
                    // the error is returned after the invoice table has already been added to the
                    // output.
                    tzError = dbm.dbSelectSplit(out dtPostings, idarr, false);
                    if (tzError != TzCommandError.TEC_DONE)
                        return tzError;

                    //Ausgabe
                    TZ_CI.AddOutTable(dtPostings);
                }
            }

            return TzCommandError.TEC_DONE;
        }



        /// <summary>
        /// Builds an invoice list with open-amount and cash-discount columns for a payment view. It
        /// always orders by number and reads a narrower set of filter entries than
        /// bllGetInvoiceList.
        /// </summary>
        internal static TzCommandError bllGetPaymentInvoiceList(TzNetClient TZ_CI)
        {
            DataTable dtInvoice = null;
            Boolean permissionOUTAllowed = TZ_CI.Access(TzAccessArea.SALES_INVOICES, TzAccessMethod.TAM_READ);
            Boolean permissionINAllowed = TZ_CI.Access(TzAccessArea.PURCHASE_INVOICES, TzAccessMethod.TAM_READ);
            if (!permissionOUTAllowed && !permissionINAllowed)
                return TzCommandError.TEC_NORIGHTS;

            TzDBManager dbm = new TzDBManager(TZ_CI, TzTable.TTB_INVOICE);

            dbm.SelFlt = dbm.SelFlt.All; //quick&dirty since this function incooperates this and a payment view
            dbm.FrnFlt = dbm.FrnFlt.Empty |
                TzInvoiceFrnFilter.TFT_PERSON |
                TzInvoiceFrnFilter.TFT_INVNUMBEREXPDATE |
                TzInvoiceFrnFilter.TFT_LINECOUNT |
                TzInvoiceFrnFilter.TFT_STATE |
                TzInvoiceFrnFilter.TFT_OPENAMOUNT |
                TzInvoiceFrnFilter.TFT_OPENAMOUNTWDISC |
                TzInvoiceFrnFilter.TFT_OPENAMOUNTCHF |
                TzInvoiceFrnFilter.TFT_TOTALDISCUSED |
                TzInvoiceFrnFilter.TFT_TOTALEXMWST |
                TzInvoiceFrnFilter.TFT_TOTALINCTAX |
                TzInvoiceFrnFilter.TFT_TOTALDISCCHF |
                TzInvoiceFrnFilter.TFT_TOTALCASHDISC |
                TzInvoiceFrnFilter.TFT_TOTALCASHDISCCHF |
                TzInvoiceFrnFilter.TFT_TOTALCASHDISCUSED |
                TzInvoiceFrnFilter.TFT_CASHDISCWO |
                TzInvoiceFrnFilter.TFT_CASHDISCWOUSED |
                TzInvoiceFrnFilter.TFT_CURRENCYRATE |
                TzInvoiceFrnFilter.TFT_CURRENCY |
                TzInvoiceFrnFilter.TFT_DISCOUNTPERCENTCASE |
                TzInvoiceFrnFilter.TFT_CURRENCYFID |
                TzInvoiceFrnFilter.TFT_DUEDATEVALID |
                TzInvoiceFrnFilter.TFT_DUEDATE |
                TzInvoiceFrnFilter.TFT_CASHDISCPERCENT |
                TzInvoiceFrnFilter.TFT_CASHDISCDATEEXCEEDED |
                TzInvoiceFrnFilter.TFT_BOOKPERIOD |
                TzInvoiceFrnFilter.TFT_CASHDISCEXPDATE |
                TzInvoiceFrnFilter.TFT_CASHDISCDATE |
                TzInvoiceFrnFilter.TFT_OPENSTATE |
                TzInvoiceFrnFilter.TFT_RECEIVEDDATE |
                TzInvoiceFrnFilter.TFT_FINYEAR |
                TzInvoiceFrnFilter.TFT_BOOKINGSTATUS;

            // As in bllGetInvoiceList, the role defaults to 1 and the currency to -1 when the
            // filter does not supply them.
            int personRoleNr = 1;
            int currencyFID = -1;
            DateTime discDate = DateTime.Now;
            DateTime actPOPeriodDateStart = DateTime.Now;
            DateTime actPOPeriodDateEnd = DateTime.Now;

            // The booking-period dates from GetDates drive both the openStatus bound and the
            // dateFrom/dateUntil bounds below.
            TzCommandError tzError = SQLTransaction.GetDates(TZ_CI, ref actPOPeriodDateStart, ref actPOPeriodDateEnd);
            if (tzError != TzCommandError.TEC_DONE)
                return tzError;

            if (TZ_CI.ds_in.Tables.Contains("InvoiceFilter"))
            {
                DataTable dt = TZ_CI.ds_in.Tables["InvoiceFilter"];

                if (dt.Columns.Contains("partyFID"))
                {
                    int partFID = (int)dt.Rows[0]["partyFID"];
                    dbm.Criteria.Add(TzInvoiceFilter.TFI_PARTYFID, TzSQLOperator.TSO_EQ, partFID);
                }

                if (dt.Columns.Contains("currencyFID"))
                {
                    currencyFID = (int)dt.Rows[0]["currencyFID"];
                    if (currencyFID != -1)
                        dbm.Criteria.Add(TzInvoiceFrnFilter.TFT_CURRENCYFID, TzSQLOperator.TSO_EQ, currencyFID);
                }
                if (dt.Columns.Contains("personRoleFID"))
                {
                    personRoleNr = (int)dt.Rows[0]["personRoleFID"];
                    if (personRoleNr != (int)TzPersonRole.TPR_ANYPERSON)
                        dbm.Criteria.Add(TzInvoiceFilter.TFI_PERSONROLE, TzSQLOperator.TSO_EQ, personRoleNr);
                }
                if (dt.Columns.Contains("invoiceFID"))
                {
                    // A single invoice is matched by equality on a Guid cell; the unboxing cast
                    // throws if the cell holds any other type.
                    dbm.Criteria.Add(TzInvoiceFilter.TFI_INVOICEFID, TzSQLOperator.TSO_EQ, (Guid)dt.Rows[0]["invoiceFID"]);
                }
                if (dt.Columns.Contains("openStatus"))
                {
                    // Unlike bllGetInvoiceList, there is no selectNextFY switch, so each handled
                    // case always bounds the date by the period end; only three statuses are
                    // handled.
                    switch ((TzInvoiceSelectEnum)(int)dt.Rows[0]["openStatus"])
                    {
                        case TzInvoiceSelectEnum.TIS_ALL:
                            dbm.Criteria.Add(TzInvoiceFilter.TFI_DATE, TzSQLOperator.TSO_LTEQ, actPOPeriodDateEnd);//select only the last actual Bookingperiod
                            break;
                        case TzInvoiceSelectEnum.TIS_HALFOPEN:
                            dbm.Criteria.Add(TzInvoiceFrnFilter.TFT_OPENSTATE, TzSQLOperator.TSO_NE, 0);//half pay or shown
                            dbm.Criteria.Add(TzInvoiceFilter.TFI_DATE, TzSQLOperator.TSO_LTEQ, actPOPeriodDateEnd);//select only the last actual Bookingperiod
                            break;
                        case TzInvoiceSelectEnum.TIS_UNPAID:
                            dbm.Criteria.Add(TzInvoiceFrnFilter.TFT_OPENAMOUNTCHF, TzSQLOperator.TSO_NE, 0);//unpaid
                            dbm.Criteria.Add(TzInvoiceFilter.TFI_DATE, TzSQLOperator.TSO_LTEQ, actPOPeriodDateEnd);//select only the last actual Bookingperiod
                            break;
                    }
                }

                if (dt.Columns.Contains("DiscDate"))
                    discDate = (DateTime)dt.Rows[0]["DiscDate"];

                dbm.FrnFlt |= TzInvoiceFrnFilter.TFT_DUEDATEVALID | TzInvoiceFrnFilter.TFT_DUEDATE;

                dbm.SetParam(TzFieldParam.TFP_DWHDATE, discDate);
                // If both columns are present, the bounds use the current booking period's start
                // and end from GetDates; the column values themselves are not read.
                if (dt.Columns.Contains("dateFrom") && dt.Columns.Contains("dateUntil"))
                {
                    dbm.Criteria.Add(TzInvoiceFilter.TFI_DATE, TzSQLOperator.TSO_GTEQ, actPOPeriodDateStart);
                    dbm.Criteria.Add(TzInvoiceFilter.TFI_DATE, TzSQLOperator.TSO_LTEQ, actPOPeriodDateEnd);
                }
            }

            // The rights are checked against the role from input, using the same mapping as in
            // bllGetInvoiceList.
            switch ((TzPersonRole)personRoleNr)
            {
                case TzPersonRole.TPR_CUSTOMER:
                    if (!permissionINAllowed)
                        return TzCommandError.TEC_NORIGHTS;
                    break;
                case TzPersonRole.TPR_SUPPLIER:
                    if (!permissionOUTAllowed)
                        return TzCommandError.TEC_NORIGHTS;
                    break;
                case TzPersonRole.TPR_ANYPERSON:
                    if (!permissionINAllowed && !permissionOUTAllowed)
                        return TzCommandError.TEC_NORIGHTS;
                    break;
            }

            // Missing rights remove the other side's rows even when the role was TPR_ANYPERSON.
            if (!permissionOUTAllowed)
            {
                dbm.Criteria.Add(TzInvoiceFilter.TFI_PERSONROLE, TzSQLOperator.TSO_NE, (int)TzPersonRole.TPR_SUPPLIER);
            }
            if (!permissionINAllowed)
            {
                dbm.Criteria.Add(TzInvoiceFilter.TFI_PERSONROLE, TzSQLOperator.TSO_NE, (int)TzPersonRole.TPR_CUSTOMER);
            }

            dbm.Criteria.Add(TzInvoiceFilter.TFI_RAFID, TzSQLOperator.TSO_EQ, TZ_CI.ClientID);
            dbm.Order.Add(TzInvoiceFilter.TFI_NUMBER);

            int Fyear = TZ_CI.FiscalYearID;
            dbm.SetParam(TzFieldParam.TFP_FYEARFID, Fyear);

            dbm.Criteria.Add(TzInvoiceFilter.TFI_DELETED, TzSQLOperator.TSO_EQ, false);

            //Load
            tzError = dbm.dbSelect(out dtInvoice);
            if (tzError != TzCommandError.TEC_DONE)
                return tzError;

            //Ausgabe
            TZ_CI.AddOutTable(dtInvoice, null, true);

            return TzCommandError.TEC_DONE;
        }

        /// <summary>
        /// Resolves an invoice number and person role from the Invoice input table to exactly one
        /// non-deleted invoice of the client, then lets GetInvoice build the output.
        /// </summary>
        internal static TzCommandError bllFindInvoice(TzNetClient TZ_CI)
        {
            TzCommandError tzError = TzCommandError.TEC_DONE;
            TzDBManager dbm = new TzDBManager(TZ_CI);

            // CheckInputValues validates the input invoice table and requires the number and
            // person role fields; on failure, nothing is read.
            tzError = TzDataManager.CheckInputValues(TZ_CI, TzTable.TTB_INVOICE, 1,
                TzFilter.EmptyFilter |
                TzInvoiceFilter.TFI_NUMBER |
                TzInvoiceFilter.TFI_PERSONROLE);
            if (tzError != TzCommandError.TEC_DONE)
                return tzError;

            DataTable dtOUT = TZ_CI.GetDataTableIn(TzTable.TTB_INVOICE);
            // Only row 0 of the input table is used.
            TzDataRow dr = new TzDataRow(dtOUT.Rows[0]);

            TzPersonRole personRole = (TzPersonRole)dr[TzInvoiceFilter.TFI_PERSONROLE].IntValue;

            // Payment postings are requested only when the optional withPaymentPostings Boolean
            // column passes its check in the Invoice input table; the result is passed on to
            // GetInvoice.
            Boolean requestPayments = (CheckOnOptionalInputValues(TZ_CI.ds_in, "Invoice", 1, "withPaymentPostings", typeof(Boolean).ToString()) == TzCommandError.TEC_DONE);

            //Rechte checken
            Boolean permissionOUTAllowed = TZ_CI.Access(TzAccessArea.SALES_INVOICES, TzAccessMethod.TAM_READ);
            Boolean permissionINAllowed = TZ_CI.Access(TzAccessArea.PURCHASE_INVOICES, TzAccessMethod.TAM_READ);

            // The rights are checked before the query, because the role criterion below is a fixed
            // equality and no exclusion criteria follow.
            switch (personRole)
            {
                case TzPersonRole.TPR_CUSTOMER:
                    if (!permissionINAllowed)
                        return TzCommandError.TEC_NORIGHTS;
                    break;
                case TzPersonRole.TPR_SUPPLIER:
                    if (!permissionOUTAllowed)
                        return TzCommandError.TEC_NORIGHTS;
                    break;
                case TzPersonRole.TPR_ANYPERSON:
                    if (!permissionINAllowed && !permissionOUTAllowed)
                        return TzCommandError.TEC_NORIGHTS;
                    break;
            }
            dbm.Table = TzTable.TTB_INVOICE;

            // Only the invoice ID is selected and no foreign columns are computed, because the
            // lookup only has to resolve the ID.
            dbm.SelFlt = dbm.SelFlt.Empty | TzInvoiceFilter.TFI_INVOICEFID;
            dbm.FrnFlt = dbm.FrnFlt.Empty;

            dbm.Criteria.Add(TzInvoiceFilter.TFI_RAFID, TzSQLOperator.TSO_EQ, TZ_CI.ClientID);
            dbm.Criteria.Add(TzInvoiceFilter.TFI_NUMBER, TzSQLOperator.TSO_EQ, dr[TzInvoiceFilter.TFI_NUMBER].IntValue);
            dbm.Criteria.Add(TzInvoiceFilter.TFI_PERSONROLE, TzSQLOperator.TSO_EQ, (int)personRole);
            dbm.Criteria.Add(TzInvoiceFilter.TFI_DELETED, TzSQLOperator.TSO_EQ, false);

            // dtOUT, which held the input table, is reused for the lookup result.
            dtOUT = null;
            tzError = dbm.dbSelect(out dtOUT);
            if (tzError != TzCommandError.TEC_DONE)
                return tzError;
            // Zero rows yield TEC_SL_INVOICENOTFOUND and more than one yields
            // TEC_SL_INVOICEFOUNDWRONGNR; only exactly one match reaches GetInvoice.
            if (dtOUT.Rows.Count == 0)
                return TzCommandError.TEC_SL_INVOICENOTFOUND;
            if (dtOUT.Rows.Count > 1)
                return TzCommandError.TEC_SL_INVOICEFOUNDWRONGNR;

            dr = new TzDataRow(dtOUT.Rows[0]);

            // The row now holds the resolved ID, and GetInvoice's result is returned unchanged.
            tzError = GetInvoice(TZ_CI, dr, false, requestPayments);
            return tzError;
        }
    }
}
