/*
 * Maps DefaultReports to reporting.DefaultReports through private fields: _id becomes the key
 * column Id, and _version is converted to its underlying value.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Obbenix.Reporting.Application.Domain.Default;
using Obbenix.Reporting.Application.Domain.Default.ValueObjects;

namespace Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb.Configurations;

internal class DefaultReportsConfiguration : IEntityTypeConfiguration<DefaultReports>
{
    public void Configure(EntityTypeBuilder<DefaultReports> builder)
    {
        // Both members are addressed by field-name strings, so renaming either field in the entity
        // breaks the mapping without a compile error.
        builder.ToTable("DefaultReports", "reporting");

        // Primary Key
        builder.HasKey("_id");

        // Property Id - Private field
        builder.Property<Guid>("_id")
            .HasColumnName("Id");

        // Property Version - Value object conversion
        builder.Property<ReportVersion>("_version")
            .HasColumnName("Version")
            .HasConversion(
                v => v.Value,
                v => ReportVersion.Of(v));
    }
}
