/*
 * Maps outbox messages to tenant_reporting.OutboxMessages, storing both tenant identifiers as
 * their primitive values and putting a separate index on each so messages can be found by either
 * tenant id.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Obbenix.Reporting.Application.Infrastructure.Outbox.TenantDb;

namespace Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb.Configurations;

internal class OutboxConfiguration : IEntityTypeConfiguration<TenantOutboxMessage>
{
    public void Configure(EntityTypeBuilder<TenantOutboxMessage> builder)
    {
        builder.ToTable("OutboxMessages", "tenant_reporting");

        builder.HasKey(b => b.Id);

        // Neither EF nor the database ever generates this id, so each message must already carry
        // its id when it is added.
        builder.Property(b => b.Id)
            .ValueGeneratedNever();

        builder.Property(x => x.ExternalTenantId)
            .HasConversion(
                v => v.Value,
                v => Domain.Common.ValueObjects.ExternalTenantId.Of(v));

        builder.HasIndex(x => x.ExternalTenantId);

        builder.Property(x => x.TenantId)
            .HasConversion(
                v => v.Value,
                v => Domain.Common.ValueObjects.TenantId.Of(v));

        builder.HasIndex(x => x.TenantId);
    }
}
