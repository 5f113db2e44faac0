using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Microsoft.EntityFrameworkCore;
using Newtonsoft.Json;
using Obbenix.Core.Application;
using Obbenix.Core.Application.Providers;
using Obbenix.Core.Application.Providers.BankAccounts;
using Obbenix.Core.Application.Providers.ClientInfos;
using Obbenix.Core.Application.Providers.ClientInfos.DTO;
using Obbenix.Core.Application.Providers.Currencies;
using Obbenix.Core.Application.Providers.FiscalYears;
using Obbenix.Core.Application.Providers.Postings;
using Obbenix.Core.Application.Providers.Vats;
using Obbenix.Core.Application.Repositories;
using Obbenix.Core.Application.Services.DocumentService;
using Obbenix.Core.Application.Services.Reports;
using Obbenix.Core.Common.DTO.Accounting.Syncronization;
using Obbenix.Core.Domain.Shared.ValueObjects;
using Obbenix.Core.Infrastructure.Helpers;
using Obbenix.Core.Server.Domain.CamtReports.DTO;
using Dto = Obbenix.Core.Application.Providers;
using ServiceReport = Obbenix.Core.Application.Services.Reports.DTO.Report;

namespace Obbenix.Core.Infrastructure.Repositories
{
    /// <summary>Accounts of the current client; a template is kept as JSON on its account.</summary>
    public class AccountRepository(ObbenixContext context, IClientContextAccessor clientContext) : IAccountRepository
    {
        public async Task<Account> GetAccountDataByCode(string code, CancellationToken cancellationToken)
        {
            // Currency is loaded with the account because its ISO code builds the result.
            // SingleOrDefaultAsync throws if the client has two accounts with the same code.
            var account = await context.Accounts.Include(a => a.Currency)
                .SingleOrDefaultAsync(a => a.ClientFID == clientContext.ClientId && a.Code == code, cancellationToken);
            // An unknown code yields Account.Undefined, never null.
            return account == null ? Account.Undefined : new Account(account.Code, Currency.Of(account.Currency.IsoCode));
        }

        public async Task<Template?> GetTemplate(string accountCode, CancellationToken cancellationToken)
        {
            var json = await context.Accounts.Where(a => a.ClientFID == clientContext.ClientId && a.Code == accountCode)
                .Select(a => a.ImportTemplate).SingleOrDefaultAsync(cancellationToken);
            // A null or empty stored template means none, so null is returned without
            // deserializing.
            return string.IsNullOrEmpty(json) ? null : JsonConvert.DeserializeObject<Template>(json);
        }

        /// <summary>Throws when the client has no account with this code.</summary>
        public async Task SaveTemplate(string accountCode, Template template, CancellationToken cancellationToken)
        {
            var account = await context.Accounts.SingleAsync(a => a.ClientFID == clientContext.ClientId && a.Code == accountCode, cancellationToken);
            // The whole stored JSON is replaced by the new template.
            account.ImportTemplate = JsonConvert.SerializeObject(template);
            await context.SaveChangesAsync(cancellationToken);
        }
    }

    public class CamtReportRepository(ObbenixContext context, IClientContextAccessor clientContext) : ICamtReportRepository
    {
        public async Task<IEnumerable<CamtReport>> GetReports(string bankAccountNumber, string iban, string altIban, DateTime? dateFrom,
            DateTime? dateUntil, int? type, int[] reportIds, CancellationToken cancellationToken)
        {
            // Every filter below narrows this client-scoped query further, so the conditions
            // combine with AND.
            var query = context.CamtReports.Where(r => r.ClientFID == clientContext.ClientId);
            // A null or empty id list means no restriction by id.
            if (reportIds is { Length: > 0 })
                query = query.Where(r => reportIds.Contains(r.CamtReportID));
            // The three identifiers are alternatives: a report matches if any given one matches,
            // and a null one is skipped. With all three null or empty, there is no account filter
            // at all.
            if (!string.IsNullOrEmpty(bankAccountNumber) || !string.IsNullOrEmpty(iban) || !string.IsNullOrEmpty(altIban))
                query = query.Where(r => (bankAccountNumber != null && r.BankAccount == bankAccountNumber) || (iban != null && r.IBAN == iban) || (altIban != null && r.IBAN == altIban));
            // Both date filters keep reports whose period overlaps the range. For example, a
            // report for days 10 to 20 is kept for the range 15 to 30, because it ends on or after
            // 15 and starts on or before 30.
            if (dateFrom.HasValue)
                query = query.Where(r => r.DateUntil >= dateFrom.Value);
            if (dateUntil.HasValue)
                query = query.Where(r => r.DateFrom <= dateUntil.Value);
            if (type.HasValue)
                query = query.Where(r => r.Type == type.Value);
            // The query runs first; the mapping to DTOs happens in memory afterwards.
            return (await query.OrderBy(r => r.DateFrom).ToListAsync(cancellationToken)).Select(ToDto).ToList();
        }

