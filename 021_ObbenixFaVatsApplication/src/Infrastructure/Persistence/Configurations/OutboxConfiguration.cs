/*
 * Maps the tenant outbox message entity to the vat.OutboxMessages table. Tenant identifiers are
 * stored as their raw values and rebuilt into value objects on read.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Obbenix.Fa.Vats.Application.Infrastructure.Outbox;

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Configurations;
#pragma warning disable IDE0130 // Namespace does not match folder structure
internal class OutboxConfiguration : IEntityTypeConfiguration<TenantOutboxMessage>
#pragma warning restore IDE0130 // Namespace does not match folder structure
{
    public void Configure(EntityTypeBuilder<TenantOutboxMessage> builder)
    {
        builder.ToTable("OutboxMessages", "vat");

        builder.HasKey(b => b.Id);

        // The database never assigns the Id, so callers must set it before insert, and a repeated
        // Id fails on the primary key.
        builder.Property(b => b.Id).ValueGeneratedNever();

        // Stores the wrapped value and rebuilds it through Of when read.
        builder.Property(x => x.ExternalTenantId)
            .HasConversion(v => v.Value, v => Domain.Common.ValueObjects.ExternalTenantId.Of(v));

        // Indexes both tenant columns so messages can be looked up per tenant.
        builder.HasIndex(x => x.ExternalTenantId);

        builder.Property(x => x.TenantId)
            .HasConversion(v => v.Value, v => Domain.Common.ValueObjects.TenantId.Of(v));

        builder.HasIndex(x => x.TenantId);
    }
}
