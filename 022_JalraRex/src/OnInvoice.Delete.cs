/*
 * Deletes a batch of a client's invoices and builds an invoice-and-party export for a client.
 * DeleteInvoices works in phases. It selects the invoices and checks every row before any
 * deletion. It then deletes each invoice by ID and lowers the next-number counters in the client's
 * ClientDefault row when deleted numbers lie directly below them. Last, it hands the deleted rows
 * to TzRemover. bllGetInvoicesForCustomExport picks sales or purchase invoices from the current
 * data view, totals the balance per referenced party, and adds both tables to the client's output.
 * Both methods return the first error code they get.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using IxtaVik;
using TzServerProtocolDTO;

namespace JalraRex
{
    partial class OnInvoice : SQLTransaction
    {
        /// <summary>
        /// Only invoices whose ID is in invoiceIDs and whose ClientID matches TZ_CI are loaded. If
        /// none match, the method returns Err6201, after the fiscal-year dates have been read.
        /// </summary>
        public static TzCommandError DeleteInvoices(TzNetClient TZ_CI, Guid[] invoiceIDs, bool withWarning = false, bool deletePhisically = false)
        {
            DataTable data = null;
            TzDBManager DBMan = new TzDBManager(TZ_CI, TzTable.Invoice);
            // Number and TypeFlag are selected because the counter step after deletion needs them.
            // IsSalary, IsWarning, Day and Month feed the checks in the first loop.
            DBMan.SelFlt = DBMan.SelFlt.Empty | TzInvoiceFilter.InvoiceID | TzInvoiceFilter.Number | TzInvoiceFilter.TypeFlag |
                           TzInvoiceFilter.ID | TzInvoiceFilter.IsSalary;
            DBMan.FrnFlt = DBMan.FrnFlt.Empty | TzInvoiceFrnFilter.IsWarning | TzInvoiceFrnFilter.ElectronicArchiveObjectID |
                           TzInvoiceFrnFilter.Day | TzInvoiceFrnFilter.Month;

            DBMan.Criteria.Add(TzInvoiceFilter.ID, TzSQLOperator.IN, invoiceIDs);
            DBMan.Criteria.Add(TzInvoiceFilter.ClientID, TzSQLOperator.EqualTo, TZ_CI.ClientID);

            // Rows come back in descending InvoiceID order, and the deletion loop follows that
            // order.
            DBMan.Order.Add(TzInvoiceFilter.InvoiceID, SortOrder.DESC);
            TzCommandError err = DBMan.dbSelect(out data);
            if (err != TzCommandError.NoError) return err;

            DateTime fiscalYearFirstDay = DateTime.MinValue;
            DateTime fiscalYearLastDay = DateTime.MinValue;
            // The fiscal-year bounds are read here but are only used when withWarning is true.
            err = SQLTransaction.GetDocDates(TZ_CI, ref fiscalYearFirstDay, ref fiscalYearLastDay);
            if (err != TzCommandError.NoError) return err;

            // Collects every row flagged IsWarning, so the caller gets the full list at once
            // instead of only the first such invoice.
            TzErrorProtocol prot = new TzErrorProtocol(TzTable.Invoice);

            if (data.Rows.Count == 0) return TzCommandError.Err6201;

            // Any failure in this loop returns before anything is deleted. An access denial or a
            // salary invoice returns at once, while warning rows are only gathered.
            foreach (DataRow _row in data.Rows)
            {
                TzDataRow row = new TzDataRow(_row);

                // A TypeFlag equal to ClientType is checked against the sales-invoice area, and
                // every other value is checked against the purchase-invoice area.
                TzAccessArea accessArea = row[TzInvoiceFilter.TypeFlag].IntValue == (int)TzPersonRole.ClientType
                    ? TzAccessArea.SALES_INVOICES
                    : TzAccessArea.PURCHASE_INVOICES;
                if (!TZ_CI.Access(accessArea, TzAccessMethod.AccessDelete)) return TzCommandError.ErrAccessDeny;

                if (row[TzInvoiceFilter.IsSalary].BooleanValue) return TzCommandError.Err6057;

                if (row[TzInvoiceFrnFilter.IsWarning].BooleanValue)
                {
                    prot.Add(new TzErrorItem(TzCommandError.Err6203, row));
                }

                DateTime invoiceDate = row[TzInvoiceFrnFilter.Day].DateValue;
                int invoiceMonth    = row[TzInvoiceFrnFilter.Month].IntValue;

                // The date check runs only when withWarning is set and Month is above zero. A row
                // with Month 0 is never compared with the fiscal-year bounds.
                if (withWarning && invoiceMonth > 0)
                {
                    if (invoiceDate < fiscalYearFirstDay || invoiceDate > fiscalYearLastDay)
                    {
                        return TzCommandError.Err6222;
                    }
                }
            }

            // When any warning rows were found, they go to the client as an output table with
            // Err703, and no invoice is deleted.
            if (prot.Count > 0)
            {
                TZ_CI.AddOutTable(prot.ToDataTable());
                return TzCommandError.Err703;
            }

            // The same DBMan is pointed at the ClientDefault table to read the client's next
            // transaction and warning row numbers.
            DBMan.Table = TzTable.ClientDefault;
            DBMan.SelFlt = DBMan.SelFlt.Empty | TzIsDefaultFilter.ID | TzIsDefaultFilter.NextTransRowNumber | TzIsDefaultFilter.NextWarnRowNumber;
            DBMan.Criteria.Add(TzIsDefaultFilter.ClientID, TzSQLOperator.EqualTo, TZ_CI.ClientID);

            TzDataTable defData = null;
            err = DBMan.dbSelect(out defData);
            if (err != TzCommandError.NoError) return err;

            // The first row is taken as the client's default row; the code assumes the select
            // returned at least one row.
            TzDataRow defRow        = defData.Rows[0];
            // Each counter string becomes a FreeNumData. The code compares its free part as text
            // and steps its num part as a number.
            FreeNumData tranRowNumber = new FreeNumData(defRow[TzIsDefaultFilter.NextTransRowNumber].StringTrimValue);
            FreeNumData warnRowNumber = new FreeNumData(defRow[TzIsDefaultFilter.NextWarnRowNumber].StringTrimValue);

            // The sets keep each deleted number once, so duplicate invoice numbers do not move a
            // counter twice.
            HashSet<FreeNumData> invoiceTranNumbers = new HashSet<FreeNumData>();
            HashSet<FreeNumData> invoiceWarningNumbers = new HashSet<FreeNumData>();

            // Clone copies only the schema. Rows are imported below once DeleteInvoiceByID has
            // succeeded for them.
            DataTable withOutTransData = data.Clone();

            foreach (DataRow dRow in data.Rows)
            {
                TzDataRow row = new TzDataRow(dRow);
                TzPersonRole personRole = (TzPersonRole)row[TzInvoiceFilter.TypeFlag].IntValue;
                bool isSalary = row[TzInvoiceFilter.IsSalary].BooleanValue;
                string freeNum = row[TzInvoiceFilter.Number].StringTrimValue;

                if (isSalary)
                {
                    // Salary invoices stop the whole batch; they are already rejected in the check
                    // loop above, before anything is deleted.
                    return TzCommandError.Err6057;
                }

                // When this returns an error, the invoices earlier in the descending order have
                // already been passed to DeleteInvoiceByID.
                err = DeleteInvoiceByID(TZ_CI, TZ_CI.ClientID, row.Guid, false, withWarning);
                if (err != TzCommandError.NoError) return err;

                // Free Numbers for Default
                if (!String.IsNullOrEmpty(freeNum))
                {
                    FreeNumData d = new FreeNumData(freeNum);

                    // Sales invoice numbers are matched against the transaction counter, and all
                    // others against the warning counter. A number is kept only when its free part
                    // equals the counter's, ignoring case.
                    if (personRole == TzPersonRole.ClientType)
                    {
                        if (System.StringComparer.OrdinalIgnoreCase.Compare(tranRowNumber.free, d.free) == 0)
                        {
                            if (!invoiceTranNumbers.Contains(d)) invoiceTranNumbers.Add(d);
                        }
                    }
                    else
                    {
                        if (System.StringComparer.OrdinalIgnoreCase.Compare(warnRowNumber.free, d.free) == 0)
                        {
                            if (!invoiceWarningNumbers.Contains(d)) invoiceWarningNumbers.Add(d);
                        }
                    }
                }

                // Reached only after a successful delete, so withOutTransData mirrors exactly the
                // deleted invoices.
                withOutTransData.ImportRow(dRow);
            }

            TzFilter updFlt = TzFilter.EmptyFilter;

            if (invoiceTranNumbers.Count > 0) // For Default transaction free Numbers
            {
                bool isDefaultTranRowNumberUpdated = false;
                List<FreeNumData> sortedInvoiceTranNumbers = new List<FreeNumData>(invoiceTranNumbers.Count);
                foreach (FreeNumData item in invoiceTranNumbers)
                {
                    sortedInvoiceTranNumbers.Add(item);
                }
                // The loop takes the first item after sorting and lowers the counter while it is
                // exactly one above that item's num. It stops at the first gap. For example,
                // counter 10 with items 9 then 8 ends at 8, while items 7 then 9 leave it at 10.
                sortedInvoiceTranNumbers.Sort();
                while (sortedInvoiceTranNumbers.Count > 0)
                {
                    FreeNumData last = sortedInvoiceTranNumbers[0];
                    if (tranRowNumber.num != last.num + 1) break;

                    tranRowNumber.num = last.num;
                    sortedInvoiceTranNumbers.RemoveAt(0);

                    isDefaultTranRowNumberUpdated = true;
                }

                if (isDefaultTranRowNumberUpdated)
                {
                    updFlt = updFlt | TzIsDefaultFilter.NextTransRowNumber;
                    // The new counter is written into defRow as a string, and updFlt records which
                    // column to update.
                    defRow[TzIsDefaultFilter.NextTransRowNumber].Value = tranRowNumber.ToString();
                }
            }

            if (invoiceWarningNumbers.Count > 0) // For Default warning free Numbers
            {
                bool isDefaultWarnRowNumberUpdate = false;
                List<FreeNumData> sortedInvoiceWariningNumbers = new List<FreeNumData>(invoiceWarningNumbers.Count);
                foreach (FreeNumData item in invoiceWarningNumbers)
                {
                    sortedInvoiceWariningNumbers.Add(item);
                }
                // This is the same step-down as for transaction numbers, applied to the warning
                // counter. For example, counter 5 with a first item 4 becomes 4.
                sortedInvoiceWariningNumbers.Sort();
                while (sortedInvoiceWariningNumbers.Count > 0)
                {
                    FreeNumData last = sortedInvoiceWariningNumbers[0];
                    if (warnRowNumber.num != last.num + 1) break;

                    warnRowNumber.num = last.num;
                    sortedInvoiceWariningNumbers.RemoveAt(0);

                    isDefaultWarnRowNumberUpdate = true;
                }

                if (isDefaultWarnRowNumberUpdate)
                {
                    updFlt = updFlt | TzIsDefaultFilter.NextWarnRowNumber;
                    defRow[TzIsDefaultFilter.NextWarnRowNumber].Value = warnRowNumber.ToString();
                }
            }
            // The ClientDefault row is updated only when at least one counter moved, and only the
            // flagged columns are written.
            if (updFlt.Count > 0)
            {
                // Changes of free Num of Transactions and warnings
                DBMan.DataRow = defRow;
                DBMan.UpdFlt = updFlt;

                DBMan.Criteria.Add(TzIsDefaultFilter.ID, TzSQLOperator.EqualTo, defRow.ID);
                err = DBMan.dbUpdate();
                if (err != TzCommandError.NoError) return err;
            }

            // Related Header and InventoryMoves rows of the deleted invoices are removed through
            // TzRemover, which is given the client's output dataset.
            if (withOutTransData.Rows.Count > 0)
            {
                List<Enum> relTables = new List<Enum>();
                relTables.Add(TzTable.Header);
                relTables.Add(TzTable.InventoryMoves);
                TzRemover rem = new TzRemover(withOutTransData, relTables);
                err = rem.Remove(TZ_CI, TZ_CI.ds_out, false);
                if (err != TzCommandError.NoError) return err;
            }

            return TzCommandError.NoError;
        }

        /// <summary>
        /// Fills invoices for the current data view, then the parties they reference with each
        /// party's summed balance and role. Both tables are added to the client's output.
        /// </summary>
        internal static TzCommandError bllGetInvoicesForCustomExport(TzNetClient TZ_CI)
        {
            TzCommandError err = TzCommandError.NoError;

            TzDBDataViewManager dvMan = null;
            err = TzDBDataViewManager.GetInstance(TZ_CI, ref dvMan);
            if (err != TzCommandError.NoError) return err;

            TzPersonRole personRole = TzPersonRole.None;

            // A customer view requires view access to sales invoices, and a vendor view requires
            // it for purchase invoices. Any other view kind skips both checks and leaves
            // personRole as None, which the per-party balance query then uses.
            switch (dvMan.DataViewEnum)
            {
                case TzDataViewEnum.CustomerFilter:
                    {
                        if (!TZ_CI.Access(TzAccessArea.SALES_INVOICES, TzAccessMethod.AccessView))
                            return TzCommandError.ErrAccessDeny;

                        personRole = TzPersonRole.ClientType;

                        break;
                    }

                case TzDataViewEnum.VendorFilter:
                    {
                        if (!TZ_CI.Access(TzAccessArea.PURCHASE_INVOICES, TzAccessMethod.AccessView))
                            return TzCommandError.ErrAccessDeny;

                        personRole = TzPersonRole.VendorType;

                        break;
                    }
            }

            TzDBManager DBMan      = new TzDBManager(TZ_CI, TzTable.Invoice);

            // The current fiscal year is passed as a parameter and the query is limited to the
            // client, before the data view adds its own settings.
            DBMan.SetParam(TzFieldParam.CurrentFiscalYear, TZ_CI.FiscalYearID);
            DBMan.Criteria.Add(TzInvoiceFilter.ClientID, TzSQLOperator.EqualTo, TZ_CI.ClientID);

            DataTable invoices = null;

            dvMan.FillDBManager(DBMan, true /* Must have ID */);

            DBMan.SelFlt = DBMan.SelFlt.Empty | TzInvoiceFilter.InvoiceID | TzInvoiceFilter.Number | TzInvoiceFilter.ExternalNumber |
                           TzInvoiceFilter.InvoiceDate | TzInvoiceFilter.DueDate | TzInvoiceFilter.PartyID |
                           TzInvoiceFilter.TypeFlag;

            DBMan.FrnFlt = DBMan.FrnFlt.Empty | TzInvoiceFrnFilter.ElectronicArchiveObjectID | TzInvoiceFrnFilter.Balance |
                           TzInvoiceFrnFilter.ElectronicArchiveProvider | TzInvoiceFrnFilter.DocumentID |
                           TzInvoiceFrnFilter.Total | TzInvoiceFrnFilter.CurrencyNumberText;

            err = dvMan.FillDBTable(DBMan, ref invoices, false);
            if (err != TzCommandError.NoError) return err;

            List<int> partyFIDs = new List<int>();

            // Gathers each distinct partyFID once, so every party is queried only once in the loop
            // below.
            foreach (DataRow row in invoices.Rows)
            {
                if (!partyFIDs.Contains((int)row["partyFID"])) 
                    partyFIDs.Add((int)row["partyFID"]);
            }

            DataTable partyData = null;

            DBMan.Table = TzTable.Party;
            DBMan.SelFlt = DBMan.SelFlt.Empty | TzPartyFilter.ID | TzPartyFilter.PartyID | TzPartyFilter.Name;
            DBMan.FrnFlt = DBMan.FrnFlt.Empty;

            // Parties are loaded by the internal IDs collected from the invoices.
            DBMan.Criteria.Add(TzPartyFilter.ID, TzSQLOperator.IN, partyFIDs);

            err = DBMan.dbSelect(out partyData);
            if (err != TzCommandError.NoError) return err;

            // These two columns are added to hold the per-party results computed in the loop.
            partyData.Columns.Add("invoicesBalance", typeof(decimal));
            partyData.Columns.Add("personRoleFID", typeof(decimal));

            foreach (DataRow row in partyData.Rows)
            {
                DataTable invoiceBalances = null;

                // DBMan is reused for each party; setting its table starts it afresh, so criteria
                // from earlier iterations and from the party query do not apply here.
                DBMan.Table = TzTable.Invoice;
                DBMan.FrnFlt = DBMan.FrnFlt.Empty | TzInvoiceFrnFilter.Balance;

                DBMan.Criteria.Add(TzInvoiceFilter.PartyID, TzSQLOperator.EqualTo, row["partyID"]);
                // Only invoices matching PaymentsAndFiscalization = 1 and the view's role count
                // toward a party's balance. The fiscal-year parameter is set again for each query.
                DBMan.Criteria.Add(TzInvoiceFrnFilter.PaymentsAndFiscalization, TzSQLOperator.EqualTo, 1);
                DBMan.Criteria.Add(TzInvoiceFilter.TypeFlag, TzSQLOperator.EqualTo, (int)personRole);
                DBMan.SetParam(TzFieldParam.CurrentFiscalYear, TZ_CI.FiscalYearID);

                err = DBMan.dbSelect(out invoiceBalances);
                if (err != TzCommandError.NoError) return err;

                // The balances are summed in code. For example, rows of 100.00 and -25.50 give
                // 74.50, and a party with no matching invoices gets 0.
                decimal invoicesSum = 0;
                foreach (DataRow invoice in invoiceBalances.Rows)
                {
                    invoicesSum += (decimal)invoice["balance"];
                }

                row["personRoleFID"]    = (int)personRole;
                row["invoicesBalance"]  = invoicesSum;
            }

            // The key columns are dropped once they are no longer needed: partyFID after
            // collecting party IDs, and partyID after the balance queries.
            invoices.Columns.Remove("partyFID");
            partyData.Columns.Remove("partyID");

            TZ_CI.AddOutTable(invoices);
            TZ_CI.AddOutTable(partyData);
            return err;
        }
    }
}
