/*
 * Maps per-user report job preferences to the UserReportJobPreferences table. Identifiers are
 * stored as their Value and rebuilt through Of. Each row is unique per job, user and tenant, and
 * it belongs to a ReportJob whose deletion removes it.
 */
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Favorites.ValueObjects;
using Obbenix.Reporting.Application.Domain.ReportJobs;
using Obbenix.Reporting.Application.Domain.ReportJobs.ValueObjects;
using Obbenix.Reporting.Application.Domain.UserPreferences;
using Obbenix.Reporting.Application.Domain.UserPreferences.ValueObjects;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb.Configurations;

internal class UserReportJobPreferencesConfiguration : IEntityTypeConfiguration<UserReportJobPreferences>
{
    public void Configure(EntityTypeBuilder<UserReportJobPreferences> builder)
    {
        builder.ToTable("UserReportJobPreferences", "tenant_reporting");
        builder.HasKey(c => c.Id);

        builder.Property(x => x.Id)
            .HasConversion(
                v => v.Value, v => UserReportJobPreferencesId.Of(v));
        
        // The alternate key allows at most one preference row per user per report job within a
        // tenant, and the database rejects a duplicate triple.
        builder.HasAlternateKey(e => new { e.ReportJobId, e.UserId, e.TenantId });
        
        builder.Property(x => x.TenantId)
            .HasConversion(
                v => v.Value, v => TenantId.Of(v));
        
        builder.HasIndex(x => x.TenantId);
        
        builder.Property(x => x.UserId)
            .HasConversion(
                v => v.Value, v => UserId.Of(v));
        
        builder.Property(x => x.ReportJobId)
            .HasConversion(
                v => v.Value, v => ReportJobId.Of(v));
        
        // The relationship has no navigation on either side, only ReportJobId as the foreign key.
        // Deleting a ReportJob cascades to every preference row that points at it.
        builder.HasOne<ReportJob>()
            .WithMany()
            .HasForeignKey(p => p.ReportJobId)
            .OnDelete(DeleteBehavior.Cascade);

        // The favorite flag lives in the private _isFavorite field and is mapped by name to the
        // IsFavorite column.
        builder.Property<bool>("_isFavorite").HasColumnName("IsFavorite");

    }
}
