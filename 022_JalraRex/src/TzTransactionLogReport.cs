/*
 * Builds a change log of the fiscal year's transactions. It writes one row for each stored version
 * of a document number, marked created or edited, plus a deleted row when the last version is
 * deleted. CreateFilter sets the date range from the client's default dates and sets
 * showOnlyModified to true. GetDataMember reads the client settings that choose which invoice
 * number is shown, then loads all transactions ordered by creation date together with summed
 * postings. It groups versions by document number and filters them by date and modification state.
 * Finally it sorts the rows by modifyDate and fills each amount from the posting sums.
 */
using System;
using System.Collections.Generic;
using OBBENIX.Lib;
using OBBENIX.Types;
using IxtaVik;
using ObbenixAccessSerket;
using System.Data;
using ObbenixReportServices;

namespace JalraRex
{
    class TzTransactionLogReport : TzGLReport
    {
        /// <summary>
        /// Each state is stored in modifyState as its number and in modifyStateName as its name:
        /// created is 0, edited 1, deleted 2.
        /// </summary>
        enum TransactionModifyState
        {
            created=0,
            edited,
            deleted
        }
        #region Properties (1) 

        internal override TzReportType Type { get { return TzReportType.TzRprTransactionLog; } }

        #endregion Properties 

        #region Methods (3) 

        // Internal Methods (3) 

        internal override TzCommandError CreateFilter(TzNetClient TZ_CI)
        {
            TzCommandError ce = base.CreateFilter(TZ_CI);
            if (ce != TzCommandError.TzOK)
                return ce;
            m_reportFilter.Columns.Add("dateFrom", typeof(DateTime));
            m_reportFilter.Columns.Add("dateUntil", typeof(DateTime));
            m_reportFilter.Columns.Add("showOnlyModified", typeof(bool));
            DateTime Val1 = DateTime.Now;
            DateTime Val2 = DateTime.Now;
            ce = TZ_CI.GetDates(ref Val1, ref Val2);
            if (ce != TzCommandError.TzOK)
                return ce;

            FilterRow["dateFrom"] = Val1;
            FilterRow["dateUntil"] = Val2;
            // By default only documents that were edited or deleted are listed, as decided by the
            // condition in GetDataMember.
            FilterRow["showOnlyModified"] = true;

            return TzCommandError.TzOK;
        }

        internal override TzCommandError GetFilter(TzNetClient TZ_CI, DataTable dtFilter)
        {
            return base.GetFilter(TZ_CI, dtFilter);
        }
        