        /// <summary>
        /// Null when the id is not a report of the current client.
        /// </summary>
        public async Task<CamtReport> GetById(int id, CancellationToken cancellationToken) =>
            (await GetByIds([id], cancellationToken)).SingleOrDefault();

        /// <summary>
        /// Ids of other clients' reports are left out without error, and the result does not follow
        /// the order of ids.
        /// </summary>
        public async Task<IEnumerable<CamtReport>> GetByIds(int[] ids, CancellationToken cancellationToken) =>
            (await context.CamtReports.Where(r => r.ClientFID == clientContext.ClientId && ids.Contains(r.CamtReportID)).ToListAsync(cancellationToken))
            .Select(ToDto).ToList();

        public async Task<int> Insert(CamtReport report, CancellationToken cancellationToken)
        {
            // ClientFID is set here and never taken from the DTO, so a new report always belongs
            // to the current client.
            var entity = new Model.CamtReport { ClientFID = clientContext.ClientId };
            Copy(report, entity);
            context.CamtReports.Add(entity);
            await context.SaveChangesAsync(cancellationToken);
            // The id is read after SaveChangesAsync, once it has been assigned.
            return entity.CamtReportID;
        }

        public async Task Update(CamtReport report, CancellationToken cancellationToken)
        {
            // Throws if the report is not one of the current client's.
            var entity = await context.CamtReports.SingleAsync(r => r.ClientFID == clientContext.ClientId && r.CamtReportID == report.Id, cancellationToken);
            Copy(report, entity);
            await context.SaveChangesAsync(cancellationToken);
        }

        /// <summary>Removes the report and its file.</summary>
        public async Task Delete(int id, CancellationToken cancellationToken)
        {
            var entity = await context.CamtReports.SingleAsync(r => r.ClientFID == clientContext.ClientId && r.CamtReportID == id, cancellationToken);
            context.CamtReports.Remove(entity);
            // ExecuteDeleteAsync runs against the database at once and bypasses the change
            // tracker. The report's removal is only sent by SaveChangesAsync below, so the file
            // row goes first.
            await context.Files.Where(f => f.FileID == entity.FileFID).ExecuteDeleteAsync(cancellationToken);
            await context.SaveChangesAsync(cancellationToken);
        }

        /// <summary>
        /// Copies every field except the id and ClientFID, which the entity keeps.
        /// </summary>
        private static void Copy(CamtReport report, Model.CamtReport entity)
        {
            entity.FileFID = report.FileId;
            entity.BankAccount = report.BankAccount;
            entity.IBAN = report.IBAN;
            entity.Type = report.Type;
            entity.DateFrom = report.DateFrom;
            entity.DateUntil = report.DateUntil;
            entity.CreationDate = report.CreationDate;
            entity.Processed = report.Processed;
        }

        private static CamtReport ToDto(Model.CamtReport r) => new()
        {
            Id = r.CamtReportID, FileId = r.FileFID, BankAccount = r.BankAccount, IBAN = r.IBAN, Type = r.Type,
            DateFrom = r.DateFrom, DateUntil = r.DateUntil, CreationDate = r.CreationDate, Processed = r.Processed,
        };
    }

    /// <summary>Files kept in the client database.</summary>
    public class DbFileServer(ObbenixContext context, IClientContextAccessor clientContext) : IFileServer
    {
        public async Task<Stream> GetFileStreamAsync(Guid fileId, CancellationToken cancellationToken)
        {
            // SingleAsync throws unless the file exists for the current client. The stream is
            // read-only over the stored bytes.
            var file = await context.Files.SingleAsync(f => f.FileID == fileId && f.ClientFID == clientContext.ClientId, cancellationToken);
            return new MemoryStream(file.Content, writable: false);
        }

