/*
 * Imports transactions, invoices, transaction links and bank links from the incoming data set into
 * a client's database, keeping document and invoice numbers unique and number ranges, balances and
 * currency rates consistent. Import runs as one long series of stages that share the reused dbm
 * query object and many class fields. It validates the input tables and loads existing numbers,
 * balances and number ranges per fiscal year. It renumbers stored rows whose numbers must change,
 * then imports invoices and transactions through ImportInvoice and ImportTransaction. Afterwards
 * it maps links and bank links through hashTransactions, reports leftover rows, clears mandalink
 * data and writes counters, balances and, for local imports, daily currency rates. A database
 * failure returns at once, while row problems go to AddError and stop the import only when
 * AddError itself returns non-OK.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Obbenix.Core.Messages;
using IxtaVik;

namespace JalraRex;

public partial class TzTransactionManager : TzBaseManager
{
    /// <summary>
    /// Each stage checks result and returns the first non-OK TzCommandError to the caller.
    /// Row-level problems are collected through AddError instead, so one bad row does not end the
    /// whole import unless AddError reports that it must.
    /// </summary>
    internal override TzCommandError Import()
    {
        TzCommandError result = TzCommandError.OK;
        // dtJoker is rebuilt on every call with fixed string columns plus an int personRoleFID
        // column, so no rows from an earlier Import survive in it.
        dtJoker = new DataTable();
        dtJoker.Columns.Add("partyNum", typeof(string));
        dtJoker.Columns.Add("partyShortName", typeof(string));
        dtJoker.Columns.Add("partyName", typeof(string));
        dtJoker.Columns.Add("invoiceNum", typeof(string));
        dtJoker.Columns.Add("invoiceText", typeof(string));
        dtJoker.Columns.Add("freeInvoiceNum", typeof(string));
        dtJoker.Columns.Add("currencyCode", typeof(string));
        dtJoker.Columns.Add("totalAmount", typeof(string));
        dtJoker.Columns.Add("personRoleFID", typeof(int));
        dtJoker.Columns.Add("docNum", typeof(string));
        dtJoker.Columns.Add("postingNumber", typeof(string));
        // The three input tables are checked in a fixed order: transactions, postings, invoices.
        // The first check that does not return OK ends the import before dbm touches the database.
        result = CheckDataTable(dt_Transactions, TzTable.Transactions);

        if (result != TzCommandError.OK) return result;

        result = CheckDataTable(dt_Postings, TzTable.Postings);

        if (result != TzCommandError.OK) return result;

        result = CheckDataTable(dt_Invoices, TzTable.Invoices);

        if (result != TzCommandError.OK) return result;

        // Pairs each transaction with the invoice that has the same ID value. Invoices and their
        // transactions share one key, which later code also relies on. createConstraints is false,
        // so unmatched rows on either side are still accepted. The relation is only added when
        // both tables exist.
        if (dt_Transactions != null && dt_Invoices != null)
        {
            relTransactionInvoice = new DataRelation(
                "TransactionInvoice",
                dt_Transactions.Columns[transactionID_name],
                dt_Invoices.Columns[invoiceID_name]
                , false
                );

            if (relTransactionInvoice != null)
            {
                DS_IN.Relations.Add(relTransactionInvoice);
            }
        }

        // Loads the client's active balance accounts and builds dict_CostCenterAccounts, which
        // maps accountID to costCenterFID. The int casts require both columns to be non-null in
        // every returned row.
        dbm.Table = TzTable.Accounts;
        dbm.SelFlt = TzFilter.EmptyFilter | TzAccountFilter.ID | TzAccountFilter.CostCenterFID;
        dbm.Criteria.Add(TzAccountFrnFilter.ClientFID, TzSQLOperator.Equal, parent.clientID, true);
        dbm.Criteria.Add(TzAccountFilter.BalActive, TzSQLOperator.Equal, true, true);

        DataTable dtAccounts;

        result = dbm.dbSelect(out dtAccounts);

        if (result != TzCommandError.OK) return result;

        dict_CostCenterAccounts =
            new Dictionary<int, int>();

        foreach (DataRow row in dtAccounts.Rows)
        {
            dict_CostCenterAccounts.Add(
                (int)row["accountID"],
                (int)row["costCenterFID"]
                );
        }

        // Transactions that lack a numRangeFID column get one with default -1. The fiscal-year
        // loop treats a null cell the same as -1: the transaction still needs a number range from
        // its fiscal year.
        string field_NumRangeFID = "numRangeFID";

        if (dt_Transactions != null
            && !dt_Transactions.Columns.Contains(field_NumRangeFID))
        {
            dt_Transactions.Columns.Add(
                field_NumRangeFID, typeof(int)).DefaultValue = -1;
        }

        // transactionNumbers wraps the incoming TransactionLinks table of parent.DS_IN and is
        // processed after all transactions are imported. numDataInvoice and numDataTransaction
        // collect stored rows that must receive a new number.
        TzDataTable transactionNumbers = new TzDataTable(TzTable.TransactionLinks, parent.DS_IN);
        List<NumData>
            numDataInvoice = new List<NumData>(),
            numDataTransaction = new List<NumData>();

        bool
            needInvoiceNumbersInit = false;

        // Stored sales and purchase invoice numbers are loaded for every non-local import. Local
        // imports load them only when incoming invoices exist, because && binds tighter than ||.
        // needInvoiceNumbersInit records this choice so the default counters are written back near
        // the end.
        if (!parent.IsLocal || dt_Invoices != null && dt_Invoices.Rows.Count > 0)
        {
            needInvoiceNumbersInit = true;

            dbm.Table = TzTable.Invoices;

            // Queries the client's non-confidential sales invoices in ascending invoiceNum order.
            // The free-number column is selected only when incSalesInvFreeNumber is set, and the
            // loop reads it only under the same flag.
            dbm.SelFlt = TzFilter.EmptyFilter | TzInvoiceFilter.ID | TzInvoiceFilter.InvoiceNum;

            if (base.incSalesInvFreeNumber)
            {
                dbm.SelFlt |= TzInvoiceFilter.FreeInvoiceNum;
            }

            dbm.Order.Add(TzInvoiceFilter.InvoiceNum, SortOrder.ASC);

            dbm.Criteria.Add(TzInvoiceFilter.ClientFID, TzSQLOperator.Equal, parent.clientID, true);

            dbm.Criteria.Add(TzInvoiceFilter.IsConfidential, TzSQLOperator.Equal, false, true);

            dbm.Criteria.Add(TzInvoiceFilter.TransactionType, TzSQLOperator.Equal, (int)TzTransactionType.SalesInvoice, true);

            DataTable dt_ = null;

            result = dbm.dbSelect(out dt_);

            if (result != TzCommandError.OK) return result;

            for (int i = 0; i < dt_.Rows.Count; i++)
            {
                // Each stored number is registered in salesInvoiceNumbers with a second argument
                // of false. A result of -1 queues the invoice as NumData, holding its id, its
                // number and the array it belongs to, so that it can later draw a new number from
                // that same array.
                int num = (int)dt_.Rows[i]["invoiceNum"];
                if (salesInvoiceNumbers.Add(
                    num, false
                    ) == -1)
                {
                    NumData data = new NumData();

                    data.ID = (Guid)dt_.Rows[i]["invoiceID"];
                    data.num = num;
                    data.numArray = salesInvoiceNumbers;

                    numDataInvoice.Add(data);
                }

                if (base.incSalesInvFreeNumber)
                {
                    // With free numbering on, each invoice's freeInvoiceNum is also collected. The
                    // string cast requires the cell to be non-null.
                    salesInvoiceFreeNumbers.Add(
                        (string)dt_.Rows[i]["freeInvoiceNum"]
                        );
                }
            }

            dbm.Table = TzTable.Invoices;

            // This query mirrors the sales query for purchase invoices, using
            // incPurchaseInvFreeNumber and purchaseInvoiceNumbers. Both kinds are queued in the
            // same numDataInvoice list. Each NumData keeps its own numArray, so a purchase invoice
            // never draws a sales number.
            dbm.SelFlt = TzFilter.EmptyFilter | TzInvoiceFilter.ID | TzInvoiceFilter.InvoiceNum;

            if (base.incPurchaseInvFreeNumber)
            {
                dbm.SelFlt |= TzInvoiceFilter.FreeInvoiceNum;
            }

            dbm.Order.Add(TzInvoiceFilter.InvoiceNum, SortOrder.ASC);

            dbm.Criteria.Add(TzInvoiceFilter.ClientFID, TzSQLOperator.Equal, parent.clientID, true);

            dbm.Criteria.Add(TzInvoiceFilter.TransactionType, TzSQLOperator.Equal, (int)TzTransactionType.PurchaseInvoice, true);

            dbm.Criteria.Add(TzInvoiceFilter.IsConfidential, TzSQLOperator.Equal, false, true);

            dt_ = null;

            result = dbm.dbSelect(out dt_);

            if (result != TzCommandError.OK) return result;

            for (int i = 0; i < dt_.Rows.Count; i++)
            {
                int num = (int)dt_.Rows[i]["invoiceNum"];

                if (purchaseInvoiceNumbers.Add(
                    num, false
                    ) == -1)
                {
                    NumData data = new NumData();

                    data.ID = (Guid)dt_.Rows[i]["invoiceID"];
                    data.num = num;
                    data.numArray = purchaseInvoiceNumbers;

                    numDataInvoice.Add(data);
                }

                if (base.incPurchaseInvFreeNumber)
                {
                    purchaseInvoiceFreeNumbers.Add(
                        (string)dt_.Rows[i]["freeInvoiceNum"]
                        );
                }
            }
        }

        {
            // Fiscal years are walked in ascending order of their end date. Each FY is built with
            // the dateBegin of the FY created just before it, and the first one starts from
            // DateTime.MinValue.Date. allFiscalYears receives every year; listFiscalYears receives
            // only the years that pass the local filter below.
            DataRow[] rows = dt_FiscalYears.Select("", docDateUntil_name + " ASC");

            DateTime dateTo = DateTime.MinValue.Date;

            listFiscalYears = new List<FY>();

            allFiscalYears = new List<FY>();

            foreach (DataRow dr in rows)
            {

                // Element kopieren, da DataRow gelöscht wird.
                TzDataRow tzdr = new TzDataRow(dr);

                int fiscalYearID = tzdr.ID;
                FY newFY = new FY(tzdr, dateTo);
                dateTo = newFY.dateBegin;

                allFiscalYears.Add(newFY);

                // Balances of every fiscal year, including years skipped below, are loaded with
                // account code, account number, fiscal year and cost center columns and ordered by
                // account code. They are handed to balanceManager, whose data UpdateBalance writes
                // back and the statistics step reads.
                dbm.Table = TzTable.Balances;

                dbm.SelFlt = new TzFilter(typeof(TzBalanceFilter)).All;

                dbm.FrnFlt = dbm.FrnFlt.Empty | TzBalanceFrnFilter.AccountCode | TzBalanceFrnFilter.AccountNum | TzBalanceFrnFilter.FiscalYearFID | TzBalanceFrnFilter.CostCenterOBSFID;

                dbm.Criteria.Add(TzBalanceFilter.FiscalYearFID, TzSQLOperator.Equal, fiscalYearID, true);

                dbm.Order.Add(TzBalanceFrnFilter.AccountCode);

                TzDataTable dtBalance = null;

                result = dbm.dbSelect(out dtBalance);

                if (result != TzCommandError.OK) return result;

                result = balanceManager.AddData(dtBalance);

                if (result != TzCommandError.OK) return result;

                // In local imports a fiscal year is skipped, with no number ranges loaded and no
                // entry in listFiscalYears, unless at least one incoming transaction has a DocDate
                // between its DateBegin and DateEnd, both inclusive. Finding such a transaction
                // sets exists to false. A missing transactions table skips every year here.
                if (parent.IsLocal)
                {
                    if (dt_Transactions == null) continue;

                    bool exists = true;

                    foreach (DataRow r in dt_Transactions.Rows)
                    {
                        TzDataRow trow = new TzDataRow(r);

                        if (tzdr[TzFiscalYearFilter.DateBegin].DateValue <= trow[TzTransactionFilter.DocDate].DateValue && tzdr[TzFiscalYearFilter.DateEnd].DateValue >= trow[TzTransactionFilter.DocDate].DateValue)
                        {
                            exists = false;
                            break;
                        }
                    }

                    if (exists) continue;
                }

                listFiscalYears.Add(newFY);

                // The fiscal year's NextNumRangeFID becomes the default range for transactions
                // that have no valid range, unless the manual override below replaces it.
                int firstNumRangeID = tzdr[TzFiscalYearFilter.NextNumRangeFID].IntValue;

                List<TzTransactionNumberArray>
                    numbersArray = new List<TzTransactionNumberArray>();

                // The list is registered in fyNumbers before it is filled, so fyNumbers sees every
                // range added below.
                fyNumbers.Add(fiscalYearID, numbersArray);

                dbm.Table = TzTable.NumRanges;

                dbm.SelFlt = new TzFilter(typeof(TzNumRangeFilter)).All;

                dbm.Criteria.Add(TzNumRangeFilter.FiscalYearFID, TzSQLOperator.Equal, fiscalYearID, true);

                dbm.Order.Add(TzNumRangeFilter.StartNum);

                // Number ranges are read in ascending StartNum order. Each
                // TzTransactionNumberArray is created with the array built just before it, which
                // chains the ranges in start order.
                result = dbm.dbSelect(out TzDataTable dt__);

                if (result != TzCommandError.OK) return result;

                TzTransactionNumberArray previous = null;

                foreach (TzDataRow r in dt__.Rows)
                {
                    TzTransactionNumberArray actual = new TzTransactionNumberArray(
                        r.ID,
                        r[TzNumRangeFilter.StartNum].IntValue,
                        r[TzNumRangeFilter.NextAvailableNum].IntValue,
                        previous);

                    previous = actual;

                    // dictNumbers maps each range ID to its array across all fiscal years. It is
                    // used to place stored document numbers and, at the end, to write
                    // NextAvailableNum.
                    dictNumbers.Add(r.ID, actual);

                    numbersArray.Add(actual);
                }

                // For fast access
                HashSet<int>
                    numRangeIDs = new HashSet<int>();

                // Holds only this fiscal year's range IDs, so a numRangeFID that belongs to
                // another year counts as invalid in the assignment below.
                foreach (TzDataRow r in dt__.Rows)
                {
                    numRangeIDs.Add(r.ID);
                }

                //Bei manuellem Import kann die Belegnummer mitgegeben werden.
                //Default nummernkreis wird aus der Belegnr. errechnet und die richtige Nummernkreis gesucht.
                //Wiederherstellen:
                //Hier nur wenn manuell eingegeben wurde
                bool updateNumRangeFID = !parent.IsLocal && fiscalYearID == parent.fiscalYearID && parent.updateNumRangeFID != -1 && numRangeIDs.Contains(parent.updateNumRangeFID) && parent.docHandlingKind == TzDocHandlingKind.Exact;

                // The override applies only to non-local Exact imports, only in the fiscal year
                // the caller works in, and only when the requested range belongs to that year.
                if (updateNumRangeFID) firstNumRangeID = parent.updateNumRangeFID;

                if (dt_Transactions != null && dt_Transactions.Rows.Count > 0)
                {
                    DateTime
                        dComptabBegin = tzdr[TzFiscalYearFilter.DateBegin].DateValue,
                        dComptabEnd = tzdr[TzFiscalYearFilter.DateEnd].DateValue;

                    // The upper bound is the day after DateEnd and is compared with <, so a
                    // DocDate that carries a time of day on the last day still falls inside. Dates
                    // are formatted with the invariant culture and wrapped in # because
                    // DataTable.Select expressions expect date literals in that form.
                    DateTime dComptabEndOneDay = dComptabEnd.AddDays(1);

                    string
                        sComptabBegin = "#" + dComptabBegin.ToString("d", System.Globalization.CultureInfo.InvariantCulture) + "#",
                        sComptabEnd = "#" + dComptabEndOneDay.ToString("d", System.Globalization.CultureInfo.InvariantCulture) + "#";

                    foreach (DataRow r in dt_Transactions.Select("(" + docDate_name + " >= " + sComptabBegin + " AND " + docDate_name + " < " + sComptabEnd + ")", docDate_name + " ASC", DataViewRowState.CurrentRows))
                    {
                        int
                            orgNumRangeFID = r.IsNull(field_NumRangeFID) ? -1 : (int)r[field_NumRangeFID];

                        // A transaction keeps its numRangeFID only when the value is one of this
                        // year's ranges and no override is active; otherwise it gets
                        // firstNumRangeID. Example: ranges {7, 8} with default 7: a row holding 8
                        // keeps 8, and rows holding -1, null or 12 become 7.
                        if (updateNumRangeFID || orgNumRangeFID == -1 || !numRangeIDs.Contains(orgNumRangeFID))
                            r[field_NumRangeFID] = firstNumRangeID;
                    }
                }

                // For clients that already have data, the year's stored non-deleted transactions
                // are read in ascending docNum order, and each number is registered in the range
                // it belongs to.
                if (!parent.IsNewClient)
                {
                    dbm.Table = TzTable.Transactions;

                    dbm.SelFlt = TzFilter.EmptyFilter | TzTransactionFilter.ID | TzTransactionFilter.DocNum;

                    dbm.Order.Add(TzTransactionFilter.DocNum, SortOrder.ASC);

                    dbm.Criteria.Add(TzTransactionFilter.FiscalYearFID, TzSQLOperator.Equal, fiscalYearID, true);

                    dbm.Criteria.Add(TzTransactionFilter.IsDeleted, TzSQLOperator.Equal, false, true);

                    DataTable dt__2 = null;

                    result = dbm.dbSelect(out dt__2);

                    if (result != TzCommandError.OK) return result;

                    int startRow = 0;

                    // update dictNumbers
                    int lengthRows = dt__.Rows.Count;

                    TzDataRow tr = null;

                    for (int i = 0; i < dt__2.Rows.Count; i++)
                    {
                        DataRow dr_ = dt__2.Rows[i];
                        int actDocNum = (int)dr_["docNum"];

                        // Each document starts at the first range and moves to the last range
                        // whose StartNum does not exceed its docNum; a docNum of zero or less
                        // stays in the first range. Because docNums arrive in ascending order, the
                        // scan resumes at startRow instead of the top. Example: ranges starting at
                        // 1, 1000 and 5000 with docNums 5, 1200, 1300 and 6000 map to 1, 1000,
                        // 1000 and 5000.
                        tr = dt__.Rows[0];

                        if (actDocNum > 0)
                        {
                            for (int j = startRow; j < lengthRows; j++)
                            {
                                TzDataRow t = dt__.Rows[j];

                                if (t[TzNumRangeFilter.StartNum].IntValue > actDocNum)
                                {
                                    break;
                                }
                                else
                                {
                                    tr = t;

                                    startRow = j;
                                }
                            }
                        }

                        TzTransactionNumberArray tna = dictNumbers[tr.ID];

                        // A result of -1 from Add(actDocNum, false) queues the stored transaction
                        // for renumbering through the same range array, just as the invoice loops
                        // do.
                        if (tna.Add(actDocNum, false) == -1)
                        {
                            NumData data = new NumData();

                            data.ID = (Guid)dr_["transactionID"];
                            data.num = actDocNum;
                            data.numArray = tna;

                            numDataTransaction.Add(data);
                        }
                    }
                }
            }

            // Queued invoices are reloaded one at a time, and numArray.Add(num) supplies numNew as
            // the new InvoiceNum. The old number goes into InvoiceNumBeforeDuplicate on the row,
            // while UpdFlt lists only InvoiceNum. The row carries both values into the
            // InvoiceNumExists warning, which is raised only when the number actually changed.
            if (numDataInvoice.Count > 0)
            {
                foreach (NumData numData in numDataInvoice)
                {
                    dbm.Table = TzTable.Invoices;

                    dbm.SelFlt = new TzFilter(typeof(TzInvoiceFilter)).All;

                    dbm.Criteria.Add(TzInvoiceFilter.ID, TzSQLOperator.Equal, numData.ID, true);

                    dbm.Criteria.Add(TzInvoiceFilter.IsConfidential, TzSQLOperator.Equal, false, true);

                    TzDataTable dt__ = null;

                    result = dbm.dbSelect(out dt__);

                    if (result != TzCommandError.OK) return result;

                    // Rows[0] relies on the invoice being found again. The loading queries also
                    // selected only non-confidential invoices of this client.
                    dbm.DataRow = dt__.Rows[0];

                    TzDataCell cellInvoiceNum = dbm.DataRow[TzInvoiceFilter.InvoiceNum];

                    numData.numNew = numData.numArray.Add(numData.num);
                    cellInvoiceNum.Value = numData.numNew;

                    dbm.DataRow[TzInvoiceFrnFilter.InvoiceNumBeforeDuplicate].Value = numData.num;

                    dbm.UpdFlt = TzFilter.EmptyFilter | TzInvoiceFilter.InvoiceNum;

                    dbm.Criteria.Add(TzInvoiceFilter.ID, TzSQLOperator.Equal, numData.ID, true);

                    result = dbm.dbUpdate();

                    if (result != TzCommandError.OK) return result;

                    if (numData.num != numData.numNew)
                    {
                        result = AddError(invoiceErrors, new TzWarningItem(TzCommandError.InvoiceNumExists, dbm.DataRow));

                        if (result != TzCommandError.OK) return result;
                    }

                    // invoiceID - numData aufbauen
                    dict_DuplicatedInvnoiceNum.Add(numData.ID, numData);
                }
            }
        }

        // Stored transactions queued above are renumbered the same way, but their warnings go
        // through the general AddError overload. dict_DuplicatedDocNum, keyed by transaction id,
        // later lets an incoming transaction with the same id take over the new DocNum.
        if (numDataTransaction.Count > 0)
        {
            foreach (NumData numData in numDataTransaction)
            {
                dbm.Table = TzTable.Transactions;

                dbm.SelFlt = new TzFilter(typeof(TzTransactionFilter)).All;

                dbm.Criteria.Add(TzTransactionFilter.ID, TzSQLOperator.Equal, numData.ID, true);

                dbm.Criteria.Add(TzTransactionFilter.IsDeleted, TzSQLOperator.Equal, false, true);
                TzDataTable dt = null;

                result = dbm.dbSelect(out dt);

                if (result != TzCommandError.OK) return result;

                dbm.DataRow = dt.Rows[0];

                TzDataCell cell = dbm.DataRow[TzTransactionFilter.DocNum];

                numData.numNew = numData.numArray.Add(numData.num);

                cell.Value = numData.numNew;

                dbm.DataRow[TzTransactionFrnFilter.DocNumBeforeDuplicate].Value = numData.num;

                dbm.UpdFlt = TzFilter.EmptyFilter | TzTransactionFilter.DocNum;

                dbm.Criteria.Add(TzTransactionFilter.ID, TzSQLOperator.Equal, numData.ID, true);

                result = dbm.dbUpdate();

                if (result != TzCommandError.OK) return result;

                if (numData.num != numData.numNew)
                {
                    result = AddError(new TzWarningItem(TzCommandError.TransactionDocNumExists, dbm.DataRow));
                    if (result != TzCommandError.OK) return result;
                }

                // transactionID - numData aufbauen
                dict_DuplicatedDocNum.Add(numData.ID, numData);
            }
        }

        #region MANDANTENLINK PROCESSING

        // Any MandaLink row for the client marks the mandalink as active. Only the first row's
        // DocDate and ModDate are copied to parent, and the deletion query below uses them as
        // cut-off values.
        dbm.Table = TzTable.MandaLink;
        dbm.SelFlt = new TzFilter(typeof(TzMandaLinkFilter)).All;
        dbm.Criteria.Add(TzMandaLinkFilter.ClientFID, TzSQLOperator.Equal, parent.clientID, true);

        result = dbm.dbSelect(out TzDataTable dt_ket);

        if (result != TzCommandError.OK) return result;

        isMandalinkActive = (dt_ket.Rows.Count > 0) ? true : false;

        if (isMandalinkActive)
        {
            TzDataRow drKet = dt_ket.Rows[0];
            parent.mandalinkDocDate = drKet[TzMandaLinkFilter.DocDate].DateValue;
            parent.mandalinkModifyDate = drKet[TzMandaLinkFilter.ModDate].DateTimeValue;

            // With an active mandalink, a non-local import stops with MandalinkExists unless it is
            // a DELETEMANDALINKS run. A local import of any other kind continues without changes
            // here.
            if (!parent.IsLocal && parent.ImportKind != TzImportKind.DELETEMANDALINKS)
            {
                return TzCommandError.MandalinkExists;
            }
            else if (parent.ImportKind == TzImportKind.DELETEMANDALINKS)
            {
                // delete Manda-Link
                dbm.Table = TzTable.MandaLink;

                // DELETEMANDALINKS removes the client's MandaLink rows. It then collects the
                // non-deleted transactions whose DocDate and ModDate are both later than the
                // stored mandalink values; the mandalink block after the import deletes them.
                dbm.Criteria.Add(TzMandaLinkFilter.ClientFID, TzSQLOperator.Equal, parent.clientID, true);

                result = dbm.dbDelete();

                if (result != TzCommandError.OK) return result;

                //Transaction where last importdata has been set to delete 
                dbm.Table = TzTable.Transactions;
                dbm.SelFlt = TzFilter.EmptyFilter | TzTransactionFilter.ID;
                dbm.FrnFlt = TzFilter.EmptyFilter;
                dbm.Criteria.Add(TzTransactionFrnFilter.ClientFID, TzSQLOperator.Equal, parent.clientID, true);
                dbm.Criteria.Add(TzTransactionFilter.DocDate, TzSQLOperator.GreaterThan, parent.mandalinkDocDate, true);
                dbm.Criteria.Add(TzTransactionFilter.ModDate, TzSQLOperator.GreaterThan, parent.mandalinkModifyDate, true);
                dbm.Criteria.Add(TzTransactionFilter.IsDeleted, TzSQLOperator.Equal, false, true);
                result = dbm.dbSelect(out DataTable dtMandaTran);
                if (result != TzCommandError.OK) return result;

                //build HashSet for checking if transacionID already in Mandalink
                foreach (DataRow dr in dtMandaTran.Rows)
                {
                    // dr[0] is the transaction ID, the only selected column.
                    mandalinkTransactionIDs.Add((Guid)dr[0]);
                }
            }
        }

        #endregion MANDANTENLINK PROCESSING

        // Bestimmung ob nachträglich im geschlossenen Geschäftsjahr gebucht werden darf.

        dbm.Table = TzTable.Clients;
        dbm.SelFlt = TzFilter.EmptyFilter | TzClientFilter.AllowBookClosedFY | TzClientFilter.VATSimplified;
        // Rows[0] requires the client row to exist. Its AllowBookClosedFY and VATSimplified flags
        // are kept in fields.
        dbm.Criteria.Add(TzClientFilter.ID, TzSQLOperator.Equal, parent.clientID, true);
        result = dbm.dbSelect(out TzDataTable dtClader);
        if (result != TzCommandError.OK) return result;

        allowBookClosedFY = dtClader.Rows[0][TzClientFilter.AllowBookClosedFY].BooleanValue;
        vatSimplefied = dtClader.Rows[0][TzClientFilter.VATSimplified].BooleanValue;

        // GetFYDates fills parent.DateBegin and parent.DateEnd. These serve as the cut-off for
        // early invoices and as the bounds checked for transactions and leftover invoices.
        // fiscalYearsBegin is the Select date literal of DateBegin.
        result = parent.GetFYDates();

        if (result != TzCommandError.OK) return result;

        fiscalYearsBegin = "#" + parent.DateBegin.ToString("d", System.Globalization.CultureInfo.InvariantCulture) + "#";

        dbm.Table = TzTable.Transactions;
        // TopValue 1 combined with descending TransactionPosition fetches the client's highest
        // position. When the client has no transactions, _transactionPosition is left unchanged.
        dbm.TopValue = 1;

        dbm.FrnFlt = dbm.FrnFlt.Empty | TzTransactionFrnFilter.TransactionPosition;
        dbm.Criteria.Add(TzTransactionFrnFilter.ClientFID, TzSQLOperator.Equal, parent.clientID, true);
        dbm.Order.Add(TzTransactionFrnFilter.TransactionPosition, SortOrder.DESC);

        result = dbm.dbSelect(out TzDataTable dt_pos);
        if (result != TzCommandError.OK) return result;

        if (dt_pos.Rows.Count > 0)
        {
            _transactionPosition = dt_pos.Rows[0][TzTransactionFrnFilter.TransactionPosition].IntValue;
        }

        // GL-Einzelbuchungen können nicht in der Nebenbuchhaltung sein.
        // Bei der RÜ werden die Buchungsart aus der Quelle ignoriert.
        //Da es zum Importzeitpunkt die KET nicht da ist,
        //müssen wir die emptyEntries korrigieren ... (Statistik)
        if (parent.isGLImport)
        {
            //Debitoren und Kreditoren Nebenbücher löschen
            dt_Invoices?.Rows.Clear();
            dt_Payments?.Rows.Clear();
            dt_PaymentRuns?.Rows.Clear();

            //GL hat die Buchungsart 2 (Einzelbuchung) wegen RÜ, da es keine KET hat
            if (dt_Transactions != null)
            {
                // Every transaction type other than FBU and SalesInvoice is rewritten to
                // SalesInvoice. The cast requires transactionTypeFID to be a non-null int.
                foreach (DataRow dr in dt_Transactions.Rows)
                {
                    TzTransactionType actTransTypeFID = (TzTransactionType)(int)dr[transactionTypeFID_name];

                    bool replaceTransType = actTransTypeFID != TzTransactionType.FBU &&
                        actTransTypeFID != TzTransactionType.SalesInvoice;

                    if (replaceTransType)
                    {
                        dr[transactionTypeFID_name] = (int)TzTransactionType.SalesInvoice;
                    }
                }
            }

            // Creditor, Debitor normal
            if (dt_Postings != null
                && dt_Postings.Columns.Contains(postingTypeFID_name))
            {
                // Postings with a null type are left untouched. Other postings become Normal
                // unless they are RecurrentBookings, and every typed posting loses its invoice
                // reference (Guid.Empty), in line with the invoice rows cleared above.
                foreach (DataRow dr in dt_Postings.Rows)
                {
                    if (dr.IsNull(postingTypeFID_name)) continue;

                    // Nur wenn nicht von GL kommt
                    if ((int)dr[postingTypeFID_name] != (int)TzPostingType.RecurrentBookings)
                    {
                        dr[postingTypeFID_name] = (int)TzPostingType.Normal;
                    }
                    dr[invoiceFID_name] = Guid.Empty;
                }
            }
        }

        dbm.Table = TzTable.RecurrentPostings;

        TzDataTable dtRecurr = null;

        dbm.SelFlt = TzFilter.EmptyFilter | TzRecurrentPostingFilter.InvoiceFID;
        dbm.Criteria.Add(TzRecurrentPostingFrnFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
        // Invoice ids referenced by the client's recurrent postings are gathered into a set held
        // in a field; duplicates are stored once.
        result = dbm.dbSelect(out dtRecurr);
        if (result != TzCommandError.OK) return result;

        recurrentInvoiceIDs = new HashSet<Guid>();

        foreach (TzDataRow dr in dtRecurr.Rows)
        {
            Guid invoiceFID_ = dr[TzRecurrentPostingFilter.InvoiceFID].GuidValue;
            if (!recurrentInvoiceIDs.Contains(invoiceFID_)) recurrentInvoiceIDs.Add(invoiceFID_);
        }

        dbm.Table = TzTable.BankLinks;

        TzDataTable dt_banklink = null;

        dbm.SelFlt = TzFilter.EmptyFilter | TzBankLinkFilter.TransactionFID;
        dbm.Criteria.Add(TzBankLinkFrnFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
        // Transaction ids that already have bank links are gathered into a field set in the same
        // way.
        result = dbm.dbSelect(out dt_banklink);
        if (result != TzCommandError.OK) return result;

        bankLinkTransactionIDs = new HashSet<Guid>();

        foreach (TzDataRow dr in dt_banklink.Rows)
        {
            Guid tranasctionID = dr[TzBankLinkFilter.TransactionFID].GuidValue;
            if (!bankLinkTransactionIDs.Contains(tranasctionID)) bankLinkTransactionIDs.Add(tranasctionID);
        }

        // build HashSet for checking if transactionID has link
        originTransactionIDs = new HashSet<Guid>();
        linkedTransactionIDs = new HashSet<Guid>();

        // For non-local imports, stored links in which the client appears on either side
        // (ClientFID or ClientFID1, grouped with OR) fill originTransactionIDs and
        // linkedTransactionIDs. For local imports both sets stay empty.
        if (!parent.IsLocal)
        {
            dbm.Table = TzTable.TransactionLinks;
            TzDataTable dt_translink = null;

            dbm.SelFlt = TzFilter.EmptyFilter | TzTransactionLinkFilter.OriginTransactionFID | TzTransactionLinkFilter.LinkedTransactionFID;
            dbm.Criteria.BeginGroup();
            dbm.Criteria.Add(TzTransactionLinkFrnFilter.ClientFID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
            dbm.Criteria.GroupOperator(TzSQLGroupOperator.OR);
            dbm.Criteria.Add(TzTransactionLinkFrnFilter.ClientFID1, TzSQLOperator.Equal, TZ_CI.ClientID, true);
            dbm.Criteria.EndGroup();
            result = dbm.dbSelect(out dt_translink);

            if (result != TzCommandError.OK) return result;

            foreach (TzDataRow dr in dt_translink.Rows)
            {
                Guid tranID = dr[TzTransactionLinkFilter.OriginTransactionFID].GuidValue;
                if (!originTransactionIDs.Contains(tranID)) originTransactionIDs.Add(tranID);
                tranID = dr[TzTransactionLinkFilter.LinkedTransactionFID].GuidValue;
                if (!linkedTransactionIDs.Contains(tranID)) linkedTransactionIDs.Add(tranID);
            }
        }

        // build HashDictionary for checking if invoice order has dependency to invoice globalvariable
        Dictionary<Guid, DataRow>
            dictInvoices = new Dictionary<Guid, DataRow>();

        HashSet<Guid>
            refTransactionIDs = new HashSet<Guid>();

        // dictInvoices starts with every incoming invoice keyed by id. Entries are removed when an
        // invoice is imported early or matched by a transaction with the same id. Whatever remains
        // is reported as InvoiceNotLinked in non-restore runs.
        if (dt_Invoices != null)
        {
            foreach (DataRow dr in dt_Invoices.Rows)
            {
                Guid invoiceID = (Guid)dr[invoiceID_name];

                if (!dictInvoices.ContainsKey(invoiceID))
                    dictInvoices.Add(invoiceID, dr);
            }

            // Invoices dated before the start of the current fiscal years are imported first, in
            // date order. The finally block deletes every such row, even one skipped through
            // hashInvoices or one whose import failed. AcceptChanges then drops them, so later
            // passes over dt_Invoices see only invoices from the current period.
            DataRow[] drs = dt_Invoices.Select(
                string.Format("{0} < {1}",
                    invoiceDate_name,
                    fiscalYearsBegin), invoiceDate_name + " ASC"
                    , DataViewRowState.CurrentRows
                    );

            for (int i = 0; i < drs.Length; i++)
            {
                DataRow dr = drs[i];

                try
                {
                    TzDataRow tzdr = new TzDataRow(dr);

                    if (dictInvoices.ContainsKey(tzdr.Guid))
                    {
                        dictInvoices.Remove(tzdr.Guid);
                    }

                    // normalerweise passiert das nicht:
                    // Invoices werden ignoriert, wenn sie von AR/AP sind.
                    if (hashInvoices.ContainsKey((object)tzdr.Guid))
                        continue;

                    // cloneDeletedTransactionFID is reset before every ImportInvoice and
                    // ImportTransaction call, so no value carries over from the previous row.
                    cloneDeletedTransactionFID = Guid.Empty;

                    result = ImportInvoice(tzdr, null, null, Guid.Empty, false);

                    if (result != TzCommandError.OK)
                    {
                        // A failed ImportInvoice becomes an entry in invoiceErrors, and only a
                        // non-OK result from AddError ends the loop.
                        result = AddError(invoiceErrors, new TzErrorItem(result, tzdr));

                        if (result != TzCommandError.OK) return result;
                    }

                    parent.ProgressManager();
                }
                finally
                {
                    dr.Delete();
                }
            }

            dt_Invoices.AcceptChanges();
        }

        List<TzDataRow> sortedRows = new List<TzDataRow>();
        List<TzDataRow> sales_purch_rows = new List<TzDataRow>();

        if (dt_Transactions != null)
        {
            foreach (DataRow dr in dt_Transactions.Rows)
            {
                // Removing the ids of incoming transactions from dictInvoices leaves only invoices
                // that have no transaction with the same id.
                Guid invoiceID = (Guid)dr[transactionID_name];

                if (dictInvoices.ContainsKey(invoiceID))
                {
                    dictInvoices.Remove(invoiceID);
                }
            }

            // Transactions are taken in creationDate order. When creationDate values are equal,
            // deleted rows come first because true sorts before false in descending order.
            DataRow[] rows = dt_Transactions.Select("", "creationDate ASC, isDeleted DESC"
                , DataViewRowState.CurrentRows
                );

            for (int i = 0; i < rows.Length; i++)
            {
                DataRow dr = rows[i];
                TzDataRow tzdr = new TzDataRow(dr);
                tzdr.Tag = dr;
                DateTime drDocDate = tzdr[TzTransactionFilter.DocDate].DateValue;
                TzTransactionType trDocType = (TzTransactionType)tzdr[TzTransactionFilter.TransactionType].IntValue;

                // Für die Wiederherstellung müssen zuerst die Sales/Purchase Invoices importiert werden
                // Wegen R13-3148 wurde OrgDocNum für Sales/Purchase Invoices eingeführt und nun bei Import
                // auch das DocNum geändert falls notwendig
                if (dict_DuplicatedDocNum.ContainsKey(tzdr.Guid))
                {
                    // An incoming transaction whose stored copy was renumbered above takes the
                    // same new DocNum, so the import does not bring back the number that was
                    // replaced.
                    tzdr[TzTransactionFilter.DocNum].Value = dict_DuplicatedDocNum[tzdr.Guid].numNew;
                }

                // A transaction dated outside DateBegin (inclusive) to DateEnd (exclusive) ends a
                // local import at once. Other imports log TransactionOutsideFiscalyear and leave
                // the row out of both lists.
                if (drDocDate < parent.DateBegin ||
                    drDocDate >= parent.DateEnd)
                {
                    // since RelaxedImport is deprecated
                    if (parent.IsLocal) return TzCommandError.TransactionOutsideFiscalyear;

                    result = TzCommandError.TransactionOutsideFiscalyear;

                    result = AddError(transactionErrors, new TzErrorItem(result, tzdr));

                    if (result != TzCommandError.OK) return result;
                }
                else
                {
                    // auf jeden Fall müssen die Invoices/Zahlungen importiert werden,
                    // damit man via SQL den Referenzbeleg ermitteln kann welche nicht importiert wurden
                    if (trDocType == TzTransactionType.PurchaseInvoice)
                    {
                        // PurchaseInvoice transactions go to sales_purch_rows, and their ids go to
                        // refTransactionIDs. All other transactions go to sortedRows, which is
                        // appended afterwards, so purchase invoice transactions are imported first
                        // and each group keeps creationDate order.
                        sales_purch_rows.Add(tzdr);
                        refTransactionIDs.Add(tzdr.Guid);
                    }
                    else
                    {
                        sortedRows.Add(tzdr);
                    }
                }
            }

            sales_purch_rows.AddRange(sortedRows);
        }

        if (dt_Invoices != null)
        {
            // In RestoreWithClearData runs, invoices are imported per listed fiscal year in date
            // order. Rows already in hashInvoices are skipped but still deleted. Rows whose id
            // belongs to a PurchaseInvoice transaction set toDelete to false and stay in the table
            // for that transaction's import. Every other row is imported and then deleted.
            if (parent.ImportKind == TzImportKind.RestoreWithClearData)
            {
                foreach (FY tf in listFiscalYears)
                {
                    DataRow[] salesPurchInvoices = dt_Invoices.Select(
                        string.Format("{0} >= {1} AND {0} < {2}",
                            invoiceDate_name,
                            tf.dateBeginStr,
                            tf.dateEndStr
                            ),
                            invoiceDate_name + " ASC"
                        , DataViewRowState.CurrentRows
                        );

                    bool toDelete = true;

                    foreach (DataRow dr in salesPurchInvoices)
                    {
                        // toDelete is reset for each row, because a referenced invoice clears it
                        // only for itself.
                        toDelete = true;

                        try
                        {
                            Guid invoiceID = (Guid)dr[invoiceID_name];

                            // Invoices werden ignoriert, wenn sie von Sales/Purchase Rows sind.
                            if (hashInvoices.ContainsKey(invoiceID)) continue;

                            // Invoices werden ignoriert, welche als Referenz von Sales/Purchase Rows verwendet wird
                            if (refTransactionIDs.Contains(invoiceID))
                            {
                                toDelete = false;
                                continue;
                            }

                            TzDataRow ir = new TzDataRow(dr);

                            cloneDeletedTransactionFID = Guid.Empty;

                            result = ImportInvoice(ir, null, null, Guid.Empty, false);

                            if (result != TzCommandError.OK)
                            {
                                result = AddError(invoiceErrors, new TzErrorItem(result, ir));

                                if (result != TzCommandError.OK) return result;
                            }

                            parent.ProgressManager();
                        }
                        finally
                        {
                            if (toDelete)
                            {
                                dr.Delete();
                            }
                        }
                    }
                }

                dt_Invoices.AcceptChanges();
            }
            else
            {
                if (dictInvoices.Count > 0)
                {
                    // Outside restore runs, invoices still left in dictInvoices are deleted from
                    // the table. Non-confidential ones are first reported in transactionErrors as
                    // InvoiceNotLinked.
                    foreach (DataRow dr in dictInvoices.Values)
                    {
                        TzDataRow ir = new TzDataRow(dr);

                        if (!ir[TzInvoiceFilter.IsConfidential].BooleanValue)
                        {
                            result = TzCommandError.InvoiceNotLinked;

                            result = AddError(transactionErrors, new TzErrorItem(result, ir));

                            if (result != TzCommandError.OK) return result;
                        }

                        dr.Delete();
                    }

                    dt_Invoices.AcceptChanges();
                }
            }
        }

        if (dt_Transactions != null)
        {
            foreach (TzDataRow tzdr in sales_purch_rows)
            {
                // A row is imported when its id is empty or not yet in hashTransactions; an id
                // already present there is not imported a second time.
                if (tzdr.Guid == Guid.Empty
                    || !hashTransactions.ContainsKey(tzdr.Guid))
                {
                    cloneDeletedTransactionFID = Guid.Empty;

                    result = ImportTransaction(tzdr);

                    if (result != TzCommandError.OK)
                    {
                        result = AddError(transactionErrors, new TzErrorItem(result, tzdr));

                        if (result != TzCommandError.OK) return result;
                    }

                    parent.ProgressManager();
                }
            }
        }

        if (replaceDocNums.Count > 0)
        {
            // replaceDocNums is keyed by document number. For each number, the first stored
            // transaction of the client that carries it gets a new number from the NumData's
            // array, with the old number recorded and a warning raised when it changed. When no
            // row is found, nothing is renumbered.
            foreach (int num in replaceDocNums.Keys)
            {
                NumData numData = replaceDocNums[num];

                dbm.Table = TzTable.Transactions;

                dbm.SelFlt = new TzFilter(typeof(TzTransactionFilter)).All;

                dbm.Criteria.Add(TzTransactionFrnFilter.ClientFID, TzSQLOperator.Equal, parent.clientID, true);

                dbm.Criteria.Add(TzTransactionFilter.DocNum, TzSQLOperator.Equal, num, true);

                TzDataTable dt_ = null;

                result = dbm.dbSelect(out dt_);

                if (dt_.Rows.Count > 0)
                {
                    dbm.DataRow = dt_.Rows[0];

                    TzDataCell cell = dbm.DataRow[TzTransactionFilter.DocNum];

                    numData.numNew = numData.numArray.Add(numData.num);
                    cell.Value = numData.numNew;

                    dbm.DataRow[TzTransactionFrnFilter.DocNumBeforeDuplicate].Value = numData.num;

                    dbm.UpdFlt = TzFilter.EmptyFilter | TzTransactionFilter.DocNum;

                    dbm.Criteria.Add(TzTransactionFilter.ID, TzSQLOperator.Equal, dbm.DataRow.Guid, true);

                    result = dbm.dbUpdate();

                    if (result != TzCommandError.OK) return result;

                    if (numData.num != numData.numNew)
                    {
                        result = AddError(new TzWarningItem(TzCommandError.TransactionDocNumExists, dbm.DataRow));
                        if (result != TzCommandError.OK) return result;
                    }
                }
            }
        }

        if (replaceInvoiceNums.Count > 0)
        {
            // Invoice numbers are handled the same way as document numbers above, looked up by
            // InvoiceNum within the client. Their warnings go to invoiceErrors.
            foreach (int num in replaceInvoiceNums.Keys)
            {
                NumData numData = replaceInvoiceNums[num];

                dbm.Table = TzTable.Invoices;

                dbm.SelFlt = new TzFilter(typeof(TzInvoiceFilter)).All;

                dbm.Criteria.Add(TzInvoiceFilter.ClientFID, TzSQLOperator.Equal, parent.clientID, true);

                dbm.Criteria.Add(TzInvoiceFilter.InvoiceNum, TzSQLOperator.Equal, num, true);

                TzDataTable dt_ = null;

                result = dbm.dbSelect(out dt_);

                if (dt_.Rows.Count > 0)
                {
                    dbm.DataRow = dt_.Rows[0];

                    TzDataCell cell = dbm.DataRow[TzInvoiceFilter.InvoiceNum];

                    numData.numNew = numData.numArray.Add(numData.num);
                    cell.Value = numData.numNew;

                    dbm.DataRow[TzInvoiceFrnFilter.InvoiceNumBeforeDuplicate].Value = numData.num;

                    dbm.UpdFlt = TzFilter.EmptyFilter | TzInvoiceFilter.InvoiceNum;

                    dbm.Criteria.Add(TzInvoiceFilter.ID, TzSQLOperator.Equal, dbm.DataRow.Guid, true);

                    result = dbm.dbUpdate();

                    if (result != TzCommandError.OK) return result;

                    if (numData.num != numData.numNew)
                    {
                        result = AddError(invoiceErrors, new TzWarningItem(TzCommandError.InvoiceNumExists, dbm.DataRow));
                        if (result != TzCommandError.OK) return result;
                    }
                }
            }
        }

        List<Guid> tranLinkIDs = new List<Guid>();

        // Both sides of each incoming link are translated through hashTransactions to the ids the
        // transactions received on import. When one side is missing, the postings of the side that
        // does exist are hidden with SetPostingsVisibility(false), an OriginMissing or
        // ReferenceMissing error is logged, and the link is not inserted.
        foreach (TzDataRow tzdr in transactionNumbers.Rows)
        {
            Guid
                originTransactionID = tzdr[TzTransactionLinkFilter.OriginTransactionFID].GuidValue,
                linkedTransactionID = tzdr[TzTransactionLinkFilter.LinkedTransactionFID].GuidValue;

            bool itemExists = true;

            bool origTransExists = hashTransactions.ContainsKey(originTransactionID);
            bool linkedTransExists = hashTransactions.ContainsKey(linkedTransactionID);

            if (origTransExists)
            {
                tzdr[TzTransactionLinkFilter.OriginTransactionFID].Value = originTransactionID = (Guid)hashTransactions[originTransactionID];
            }

            if (linkedTransExists)
            {
                tzdr[TzTransactionLinkFilter.LinkedTransactionFID].Value = linkedTransactionID = (Guid)hashTransactions[linkedTransactionID];
            }

            if (!origTransExists)
            {
                if (linkedTransExists)
                {
                    result = SetPostingsVisibility(linkedTransactionID, false);

                    if (result != TzCommandError.OK) return result;
                }

                result = AddError(transactionErrors, new TzErrorItem(TzCommandError.TransactionLinkOriginMissing, tzdr));

                if (result != TzCommandError.OK) return result;

                itemExists = false;
            }

            if (!linkedTransExists)
            {
                if (origTransExists)
                {
                    result = SetPostingsVisibility(originTransactionID, false);

                    if (result != TzCommandError.OK) return result;
                }

                result = AddError(transactionErrors, new TzErrorItem(TzCommandError.TransactionLinkReferenceMissing, tzdr));

                if (result != TzCommandError.OK) return result;

                itemExists = false;
            }

            if (itemExists)
            {
                // Both ids of an accepted link are collected here, before the stored-link check
                // below. Their hidden postings are therefore made visible afterwards even if
                // TransactionLinkProcessing prevents the insert.
                tranLinkIDs.Add(originTransactionID);
                tranLinkIDs.Add(linkedTransactionID);

                // A link with a non-empty id is checked against stored links that share either
                // transaction. With exactly one match, TransactionLinkProcessing decides through
                // inserted whether the insert still happens. With several matches, each one is
                // processed and the insert below always follows.
                if (tzdr.Guid != Guid.Empty)
                {
                    dbm.Table = TzTable.TransactionLinks;
                    dbm.SelFlt = new TzFilter(typeof(TzTransactionLinkFilter)).All;
                    dbm.Criteria.Add(TzTransactionLinkFilter.OriginTransactionFID, TzSQLOperator.Equal, originTransactionID, true);
                    dbm.Criteria.GroupOperator(TzSQLGroupOperator.OR);

                    dbm.Criteria.Add(TzTransactionLinkFilter.LinkedTransactionFID, TzSQLOperator.Equal, linkedTransactionID, true);
                    result = dbm.dbSelect(out TzDataTable dtSelectTransactionLink);
                    if (result != TzCommandError.OK) return result;

                    int transLinkCount = dtSelectTransactionLink.Rows.Count;
                    if (transLinkCount > 0)
                    {
                        if (transLinkCount == 1)
                        {
                            bool inserted = false;

                            TzDataRow dtr = dtSelectTransactionLink.Rows[0];

                            result = TransactionLinkProcessing(dtr, linkedTransactionID, originTransactionID, true, ref inserted);

                            if (result != TzCommandError.OK) return result;

                            if (!inserted) continue;
                        }
                        else
                        {
                            bool inserted = false;
                            foreach (TzDataRow dr in dtSelectTransactionLink.Rows)
                            {
                                result = TransactionLinkProcessing(dr, linkedTransactionID, originTransactionID, false, ref inserted);
                                if (result != TzCommandError.OK) return result;
                            }
                        }
                    }
                }

                dbm.DataRow = tzdr;

                result = dbm.dbInsert();

                if (result != TzCommandError.OK) return result;
            }
        }

        // Every still-hidden posting of a transaction in an accepted link is set visible in one
        // update. This also reverses a hide done above for a transaction that has another complete
        // link.
        if (tranLinkIDs.Count > 0)
        {
            dbm.Table = TzTable.Postings;
            dbm.UpdFlt = TzFilter.EmptyFilter | TzPostingFilter.Visible;
            dbm.DataRow[TzPostingFilter.Visible].Value = true;
            dbm.Criteria.Add(TzPostingFilter.Visible, TzSQLOperator.Equal, false, true);

            dbm.Criteria.Add(TzPostingFilter.TransactionFID, TzSQLOperator.InList, tranLinkIDs, true);

            int rows = 0;

            result = dbm.dbUpdate(out rows);
            if (result != TzCommandError.OK) return result;
        }

        // delete BankLinks
        // Problem: bei Änderung des BankLinks wird er NICHT gelöscht!!!
        transactionNumbers = new TzDataTable(TzTable.BankLinks, parent.DS_IN);

        // A blank BankNum ends a local import with BankLinkNumMissing; other imports log the error
        // and keep processing the row. A bank link whose transaction was not imported is logged
        // and skipped. Otherwise its TransactionFID is rewritten to the new id, the stored bank
        // link of that transaction is deleted, and the incoming one is inserted when
        // TransactionFID is not blank.
        foreach (TzDataRow tzdr in transactionNumbers.Rows)
        {
            // Warnung wenn BankLink auf einen nicht importierten Buchungen referenziert ist
            // Damit muss der Buchungsvorgang von Hand importiert werden.
            if (string.IsNullOrWhiteSpace(tzdr[TzBankLinkFilter.BankNum].StringTrimValue))
            {
                if (parent.IsLocal) return TzCommandError.BankLinkNumMissing;

                result = AddError(transactionErrors, new TzErrorItem((TzCommandError.BankLinkNumMissing), tzdr));
                if (result != TzCommandError.OK) return result;
            }

            Guid Key = tzdr[TzBankLinkFilter.TransactionFID].GuidValue;

            if (!hashTransactions.ContainsKey(Key))
            {
                result = AddError(transactionErrors, new TzErrorItem((TzCommandError.TransactionNotImportedForBankLink), tzdr));
                if (result != TzCommandError.OK) return result; else continue;
            }
            else
                tzdr[TzBankLinkFilter.TransactionFID].Value = (Guid)hashTransactions[Key];

            dbm.Table = TzTable.BankLinks;

            dbm.Criteria.Add(TzBankLinkFilter.TransactionFID, TzSQLOperator.Equal, tzdr[TzBankLinkFilter.TransactionFID].Value, true);

            result = dbm.dbDelete();

            if (result != TzCommandError.OK) return result;

            if (!string.IsNullOrWhiteSpace(tzdr[TzBankLinkFilter.TransactionFID].StringTrimValue))
            {
                dbm.DataRow = tzdr;

                result = dbm.dbInsert();

                if (result != TzCommandError.OK) return result;
            }
        }

        if (dt_Invoices != null)
        {
            // AcceptChanges removes the rows deleted in the earlier passes. Each remaining
            // non-confidential invoice that is not in hashInvoices then gets exactly one error,
            // chosen in the order shown below.
            dt_Invoices.AcceptChanges();

            result = TzCommandError.OK;

            foreach (DataRow dr in dt_Invoices.Rows)
            {
                TzDataRow ir = new TzDataRow(dr);

                if (!hashInvoices.ContainsKey(ir.Guid)
                    && !ir[TzInvoiceFilter.IsConfidential].BooleanValue)
                {
                    DateTime invoiceDate = ir[TzInvoiceFilter.InvoiceDate].DateValue;

                    // This range is inclusive at both ends: an invoice dated on DateEnd passes. A
                    // local import returns InvoiceOutsideFiscalyear instead of logging it.
                    if (invoiceDate < parent.DateBegin ||
                        invoiceDate > parent.DateEnd
                        )
                    {
                        // since RelaxedImport is deprecated
                        if (parent.IsLocal) return TzCommandError.InvoiceOutsideFiscalyear;

                        result = TzCommandError.InvoiceOutsideFiscalyear;

                        result = AddError(invoiceErrors, new TzErrorItem(result, ir));

                        if (result != TzCommandError.OK) return result;

                        continue;
                    }

                    // InvoiceNotLinked means no transaction with the invoice's id was imported.
                    // Otherwise the invoice is reported as InvoicePaymentNotLinked.
                    if (!hashTransactions.ContainsKey(ir.Guid))
                    {
                        result = TzCommandError.InvoiceNotLinked;

                        result = AddError(invoiceErrors, new TzErrorItem(result, ir));

                        if (result != TzCommandError.OK) return result;

                        continue;
                    }

                    result = TzCommandError.InvoicePaymentNotLinked;

                    result = AddError(invoiceErrors, new TzErrorItem(result, ir));

                    if (result != TzCommandError.OK) return result;
                }
            }
        }

        // Mandanten-Link Klettern
        if (isMandalinkActive && mandalinkTransactionIDs.Count > 0)
        {
            #region Delete unneeded balances for recalculation

            // balanceManager is cleared before the mandalink deletions below, and Commit runs once
            // they are done at the end of this block.
            balanceManager.Clear();

            #endregion Delete unneeded balances for recalculation

            #region TRANSACTION

            dbm.Table = TzTable.Transactions;
            dbm.SelFlt = new TzFilter(typeof(TzTransactionFilter)).All;
            dbm.FrnFlt = TzFilter.EmptyFilter;
            dbm.Criteria.Add(TzTransactionFilter.ID, TzSQLOperator.InList, mandalinkTransactionIDs, true);

            result = dbm.dbSelectSplit(out TzDataTable dt_, mandalinkTransactionIDs, false);
            if (result != TzCommandError.OK) return result;

            ArrayList
                transIDArrayList = new ArrayList(),
                transInvoiceArrayList = new ArrayList();

            // Collected mandalink transactions are split into two groups. PurchaseInvoice
            // transactions go to transInvoiceArrayList for the invoice step. Every other
            // transaction has its postings deleted and its id queued in transIDArrayList; the
            // transactions, payments and payment runs for those ids are then deleted.
            foreach (TzDataRow dr in dt_.Rows)
            {
                if (dr[TzTransactionFilter.TransactionType].IntValue == (int)TzTransactionType.PurchaseInvoice)
                {
                    transInvoiceArrayList.Add(dr.Guid);
                    continue;
                }
                // Delete Postings of Transaction
                result = DeletePostings(dr, true);

                if (result != TzCommandError.OK) return result;

                transIDArrayList.Add(dr.Guid);
            }

            // Import Mandalink Transaction IDs

            dbm.Table = TzTable.Transactions;

            dbm.Criteria.Add(TzTransactionFilter.ID, TzSQLOperator.InList, transIDArrayList, true);

            result = dbm.dbDeleteSplit(transIDArrayList);
            if (result != TzCommandError.OK) return result;

            #endregion TRANSACTION

            #region PAYMENTS

            dbm.Table = TzTable.Payments;

            dbm.Criteria.Add(TzPaymentFilter.TransactionFID, TzSQLOperator.InList, transIDArrayList, true);

            result = dbm.dbDeleteSplit(transIDArrayList);
            if (result != TzCommandError.OK) return result;

            #endregion PAYMENTS

            #region PAYMENT RUNS

            dbm.Table = TzTable.PaymentRuns;

            dbm.Criteria.Add(TzPaymentRunFilter.TransactionFID, TzSQLOperator.InList, transIDArrayList, true);

            result = dbm.dbDeleteSplit(transIDArrayList);
            if (result != TzCommandError.OK) return result;

            #endregion PAYMENT RUNS

            #region DELETE INVOICES

            // Payment postings that reference the queued purchase invoices identify invoices that
            // have payments. Those invoices are reported as InvoiceExistsInMandalink and removed
            // from transInvoiceArrayList, so only the others lose their postings, transaction and
            // invoice rows below. Example: invoices A, B and C with a payment on B leave A and C
            // for deletion and report B.
            dbm.Table = TzTable.Postings;
            dbm.SelFlt = TzFilter.EmptyFilter | TzPostingFilter.InvoiceFID;
            dbm.Criteria.Add(TzPostingFrnFilter.PostingType, TzSQLOperator.Equal, (int)TzPostingType.Payment, true);

            dbm.Criteria.Add(TzPostingFilter.InvoiceFID, TzSQLOperator.InList, transInvoiceArrayList, true);

            result = dbm.dbSelectSplit(out TzDataTable dtMtool_postings, transInvoiceArrayList, true);
            if (result != TzCommandError.OK) return result;

            var invList = new ArrayList(dtMtool_postings.Rows.Count);

            foreach (TzDataRow dr in dtMtool_postings.Rows)
            {
                Guid fiscalPostingGuid = dr[TzPostingFilter.InvoiceFID].GuidValue;

                invList.Add(fiscalPostingGuid);

                // Several payments on one invoice add its id to invList more than once. The
                // Contains check makes every Remove after the first a no-op.
                if (transInvoiceArrayList.Contains(fiscalPostingGuid))
                {
                    transInvoiceArrayList.Remove(fiscalPostingGuid);
                }
            }

            dbm.Table = TzTable.Invoices;
            dbm.SelFlt = new TzFilter(typeof(TzInvoiceFilter)).All;
            dbm.Criteria.Add(TzInvoiceFilter.ID, TzSQLOperator.InList, invList, true);

            result = dbm.dbSelectSplit(out TzDataTable dtInvList, invList, false);
            if (result != TzCommandError.OK) return result;

            foreach (TzDataRow dr in dtInvList.Rows)
            {
                result = AddError(invoiceErrors, new TzErrorItem(TzCommandError.InvoiceExistsInMandalink, dr));
                if (result != TzCommandError.OK) return result;
            }

            dbm.Table = TzTable.Transactions;
            dbm.SelFlt = new TzFilter(typeof(TzTransactionFilter)).All;
            dbm.FrnFlt = TzFilter.EmptyFilter;
            dbm.Criteria.Add(TzTransactionFilter.ID, TzSQLOperator.InList, transInvoiceArrayList, true);

            result = dbm.dbSelectSplit(out dt_, transInvoiceArrayList, false);
            if (result != TzCommandError.OK) return result;

            foreach (TzDataRow dr in dt_.Rows)
            {
                // Delete Postings of Transaction
                result = DeletePostings(dr, true);
                if (result != TzCommandError.OK) return result;
            }

            dbm.Table = TzTable.Transactions;

            dbm.Criteria.Add(TzTransactionFilter.ID, TzSQLOperator.InList, transInvoiceArrayList, true);

            result = dbm.dbDeleteSplit(transInvoiceArrayList);
            if (result != TzCommandError.OK) return result;

            dbm.Table = TzTable.Invoices;

            dbm.Criteria.Add(TzInvoiceFilter.ID, TzSQLOperator.InList, transInvoiceArrayList, true);

            result = dbm.dbDeleteSplit(transInvoiceArrayList);
            if (result != TzCommandError.OK) return result;

            balanceManager.Commit();

            #endregion DELETE INVOICES
        }

        // A range's NextAvailableNum is rewritten only when IsUpdated ends up true. There are
        // three cases by CurrNum. At or below StartNum, TryAdd(StartNum) is tried and a differing
        // result is used. Above a bounded StopNum, the range is always updated from
        // TryAdd(StartNum), capped at StopNum + 1. Otherwise TryAdd(CurrNum) is used when it
        // differs, with the same cap.
        foreach (TzTransactionNumberArray tna in dictNumbers.Values)
        {
            // bei Transferdatei ist der Start schon immer auf den nächsten Verfügbaren Wert gesetzt.
            // diese Routine wird für den Fall gebraucht, wo der Start der NumRange
            // z.B. von EORN oder OBBENIX älter als letzte verwendete Werte sind
            int num = tna.CurrNum;

            if (num <= tna.StartNum)
            {
                int num_ = tna.TryAdd(tna.StartNum);

                if (num_ != tna.StartNum)
                {
                    tna.IsUpdated = true;
                    num = num_;
                }
            }
            else if (tna.StopNum != int.MaxValue && num > tna.StopNum)
            {
                // update Belegnummern-Bereiche
                tna.IsUpdated = true;

                int num_ = tna.TryAdd(tna.StartNum);

                // Example: StartNum 100, StopNum 199, CurrNum 250. If TryAdd(100) returns 150,
                // then 150 is written; if it returns 230, then 200, which is StopNum + 1, is
                // written.
                if (num_ <= tna.StopNum)
                    num = num_;
                else
                    num = tna.StopNum + 1;
            }
            else
            {
                int num_ = tna.TryAdd(num);

                if (num_ != num)
                {
                    tna.IsUpdated = true;

                    if (num_ <= tna.StopNum)
                        num = num_;
                    else
                        num = tna.StopNum + 1;
                }
            }

            if (tna.IsUpdated)
            {
                dbm.Table = TzTable.NumRanges;

                dbm.DataRow[TzNumRangeFilter.NextAvailableNum].Value = num;

                dbm.UpdFlt = TzFilter.EmptyFilter | TzNumRangeFilter.NextAvailableNum;

                dbm.Criteria.Add(TzNumRangeFilter.ID, TzSQLOperator.Equal, tna.NumRangeID, true);

                int rows = 0;

                result = dbm.dbUpdate(out rows);
                if (result != TzCommandError.OK) return result;
            }
        }

        if (needInvoiceNumbersInit)
        {
            // update default set number
            TzFilter flt = TzFilter.EmptyFilter | TzIsDefaultFilter.PurchaseInvoiceNum |
                TzIsDefaultFilter.SalesInvoiceNum |
                    TzIsDefaultFilter.SalesInvoiceFreeNum |
                        TzIsDefaultFilter.PurchaseInvoiceFreeNum;

            // The free-number counters come from Add(LastNum) on each set. Invoice-number counters
            // use Add(LastNum) for local imports and MaxNum otherwise. All four are stored on
            // parent and written to the client's IsDefaults row in one update.
            parent.currSalesInvoiceFreeNum = salesInvoiceFreeNumbers.Add(salesInvoiceFreeNumbers.LastNum);
            parent.currPurchaseInvoiceFreeNum = purchaseInvoiceFreeNumbers.Add(purchaseInvoiceFreeNumbers.LastNum);

            parent.currSalesInvoiceNum = parent.IsLocal ? salesInvoiceNumbers.Add(salesInvoiceNumbers.LastNum) : salesInvoiceNumbers.MaxNum;
            parent.currPurchaseInvoiceNum = parent.IsLocal ? purchaseInvoiceNumbers.Add(purchaseInvoiceNumbers.LastNum) : purchaseInvoiceNumbers.MaxNum;

            dbm.Table = TzTable.IsDefaults;
            dbm.DataRow[TzIsDefaultFilter.SalesInvoiceNum].Value = parent.currSalesInvoiceNum;
            dbm.DataRow[TzIsDefaultFilter.PurchaseInvoiceNum].Value = parent.currPurchaseInvoiceNum;

            dbm.DataRow[TzIsDefaultFilter.SalesInvoiceFreeNum].Value = parent.currSalesInvoiceFreeNum;
            dbm.DataRow[TzIsDefaultFilter.PurchaseInvoiceFreeNum].Value = parent.currPurchaseInvoiceFreeNum;
            dbm.UpdFlt = flt;

            dbm.Criteria.Add(TzIsDefaultFilter.ClientFID, TzSQLOperator.Equal, parent.clientID, true);

            result = dbm.dbUpdate();

            if (result != TzCommandError.OK) return result;
        }

        // Balance changes collected from every loaded fiscal year are written through dbm. A
        // PostingsChangedNotification for the client is then added to the outbox, and a failure in
        // either step ends the import.
        result = balanceManager.UpdateBalance(dbm);
        if (result != TzCommandError.OK) return result;

        result = JalraRex.Outbox.OutboxAccessor.Add(TZ_CI, parent.clientID, new JalraRex.Action.Transaction.DomainEvents.PostingsChangedNotification(parent.clientGUID));
        if (result != TzCommandError.OK) return result;

        #region CURRENCY RATE

        // Nur bei der (Online)OBBENIX FB Applikation können die Kurse gesetzt werden.
        // Bei RÜ und EXPORT gibt's keine Kurstabelle.
        if (parent.IsLocal && parent.updateDailyRate)
        {
            foreach (int currencyID in currencyRates.Keys)
            {
                TzDataTable dtCurrencyRate = null;

                dbm.Table = TzTable.CurrencyRates;
                dbm.SelFlt = new TzFilter(typeof(TzCurrencyRateFilter)).All;
                dbm.Criteria.Add(TzCurrencyRateFilter.CurrencyFID, TzSQLOperator.Equal, currencyID, true);
                dbm.Order.Add(TzCurrencyRateFilter.TransRateDate, SortOrder.ASC);

                result = dbm.dbSelect(out dtCurrencyRate);
                if (result != TzCommandError.OK) return result;

                dbm.Table = TzTable.Currencies;
                dbm.SelFlt = TzFilter.EmptyFilter | TzCurrencyFilter.DailyExRate;
                dbm.Criteria.Add(TzCurrencyFilter.ID, TzSQLOperator.Equal, currencyID, true);

                result = dbm.dbSelect(out TzDataTable dt);
                if (result != TzCommandError.OK) return result;

                // When the currency row is found, a row dated at the start of TZ_CI.FiscalYearID
                // is placed at position 0, carrying the currency's DailyExRate. If that year is
                // not found, the date falls back to parent.DateBegin.
                if (dt.Rows.Count == 1)
                {
                    DateTime dComptabBegin = parent.DateBegin;

                    dbm.Table = TzTable.FiscalYears;
                    dbm.SelFlt = TzFilter.EmptyFilter | TzFiscalYearFilter.DateBegin;
                    dbm.Criteria.Add(TzFiscalYearFilter.ID, TzSQLOperator.Equal, TZ_CI.FiscalYearID, true);

                    result = dbm.dbSelect(out TzDataTable dt_);
                    if (result != TzCommandError.OK) return result;

                    if (dt_.Rows.Count > 0)
                    {
                        dComptabBegin = dt_.Rows[0][TzFiscalYearFilter.DateBegin].DateValue;
                    }

                    // Insert Currency rate if not exists

                    TzDataRow newRow = dtCurrencyRate.NewRow();

                    newRow.ID = 0;  // needed for Grid-Sorting (otherwise, inserted datasets appear in another cell)
                    newRow[TzCurrencyRateFilter.CurrencyFID].Value = currencyID;
                    newRow[TzCurrencyRateFilter.TransRateDate].Value = dComptabBegin;
                    newRow[TzCurrencyRateFilter.Rate].Value = dt.Rows[0][TzCurrencyFilter.DailyExRate].Value;

                    dtCurrencyRate.Rows.Insert(0, newRow);
                }

                // set decimal to old value if not raised below
                foreach (TzDataRow dr in dtCurrencyRate.Rows)
                {
                    // get entry from memory datas
                    DateTime dRate = dr[TzCurrencyRateFilter.TransRateDate].DateValue;
                    decimal dNewMemRate, dMemRate = dr[TzCurrencyRateFilter.Rate].DecimalValue;
                    Dictionary<DateTime, decimal> rateList = currencyRates[currencyID];
                    // A stored rate on a date that also has a memory rate takes the memory rate.
                    // The old rate goes into Tag for the changed-rate test below. The date is
                    // removed from the memory set so it is not inserted again as a new row.
                    if (rateList.ContainsKey(dRate))
                    {
                        dNewMemRate = rateList[dRate];
                        dr.Tag = dr[TzCurrencyRateFilter.Rate].DecimalValue;
                        dr[TzCurrencyRateFilter.Rate].Value = dNewMemRate;
                        rateList.Remove(dRate);
                    }
                }

                // Memory rates left for dates that have no stored row become new rows.
                foreach (DateTime dRate in currencyRates[currencyID].Keys)
                {
                    // insert other values in currency
                    decimal dMemRate = currencyRates[currencyID][dRate];

                    TzDataRow newRow = new TzDataRow(TzTable.CurrencyRates);
                    newRow[TzCurrencyRateFilter.CurrencyFID].Value = currencyID;
                    newRow[TzCurrencyRateFilter.TransRateDate].Value = dRate;
                    newRow[TzCurrencyRateFilter.Rate].Value = dMemRate;

                    dtCurrencyRate.Rows.Add(newRow);
                }

                dtCurrencyRate.Rows.Sort(new CurrencyRateComparer());

                int i = 0;
                decimal dPastRate = 0;
                List<TzDataRow>
                    newCurrencyRates = new List<TzDataRow>();

                List<int>
                    removeCurrencyRateIDs = new List<int>();

                // CurrencyRateComparer has ordered the rows. A row whose rate equals the last kept
                // rate is removed from the list and, if its ID is not -1, queued for deletion; i
                // only advances on a kept row. dPastRate starts at 0, so a leading zero rate is
                // also dropped. Example: 1.10, 1.10, 1.12, 1.12 keeps the first 1.10 and the first
                // 1.12.
                while (i < dtCurrencyRate.Rows.Count)
                {
                    TzDataRow r = dtCurrencyRate.Rows[i];

                    decimal dCurRate = r[TzCurrencyRateFilter.Rate].DecimalValue;

                    if (dCurRate == dPastRate)
                    {
                        if (r.ID != -1)
                            removeCurrencyRateIDs.Add(r.ID);

                        dtCurrencyRate.Rows.RemoveAt(i);
                    }
                    else
                    {
                        newCurrencyRates.Add(r);
                        i++;
                        dPastRate = dCurRate;
                    }
                }

                // einfügen oder aktualisieren
                foreach (TzDataRow r in newCurrencyRates)
                {
                    dbm.DataRow = r;

                    dbm.DataRow[TzCurrencyRateFilter.EditorFID].Value = parent.userID;
                    dbm.DataRow[TzCurrencyRateFilter.LastModifiedOn].Value = DateTime.Now;

                    // Every kept row receives the current user and time. Rows with ID -1 are
                    // inserted. Stored rows are updated only when Tag holds an old rate that
                    // differs from the current one. lastCurrencyRate keeps the table returned by
                    // the most recent insert or update.
                    if (r.ID == -1)
                    {
                        // einfügen
                        TzDataTable dtLoc = null;

                        dbm.SelFlt = TzFilter.EmptyFilter | TzCurrencyRateFilter.TransRateDate;
                        dbm.FrnFlt = dbm.FrnFlt.Empty | TzCurrencyRateFrnFilter.EditorFID;

                        result = dbm.dbInsert(out dtLoc);
                        if (result != TzCommandError.OK) return result;

                        lastCurrencyRate = dtLoc;
                    }
                    else if (r.Tag != null && (decimal)r.Tag != r[TzCurrencyRateFilter.Rate].DecimalValue)
                    {
                        // update only if rate changed
                        TzDataTable dtLoc = null;

                        dbm.SelFlt = TzFilter.EmptyFilter | TzCurrencyRateFilter.TransRateDate;
                        dbm.FrnFlt = dbm.FrnFlt.Empty | TzCurrencyRateFrnFilter.EditorFID;

                        dbm.UpdFlt = TzFilter.EmptyFilter | TzCurrencyRateFilter.Rate;

                        dbm.Criteria.Add(TzCurrencyRateFilter.ID, TzSQLOperator.Equal, r.ID, true);

                        result = dbm.dbUpdate(out dtLoc);
                        if (result != TzCommandError.OK) return result;

                        lastCurrencyRate = dtLoc;
                    }
                }

                // Stored rows dropped by the duplicate-rate pass are deleted in one statement.
                if (removeCurrencyRateIDs.Count > 0)
                {
                    dbm.Table = TzTable.CurrencyRates;
                    dbm.Criteria.Add(TzCurrencyRateFilter.ID, TzSQLOperator.InList, removeCurrencyRateIDs, true);

                    result = dbm.dbDelete();
                    if (result != TzCommandError.OK) return result;
                }
            }
        }

        #endregion

        // Statistics Information after import. Used for eLCM
        if (!parent.IsLocal)
        {
            // copy from obbenix database
            DataTable dt_dest = TZ_CI.ds_out.Tables.Add("StatisticsBalance");
            // Non-local imports publish a StatisticsBalance table in TZ_CI.ds_out. It is built
            // from balanceManager entries with a non-zero change in debit or credit, sorted by the
            // ordering BalanceManager.Data defines.
            dt_dest.Columns.Add("accountCode", typeof(string));
            dt_dest.Columns.Add("accountName", typeof(string));
            dt_dest.Columns.Add("debit", typeof(decimal));
            dt_dest.Columns.Add("credit", typeof(decimal));
            dt_dest.Columns.Add("numDebit", typeof(int));
            dt_dest.Columns.Add("numCredit", typeof(int));

            List<BalanceManager.Data> list = new List<BalanceManager.Data>();
            foreach (BalanceManager.Data d in balanceManager)
            {
                if (d.ChangedAmountDebit != 0 || d.ChangedAmountCredit != 0)
                {
                    list.Add(d);
                }
            }

            list.Sort();

            BalanceManager.Data dData = new BalanceManager.Data();
            DataRow dr_ = null;
            // Consecutive entries with the same accountFID share one row. For accTypeFID 1 or 2
            // the latest entry overwrites the values; for other types the amounts and counts are
            // summed. Example: two entries of a type-3 account with debits 10 and 5 give a debit
            // of 15, while for type 1 the row shows 5.
            foreach (BalanceManager.Data d in list)
            {
                if (dData.accountFID == d.accountFID)
                {
                    if (d.accTypeFID == 1 || d.accTypeFID == 2)
                    {
                        dr_["debit"] = d.ChangedAmountDebit;
                        dr_["credit"] = d.ChangedAmountCredit;
                        dr_["numDebit"] = d.ChangedNumDebit;
                        dr_["numCredit"] = d.ChangedNumCredit;
                    }
                    else
                    {
                        dr_["debit"] = (decimal)dr_["debit"] + d.ChangedAmountDebit;
                        dr_["credit"] = (decimal)dr_["credit"] + d.ChangedAmountCredit;
                        dr_["numDebit"] = (int)dr_["numDebit"] + d.ChangedNumDebit;
                        dr_["numCredit"] = (int)dr_["numCredit"] + d.ChangedNumCredit;
                    }
                }
                else
                {
                    dr_ = dt_dest.NewRow();
                    dr_["accountCode"] = d.accCode;
                    dr_["accountName"] = d.accName;
                    dr_["debit"] = d.ChangedAmountDebit;
                    dr_["credit"] = d.ChangedAmountCredit;
                    dr_["numDebit"] = d.ChangedNumDebit;
                    dr_["numCredit"] = d.ChangedNumCredit;

                    dt_dest.Rows.Add(dr_);
                }

                // previous d is for same account, even when switched
                dData = d;
            }

            // The Statistics table in ds_out must already exist with at least one row: four count
            // columns are added and filled on its first row.
            DataTable dt = TZ_CI.ds_out.Tables["Statistics"];
            dt.Columns.Add("transactionNew", typeof(int));
            dt.Columns.Add("transactionChanged", typeof(int));
            dt.Columns.Add("invoiceNew", typeof(int));
            dt.Columns.Add("invoiceChanged", typeof(int));

            dt.Rows[0]["transactionNew"] = transactionNewCount;
            dt.Rows[0]["transactionChanged"] = transactionChangedCount;
            dt.Rows[0]["invoiceNew"] = invoiceNewCount;
            dt.Rows[0]["invoiceChanged"] = invoiceChangedCount;
        }
        else
        {
            // Tabelle löschen
            result = dbm.dbCheckAndDeleteTable(TzDBDataViewManager.GetTempTableName(TZ_CI));
        }

        // After a local import the returned value is the result of deleting the temporary table.
        // Otherwise it is OK, because every earlier failure has already returned.
        return result;
    }

    #region IMPORT TRANSACTIONS


    #endregion IMPORT TRANSACTIONS
}
