using System;
using System.Collections.Generic;
using System.Data;
using System.Threading;
using System.Threading.Tasks;
using IxtaVik;
using JalraRex.Core.Data.Mappers;
using Obbenix.Core.Application.Repositories;
using Obbenix.Core.Domain.Invoices;
using Obbenix.Core.Domain.Transactions;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;

namespace JalraRex.Core.Data.Repositories
{
    /// <summary>The legacy journal behind the Obbenix.Core transaction repository: a transaction is imported with its postings in the scope's session.</summary>
    public class TransactionRepository(INetClientProvider netClientProvider, TransactionMapper transactionMapper, PostingMapper postingMapper) : ITransactionRepository
    {
        public Task Add(Transaction transaction, CancellationToken cancellationToken)
        {
            var ds = new DataSet();
            ds.Tables.Add(transactionMapper.Map(transaction).ExportToFullDataTable());
            ds.Tables.Add(postingMapper.Map(transaction.Id, transaction.GetPostings()));
            new TzDataManager(netClientProvider.TZ_CI, true).Import(TzImportKind.Transaction, TzFilter.EmptyFilter | TzTable.Transaction, ds, false)
                .ThrowExceptionIfError();
            return Task.CompletedTask;
        }
    }

    /// <summary>The legacy invoices behind the Obbenix.Core invoice repository (read, saved and deleted in the scope's session).</summary>
    public class InvoiceRepository(INetClientProvider netClientProvider) : IInvoiceRepository
    {
        public Task<IEnumerable<Invoice>> Get(Guid[] ids, CancellationToken cancellationToken)
        {
            TzNetClient TZ_CI = netClientProvider.TZ_CI;
            var result = new List<Invoice>();
            foreach (Guid id in ids)
                result.Add(InvoiceMapper.Map(Read(TZ_CI, id), TZ_CI));
            return Task.FromResult<IEnumerable<Invoice>>(result);
        }

        /// <summary>The invoice row, its pay term's details and its postings in posting order, as InvoiceMapper reads them.</summary>
        static DataSet Read(TzNetClient TZ_CI, Guid id)
        {
            var ds = new DataSet();
            var dbm = new TzDBManager(TZ_CI, false);
            dbm.Table = TzTable.Invoice;
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.FrnFlt = dbm.FrnFlt.Empty | TzInvoiceFrnFilter.CurISO | TzInvoiceFrnFilter.CurNum | TzInvoiceFrnFilter.RoundLocal | TzInvoiceFrnFilter.RoundForeign
                | TzInvoiceFrnFilter.PaytermCode | TzInvoiceFrnFilter.PaytermDaysDue | TzInvoiceFrnFilter.MediumNumber | TzInvoiceFrnFilter.IsInvoice;
            dbm.Criteria.Add(TzInvoiceFilter.ID, TzSQLOperator.Equal, id, true);
            dbm.Criteria.Add(TzInvoiceFilter.ClientID, TzSQLOperator.Equal, TZ_CI.ClientID, true);
            dbm.dbSelect(out DataTable dtInvoice).ThrowExceptionIfError();
            if (dtInvoice.Rows.Count == 0)
                throw new NotFoundException("Invoice with id " + id + " is not found");
            dtInvoice.TableName = TzTable.Invoice.ToString();
            ds.Tables.Add(dtInvoice);

            dbm.Table = TzTable.PaytermDetail;
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.Criteria.Add(TzPayTermDetailFilter.PayTermFID, TzSQLOperator.Equal, new TzDataRow(dtInvoice.Rows[0])[TzInvoiceFilter.FK_Payterm].IntValue, true);
            dbm.Order.Add(TzPayTermDetailFilter.PaytermDays);
            dbm.dbSelect(out DataTable dtPaytermDetail).ThrowExceptionIfError();
            dtPaytermDetail.TableName = TzTable.PaytermDetail.ToString();
            ds.Tables.Add(dtPaytermDetail);

            dbm.Table = TzTable.Posting;
            dbm.SelFlt = dbm.SelFlt.All;
            dbm.FrnFlt = dbm.FrnFlt.Empty | TzPostingFrnFilter.CurISO | TzPostingFrnFilter.CurNum | TzPostingFrnFilter.AccCode | TzPostingFrnFilter.TaxAccCode
                | TzPostingFrnFilter.RevTaxAccCode | TzPostingFrnFilter.TaxCode | TzPostingFrnFilter.CCCode;
            dbm.Criteria.Add(TzPostingFilter.FK_Transactionguid, TzSQLOperator.Equal, id, true);
            dbm.Order.Add(TzPostingFilter.OrderNr);
            dbm.dbSelect(out DataTable dtPosting).ThrowExceptionIfError();
            dtPosting.TableName = TzTable.Posting.ToString();
            ds.Tables.Add(dtPosting);
            return ds;
        }

        public Task Save(IEnumerable<Invoice> invoices, CancellationToken cancellationToken)
        {
            DataSet ds = null;
            foreach (Invoice invoice in invoices)
                ds = InvoiceMapper.Map(invoice, ds);
            if (ds != null)
                new TzDataManager(netClientProvider.TZ_CI, true).Import(TzImportKind.Invoice, TzFilter.EmptyFilter | TzTable.tabTransaction, ds, false)
                    .ThrowExceptionIfError();
            return Task.CompletedTask;
        }

        public Task Delete(Guid[] ids, CancellationToken cancellationToken)
        {
            OnInvoice.DeleteInvoices(netClientProvider.TZ_CI, ids).ThrowExceptionIfError();
            return Task.CompletedTask;
        }
    }
}

namespace JalraRex.Core.Repositories
{
    // The session's service container registers these (TzNetClient's static constructor); no
    // Obbenix.Core service asks for them yet, so they hold no members.
    public interface ITransactionModifier { }

    public class TransactionModifier : ITransactionModifier { }

    public interface IPaymentRepository { }

    public class PaymentRepository : IPaymentRepository { }
}
