/*
 * Maps per-user attachment preferences to the UserAttachmentPreferences table. Each wrapped
 * identifier is stored as its Value and rebuilt with its Of factory. The favorite and auto-refresh
 * flags are private fields mapped by name.
 */
using Obbenix.Reporting.Application.Domain.Common.ValueObjects;
using Obbenix.Reporting.Application.Domain.Attachments.ValueObjects;
using Obbenix.Reporting.Application.Domain.Favorites.ValueObjects;
using Obbenix.Reporting.Application.Domain.UserPreferences;
using Obbenix.Reporting.Application.Domain.UserPreferences.ValueObjects;

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;

namespace Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb.Configurations;

internal class UserAttachmentPreferencesConfiguration : IEntityTypeConfiguration<UserAttachmentPreferences>
{
    public void Configure(EntityTypeBuilder<UserAttachmentPreferences> builder)
    {
        builder.ToTable("UserAttachmentPreferences", "tenant_reporting");
        
        builder.HasKey(c => c.Id);

        builder.Property(x => x.Id)
            .HasConversion(
                v => v.Value, v => UserAttachmentPreferencesId.Of(v));

        builder.Property(x => x.UserId)
            .HasConversion(
                v => v.Value, v => UserId.Of(v));
        
        builder.Property(x => x.AttachmentId)
            .HasConversion(
                v => v.Value, v => AttachmentId.Of(v));
        
        builder.Property(x => x.TenantId)
            .HasConversion(
                v => v.Value, v => TenantId.Of(v));
        
        builder.HasIndex(x => x.TenantId);
        
        // The alternate key makes attachment, user and tenant unique together. The database
        // therefore rejects a second preference row for the same user, attachment and tenant.
        builder.HasAlternateKey(e => new { e.AttachmentId, e.UserId, e.TenantId });

        
        // These string names must match the entity's private fields. EF reads and writes the
        // fields directly and stores them under the public column names IsFavorite and
        // AutoRefresh.
        builder.Property<bool>("_isFavorite").HasColumnName("IsFavorite");
        builder.Property<bool>("_autoRefresh").HasColumnName("AutoRefresh");
    }
}
