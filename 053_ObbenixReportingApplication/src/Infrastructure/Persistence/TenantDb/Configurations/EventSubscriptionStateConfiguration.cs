/*
 * Maps each tenant's event subscription state to tenant_reporting.EventSubscriptionState, with one
 * row per tenant keyed by its tenant id. Only the sequence, error count and update time are
 * required; the other columns may be null until they are first set.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Obbenix.Reporting.Application.Infrastructure.EventLog.TenantDb;

namespace Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb.Configurations;

internal class EventSubscriptionStateConfiguration : IEntityTypeConfiguration<EventSubscriptionState>
{
    public void Configure(EntityTypeBuilder<EventSubscriptionState> builder)
    {
        builder.ToTable("EventSubscriptionState", "tenant_reporting");

        builder.HasKey(e => e.TenantId);

        // The tenant id is stored as the primitive inside the value object and rebuilt with
        // TenantId.Of on read, so every key read back passes through that factory.
        builder.Property(e => e.TenantId)
            .HasConversion(
                v => v.Value,
                v => Domain.Common.ValueObjects.TenantId.Of(v))
            .IsRequired();

        builder.Property(e => e.BoundMasterDbId)
            .IsRequired(false);

        builder.Property(e => e.LastProcessedSequence)
            .IsRequired();

        builder.Property(e => e.LastProcessedEventId)
            .IsRequired(false);

        builder.Property(e => e.LastRebindAtUtc)
            .IsRequired(false);

        builder.Property(e => e.LastProcessedAtUtc)
            .IsRequired(false);

        // The column is typed NVARCHAR(MAX), a SQL Server type, so stored error text has no
        // declared length limit.
        builder.Property(e => e.LastError)
            .HasColumnType("NVARCHAR(MAX)")
            .IsRequired(false);

        builder.Property(e => e.ErrorCount)
            .IsRequired();

        builder.Property(e => e.UpdatedAtUtc)
            .IsRequired();
    }
}
