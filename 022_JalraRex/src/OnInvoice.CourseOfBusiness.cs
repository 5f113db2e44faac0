/*
 * Builds per-party invoice statistics, finds the latest payment transaction for one invoice, and
 * returns invoices together with their postings. GetCourseOfBusiness selects the client's parties
 * and adds zeroed statistic columns to them. It indexes each row by party ID and role, then fills
 * the rows from several grouped invoice queries, most of them run through GetTurnOver, before
 * handing the party table to the client output. One TzDBManager is reused for every query in a
 * method, so each query's table, filters and criteria are set just before its dbSelect.
 * GetLastPayment and GetInvoicePayments each read the client's Invoice input and each write their
 * own output tables.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using IxtaVik;

namespace JalraRex
{
    internal partial class OnInvoice : SQLTransaction
    {
        /// <summary>
        /// Returns NoError after adding the party table to the client output. Otherwise it returns
        /// the first error from the input check or from any query, and in that case adds nothing to
        /// the output. The role comes from the personRoleFID column of the first Invoice input row.
        /// </summary>
        internal static TzCommandError GetCourseOfBusiness(TzNetClient TZ_CI)
        {
            TzCommandError err = TzCommandError.NoError;

            err = TzDataManager.CheckInputValues(TZ_CI, IxtaVik.TzTable.Invoice, 1, TzFilter.EmptyFilter | TzInvoiceFilter.PersonRole);
            if (err != TzCommandError.NoError)
                return err;

            TzDBManager TZ_DBM = new TzDBManager(TZ_CI);
            // The role decides which parties are selected and how their rows are keyed. Debitor or
            // Creditor keeps only parties with the matching flag, while NotDefined keeps all of
            // the client's parties and splits their roles row by row further down.
            TzPersonRole personRole = (TzPersonRole)TZ_CI.GetDataTableIn(IxtaVik.TzTable.Invoice).Rows[0]["personRoleFID"];

            DataTable selectedDataTable = null;

            TZ_DBM.Table = TzTable.Party;
            TZ_DBM.SelFlt = TZ_DBM.SelFlt.Empty | TzPartyFilter.Address | TzPartyFilter.TaxRegistration | TzPartyFilter.IsVATRegistered | TzPartyFilter.PartyType | TzPartyFilter.IsActive | TzPartyFilter.PhoneNumber | TzPartyFilter.PartyName | TzPartyFilter.ContactName;
            TZ_DBM.FrnFlt = TZ_DBM.FrnFlt.Empty | TzPartyFrnFilter.IsEInvoice | TzPartyFrnFilter.IsHaveDebtor | TzPartyFrnFilter.IsHaveCreditor;
            TZ_DBM.Criteria.Add(TzPartyFilter.tzClient, TzSQLOperator.Equal, TZ_CI.ClientID, true);
            // A role other than Debitor or Creditor adds no role criterion, so the select is then
            // limited by client only.
            if (personRole == TzPersonRole.Debitor)
                TZ_DBM.Criteria.Add(TzPartyFrnFilter.IsHaveDebtor, TzSQLOperator.Equal, 1, true);
            else if (personRole == TzPersonRole.Creditor)
                TZ_DBM.Criteria.Add(TzPartyFrnFilter.IsHaveCreditor, TzSQLOperator.Equal, 1, true);

            err = TZ_DBM.dbSelect(out selectedDataTable);

            if (err != TzCommandError.NoError)
                return err;

            // The statistic columns are added after the select and set to 0 in the loop below.
            // Later steps cast the current value and add to it, and such casts would fail on
            // DBNull.
            selectedDataTable.Columns.Add("turnoverCY", typeof(decimal));
            selectedDataTable.Columns.Add("turnoverPY", typeof(decimal));
            selectedDataTable.Columns.Add("turnoverPPY", typeof(decimal));
            selectedDataTable.Columns.Add("turnoverAY", typeof(decimal));
            selectedDataTable.Columns.Add("invoiceCountCY", typeof(int));
            selectedDataTable.Columns.Add("invoiceCountPY", typeof(int));
            selectedDataTable.Columns.Add("invoiceCountPPY", typeof(int));
            selectedDataTable.Columns.Add("invoiceCountAY", typeof(int));
            selectedDataTable.Columns.Add("currentBalance", typeof(decimal));
            selectedDataTable.Columns.Add("averagePaymentDaysAY", typeof(int));
            selectedDataTable.Columns.Add("averagePaymentDaysCY", typeof(int));
            selectedDataTable.Columns.Add("closeInvoiceCountCY", typeof(int));
            selectedDataTable.Columns.Add("closeInvoiceCountAY", typeof(int));
            selectedDataTable.Columns.Add("personRoleFID", typeof(int));

            List<int> partyIDs = new List<int>();
            // debitors maps party ID, then role, to the row that holds that role's figures. Every
            // later result row is written through this index, so a result whose party or role has
            // no entry throws KeyNotFoundException.
            Dictionary<int, Dictionary<TzPersonRole, DataRow>> debitors = new Dictionary<int, Dictionary<TzPersonRole, DataRow>>();
            // Copies are collected here and added only after the loop. Adding rows to
            // selectedDataTable while its Rows are being enumerated would throw
            // InvalidOperationException.
            List<DataRow> waitToAdd = new List<DataRow>();
            foreach (DataRow dr in selectedDataTable.Rows)
            {
                partyIDs.Add((int)dr["partyID"]);
                dr["turnoverCY"] = 0;
                dr["turnoverPY"] = 0;
                dr["turnoverPPY"] = 0;
                dr["turnoverAY"] = 0;
                dr["invoiceCountCY"] = 0;
                dr["invoiceCountPY"] = 0;
                dr["invoiceCountPPY"] = 0;
                dr["invoiceCountAY"] = 0;
                dr["currentBalance"] = 0;
                dr["averagePaymentDaysAY"] = 0;
                dr["averagePaymentDaysCY"] = 0;
                dr["closeInvoiceCountCY"] = 0;
                dr["closeInvoiceCountAY"] = 0;
                Dictionary<TzPersonRole, DataRow> newDic = new Dictionary<TzPersonRole, DataRow>();
                // With no role given, the party's flags decide. Debtor only gives one Debitor row,
                // creditor only gives one Creditor row, and both give the original row as Debitor
                // plus a copy as Creditor. A party with neither flag gets an empty inner
                // dictionary.
                if (personRole == TzPersonRole.NotDefined)
                {
                    if ((bool)dr["isHaveDebtor"] && !(bool)dr["isHaveCreditor"])
                    {
                        dr["personRoleFID"] = (int)TzPersonRole.Debitor;
                        newDic.Add(TzPersonRole.Debitor, dr);
                    }
                    else if (!(bool)dr["isHaveDebtor"] && (bool)dr["isHaveCreditor"])
                    {
                        dr["personRoleFID"] = (int)TzPersonRole.Creditor;
                        newDic.Add(TzPersonRole.Creditor, dr);
                    }
                    else if ((bool)dr["isHaveDebtor"] && (bool)dr["isHaveCreditor"])
                    {
                        dr["personRoleFID"] = (int)TzPersonRole.Debitor;
                        newDic.Add(TzPersonRole.Debitor, dr);

                        // The copy takes every column, including partyID and the zeroed
                        // statistics, so both role rows start from 0 and carry the same party
                        // data.
                        DataRow newDr = selectedDataTable.NewRow();
                        foreach (DataColumn col in selectedDataTable.Columns)
                            newDr[col] = dr[col];

                        newDr["personRoleFID"] = (int)TzPersonRole.Creditor;
                        newDic.Add(TzPersonRole.Creditor, newDr);
                        waitToAdd.Add(newDr);
                    }
                }
                else
                {
                    // An explicit role tags every row with it. For example, with Creditor each row
                    // gets personRoleFID set to Creditor and is keyed only under Creditor.
                    dr["personRoleFID"] = (int)personRole;
                    newDic.Add(personRole, dr);
                }
                // A partyID that appears twice in the selection makes Add throw ArgumentException.
                debitors.Add((int)dr["partyID"], newDic);
            }
            foreach (DataRow row in waitToAdd)
                selectedDataTable.Rows.Add(row);

            // These Now values are only starting points, because GetDates fills both by ref.
            // dateUntil becomes dateLimit, which caps every later query from above. dateFrom is
            // kept as currentYearFrom to split off current-year payment figures.
            DateTime dateFrom = DateTime.Now;
            DateTime dateUntil = DateTime.Now;
            err = GetDates(TZ_CI, ref dateFrom, ref dateUntil);
            if (err != TzCommandError.NoError)
                return err;
            DateTime dateLimit = dateUntil;
            DateTime currentYearFrom = dateFrom;

            DataTable FYTable = null;
            //1 Tahun Aktif / Iki Onceki Mali Yila Gore / Growth Summary     
            TZ_DBM.Table = TzTable.FiscalYear;
            // Fiscal years that start on or before dateFrom, newest first. The code reads row 1 as
            // the previous year and row 2 as the year before it.
            TZ_DBM.SelFlt = TZ_DBM.SelFlt.Empty | TzFiscalYearFilter.FromDate | TzFiscalYearFilter.ToDate;
            TZ_DBM.Criteria.Add(TzFiscalYearFilter.FromDate, TzSQLOperator.LessEqual, dateFrom.Date, true);
            TZ_DBM.Criteria.Add(TzFiscalYearFilter.tzClient, TzSQLOperator.Equal, TZ_CI.ClientID, true);
            TZ_DBM.Order.Add(TzFiscalYearFilter.FromDate, SortOrder.Descending);
            err = TZ_DBM.dbSelect(out FYTable);
            if (err != TzCommandError.NoError)
                return err;

            DataTable turnoverTable = null;
            // The current-year figures use dateFrom through dateUntil. In each result row the sum
            // is read from totalAmount and the count from invoiceID.
            err = GetTurnOver(TZ_DBM, partyIDs, personRole, dateFrom, dateUntil, dateLimit, out turnoverTable);
            if (err != TzCommandError.NoError)
                return err;

            foreach (DataRow dr in turnoverTable.Rows)
            {
                // Only party and role pairs that have invoices in the range return a row, so every
                // other pair keeps 0.
                debitors[(int)dr["partyFID"]][(TzPersonRole)(int)dr["personRoleFID"]]["turnoverCY"] = dr["totalAmount"];
                debitors[(int)dr["partyFID"]][(TzPersonRole)(int)dr["personRoleFID"]]["invoiceCountCY"] = dr["invoiceID"];
            }

            // With two or more fiscal year rows, PY uses row 1's range. PPY then uses row 2's
            // range, or, when no third row exists, every invoice dated strictly before row 1's
            // start. With one row or fewer, PY becomes every invoice dated strictly before the
            // current dateFrom, and PPY stays 0.
            if (FYTable.Rows.Count > 1)
            {
                dateFrom = (DateTime)FYTable.Rows[1]["dateFrom"];
                dateUntil = (DateTime)FYTable.Rows[1]["dateUntil"];
                err = GetTurnOver(TZ_DBM, partyIDs, personRole, dateFrom, dateUntil, dateLimit, out turnoverTable);
                if (err != TzCommandError.NoError)
                    return err;

                foreach (DataRow dr in turnoverTable.Rows)
                {
                    debitors[(int)dr["partyFID"]][(TzPersonRole)(int)dr["personRoleFID"]]["turnoverPY"] = dr["totalAmount"];
                    debitors[(int)dr["partyFID"]][(TzPersonRole)(int)dr["personRoleFID"]]["invoiceCountPY"] = dr["invoiceID"];
                }

                if (FYTable.Rows.Count > 2)
                {
                    dateFrom = (DateTime)FYTable.Rows[2]["dateFrom"];
                    dateUntil = (DateTime)FYTable.Rows[2]["dateUntil"];
                    err = GetTurnOver(TZ_DBM, partyIDs, personRole, dateFrom, dateUntil, dateLimit, out turnoverTable);
                    if (err != TzCommandError.NoError)
                        return err;

                    foreach (DataRow dr in turnoverTable.Rows)
                    {
                        debitors[(int)dr["partyFID"]][(TzPersonRole)(int)dr["personRoleFID"]]["turnoverPPY"] = dr["totalAmount"];
                        debitors[(int)dr["partyFID"]][(TzPersonRole)(int)dr["personRoleFID"]]["invoiceCountPPY"] = dr["invoiceID"];
                    }
                }
                else
                {
                    // dateFrom here holds row 1's start, so this range catches everything older
                    // than the previous fiscal year, still capped by dateLimit.
                    err = GetTurnOver(TZ_DBM, partyIDs, personRole, null, dateFrom, dateLimit, out turnoverTable);
                    if (err != TzCommandError.NoError)
                        return err;

                    foreach (DataRow dr in turnoverTable.Rows)
                    {
                        debitors[(int)dr["partyFID"]][(TzPersonRole)(int)dr["personRoleFID"]]["turnoverPPY"] = dr["totalAmount"];
                        debitors[(int)dr["partyFID"]][(TzPersonRole)(int)dr["personRoleFID"]]["invoiceCountPPY"] = dr["invoiceID"];
                    }
                }
            }
            else
            {
                err = GetTurnOver(TZ_DBM, partyIDs, personRole, null, dateFrom, dateLimit, out turnoverTable);
                if (err != TzCommandError.NoError)
                    return err;

                foreach (DataRow dr in turnoverTable.Rows)
                {
                    debitors[(int)dr["partyFID"]][(TzPersonRole)(int)dr["personRoleFID"]]["turnoverPY"] = dr["totalAmount"];
                    debitors[(int)dr["partyFID"]][(TzPersonRole)(int)dr["personRoleFID"]]["invoiceCountPY"] = dr["invoiceID"];
                }
            }

            // With neither bound given, the all-years figures cover every invoice up to dateLimit.
            err = GetTurnOver(TZ_DBM, partyIDs, personRole, null, null, dateLimit, out turnoverTable);
            if (err != TzCommandError.NoError)
                return err;

            foreach (DataRow dr in turnoverTable.Rows)
            {
                debitors[(int)dr["partyFID"]][(TzPersonRole)(int)dr["personRoleFID"]]["turnoverAY"] = dr["totalAmount"];
                debitors[(int)dr["partyFID"]][(TzPersonRole)(int)dr["personRoleFID"]]["invoiceCountAY"] = dr["invoiceID"];
            }

            //bakiye 
            DataTable invoicesTable = null;
            // The balance query keeps invoices dated up to dateLimit for the listed parties, with
            // the role if one is set and not in process, filtered by ValueMatch 0 on
            // IsDefaultPostingOpened. DateLimit is also passed as a field parameter.
            TZ_DBM.Reset();
            TZ_DBM.Table = TzTable.Invoice;
            TZ_DBM.SelFlt = TZ_DBM.SelFlt.Empty | TzInvoiceFilter.PartyFID | TzInvoiceFilter.PersonRole;
            TZ_DBM.FrnFlt = TZ_DBM.FrnFlt.Empty | TzInvoiceFrnFilter.IsDefaultPostingOpened;
            TZ_DBM.Criteria.Add(TzInvoiceFilter.InvoiceDate, TzSQLOperator.LessEqual, dateLimit, true);
            TZ_DBM.Criteria.Add(TzInvoiceFilter.PartyFID, TzSQLOperator.In, partyIDs, true);
            if (personRole != TzPersonRole.NotDefined)
                TZ_DBM.Criteria.Add(TzInvoiceFilter.PersonRole, TzSQLOperator.Equal, (int)personRole, true);
            TZ_DBM.Criteria.Add(TzInvoiceFrnFilter.IsDefaultPostingOpened, TzSQLOperator.ValueMatch, 0, true);
            TZ_DBM.Criteria.Add(TzInvoiceFilter.IsInProcess, TzSQLOperator.Equal, false, true);
            TZ_DBM.SetParam(TzFieldParam.DateLimit, dateLimit);
            err = TZ_DBM.dbSelect(out invoicesTable);

            if (err != TzCommandError.NoError)
                return err;

            // Values are summed, not assigned, so several invoices for one party and role add up.
            // For example, customBalance values of 100 and -30 give a currentBalance of 70.
            foreach (DataRow dr in invoicesTable.Rows)
                debitors[(int)dr["partyFID"]][(TzPersonRole)(int)dr["personRoleFID"]]["currentBalance"] = (decimal)debitors[(int)dr["partyFID"]][(TzPersonRole)(int)dr["personRoleFID"]]["currentBalance"] + (decimal)dr["customBalance"];

            //ortalama odeme suresi
            DataTable closedTable = null;
            // Selects invoices whose IsDefaultPostingOpened equals 0, within the same date, party
            // and role limits, with the fiscal year passed as a parameter. The rows carry
            // inPaymentDate, which is read below.
            TZ_DBM.Table = TzTable.Invoice;
            TZ_DBM.SelFlt = TZ_DBM.SelFlt.Empty | TzInvoiceFilter.InvoiceDate | TzInvoiceFilter.PartyFID | TzInvoiceFilter.PersonRole;
            TZ_DBM.FrnFlt = TZ_DBM.FrnFlt.Empty | TzInvoiceFrnFilter.RemainingBalance;
            TZ_DBM.Criteria.Add(TzInvoiceFilter.InvoiceDate, TzSQLOperator.LessEqual, dateLimit, true);
            TZ_DBM.Criteria.Add(TzInvoiceFilter.PartyFID, TzSQLOperator.In, partyIDs, true);
            if (personRole != TzPersonRole.NotDefined)
                TZ_DBM.Criteria.Add(TzInvoiceFilter.PersonRole, TzSQLOperator.Equal, (int)personRole, true);
            TZ_DBM.Criteria.Add(TzInvoiceFrnFilter.IsDefaultPostingOpened, TzSQLOperator.Equal, 0, true);
            TZ_DBM.Criteria.Add(TzInvoiceFilter.IsInProcess, TzSQLOperator.Equal, false, true);
            TZ_DBM.SetParam(TzFieldParam.DateLimit, dateLimit);
            TZ_DBM.SetParam(TzFieldParam.FiscalYearID, TZ_CI.FiscalYearID);
            err = TZ_DBM.dbSelect(out closedTable);

            if (err != TzCommandError.NoError)
                return err;

            foreach (DataRow closedRow in closedTable.Rows)
            {
                // A missing inPaymentDate makes the payment date equal to the invoice date. The
                // invoice still counts, but it adds 0 days.
                DateTime invoiceDate = (DateTime)closedRow["invoiceDate"];
                DateTime paymentDate = invoiceDate;

                if (!closedRow.IsNull("inPaymentDate"))
                    paymentDate = (DateTime)closedRow["inPaymentDate"];
                TimeSpan dayDiff = paymentDate.Subtract(invoiceDate);
                // The averagePaymentDays columns hold running day totals until the final loop
                // divides them. For example, invoices paid after 10 and 20 days give a total of 30
                // and a count of 2.
                debitors[(int)closedRow["partyFID"]][(TzPersonRole)(int)closedRow["personRoleFID"]]["closeInvoiceCountAY"] = (int)debitors[(int)closedRow["partyFID"]][(TzPersonRole)(int)closedRow["personRoleFID"]]["closeInvoiceCountAY"] + 1;
                debitors[(int)closedRow["partyFID"]][(TzPersonRole)(int)closedRow["personRoleFID"]]["averagePaymentDaysAY"] = (int)debitors[(int)closedRow["partyFID"]][(TzPersonRole)(int)closedRow["personRoleFID"]]["averagePaymentDaysAY"] + dayDiff.Days;
                // Like the turnover ranges, this bound includes invoices dated exactly on the
                // current year's start.
                if (invoiceDate >= currentYearFrom)
                {
                    debitors[(int)closedRow["partyFID"]][(TzPersonRole)(int)closedRow["personRoleFID"]]["closeInvoiceCountCY"] = (int)debitors[(int)closedRow["partyFID"]][(TzPersonRole)(int)closedRow["personRoleFID"]]["closeInvoiceCountCY"] + 1;
                    debitors[(int)closedRow["partyFID"]][(TzPersonRole)(int)closedRow["personRoleFID"]]["averagePaymentDaysCY"] = (int)debitors[(int)closedRow["partyFID"]][(TzPersonRole)(int)closedRow["personRoleFID"]]["averagePaymentDaysCY"] + dayDiff.Days;
                }
            }

            // This loop covers every row, including the Creditor copies added earlier. Integer
            // division truncates, so 30/2 gives 15 and 31/2 also gives 15. Rows with a count of 0
            // keep their 0.
            foreach (DataRow dr in selectedDataTable.Rows)
            {
                if ((int)dr["closeInvoiceCountAY"] != 0)
                    dr["averagePaymentDaysAY"] = (int)dr["averagePaymentDaysAY"] / (int)dr["closeInvoiceCountAY"];
                if ((int)dr["closeInvoiceCountCY"] != 0)
                    dr["averagePaymentDaysCY"] = (int)dr["averagePaymentDaysCY"] / (int)dr["closeInvoiceCountCY"];
            }

            TZ_CI.AddOutTable(selectedDataTable, null, true);
            return TzCommandError.NoError;
        }

        /// <summary>
        /// Resets the manager, then runs one grouped select over invoices by party and role,
        /// summing InvAmountLc and counting FID. It is limited to the given parties, invoices not
        /// in process, the role if it is not NotDefined, and dates up to dateLimit. dateFrom and
        /// dateUntil are objects so that null means no bound on that side.
        /// </summary>
        public static TzCommandError GetTurnOver(TzDBManager dbm, List<int> intPartyIDs, TzPersonRole personRole, object dateFrom, object dateUntil, DateTime dateLimit, out DataTable dtTurnover)
        {
            TzCommandError err = TzCommandError.NoError;
            // dtTurnover is set first so the out parameter is assigned on every path. On a query
            // error it is left as dbSelect returned it.
            dtTurnover = null;
            dbm.Reset();
            dbm.Table = TzTable.Invoice;

            dbm.SumFlt = dbm.SumFlt.Empty | TzInvoiceFilter.InvAmountLc;
            dbm.CountFlt = dbm.CountFlt.Empty | TzInvoiceFilter.FID;
            dbm.SelFlt = dbm.SelFlt.Empty | TzInvoiceFilter.PartyFID | TzInvoiceFilter.PersonRole;
            dbm.GrpFlt = dbm.GrpFlt.Empty | TzInvoiceFilter.PartyFID | TzInvoiceFilter.PersonRole;
            if (personRole != TzPersonRole.NotDefined)
                dbm.Criteria.Add(TzInvoiceFilter.PersonRole, TzSQLOperator.Equal, (int)personRole, true);
            dbm.Criteria.Add(TzInvoiceFilter.PartyFID, TzSQLOperator.In, intPartyIDs, true);
            dbm.Criteria.Add(TzInvoiceFilter.InvoiceDate, TzSQLOperator.LessEqual, dateLimit, true);
            dbm.Criteria.Add(TzInvoiceFilter.IsInProcess, TzSQLOperator.Equal, false, true);
            // A start date gives a range that includes both the start and the end. A missing
            // start with an end date means strictly before that end. dateLimit always caps the
            // range from above.
            if (dateFrom != null)
            {
                dbm.Criteria.Add(TzInvoiceFilter.InvoiceDate, TzSQLOperator.GreaterEqual, dateFrom, true);
                if (dateUntil != null)
                    dbm.Criteria.Add(TzInvoiceFilter.InvoiceDate, TzSQLOperator.LessEqual, dateUntil, true);
            }
            else
            {
                if (dateUntil != null)
                    dbm.Criteria.Add(TzInvoiceFilter.InvoiceDate, TzSQLOperator.LessThan, dateUntil, true);
            }
            err = dbm.dbSelect(out dtTurnover);

            if (err != TzCommandError.NoError)
                return err;

            return TzCommandError.NoError;
        }

        /// <summary>
        /// Reads the first Invoice input row and takes the newest posting of type 4 whose contra is
        /// that invoice's Guid, dated no later than the end date from GetDates. It outputs a
        /// Transaction row that points at that posting's document, or returns LastPaymentCantFound
        /// when no such posting exists.
        /// </summary>
        internal static TzCommandError GetLastPayment(TzNetClient TZ_CI)
        {
            TzCommandError err = TzDataManager.CheckInputValues(TZ_CI, IxtaVik.TzTable.Invoice, 1, TzFilter.EmptyFilter | TzInvoiceFilter.FID);
            if (err != TzCommandError.NoError)
                return err;

            TzDBManager TZ_DBM = new TzDBManager(TZ_CI);
            TzDataRow dr = new TzDataTable(TZ_CI.GetDataTableIn(IxtaVik.TzTable.Invoice)).Rows[0];
            // Both bounds start at MinValue. After GetDates, only maxValue is used, as the upper
            // bound on posting date.
            DateTime minValue = DateTime.MinValue;
            DateTime maxValue = DateTime.MinValue;
            err = GetDates(TZ_CI, ref minValue, ref maxValue);
            if (err != TzCommandError.NoError)
                return err;

            TZ_DBM.Table = IxtaVik.TzTable.Posting;
            // TopValue 1 combined with descending date order returns only the latest matching
            // posting.
            TZ_DBM.TopValue = 1;
            TZ_DBM.SelFlt = TZ_DBM.SelFlt.Empty | TzPostingFilter.DocFID;
            TZ_DBM.FrnFlt = TZ_DBM.FrnFlt.Empty | TzPostingFrnFilter.PersonRoleFID | TzPostingFrnFilter.psttypeFID;
            TZ_DBM.Criteria.Add(TzPostingFilter.ContraFID, TzSQLOperator.Equal, dr.Guid, true);
            TZ_DBM.Criteria.Add(TzPostingFrnFilter.PSTTypeFID, TzSQLOperator.Equal, 4, true);
            TZ_DBM.Criteria.Add(TzPostingFrnFilter.pstDate, TzSQLOperator.LessEqual, maxValue, true);
            TZ_DBM.Order.Add(TzPostingFrnFilter.pstDate, SortOrder.Descending);
            TzDataTable dtDebtOpen;
            err = TZ_DBM.dbSelect(out dtDebtOpen);
            if (err != TzCommandError.NoError)
                return err;
            if (dtDebtOpen.Rows.Count == 0)
                return TzCommandError.LastPaymentCantFound;

            TzDataRow tzDataRow = new TzDataRow(IxtaVik.TzTable.Transaction);
            tzDataRow[TzTransactionFilter.DocFID].Value = dtDebtOpen.Rows[0][TzPostingFilter.DocFID].GuidValue;
            tzDataRow[TzTransactionFilter.EditorType].Value = TzTransactionType.ssPayment;
            TzPersonRole personRole = (TzPersonRole)dtDebtOpen.Rows[0][TzPostingFrnFilter.PersonRoleFID].IntValue;
            int pstTypeValue = dtDebtOpen.Rows[0][TzPostingFrnFilter.psttypeFID].IntValue;
            // The editor type follows the posting's type field and role. Type 1 gives a single
            // payment and type 3 a part payment, each with a creditor variant for the Creditor
            // role, while type 2 gives a reminder payment for any role. For example, type 3 with
            // Debitor gives teIPartPayment. Any other value leaves teEditorType unset.
            if (pstTypeValue == 1)
            {
                if (personRole == TzPersonRole.Creditor)
                    tzDataRow[TzTransactionFrnFilter.teEditorType].Value = TzTransactionEditorType.teISinglePaymentCreditor;
                else
                    tzDataRow[TzTransactionFrnFilter.teEditorType].Value = TzTransactionEditorType.teISinglePayment;
            }
            if (pstTypeValue == 3)
            {
                if (personRole == TzPersonRole.Creditor)
                    tzDataRow[TzTransactionFrnFilter.teEditorType].Value = TzTransactionEditorType.teIPartPaymentCreditor;
                else
                    tzDataRow[TzTransactionFrnFilter.teEditorType].Value = TzTransactionEditorType.teIPartPayment;
            }
            if (pstTypeValue == 2)
                tzDataRow[TzTransactionFrnFilter.teEditorType].Value = TzTransactionEditorType.teIReminderPayment;
            TZ_CI.AddOutTable(tzDataRow.ExportToDataTable(), null, true);
            return err;
        }

        /// <summary>
        /// Requires TRANSACTION execute access and returns DenyStatePost without it. It selects
        /// this client's invoices with person role 2 that are not in process and whose InvoiceId
        /// appears among the input freeInvoiceNum values. It then selects type 3 postings that
        /// point at those invoices and outputs both tables, invoices first.
        /// </summary>
        internal static TzCommandError GetInvoicePayments(TzNetClient TZ_CI)
        {
            TzCommandError err = TzDataManager.CheckInputValues(TZ_CI, TzTable.Invoice, -1, TzFilter.EmptyFilter | TzInvoiceFilter.InvoiceId);

            if (err != TzCommandError.NoError)
                return err;
            if (!TZ_CI.Access(TzAccessArea.TRANSACTION, TzAccessMethod.Execute))
                return TzCommandError.DenyStatePost;
            // The values come from the freeInvoiceNum column of the input Invoice table and are
            // matched against InvoiceId in the criterion below.
            ArrayList invoiceNumbers = TableColumnToArray(TZ_CI.ds_in.Tables["Invoice"], "freeInvoiceNum");

            TzDBManager TZ_DBM = new TzDBManager(TZ_CI);
            TZ_DBM.Table = TzTable.Invoice;
            TZ_DBM.SelFlt = TZ_DBM.SelFlt.All;
            TZ_DBM.FrnFlt = TZ_DBM.FrnFlt.Empty | TzInvoiceFrnFilter.ClosedDate | TzInvoiceFrnFilter.PstCount | TzInvoiceFrnFilter.SumLe;
            TZ_DBM.Criteria.Add(TzInvoiceFilter.tzClient, TzSQLOperator.Equal, TZ_CI.ClientID, true);
            TZ_DBM.Criteria.Add(TzInvoiceFilter.IsInProcess, TzSQLOperator.Equal, false, true);
            TZ_DBM.Criteria.Add(TzInvoiceFilter.PersonRole, TzSQLOperator.Equal, 2, true);
            TZ_DBM.Criteria.Add(TzInvoiceFilter.InvoiceId, TzSQLOperator.In, invoiceNumbers, true);
            TZ_DBM.SetParam(TzFieldParam.FiscalYearID, TZ_CI.FiscalYearID);
            TzDataTable InvoicesTable;
            err = TZ_DBM.dbSelectSplit(out InvoicesTable, invoiceNumbers, false);

            if (err != TzCommandError.NoError)
                return err;

            // Each invoice row's Guid becomes a ContraFID key for the posting query. If no
            // invoices matched, the list is empty and is still passed on.
            List<Guid> fids = InvoicesTable.Rows.Select(dr => dr.Guid).ToList();

            TZ_DBM.Table = TzTable.Posting;
            TZ_DBM.SelFlt = TZ_DBM.SelFlt.All;
            // The posting query keeps postings of type 3 that have ForCRD false and FSTZD true and
            // whose ContraFID is one of the invoice Guids.
            TZ_DBM.FrnFlt = TZ_DBM.FrnFlt.Empty | TzPostingFrnFilter.PstCount | TzPostingFrnFilter.InvoiceID | TzPostingFrnFilter.pstDate;
            TZ_DBM.Criteria.Add(TzPostingFrnFilter.ForCRD, TzSQLOperator.Equal, false, true);
            TZ_DBM.Criteria.Add(TzPostingFrnFilter.FSTZD, TzSQLOperator.Equal, true, true);
            TZ_DBM.Criteria.Add(TzPostingFilter.PSTTypeFID, TzSQLOperator.Equal, 3, true);
            TZ_DBM.Criteria.Add(TzPostingFilter.ContraFID, TzSQLOperator.In, fids, true);
            TzDataTable PostingTable;
            err = TZ_DBM.dbSelectSplit(out PostingTable, fids, false);
            if (err != TzCommandError.NoError)
                return err;

            // Both tables are added even when PostingTable has no rows.
            TZ_CI.AddOutTable(InvoicesTable);
            TZ_CI.AddOutTable(PostingTable);

            return err;
        }
    }
}
