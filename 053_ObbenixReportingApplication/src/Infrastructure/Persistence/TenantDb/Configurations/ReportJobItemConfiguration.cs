/*
 * Maps the whole report job item hierarchy into one tenant_reporting.ReportJobValues table, where
 * the ItemType column decides whether a row loads as a report item or an attachment item. Ids are
 * stored as primitives and rebuilt through their Of factories. Localized names and descriptions
 * are stored as strings and converted back on read.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Domain.ReportJobs;
using Obbenix.Reporting.Application.Domain.ReportJobs.ValueObjects;

namespace Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb.Configurations
{
    internal class ReportJobItemConfiguration : IEntityTypeConfiguration<ReportJobItem>
    {
        public void Configure(EntityTypeBuilder<ReportJobItem> b)
        {
            b.ToTable("ReportJobValues", "tenant_reporting");

            b.HasKey(e => e.Id);
            // The id is never generated on insert, so it must be assigned before the item is
            // saved.
            b.Property(x => x.Id)
                .HasColumnName("Id")
                .HasConversion(
                    v => v.Value,
                    v => ReportJobItemId.Of(v))
                .ValueGeneratedNever();

            b.Property(a => a.ReportJobId)
                .HasColumnName("ReportJobId")
                .HasConversion(x => x.Value
                    , v => ReportJobId.Of(v))
                .IsRequired();

            // The order number is also supplied by the caller and never by the database.
            b.Property(a => a.OrderNumber)
                .HasColumnName("OrderNumber")
                .ValueGeneratedNever();

            // This column is nullable and uses the same localized-string round trip as Name below.
            b.Property(x => x.Description)
                .HasColumnName("Description")
                .HasConversion(
                    v => v.GetStringFromLocalized(),
                    v => v.GetLocalizedString())
                .IsRequired(false);

            b.Property(a => a.IsCustomDescription)
                .HasColumnName("IsCustomDescription")
                .IsRequired();

            b.Property(a => a.AutoRefresh)
                .HasColumnName("AutoRefresh")
                .IsRequired();

            b.Property(a => a.Name)
                .HasColumnName("Name")
                .HasConversion(
                    v => v.GetStringFromLocalized(),
                    v => v.GetLocalizedString())
                .IsRequired(false);

            // The discriminator is stored as a ReportJobItemType value: Report rows load as
            // ReportJobReportItem and Attachment rows as ReportJobAttachmentItem.
            b.HasDiscriminator<ReportJobItemType>("ItemType")
              .HasValue<ReportJobReportItem>(ReportJobItemType.Report)
              .HasValue<ReportJobAttachmentItem>(ReportJobItemType.Attachment);

        }
    }
}
