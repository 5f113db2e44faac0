/*
 * Maps ReportPresetsCollection to its table in the tenant_reporting schema. The key, the report
 * type and the child presets live in private fields, which EF reads and writes by name. The public
 * DomainEvents and Presets members are left unmapped.
 */
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Fa.BuildingBlocks.Application;
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Domain.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb.Configurations;

internal class ReportPresetsCollectionConfiguration : IEntityTypeConfiguration<ReportPresetsCollection>
{
    public void Configure(EntityTypeBuilder<ReportPresetsCollection> builder)
    {
        builder.ToTable("ReportPresetsCollection", "tenant_reporting");
        builder.Ignore(e => e.DomainEvents);
        builder.Ignore(e => e.Presets);

        // No public key property is mapped, so the key is the field "_id", stored in column Id.
        // The string must match the entity's field name.
        builder.HasKey("_id");
        builder.Property<Guid>("_id").HasColumnName("Id");
        
        builder.Property(x => x.ReportId).HasColumnName(nameof(ReportPresetsCollection.ReportId))
            .HasConversion(
                v => v.Value,
                v => ReportId.Of(v));

        // Stores the report type by its Id and restores it with Enumeration<ReportType>.FromId.
        // IsRequired makes the column non-nullable.
        builder.Property<ReportType>("_reportType")
            .HasColumnName("ReportType")
            .IsRequired()
            .HasConversion(
                v => v.Id,
                v => Enumeration<ReportType>.FromId(v));

        builder.Ignore(x => x.TenantId);
        builder.Property(x => x.TenantId)
            .HasConversion(
                v => v.Value, v => TenantId.Of(v));
        
        builder.HasIndex(x => x.TenantId);
        
        // Presets attach through the "_presets" field. ReportPreset.ReportPresetsCollectionId is
        // the required foreign key, so a preset can't exist without a collection, and removing a
        // collection cascades to its presets.
        builder.HasMany<ReportPreset>("_presets")
            .WithOne()
            .HasForeignKey(nameof(ReportPreset.ReportPresetsCollectionId))
            .IsRequired()
            .OnDelete(DeleteBehavior.Cascade);
    }
}
