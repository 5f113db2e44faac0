using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Core.Application.Services.Invoices.Dto;
using Obbenix.Core.Common.DTO.Accounting.Syncronization;
using Obbenix.Core.Domain.Invoices;
using Obbenix.Core.Domain.Shared.ValueObjects;
using Obbenix.Core.Domain.StandingOrders;
using Obbenix.Core.Domain.Transactions;
using Obbenix.Core.Server.Domain.CamtReports.DTO;

namespace Obbenix.Core.Application.Repositories
{
    /// <summary>Accounts of the current client and their file import templates.</summary>
    public interface IAccountRepository
    {
        /// <summary>The account with this code, or Account.Undefined.</summary>
        Task<Account> GetAccountDataByCode(string code, CancellationToken cancellationToken);

        /// <summary>The stored import template of the account, or null.</summary>
        Task<Template?> GetTemplate(string accountCode, CancellationToken cancellationToken);

        Task SaveTemplate(string accountCode, Template template, CancellationToken cancellationToken);
    }

    /// <summary>Stored bank statement reports of the current client.</summary>
    public interface ICamtReportRepository
    {
        /// <summary>Reports matching every given criterion; null criteria do not narrow.</summary>
        Task<IEnumerable<CamtReport>> GetReports(string bankAccountNumber, string iban, string altIban, DateTime? dateFrom,
            DateTime? dateUntil, int? type, int[] reportIds, CancellationToken cancellationToken);

        Task<CamtReport> GetById(int id, CancellationToken cancellationToken);

        Task<IEnumerable<CamtReport>> GetByIds(int[] ids, CancellationToken cancellationToken);

        /// <summary>Stores a new report and returns its id.</summary>
        Task<int> Insert(CamtReport report, CancellationToken cancellationToken);

        Task Update(CamtReport report, CancellationToken cancellationToken);

        Task Delete(int id, CancellationToken cancellationToken);
    }

    /// <summary>The journal; the legacy server hands in its implementation.</summary>
    public interface ITransactionRepository
    {
        Task Add(Transaction transaction, CancellationToken cancellationToken);
    }

    /// <summary>Invoices with their positions; the legacy server hands in its implementation.</summary>
    public interface IInvoiceRepository
    {
        /// <summary>The invoices with these ids, in the order of the ids.</summary>
        Task<IEnumerable<Invoice>> Get(Guid[] ids, CancellationToken cancellationToken);

        Task Save(IEnumerable<Invoice> invoices, CancellationToken cancellationToken);

        Task Delete(Guid[] ids, CancellationToken cancellationToken);
    }

    /// <summary>Reads one invoice with the postings booked on it.</summary>
    public interface IInvoiceReadOnlyRepository
    {
        Task<Invoice> Get(Guid invoiceId, CancellationToken cancellationToken);
    }

    public interface IStandingOrderRepository
    {
        Task<IEnumerable<StandingOrder>> GetAll(CancellationToken cancellationToken);

        Task<StandingOrder> GetById(int id, CancellationToken cancellationToken);

        Task<StandingOrder> Insert(StandingOrder standingOrder, CancellationToken cancellationToken);

        Task<StandingOrder> Update(StandingOrder standingOrder, CancellationToken cancellationToken);

        Task Delete(int id, CancellationToken cancellationToken);
    }

    /// <summary>The current client's settings for matching payments with invoices.</summary>
    public interface IReconciliationSettingsRepository
    {
        Task<InvoicePaymentSettings> Get(CancellationToken cancellationToken);
    }
}

namespace Obbenix.Core.Application.Services.Invoices.Dto
{
    /// <summary>
    /// How a payment's reference number is read (where the invoice and party numbers stand in it)
    /// and what differences are tolerated.
    /// </summary>
    public class InvoicePaymentSettings
    {
        public bool UseReferenceNumber { get; set; }
        public int InvoiceNumLength { get; set; }
        public int InvoiceNumIndex { get; set; }
        public bool TrimInvoiceFreeNumber { get; set; }
        public bool UseInvoiceFreeNumber { get; set; }
        public int PartyNumIndex { get; set; }
        public int PartyNumLength { get; set; }
        public bool TrimPartyFreeNumber { get; set; }
        public bool UsePartyFreeNumber { get; set; }
        public int ToleranceDays { get; set; }
        public decimal ToleranceDiscount { get; set; }
        public decimal ToleranceWriteOff { get; set; }
        public bool DiscountSwissRounded { get; set; }
    }
}

namespace Obbenix.Core.Server.Domain.CamtReports.DTO
{
    /// <summary>A stored bank statement report; its file lies on the file server under FileId.</summary>
    public class CamtReport
    {
        public int Id { get; set; }
        public Guid FileId { get; set; }
        public string BankAccount { get; set; }
        public string IBAN { get; set; }
        public int Type { get; set; }
        public DateTime DateFrom { get; set; }
        public DateTime DateUntil { get; set; }
        public DateTime CreationDate { get; set; }
        public bool Processed { get; set; }
    }
}

namespace Obbenix.Core.Application
{
    public static class Constant
    {
        /// <summary>Stored report files are UTF-8.</summary>
        public static readonly System.Text.Encoding DEFAULT_FILE_ENCODING = new System.Text.UTF8Encoding(false);
    }
}

namespace Obbenix.Core.Application.Providers.Vats
{
    using Vat = Obbenix.Core.Domain.Shared.ValueObjects.Vat;

    public interface IVatsProvider
    {
        /// <summary>Every rate stored under the VAT code, whatever its date.</summary>
        Task<IEnumerable<Vat>> GetAllVatRatesByCode(string code, CancellationToken cancellationToken);
    }
}
