/*
 * Maps VisibleAttachment to the VisibleAttachments table with a composite key of attachment and
 * tenant. Both identifiers are unwrapped to their Value for storage and rebuilt through Of.
 */
using Obbenix.Fa.BuildingBlocks.Application.Localization;
using Obbenix.Reporting.Application.Domain.Attachments;
using Obbenix.Reporting.Application.Domain.Attachments.ValueObjects;
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb.Configurations;

internal class VisibleAttachmentConfiguration: IEntityTypeConfiguration<VisibleAttachment>
{
    public void Configure(EntityTypeBuilder<VisibleAttachment> builder)
    {
        builder.ToTable("VisibleAttachments", "tenant_reporting");

        builder.Property(x => x.AttachmentId).HasColumnName(nameof(VisibleAttachment.AttachmentId))
            .HasConversion(
                v => v.Value, v => AttachmentId.Of(v));
        
        builder.Property(x => x.TenantId)
            .HasColumnName(nameof(VisibleAttachment.TenantId)).HasConversion(
                v => v.Value, v => TenantId.Of(v));
        
        // Title, SubTitle and Description are optional columns, so rows may be saved with these
        // values null.
        builder.Property(x => x.Title).HasColumnName(nameof(VisibleAttachment.Title)).IsRequired(false);
        builder.Property(x => x.SubTitle).HasColumnName(nameof(VisibleAttachment.SubTitle)).IsRequired(false);
        builder.Property(x => x.Description).HasColumnName(nameof(VisibleAttachment.Description)).IsRequired(false);
        
        // The key is given by property name. An attachment appears at most once per tenant, while
        // the same AttachmentId may repeat across tenants.
        builder.HasKey(nameof(VisibleAttachment.AttachmentId), nameof(VisibleAttachment.TenantId));

        // The composite key leads with AttachmentId, so this separate index lets lookups by
        // TenantId alone use an index.
        builder.HasIndex(x => x.TenantId);
    }
}
