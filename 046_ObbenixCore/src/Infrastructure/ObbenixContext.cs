using System.Data.Common;
using Microsoft.EntityFrameworkCore;
using Obbenix.Core.Data.Model;
using Obbenix.Core.Infrastructure.Model;

namespace Obbenix.Core.Infrastructure
{
    /// <summary>
    /// The client database as the core reads and writes it (SQL Server). Each entity maps to the table
    /// of its name; the schema ships as the embedded scripts that DbCreator runs.
    /// </summary>
    public class ObbenixContext : DbContext
    {
        public ObbenixContext(DbContextOptions<ObbenixContext> options) : base(options)
        {
        }

        public DbSet<Client> Clients => Set<Client>();
        public DbSet<IsDefault> IsDefault => Set<IsDefault>();
        public DbSet<Model.Currency> Currencies => Set<Model.Currency>();
        public DbSet<CurrencyRate> CurrencyRates => Set<CurrencyRate>();
        public DbSet<FiscalYear> FiscalYears => Set<FiscalYear>();
        public DbSet<Model.Account> Accounts => Set<Model.Account>();
        public DbSet<BankAccount> BankAccounts => Set<BankAccount>();
        public DbSet<VatRate> VatRates => Set<VatRate>();
        public DbSet<Posting> Postings => Set<Posting>();
        public DbSet<CamtReport> CamtReports => Set<CamtReport>();
        public DbSet<Model.File> Files => Set<Model.File>();
        public DbSet<Report> Reports => Set<Report>();
        public DbSet<Model.StandingOrder> StandingOrders => Set<Model.StandingOrder>();
        public DbSet<Model.StandingOrderInvoice> StandingOrderInvoices => Set<Model.StandingOrderInvoice>();
        public DbSet<Invoice> Invoices => Set<Invoice>();
        public DbSet<InvoiceBalance> InvoiceBalances => Set<InvoiceBalance>();
        public DbSet<CDAccount> CDAccounts => Set<CDAccount>();
        public DbSet<CDPosting> CDPostings => Set<CDPosting>();
        public DbSet<PayTerm> PayTerms => Set<PayTerm>();

        protected override void OnModelCreating(ModelBuilder modelBuilder)
        {
            modelBuilder.Entity<Client>().ToTable("Client").HasKey(e => e.ClientID);
            modelBuilder.Entity<IsDefault>().ToTable("IsDefault").HasKey(e => e.DefaultID);
            // WithMany() has no inverse collection, so the navigation goes one way only; the same
            // holds for the other WithMany() calls.
            modelBuilder.Entity<IsDefault>().HasOne(e => e.DefaultCurrency).WithMany().HasForeignKey(e => e.DefCurrencyFID);
            modelBuilder.Entity<Model.Currency>().ToTable("Currency").HasKey(e => e.CurrencyID);
            modelBuilder.Entity<CurrencyRate>().ToTable("CurrencyRate").HasKey(e => e.CurrencyRateID);
            modelBuilder.Entity<FiscalYear>().ToTable("FiscalYear").HasKey(e => e.FiscalYearID);
            modelBuilder.Entity<Model.Account>().ToTable("Account").HasKey(e => e.AccountID);
            modelBuilder.Entity<Model.Account>().HasOne(e => e.Currency).WithMany().HasForeignKey(e => e.CurrencyFID);
            modelBuilder.Entity<BankAccount>().ToTable("BankAccount").HasKey(e => e.BankAccountID);
            modelBuilder.Entity<BankAccount>().HasOne(e => e.Account).WithMany().HasForeignKey(e => e.AccountFID);
            modelBuilder.Entity<VatRate>().ToTable("VatRate").HasKey(e => e.VatRateID);
            // Four entities map to tables whose names differ from the class: CorePosting,
            // CoreFile, CoreReport and CoreInvoice.
            modelBuilder.Entity<Posting>().ToTable("CorePosting").HasKey(e => e.PostingID);
            modelBuilder.Entity<CamtReport>().ToTable("CamtReport").HasKey(e => e.CamtReportID);
            modelBuilder.Entity<Model.File>().ToTable("CoreFile").HasKey(e => e.FileID);
            modelBuilder.Entity<Report>().ToTable("CoreReport").HasKey(e => e.ReportID);
            modelBuilder.Entity<Model.StandingOrder>().ToTable("StandingOrder").HasKey(e => e.StandingOrderID);
            modelBuilder.Entity<Model.StandingOrder>().HasOne(e => e.Currency).WithMany().HasForeignKey(e => e.CurrencyFID);
            // Deleting a standing order deletes its invoice links too; the invoices themselves
            // stay.
            modelBuilder.Entity<Model.StandingOrder>().HasMany(e => e.StandingOrderInvoices).WithOne().HasForeignKey(e => e.StandingOrderFID)
                .OnDelete(DeleteBehavior.Cascade);
            modelBuilder.Entity<Model.StandingOrderInvoice>().ToTable("StandingOrderInvoice").HasKey(e => e.StandingOrderInvoiceID);
            modelBuilder.Entity<Model.StandingOrderInvoice>().HasOne(e => e.Invoice).WithMany().HasForeignKey(e => e.InvoiceFID);
            modelBuilder.Entity<Invoice>().ToTable("CoreInvoice").HasKey(e => e.InvoiceID);
            modelBuilder.Entity<Invoice>().HasOne(e => e.PayTerm).WithMany().HasForeignKey(e => e.PayTermFID);
            // The invoice key is the primary key, so there is one balance row per invoice.
            modelBuilder.Entity<InvoiceBalance>().ToTable("InvoiceBalance").HasKey(e => e.InvoiceFID);
            modelBuilder.Entity<CDAccount>().ToTable("CDAccount").HasKey(e => e.CDAccountID);
            modelBuilder.Entity<CDPosting>().ToTable("CDPosting").HasKey(e => e.CDPostingID);
            modelBuilder.Entity<CDPosting>().HasOne(e => e.PostingRecord).WithMany().HasForeignKey(e => e.PostingRecordFID);
            // PostingRecord and PayTermDetail have no DbSet; they are reached through
            // CDPosting.PostingRecord and PayTerm.PayTermDetails.
            modelBuilder.Entity<PostingRecord>().ToTable("PostingRecord").HasKey(e => e.PostingRecordID);
            modelBuilder.Entity<PayTerm>().ToTable("PayTerm").HasKey(e => e.PayTermID);
            modelBuilder.Entity<PayTerm>().HasMany(e => e.PayTermDetails).WithOne(e => e.PayTerm).HasForeignKey(e => e.PayTermFID);
            modelBuilder.Entity<PayTermDetail>().ToTable("PayTermDetail").HasKey(e => e.PayTermDetailID);
        }
    }

