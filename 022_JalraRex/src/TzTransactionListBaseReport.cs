/*
 * Shared logic for the transaction list reports: a filter with a date range, a transaction type
 * and a single transaction, plus a data member that holds posting lines. CreateFilter seeds the
 * dates with the default range from SQLTransaction.GetDates and sets the two ids to values meaning
 * no restriction. GetDataMember either takes a Posting table already supplied in the incoming
 * dataset, or queries the current fiscal year's postings using the filter values. After a query it
 * also attaches three tables computed from the result.
 */
using System;
using System.Collections.Generic;
using System.Data;
using OBBENIX.Lib;
using OBBENIX.Types;
using IxtaVik;
using ObbenixAccessSerket;

namespace JalraRex
{
    abstract class TzTransactionListBaseReport : TzGLReport
    {
        internal override TzCommandError CreateFilter(TzNetClient TZ_CI)
        {
            TzCommandError ce = base.CreateFilter(TZ_CI);
            if (ce != TzCommandError.TzOK)
                return ce;

            // DateTime.Now is only an initial value, since GetDates overwrites both dates through
            // ref. A failure returns before any column is added.
            DateTime Date1 = DateTime.Now;
            DateTime Date2 = DateTime.Now;
            ce = SQLTransaction.GetDates(TZ_CI, ref Date1, ref Date2);
            if (ce != TzCommandError.TzOK)
                return ce;

            m_reportFilter.Columns.Add("dateFrom", typeof(System.DateTime));
            m_reportFilter.Columns.Add("dateUntil", typeof(System.DateTime));
            m_reportFilter.Columns.Add("transactionTypeFID", typeof(int));
            m_reportFilter.Columns.Add("transactionFID", typeof(Guid));

            DataRow FilterRow = m_reportFilter.Rows[0];
            // -1 and Guid.Empty mean no restriction. GetDataMember adds a transaction or type
            // criterion only when the value differs from these.
            FilterRow["transactionTypeFID"] = -1;
            FilterRow["transactionFID"] = Guid.Empty;
            FilterRow["dateFrom"] = Date1;
            FilterRow["dateUntil"] = Date2;

            return ce;
        }

