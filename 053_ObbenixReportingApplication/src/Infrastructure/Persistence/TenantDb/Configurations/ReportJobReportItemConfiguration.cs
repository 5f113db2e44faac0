/*
 * Adds the report-specific columns to report job items in the shared ReportJobValues table: the
 * report id, a report type held in a private field, and a required link to a preset. The preset
 * loads with the item, and through the preset's own auto-include its dated values load too. Two
 * unique indexes limit how a preset can be reused across items.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

using Obbenix.Fa.BuildingBlocks.Application;
using Obbenix.Reporting.Application.Domain.Presets;
using Obbenix.Reporting.Application.Domain.Presets.ValueObjects;
using Obbenix.Reporting.Application.Domain.ReportJobs;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;

namespace Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb.Configurations
{
    internal class ReportJobReportItemConfiguration : IEntityTypeConfiguration<ReportJobReportItem>
    {
        public void Configure(EntityTypeBuilder<ReportJobReportItem> b)
        {
            b.Property(r => r.ReportId)
                .HasColumnName("ReportId")
                .HasConversion(
                    v => v.Value,
                    v => ReportId.Of(v))
                .ValueGeneratedNever()
                .IsRequired(true);

            // The private _reportType field is stored in a column named ReportType as its
            // Enumeration id and rebuilt with FromId.
            b.Property<ReportType>("_reportType")
                .HasColumnName(nameof(ReportType))
                .HasConversion(v => v.Id, v => Enumeration<ReportType>.FromId(v))
                .IsRequired(true);

            b.Property(r => r.PresetId)
                .HasColumnName("PresetId")
                .HasConversion(
                    v => v.Value,
                    v => PresetId.Of(v))
                .ValueGeneratedNever()
                .IsRequired(true);


            // Preset has no inverse collection, and deleting a preset takes no action on the items
            // that point at it.
            b.HasOne(r => r.Preset)
                .WithMany()
                .HasForeignKey("PresetId")
                .HasPrincipalKey("PresetId")
                .OnDelete(DeleteBehavior.NoAction);

            b.Navigation(r => r.Preset).AutoInclude();


            // A job can reference a given preset in at most one row.
            b.HasIndex(r => new
            {
                r.ReportJobId,
                r.PresetId
            }).IsUnique();


            // This is a filtered unique index: any PresetId other than the filter literal may
            // appear in only one report item row across the whole table.
            b.HasIndex(nameof(Preset.PresetId))
                .HasFilter("[PresetId] <> '00000000-0000-0000-0000-000000000000'")
                .IsUnique();
        }
    }
}
