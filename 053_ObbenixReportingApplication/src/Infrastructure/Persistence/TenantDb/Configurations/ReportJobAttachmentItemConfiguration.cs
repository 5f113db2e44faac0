/*
 * Adds the attachment id column to the attachment kind of report job item. Its table and ItemType
 * discriminator come from the ReportJobItem mapping, so these rows share ReportJobValues with
 * report items.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

using Obbenix.Reporting.Application.Domain.Attachments.ValueObjects;
using Obbenix.Reporting.Application.Domain.ReportJobs;

namespace Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb.Configurations;

internal class ReportJobAttachmentItemConfiguration : IEntityTypeConfiguration<ReportJobAttachmentItem>
{
    public void Configure(EntityTypeBuilder<ReportJobAttachmentItem> b)
    {
        b.Property(a => a.AttachmentId)
            .HasColumnName("AttachmentId")
            .HasConversion(
                v => v.Value,
                v => AttachmentId.Of(v));
    }
}
