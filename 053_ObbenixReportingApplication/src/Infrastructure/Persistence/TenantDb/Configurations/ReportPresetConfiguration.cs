/*
 * Names, requires and indexes ReportPreset's link to its owning collection.
 * ReportPresetsCollectionConfiguration declares the relationship itself and uses this property as
 * the foreign key.
 */
using Obbenix.Reporting.Application.Domain.Presets;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb.Configurations;

internal class ReportPresetConfiguration : IEntityTypeConfiguration<ReportPreset>
{
    public void Configure(EntityTypeBuilder<ReportPreset> b)
    {
        b.Property(x => x.ReportPresetsCollectionId)
            .HasColumnName(nameof(ReportPreset.ReportPresetsCollectionId))
            .IsRequired();
        
        b.HasIndex(x => x.ReportPresetsCollectionId);
    }
}
