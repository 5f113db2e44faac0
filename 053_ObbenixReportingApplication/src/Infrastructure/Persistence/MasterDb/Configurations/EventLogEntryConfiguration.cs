/*
 * Maps event log entries to reporting.EventLog. Entries are ordered by a database-assigned
 * sequence, and each event id is kept unique.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Obbenix.Reporting.Application.Infrastructure.EventLog.MasterDb;

namespace Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb.Configurations;

internal class EventLogEntryConfiguration : IEntityTypeConfiguration<EventLogEntry>
{
    public void Configure(EntityTypeBuilder<EventLogEntry> builder)
    {
        builder.ToTable("EventLog", "reporting");

        builder.HasKey(e => e.Sequence);

        // SQL Server assigns Sequence as an identity starting at 1 and rising by 1, so entries are
        // added without setting it. Gaps can appear after failed inserts.
        builder.Property(e => e.Sequence)
            .ValueGeneratedOnAdd()
            .UseIdentityColumn(seed: 1L, increment: 1);

        builder.Property(e => e.EventId)
            .IsRequired();

        // The unique index makes a second insert of the same EventId fail, so each event is
        // recorded only once.
        builder.HasIndex(e => e.EventId)
            .IsUnique()
            .HasDatabaseName("IX_EventLog_EventId");

        builder.Property(e => e.EventType)
            .HasMaxLength(500)
            .IsRequired();

        builder.Property(e => e.Payload)
            .IsRequired()
            .HasColumnType("NVARCHAR(MAX)");

        builder.Property(e => e.OccurredAtUtc)
            .IsRequired();

        builder.Property(e => e.CreatedAtUtc)
            .IsRequired();

        builder.HasIndex(e => e.Sequence)
            .HasDatabaseName("IX_EventLog_Sequence");
    }
}