    /// <summary>The open connection and transaction of the current session; the legacy server hands it in.</summary>
    public interface IDbContextAccessor
    {
        DbConnection Connection { get; }

        /// <summary>
        /// Null when the session works outside a transaction.
        /// </summary>
        DbTransaction? Transaction { get; }
    }

    public interface IObbenixContextProvider
    {
        ObbenixContext GetContext();
    }

    public interface IDbCreator
    {
        Task UpgradeDatabaseToLatestVersion(ObbenixContext context, string[] resourcePrefixes);
    }

    /// <summary>The schema version recorded in the database (table DbMeta, row "DbJsonSchemaVersion").</summary>
    public static class MetaHelper
    {
        public const string SchemaVersionKey = "DbJsonSchemaVersion";

        /// <summary>"0.0" while the database has no DbMeta table or no version row.</summary>
        public static async Task<string> GetDbJsonSchemaVersionAsync(ObbenixContext context)
        {
            // The OBJECT_ID test in the same batch lets this run on a database without DbMeta,
            // where it returns one NULL row. SqlQueryRaw of a scalar type needs the column to be
            // named Value. {0} is sent as a parameter.
            var versions = await context.Database
                .SqlQueryRaw<string>("IF OBJECT_ID(N'dbo.DbMeta') IS NULL SELECT CAST(NULL AS nvarchar(50)) AS [Value] ELSE SELECT [Value] FROM dbo.DbMeta WHERE [Name] = {0}", SchemaVersionKey)
                .ToListAsync();
            // Blank or NULL values are skipped and "0.0" stands in when none is left. With several
            // rows and no ORDER BY, which one comes first isn't fixed.
            return versions.FirstOrDefault(v => !string.IsNullOrWhiteSpace(v)) ?? "0.0";
        }
    }
}

namespace Obbenix.Core.Database.Schema
{
    /// <summary>Marks the assembly that carries the schema scripts (Obbenix.Core.Database.Schema.Migrations.*.sql).</summary>
    public static class DbCreator
    {
    }
}

namespace Obbenix.Core.Infrastructure.Helpers
{
    using System.Xml;

    public static class ConfigHelper
    {
        /// <summary>The XML document of a stored configuration, or null for empty or malformed text.</summary>
        public static XmlDocument? ExtractXml(string? config)
        {
            // Blank text isn't parsed at all.
            if (string.IsNullOrWhiteSpace(config))
                return null;

            var document = new XmlDocument();
            try
            {
                document.LoadXml(config);
            }
            catch (XmlException)
            {
                return null;
            }

            return document;
        }
    }
}

namespace Obbenix.Core.Infrastructure.Extensions
{
    using Obbenix.Core.Domain.Shared.ValueObjects;

    public static class TaskExtensions
    {
        /// <summary>The task's result passed through a function.</summary>
        public static async Task<TResult> Map<T, TResult>(this Task<T> task, Func<T, TResult> map) => map(await task);
    }

    public static class DateExtensions
    {
        /// <summary>The date, no earlier than SQL Server's datetime minimum (1753-01-01).</summary>
        public static DateTime GetSqlSafeValue(this Date date)
        {
            // SQL Server's datetime rejects earlier values. A null date or, for example,
            // 0001-01-01 becomes 1753-01-01; later dates pass unchanged.
            var min = new DateTime(1753, 1, 1);
            return date == null || date.Value < min ? min : date.Value;
        }
    }
}
