/*
 * Defines the EF Core context of the VAT service, with sets for persistence models, domain
 * entities and tenant outbox messages in one database. The mapping comes from configuration
 * classes in this assembly, plus shared conventions for decimals and value objects. A static flag
 * lets migration tooling leave the posting-with-summary model out of the model.
 */
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.Vats.Application.Infrastructure.Outbox;
using Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Models;
using Obbenix.Fa.Vats.Domain.Write.Entities;

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence;

public class VatDbContext : DbContext
{
    public VatDbContext(DbContextOptions<VatDbContext> options) : base(options)
    {
    }

    /// <summary>
    /// Only for EF Core migrations.
    /// </summary>
    internal static bool IgnoreVatPostingWithSummaryModelForMigrations { get; set; }

    // ── Models ────────────────────────

    public DbSet<VatPostingModel> VatPostings => Set<VatPostingModel>();
    public DbSet<VatSummaryModel> VatSummaries => Set<VatSummaryModel>();
    public DbSet<VatPostingWithSummaryModel> VatPostingsWithSummary => Set<VatPostingWithSummaryModel>();

    // ── Entities ─────────────────────────────

    public DbSet<PostingCheckpoint> PostingCheckpoints => Set<PostingCheckpoint>();
    public DbSet<VatReport> VatReports => Set<VatReport>();

    // ── Outbox ──────────────────────────────────

    public DbSet<TenantOutboxMessage> OutboxMessages => Set<TenantOutboxMessage>();

    protected override void OnModelCreating(ModelBuilder modelBuilder)
    {
        // Registers every IEntityTypeConfiguration in this assembly. This runs before the Ignore
        // below, so an ignored model's configuration is dropped again afterwards.
        modelBuilder.ApplyConfigurationsFromAssembly(typeof(VatDbContext).Assembly);

        // The flag is static, so it applies to every context in the process that builds its model
        // while it is set. EF Core caches the built model, so the flag must be set before the
        // first model is created.
        if (IgnoreVatPostingWithSummaryModelForMigrations)
            modelBuilder.Ignore<VatPostingWithSummaryModel>();

        base.OnModelCreating(modelBuilder);
    }

    protected override void ConfigureConventions(ModelConfigurationBuilder configurationBuilder)
    {
        // Every decimal property without its own configuration maps to decimal(18,2), which allows
        // at most 16 digits before and 2 after the decimal point.
        configurationBuilder.Properties<decimal>().HavePrecision(18, 2);

        // Each listed value object type is mapped as a complex type wherever it appears as a
        // property. Its members become columns of the owning table rather than a separate entity.
        configurationBuilder.ComplexProperties<Domain.Common.ValueObjects.TenantId>();
        configurationBuilder.ComplexProperties<Domain.Common.ValueObjects.VatId>();
        configurationBuilder.ComplexProperties<Domain.Common.ValueObjects.AccountId>();
        configurationBuilder.ComplexProperties<Domain.Common.ValueObjects.TransactionId>();
        configurationBuilder.ComplexProperties<Domain.Common.ValueObjects.InvoiceId>();
        configurationBuilder.ComplexProperties<Domain.Common.ValueObjects.PostingId>();
        configurationBuilder.ComplexProperties<Domain.Common.ValueObjects.Date>();
        configurationBuilder.ComplexProperties<Domain.Common.ValueObjects.ModifyDate>();
        configurationBuilder.ComplexProperties<Domain.Common.ValueObjects.CurrencyAmount>();
        configurationBuilder.ComplexProperties<Domain.Common.ValueObjects.Amount>();
        configurationBuilder.ComplexProperties<Domain.Common.ValueObjects.AmountType>();
        configurationBuilder.ComplexProperties<Domain.Common.ValueObjects.DebitCredit>();

        configurationBuilder.ComplexProperties<Domain.Common.ValueObjects.Text>();

        base.ConfigureConventions(configurationBuilder);
    }
}
