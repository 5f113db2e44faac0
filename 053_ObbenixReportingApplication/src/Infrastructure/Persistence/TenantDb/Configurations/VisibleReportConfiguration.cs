/*
 * Maps VisibleReport to the VisibleReports table, keyed by report and tenant together. Identifiers
 * are stored as their Value and rebuilt via Of.
 */
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb.Configurations;

internal class VisibleReportConfiguration : IEntityTypeConfiguration<VisibleReport>
{
    public void Configure(EntityTypeBuilder<VisibleReport> builder)
    {
        builder.ToTable("VisibleReports", "tenant_reporting");

        builder.Property(x => x.ReportId).HasColumnName(nameof(VisibleReport.ReportId))
            .HasConversion(
                v => v.Value, v => ReportId.Of(v));
        
        builder.Property(x => x.TenantId)
            .HasColumnName(nameof(VisibleReport.TenantId)).HasConversion(
                v => v.Value, v => TenantId.Of(v));
        
        // The three text columns accept null, so a visible report can be saved without a title,
        // subtitle or description.
        builder.Property(x => x.Title).HasColumnName(nameof(VisibleReport.Title)).IsRequired(false);
        builder.Property(x => x.SubTitle).HasColumnName(nameof(VisibleReport.SubTitle)).IsRequired(false);
        builder.Property(x => x.Description).HasColumnName(nameof(VisibleReport.Description)).IsRequired(false);
        
        // The key is given by property name. Each report appears at most once per tenant, while
        // the same ReportId may occur under different tenants.
        builder.HasKey(nameof(VisibleReport.ReportId), nameof(VisibleReport.TenantId));

        // The key leads with ReportId, so this extra index serves queries that filter only by
        // TenantId.
        builder.HasIndex(x => x.TenantId);
    }
}
