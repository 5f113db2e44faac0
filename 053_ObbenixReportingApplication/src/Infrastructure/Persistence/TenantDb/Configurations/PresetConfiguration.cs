/*
 * Maps the preset hierarchy to one tenant_reporting.ReportPresets table, where the PresetType
 * discriminator sets whether a row loads as a report preset or a job preset. Each preset's dated
 * values are kept in an owned collection table, ReportPresetValues. They are read and written
 * through the private _presetValues field and loaded with every preset query. A check constraint
 * ties the discriminator to whether ReportPresetsCollectionId is set.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Domain.Presets;
using Obbenix.Reporting.Application.Domain.Presets.ValueObjects;

namespace Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb.Configurations
{
    internal class PresetConfiguration : IEntityTypeConfiguration<Preset>
    {
        public void Configure(EntityTypeBuilder<Preset> b)
        {
            b.ToTable("ReportPresets", "tenant_reporting", t =>
            {
                // A Report row must have ReportPresetsCollectionId and a Job row must not; any
                // other non-null PresetType fails both branches and is rejected.
                t.HasCheckConstraint("CK_ReportPresets_Scope",
                    "(PresetType = 'Report' AND ReportPresetsCollectionId IS NOT NULL) OR (PresetType = 'Job' AND ReportPresetsCollectionId IS NULL)");
            });

            b.HasDiscriminator<string>("PresetType")
                .HasValue<ReportPreset>("Report")
                .HasValue<ReportJobPreset>("Job");

            b.HasKey(x => x.PresetId);

            b.Property(x => x.PresetId)
                .HasColumnName("PresetId")
                .HasConversion(v => v.Value, v => PresetId.Of(v));

            b.Property(x => x.Name)
                .HasColumnName("PresetName")
                .HasConversion(
                    v => v.GetStringFromLocalized(),
                    v => v.GetLocalizedString());

            b.Property<bool>("IsDefault")
                .HasColumnName("IsDefault");

            // Values are owned through the PresetId foreign key, so they have no identity apart
            // from their preset and are saved and deleted with it.
            b.OwnsMany<PresetValue>("_presetValues", build =>
            {
                build.Ignore(e => e.DomainEvents);
                build.WithOwner().HasForeignKey("PresetId");
                build.ToTable("ReportPresetValues", "tenant_reporting");

                build.Property<PresetId>("PresetId")
                    .HasConversion(v => v.Value, v => PresetId.Of(v));

                build.Property(x => x.ValidFromDate)
                    .HasColumnName("ValidFromDate")
                    .HasConversion(x => x.GetStringValue(), x => PresetDate.Of(x));
             
                // The bag is stored as text, and reading it back relies on PresetsBag.Create
                // accepting exactly what ToString writes.
                build.Property<PresetsBag>("_value")
                    .HasColumnName("Value")
                    .HasConversion(v => v.ToString(), s => PresetsBag.Create(s));

            // With this composite key, a preset can hold at most one value for each stored
            // ValidFromDate string.
            build.HasKey("PresetId", 
                nameof(PresetValue.ValidFromDate));

            });

            b.Navigation("_presetValues")
            .UsePropertyAccessMode(PropertyAccessMode.Field)
            .AutoInclude();
        }
    }
}
