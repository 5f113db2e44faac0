/*
 * Maps outbox messages to reporting.OutboxMessages, with the remaining columns taken from EF
 * conventions.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Obbenix.Fa.BuildingBlocks.Application.Outbox;

namespace Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb.Configurations;

internal class OutboxConfiguration : IEntityTypeConfiguration<OutboxMessage>
{
    public void Configure(EntityTypeBuilder<OutboxMessage> builder)
    {
        builder.ToTable("OutboxMessages", "reporting");

        builder.HasKey(b => b.Id);

        // The database does not generate Id, so each message needs its id set before it is saved.
        builder.Property(b => b.Id)
            .ValueGeneratedNever();
    }
}
