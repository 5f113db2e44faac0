using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Obbenix.Fa.BuildingBlocks.Application;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Reports;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;

namespace Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb.Configurations;

/// <summary>
/// Reports keep their texts as serialized localized strings in the columns that the queries read
/// (Title, SubTitle, Description, Category).
/// </summary>
internal class ReportConfiguration : IEntityTypeConfiguration<Report>
{
    /// <summary>
    /// Maps the report aggregate onto reporting.Reports. The value objects are stored as their raw
    /// values and rebuilt through their Of and FromId factories on read.
    /// </summary>
    public void Configure(EntityTypeBuilder<Report> builder)
    {
        builder.ToTable("Reports", "reporting");
        builder.Ignore(e => e.DomainEvents);

        builder.HasKey(x => x.Id);
        // The key column holds the underlying value; each read goes back through ReportId.Of.
        builder.Property(x => x.Id).HasColumnName("Id")
            .HasConversion(v => v.Value, v => ReportId.Of(v));

        builder.Property(x => x.IsDefault).HasColumnName("IsDefault")
            .HasConversion(v => v.Value, v => IsDefault.Of(v));

        // Stored by the enumeration Id, so renumbering a ReportType changes the meaning of rows
        // already stored.
        builder.Property(x => x.ReportType).HasColumnName("ReportType")
            .HasConversion(v => v.Id, v => Enumeration<ReportType>.FromId(v));

        // The public text properties stay unmapped; EF reads and writes the private backing fields
        // below.
        builder.Ignore(x => x.Title);
        builder.Ignore(x => x.SubTitle);
        builder.Ignore(x => x.Category);
        // Each localized text is one serialized string in a single column. Reading it back relies
        // on GetLocalizedString accepting what GetStringFromLocalized wrote.
        builder.Property<LocalizedString>("_title").HasColumnName("Title").HasColumnType("nvarchar(max)")
            .HasConversion(v => ConversionService.GetStringFromLocalized(v), v => ConversionService.GetLocalizedString(v));
        builder.Property<LocalizedString>("_subTitle").HasColumnName("SubTitle").HasColumnType("nvarchar(max)")
            .HasConversion(v => ConversionService.GetStringFromLocalized(v), v => ConversionService.GetLocalizedString(v));
        builder.Property<LocalizedString>("_description").HasColumnName("Description").HasColumnType("nvarchar(max)")
            .HasConversion(v => ConversionService.GetStringFromLocalized(v), v => ConversionService.GetLocalizedString(v));
        // Category is the only optional text. EF does not pass null to a value converter, so a
        // missing category stays NULL in the column.
        builder.Property<LocalizedString>("_category").HasColumnName("Category").HasColumnType("nvarchar(max)")
            .IsRequired(false)
            .HasConversion(v => ConversionService.GetStringFromLocalized(v), v => ConversionService.GetLocalizedString(v));
    }
}

/// <summary>
/// One row per localization string id and default flag (see the ReportLocalizationStringValue migrations).
/// </summary>
internal class ReportLocalizationStringValueConfiguration : IEntityTypeConfiguration<ReportLocalizationStringValue>
{
    public void Configure(EntityTypeBuilder<ReportLocalizationStringValue> builder)
    {
        builder.ToTable("ReportLocalizationStringValue", "reporting");

        builder.Property(x => x.Id).HasColumnName("ReportLocalizationStringId")
            .HasConversion(v => v.Value, v => ReportLocalizationStringId.Of(v));
        builder.Property(x => x.IsDefault).HasColumnName("IsDefault")
            .HasConversion(v => v.Value, v => IsDefault.Of(v));
        builder.Property<LocalizedString>("_value").HasColumnName("Value").HasColumnType("nvarchar(max)")
            .HasConversion(v => ConversionService.GetStringFromLocalized(v), v => ConversionService.GetLocalizedString(v));

        // With the default flag in the key, one string id can have both a default row and a
        // non-default row.
        builder.HasKey(x => new { x.Id, x.IsDefault });
    }
}

internal class UserGroupHiddenReportConfiguration : IEntityTypeConfiguration<UserGroupHiddenReport>
{
    public void Configure(EntityTypeBuilder<UserGroupHiddenReport> builder)
    {
        builder.ToTable("UserGroupHiddenReports", "reporting");

        builder.Property(x => x.UserGroupKey).HasColumnName("UserGroupKey")
            .HasConversion(v => v.Value, v => UserGroupKey.Of(v));
        builder.Property(x => x.ReportId).HasColumnName("ReportId")
            .HasConversion(v => v.Value, v => ReportId.Of(v));

        // The composite key allows a report to be hidden only once per user group.
        builder.HasKey(x => new { x.UserGroupKey, x.ReportId });

        // Deleting a report also deletes the rows that hide it.
        builder.HasOne<Report>()
            .WithMany()
            .HasForeignKey(x => x.ReportId)
            .OnDelete(DeleteBehavior.Cascade);
    }
}
