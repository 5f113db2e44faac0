/*
 * Maps the ReportJob aggregate to the ReportJobs table in the tenant_reporting schema for EF Core.
 * Each wrapped identifier is stored as its Value and rebuilt through its Of factory on read. The
 * four localized text fields pass through ConversionService in both directions. Child items are
 * reached through a private backing field rather than a public property.
 */
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Domain.ReportJobs;
using Obbenix.Reporting.Application.Domain.ReportJobs.ValueObjects;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb.Configurations;

internal class ReportJobsConfiguration : IEntityTypeConfiguration<ReportJob>
{
    public void Configure(EntityTypeBuilder<ReportJob> builder)
    {
        builder.ToTable("ReportJobs", "tenant_reporting");
        
        builder.HasKey(c => c.Id);

        // The conversion lets the column hold the plain value while the entity keeps a
        // ReportJobId; reads rebuild it with ReportJobId.Of.
        builder.Property(x => x.Id)
            .HasConversion(
                v => v.Value, v => ReportJobId.Of(v));

        builder.Property(x => x.TenantId)
            .HasConversion(
                v => v.Value, v => TenantId.Of(v));
        
        // Gives reads filtered by tenant an index to use.
        builder.HasIndex(x => x.TenantId);
        
        // Each localized field is stored in a single string column named after its property.
        // GetStringFromLocalized writes the value and GetLocalizedString reads it back, so the two
        // must round-trip.
        builder.Property(x => x.Title).HasColumnName(nameof(ReportJob.Title)).HasConversion<string>(v=> ConversionService.GetStringFromLocalized(v), v=> ConversionService.GetLocalizedString(v));
        builder.Property(x => x.SubTitle).HasColumnName(nameof(ReportJob.SubTitle)).HasConversion<string>(v=> ConversionService.GetStringFromLocalized(v), v=> ConversionService.GetLocalizedString(v));
        builder.Property(x => x.Description).HasColumnName(nameof(ReportJob.Description)).HasConversion<string>(v=> ConversionService.GetStringFromLocalized(v), v=> ConversionService.GetLocalizedString(v));
        builder.Property(x => x.Category).HasColumnName(nameof(ReportJob.Category)).HasConversion<string>(v=> ConversionService.GetStringFromLocalized(v), v=> ConversionService.GetLocalizedString(v));
        
        // Items link through the field named "_items", and that string must match the field in
        // ReportJob. ReportJobItem.ReportJobId is the foreign key, and deleting a job cascades to
        // its items.
        builder.HasMany<ReportJobItem>("_items").WithOne().HasForeignKey(i => i.ReportJobId).OnDelete(DeleteBehavior.Cascade);
        
        // Field access makes EF read and write _items directly instead of going through any
        // property.
        builder
            .Navigation("_items")
            .UsePropertyAccessMode(PropertyAccessMode.Field);
    }
}