        internal override TzCommandError GetDataMember(TzNetClient TZ_CI)
        {
            TzCommandError ce = TzCommandError.TzOK;

            DateTime date1 = (DateTime)FilterRow["dateFrom"];
            DateTime date2 = (DateTime)FilterRow["dateUntil"];
            bool bShowOnlyModified=(bool)FilterRow["showOnlyModified"];
            
            // The data member is built from scratch with this schema. The amount column stays
            // empty until the posting sums are matched at the end.
            m_dataMember = new System.Data.DataTable("Transaction");
            m_dataMember.Columns.Add("transactionID",typeof(Guid));
            m_dataMember.Columns.Add("docNum",typeof(int));
            m_dataMember.Columns.Add("modifyDate", typeof(DateTime));
            m_dataMember.Columns.Add("userName", typeof(string));
            m_dataMember.Columns.Add("modifyState", typeof(int));
            m_dataMember.Columns.Add("modifyStateName", typeof(string));
            m_dataMember.Columns.Add("isDeleted", typeof(bool));
            m_dataMember.Columns.Add("amount", typeof(decimal));
            m_dataMember.Columns.Add("personRole", typeof(int));
            m_dataMember.Columns.Add("invoiceNum", typeof(string));

            TzDBManager DBMgr = new TzDBManager(TZ_CI);
            TzDataTable dtFiscalData = null;

            DBMgr.Table = TzTable.FiscalData;
            DBMgr.SelFlt = DBMgr.SelFlt.Empty
                | TzIsDefaultFilter.UseInvoiceStorno
                | TzIsDefaultFilter.UseLocalProformaFound;
            // Only the first fiscal data row is read below, so this select must return at least
            // one row for the client.
            DBMgr.Criteria.Add(TzIsDefaultFilter.IsDefaultSet, TzSQLOperator.EqualTo, TZ_CI.ClientID, true);

            ce = DBMgr.dbSelect (out dtFiscalData);
            if (ce != TzCommandError.TzOK)
                return ce;

            // These two settings choose between InvoiceNum and SupplierNum for the supplier and
            // customer rows further down.
            bool bUseStorno = dtFiscalData.Rows[0][TzIsDefaultFilter.UseInvoiceStorno].BooleanValue;
            bool bUseLocalProformaNum = dtFiscalData.Rows[0][TzIsDefaultFilter.UseLocalProformaFound].BooleanValue;

            
            // first gather all needed data from the database for filling the dataset
            // and holding it in memory the entire report processing
            // The transaction line data
            TzDataTable dtTransaction = null;
            DBMgr.Table = TzTable.Transaction;
            DBMgr.SelFlt = DBMgr.SelFlt.All;
            DBMgr.FrnFlt = DBMgr.FrnFlt.Empty
                    | TzTransactionFrnFilter.DeleteUser
                    | TzTransactionFrnFilter.LastModifyUser
                    | TzTransactionFrnFilter.PersonRoleFID
                    | TzTransactionFrnFilter.SupplierNum
                    | TzTransactionFrnFilter.InvoiceNum
                    ;
            DBMgr.Criteria.Add(TzTransactionFilter.FiscalYearFID, TzSQLOperator.EqualTo, TZ_CI.FiscalYearID, true);
            // Ordering by CreateDate makes each document number's list below run from oldest to
            // newest version. That order is why index 0 becomes the created entry.
            DBMgr.Order.Add(TzTransactionFilter.CreateDate);
            ce = DBMgr.dbSelect(out dtTransaction);
            if (ce != TzCommandError.TzOK)
                return ce;

            // The posting line data
            DataTable dtPosting = null;
            DBMgr.Table = TzTable.Posting;
            // Computes sums of Amount and VatAmount per transaction and per Debit value. A
            // transaction with both debit and credit lines therefore gives two rows here.
            DBMgr.SelFlt = DBMgr.SelFlt.Empty
                | TzPostingFilter.TransactionFID
                | TzPostingFilter.Debit
                ;
            DBMgr.SumFlt = DBMgr.SumFlt.Empty
                | TzPostingFilter.Amount
                | TzPostingFilter.VatAmount 
                ;
            DBMgr.GrpFlt = DBMgr.GrpFlt.Empty
                | TzPostingFilter.TransactionFID
                | TzPostingFilter.Debit 
                ;
            DBMgr.Criteria.Add(TzPostingFrnFilter.FiscalYearFID, TzSQLOperator.EqualTo, TZ_CI.FiscalYearID, true);
            ce = DBMgr.dbSelect(out dtPosting);
            if (ce != TzCommandError.TzOK)
                return ce;

            // Groups every transaction row by document number while keeping the CreateDate order,
            // so each list holds the versions of one document.
            Dictionary<int, List<TzDataRow>> dict = new Dictionary<int, List<TzDataRow>>();

            foreach (TzDataRow Line in dtTransaction.Rows)
            {
                int iDocNum = Line[TzTransactionFilter.DocNum].IntValue;
                List<TzDataRow> l = null;

                if (dict.ContainsKey(iDocNum))
                    l = dict[iDocNum];
                else
                {
                    l = new List<TzDataRow>();
                    dict.Add(iDocNum, l);
                }
                l.Add(Line);
            }

            // The dictionary's key order does not matter, because the rows are sorted by
            // modifyDate at the end.
            foreach (int i in dict.Keys)
            {
                List<TzDataRow> l= dict[i];
                for (int j = 0; j < l.Count; j++)
                {
                    TzDataRow r = l[j];
                    DateTime dtCreate = r[TzTransactionFilter.CreateDate].DateTimeValue;
                    DateTime dtDoc = r[TzTransactionFilter.DocDate].DateTimeValue;

                    DataRow newrow = m_dataMember.NewRow();
                    // A version is listed only if its document date lies within the filter range,
                    // inclusive. With showOnlyModified set, it must also be deleted or belong to a
                    // document with more than one version. For example, a document with three
                    // versions yields created, edited, edited, while one with a single undeleted
                    // version is dropped.
                    if (dtDoc >= date1 && dtDoc <= date2)
                    {
                        if (!bShowOnlyModified || r[TzTransactionFilter.IsDeleted].BooleanValue || l.Count>1)
                            m_dataMember.Rows.Add(newrow);
                    }

                    TransactionModifyState tms = TransactionModifyState.created;
                    // The first version in creation order is the creation; every later version is
                    // an edit.
                    if (j > 0) tms = TransactionModifyState.edited;

                    // newrow may already be in the table. Filling it after Rows.Add still updates
                    // that same row.
                    newrow["transactionID"] = r[TzTransactionFilter.FID].GuidValue;

                    newrow["docNum"] = i;
                    newrow["modifyDate"] = dtCreate;
                    newrow["userName"] = r[TzTransactionFrnFilter.LastModifyUser].StringTrimValue;
                    newrow["isDeleted"] = r[TzTransactionFilter.IsDeleted].BooleanValue;
                    newrow["modifyState"] = tms;
                    newrow["modifyStateName"] = tms.ToString();
                    newrow["personRole"] = r[TzTransactionFrnFilter.PersonRoleFID].IntValue;
                    // Suppliers show InvoiceNum when UseLocalProformaFound is set, and customers
                    // show it when UseInvoiceStorno is set; otherwise they show SupplierNum. Any
                    // other role is stored as personRole 1 and gets no invoiceNum.
                    switch ((TzPersonRole)r[TzTransactionFrnFilter.PersonRoleFID].IntValue)
                    {
                        case TzPersonRole.TzPersonSupplier: 
                        {
                            if (bUseLocalProformaNum)
                                newrow["invoiceNum"] = r[TzTransactionFrnFilter.InvoiceNum].StringTrimValue;
                            else
                                newrow["invoiceNum"] = r[TzTransactionFrnFilter.SupplierNum].StringTrimValue;
                            break;
                        }
                        case TzPersonRole.TzPersonCustomer: 
                        {
                            if (bUseStorno)
                                newrow["invoiceNum"] = r[TzTransactionFrnFilter.InvoiceNum].StringTrimValue;
                            else
                                newrow["invoiceNum"] = r[TzTransactionFrnFilter.SupplierNum].StringTrimValue;
                            break;
                        }
                        default:
                        {
                            newrow["personRole"] = 1;
                            break;
                        }
                    }
                    // last item in the cash and the cash is deleted?
                    // make an extra "deleted"-entry
                    if (j == (l.Count - 1) && r[TzTransactionFilter.IsDeleted].BooleanValue)
                    {
                        // Only the newest version of a deleted document gets the extra deleted
                        // entry, dated by DeleteDate and attributed to DeleteUser. It is added
                        // when DeleteDate is within the range, whether or not that version's
                        // document date was.
                        DateTime dtDelete = r[TzTransactionFilter.DeleteDate].DateTimeValue;
                        DataRow rowDeleted = m_dataMember.NewRow();
                        if (dtDelete >= date1 && dtDelete <= date2)
                            m_dataMember.Rows.Add(rowDeleted);
                        // The copy runs once newrow is complete, so the deleted entry takes over
                        // its transaction id, docNum, role and invoice number before the overrides
                        // below.
                        foreach (DataColumn rowDel in m_dataMember.Columns)
                            rowDeleted[rowDel] = newrow[rowDel];
                        rowDeleted["modifyDate"] = dtDelete;
                        rowDeleted["userName"] = r[TzTransactionFrnFilter.DeleteUser].StringTrimValue;
                        rowDeleted["isDeleted"] = r[TzTransactionFilter.IsDeleted].BooleanValue;
                        rowDeleted["modifyState"] = TransactionModifyState.deleted;
                        rowDeleted["modifyStateName"] = TransactionModifyState.deleted.ToString();
                    }

                } // end foreach Line

            } // end foreach key
            dict.Clear();
            
            // An empty filter selects all rows, sorted ascending by modifyDate. Importing them
            // into a Clone of the schema rebuilds the table in that order.
            var list = m_dataMember.Select("", "modifyDate");
            DataTable sorteddt = m_dataMember.Clone();
            foreach (DataRow row in list)
            {
                // Posting sums are matched by transaction id, and only the first matching group is
                // used. The amount is that group's Amount plus VatAmount, and without a match it
                // stays null.
                var rows = dtPosting.Select(string.Format("transactionFID = '{0}'", row["transactionID"]));
                if (rows.Length > 0)
                    row["amount"] = (decimal)rows[0]["amount"] + (decimal)rows[0]["vatAmount"];
                sorteddt.ImportRow(row);
            }

            // The sorted copy replaces the unsorted table as the data member.
            m_dataMember = sorteddt;
            return TzCommandError.TzOK;
        }

        #endregion Methods 
    }
}