        internal override TzCommandError GetDataMember(TzNetClient TZ_CI)
        {
            TzCommandError ce = TzCommandError.TzOK;

            int trType = (int)m_reportFilter.Rows[0]["transactionTypeFID"];
            Guid trFID;
            // If the stored value does not parse as a Guid, for example a DBNull whose text is
            // empty, TryParse leaves trFID as Guid.Empty. In that case no single-transaction
            // criterion is added.
            Guid.TryParse(m_reportFilter.Rows[0]["transactionFID"].ToString(), out trFID);

            // A Posting table already in the incoming dataset becomes the data member instead of
            // running a query. It is removed from ds_in because a DataTable can belong to only one
            // DataSet. This path attaches no calculated tables.
            if (TZ_CI.ds_in.Tables.Contains("Posting"))
            {
                m_dataMember = TZ_CI.ds_in.Tables["Posting"];
                TZ_CI.ds_in.Tables.Remove("Posting");
            }
            else
            {
                TzDBDataViewManager dvMgr = null;
                ce = TzDBDataViewManager.GetInstance(TZ_CI, TzDataViewEnum.TzDataViewTransactionPosting, ref dvMgr);
                if (ce != TzCommandError.TzOK)
                    return ce;

                DateTime Date1 = DateTime.Now;
                DateTime Date2 = DateTime.Now;
                // The default range is read again so the filter dates can be compared with it
                // below.
                ce = SQLTransaction.GetDates(TZ_CI, ref Date1, ref Date2);
                if (ce != TzCommandError.TzOK)
                    return ce;

                DateTime date1 = (DateTime)FilterRow["dateFrom"];
                DateTime date2 = (DateTime)FilterRow["dateUntil"];

                TzDBManager DBMgr = new TzDBManager(TZ_CI, TzTable.Posting);
                // Postings are always limited to the current fiscal year, and the criteria below
                // only narrow this further.
                DBMgr.Criteria.Add(TzPostingFrnFilter.FiscalYearFID, TzSQLOperator.EqualTo, TZ_CI.FiscalYearID, true);

                // A specific transaction takes precedence: when trFID is set, the transaction type
                // is ignored even if it is not -1.
                if (trFID != Guid.Empty)
                    DBMgr.Criteria.Add(TzPostingFilter.TransactionFID, TzSQLOperator.EqualTo, trFID, true);
                else if (trType != -1)
                    DBMgr.Criteria.Add(TzPostingFrnFilter.TypeFID, TzSQLOperator.EqualTo, trType, true);

                // Only add the date filter when the filtering date
                // is set and it is not match the default
                // settings of the company its start and end date
                if (date1.Date != Date1.Date || date2.Date != Date2.Date)
                {
                    // The comparison is by day only, so a filter that differs from the default
                    // only in time of day adds no bounds. If either day differs, both inclusive
                    // DocDate bounds are added.
                    DBMgr.Criteria.Add(TzPostingFrnFilter.DocDate, TzSQLOperator.MoreOrEqual, date1, true);
                    DBMgr.Criteria.Add(TzPostingFrnFilter.DocDate, TzSQLOperator.LessOrEqual, date2, true);
                }

                // SelFlt and FrnFlt are assigned after FillDBManager, so the values set below are
                // the ones in effect for the select.
                dvMgr.FillDBManager(DBMgr);
                DBMgr.SelFlt = DBMgr.SelFlt.All;
                // All own posting fields are selected above. The foreign fields listed here are
                // added to the columns of the data member.
                DBMgr.FrnFlt = DBMgr.FrnFlt.Empty
                    | TzPostingFrnFilter.FiscalYearFID
                    | TzPostingFrnFilter.DocDate
                    | TzPostingFrnFilter.DocNum
                    | TzPostingFrnFilter.TransactionFID
                    | TzPostingFrnFilter.TypeFID
                    | TzPostingFrnFilter.Pno1FID
                    | TzPostingFrnFilter.Pno2FID
                    | TzPostingFrnFilter.Pno3FID
                    | TzPostingFrnFilter.Code
                    | TzPostingFrnFilter.CocFID
                    | TzPostingFrnFilter.Name
                    | TzPostingFrnFilter.Debit
                    | TzPostingFrnFilter.Credit
                    | TzPostingFrnFilter.VatAmount
                    | TzPostingFrnFilter.VatTransactionFID
                    | TzPostingFrnFilter.VatPersonFID
                    | TzPostingFrnFilter.VatDocNum
                    | TzPostingFrnFilter.VatDocDate
                    | TzPostingFrnFilter.VatTypeFID
                    | TzPostingFrnFilter.VatSerial
                    | TzPostingFrnFilter.OriginalAmount
                    | TzPostingFrnFilter.OriginalDebit
                    | TzPostingFrnFilter.OriginalCredit
                    | TzPostingFrnFilter.OriginalVatAmountCalculated
                    | TzPostingFrnFilter.CodeInvoice
                    | TzPostingFrnFilter.CocName
                    | TzPostingFrnFilter.TransactionLink
                    | TzPostingFrnFilter.TransactionDocNum
                    | TzPostingFrnFilter.TransactionDocDate
                    | TzPostingFrnFilter.TransactionExchangeDate
                    | TzPostingFrnFilter.TransactionExchangeRate
                    | TzPostingFrnFilter.TransactionFileState
                    | TzPostingFrnFilter.TransactionFileUser
                    | TzPostingFrnFilter.TransactionFileDate
                    | TzPostingFrnFilter.InvoiceDate
                    | TzPostingFrnFilter.InvoiceNum
                    | TzPostingFrnFilter.InvoiceDocNum
                    | TzPostingFrnFilter.InvoiceLastModifyDate
                    | TzPostingFrnFilter.InvoiceLastModifyUser
                    | TzPostingFrnFilter.InvoiceLastModifyUserName
                    | TzPostingFrnFilter.InvoiceDeleteDate
                    | TzPostingFrnFilter.InvoiceDeleteUser
                    | TzPostingFrnFilter.EventOwner
                    | TzPostingFrnFilter.InvoiceAmount
                    | TzPostingFrnFilter.InvoiceCurrency
                    | TzPostingFrnFilter.InvoiceTaxKey
                    | TzPostingFrnFilter.InvoiceExchangeRate
                    | TzPostingFrnFilter.InvoiceAkzBase
                    | TzPostingFrnFilter.VatIsoCode
                    | TzPostingFrnFilter.CurrencyCode
                    | TzPostingFrnFilter.TzPostingEmptyFilter01 // base currency code
                    | TzPostingFrnFilter.PaymentDate
                    | TzPostingFrnFilter.AmountPayment
                    | TzPostingFrnFilter.AmountChipValue
                    | TzPostingFrnFilter.PaymentFID
                    | TzPostingFrnFilter.PaymentDocNum
                    | TzPostingFrnFilter.DueDate
                    | TzPostingFrnFilter.Description
                    | TzPostingFrnFilter.Branch
                    | TzPostingFrnFilter.ActType
                    | TzPostingFrnFilter.ActCode
                    | TzPostingFrnFilter.ActCurrency
                    | TzPostingFrnFilter.BaseAmount
                    | TzPostingFrnFilter.ActPurchase
                    | TzPostingFrnFilter.ActVat
                    | TzPostingFrnFilter.ChargedVat
                    | TzPostingFrnFilter.ActAmount
                    | TzPostingFrnFilter.ActSales
                    | TzPostingFrnFilter.ActType_2
                    | TzPostingFrnFilter.ActPerson
                    | TzPostingFrnFilter.ActPerson_2
                    | TzPostingFrnFilter.ActCreateDate
                    | TzPostingFrnFilter.VatTransactionDocNum
                    | TzPostingFrnFilter.VatType
                    | TzPostingFrnFilter.CocCode
                    ;

                // The selected postings become the data member directly. A failure returns before
                // any calculation runs.
                ce = DBMgr.dbSelect(out m_dataMember);
                if (ce != TzCommandError.TzOK)
                    return ce;

                DataTable dtCalcPosting;
                DataTable dtVatInfo;
                DataTable dtCocInfo;

                // Guid.Empty is passed as the id. The call computes dtCalcPosting, dtVatInfo and
                // dtCocInfo from the postings just selected.
                ce = TzReportCalculator.CalculateRecapitualtion(TZ_CI, Guid.Empty, m_dataMember, out dtCalcPosting, out dtVatInfo, out dtCocInfo);
                if (ce != TzCommandError.TzOK)
                    return ce;

                // All three tables are attached to the output only after the calculation has
                // succeeded.
                AddOutReportTable(TZ_CI, dtCalcPosting);
                AddOutReportTable(TZ_CI, dtVatInfo);
                AddOutReportTable(TZ_CI, dtCocInfo);
            }

            // On both paths ce is TzOK here.
            return ce;
        }
    }
}
