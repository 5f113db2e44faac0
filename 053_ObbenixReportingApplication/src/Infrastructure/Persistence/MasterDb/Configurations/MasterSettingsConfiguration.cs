/*
 * Maps MasterSettings to reporting.MasterSettings as a single-row table.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Obbenix.Reporting.Application.Infrastructure.EventLog.MasterDb;

namespace Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb.Configurations;

internal class MasterSettingsConfiguration : IEntityTypeConfiguration<MasterSettings>
{
    public void Configure(EntityTypeBuilder<MasterSettings> builder)
    {
        builder.ToTable("MasterSettings", "reporting", t =>
        {
            // The check constraint allows only Id 1, so together with the key the table holds at
            // most one row, and a second insert fails.
            t.HasCheckConstraint("CK_MasterSettings_Singleton", "[Id] = 1");
        });

        builder.HasKey(e => e.Id);

        builder.Property(e => e.Id)
            .HasDefaultValue(1)
            .ValueGeneratedNever();

        builder.Property(e => e.MasterDbId)
            .IsRequired();

        // The database fills CreatedAtUtc with SYSUTCDATETIME() when an insert supplies no value.
        builder.Property(e => e.CreatedAtUtc)
            .IsRequired()
            .HasDefaultValueSql("SYSUTCDATETIME()");
    }
}
