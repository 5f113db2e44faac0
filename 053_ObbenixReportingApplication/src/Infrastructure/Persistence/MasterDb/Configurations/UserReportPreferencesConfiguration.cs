using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Favorites.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Reporting.Application.Domain.UserPreferences;
using Obbenix.Reporting.Application.Domain.UserPreferences.ValueObjects;
using Obbenix.Reporting.Application.Features.ReportStrings.Model;

namespace Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb.Configurations;

/// <summary>
/// One row per report, user and (external) tenant, as in the AttachmentsUserProperties model.
/// </summary>
internal class UserReportPreferencesConfiguration : IEntityTypeConfiguration<UserReportPreferences>
{
    /// <summary>
    /// The surrogate Id is the primary key. Uniqueness per report, user and tenant comes from the
    /// alternate key.
    /// </summary>
    public void Configure(EntityTypeBuilder<UserReportPreferences> builder)
    {
        builder.ToTable("UserReportPreferences", "reporting");
        builder.HasKey(x => x.Id);

        builder.Property(x => x.Id)
            .HasConversion(v => v.Value, v => UserReportPreferencesId.Of(v));
        builder.Property(x => x.ReportId)
            .HasConversion(v => v.Value, v => ReportId.Of(v));
        builder.Property(x => x.TenantId)
            .HasConversion(v => v.Value, v => ExternalTenantId.Of(v));
        builder.Property(x => x.UserId)
            .HasConversion(v => v.Value, v => UserId.Of(v));

        // A second row for the same report, user and tenant violates this key and fails on save.
        builder.HasAlternateKey(x => new { x.ReportId, x.UserId, x.TenantId });

        // AutoRefresh is unmapped; the value is persisted through the _autoRefresh field.
        builder.Ignore(x => x.AutoRefresh);
        builder.Property<bool>("_autoRefresh").HasColumnName("AutoRefresh");
        builder.Property<bool>("_isFavorite").HasColumnName("IsFavorite");

        // Preferences are removed together with their report.
        builder.HasOne<Report>()
            .WithMany()
            .HasForeignKey(x => x.ReportId)
            .OnDelete(DeleteBehavior.Cascade);
    }
}

internal class ReportStringsConfiguration : IEntityTypeConfiguration<ReportStrings>
{
    public void Configure(EntityTypeBuilder<ReportStrings> builder)
    {
        builder.ToTable("ReportStrings", "reporting");
        builder.HasKey(x => x.Id);
        // Value is required, so the column is NOT NULL and saving a null value fails.
        builder.Property(x => x.Value).IsRequired();
    }
}