        public async Task<Guid> SaveFileAsync(Stream content, string fileName, CancellationToken cancellationToken)
        {
            // The whole content is buffered in memory because it is stored as one byte array.
            using var buffer = new MemoryStream();
            await content.CopyToAsync(buffer, cancellationToken);
            var file = new Model.File { FileID = Guid.NewGuid(), ClientFID = clientContext.ClientId, Name = fileName, Content = buffer.ToArray(), CreationDate = DateTime.Now };
            context.Files.Add(file);
            await context.SaveChangesAsync(cancellationToken);
            return file.FileID;
        }
    }

    /// <summary>
    /// Reports of the current client and fiscal year, and those depending on neither (-1). Each save
    /// of the layout file raises the report's version.
    /// </summary>
    public class ReportManager(ObbenixContext context, IClientContextAccessor clientContext) : IReportManager
    {
        /// <summary>
        /// -1 marks a report shared by all clients or all fiscal years. A report is visible when
        /// each owner is -1 or the current one.
        /// </summary>
        private IQueryable<Model.Report> Visible => context.Reports.Where(r =>
            (r.ClientFID == -1 || r.ClientFID == clientContext.ClientId) && (r.FiscalYearFID == -1 || r.FiscalYearFID == clientContext.FiscalYearId));

        public async Task<IList<ServiceReport>> GetReports(CancellationToken cancellationToken) =>
            (await Visible.OrderBy(r => r.Name).ToListAsync(cancellationToken)).Select(ToService).ToList();

        public async Task<ServiceReport> GetReport(Guid reportId, CancellationToken cancellationToken) =>
            ToService(await Visible.SingleAsync(r => r.ReportID == reportId, cancellationToken));

        public async Task<string> GetReportFile(Guid reportId, CancellationToken cancellationToken) =>
            (await Visible.SingleAsync(r => r.ReportID == reportId, cancellationToken)).FileContent;

        public async Task<ServiceReport> SaveReport(ServiceReport report, CancellationToken cancellationToken)
        {
            // A report outside Visible is treated as new. An empty id gets a fresh Guid; any other
            // id is kept.
            var entity = await Visible.SingleOrDefaultAsync(r => r.ReportID == report.Id, cancellationToken);
            if (entity == null)
            {
                entity = new Model.Report { ReportID = report.Id == Guid.Empty ? Guid.NewGuid() : report.Id };
                context.Reports.Add(entity);
            }

            entity.Type = report.ReportType;
            entity.Name = report.Name;
            // The flags are stored as owners: a dependent report is bound to the current client or
            // fiscal year, otherwise to -1. ToService turns them back into flags.
            entity.ClientFID = report.ClientDependent ? clientContext.ClientId : -1;
            entity.FiscalYearFID = report.FiscalYearDependent ? clientContext.FiscalYearId : -1;
            entity.ClientManaged = report.ClientManaged;
            entity.WithoutFrame = report.WithoutFrame;
            entity.ShowProperties = report.ShowProperties;
            await context.SaveChangesAsync(cancellationToken);
            return ToService(entity);
        }

        public async Task SaveReportFile(Guid reportId, string content, CancellationToken cancellationToken)
        {
            var entity = await Visible.SingleAsync(r => r.ReportID == reportId, cancellationToken);
            entity.FileContent = content;
            // Version counts only layout saves; SaveReport leaves it unchanged.
            entity.Version++;
            await context.SaveChangesAsync(cancellationToken);
        }

        public async Task DeleteReport(Guid reportId, CancellationToken cancellationToken)
        {
            context.Reports.Remove(await Visible.SingleAsync(r => r.ReportID == reportId, cancellationToken));
            await context.SaveChangesAsync(cancellationToken);
        }

        private static ServiceReport ToService(Model.Report r) => new()
        {
            Id = r.ReportID, ReportType = r.Type, Name = r.Name, ClientDependent = r.ClientFID != -1, ClientManaged = r.ClientManaged,
            FiscalYearDependent = r.FiscalYearFID != -1, WithoutFrame = r.WithoutFrame, ShowProperties = r.ShowProperties, Version = r.Version,
        };
    }
}
