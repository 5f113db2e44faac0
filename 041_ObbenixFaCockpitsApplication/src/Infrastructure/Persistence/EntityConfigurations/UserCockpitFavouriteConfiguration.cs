using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Obbenix.Fa.Cockpits.Domain.Entities;

namespace Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence.EntityConfigurations;

/// <summary>
/// [cockpit].[UserCockpitFavourite]: one row per user and cockpit, removed with its cockpit.
/// </summary>
internal class UserCockpitFavouriteConfiguration : IEntityTypeConfiguration<UserCockpitFavouriteItem>
{
    public void Configure(EntityTypeBuilder<UserCockpitFavouriteItem> builder)
    {
        builder.ToTable("UserCockpitFavourite", "cockpit");
        builder.Property(x => x.UserId).HasMaxLength(450);
        builder.Property(x => x.CockpitId);
        // The composite key lets a user mark a cockpit as a favourite only once.
        builder.HasKey(x => new { x.UserId, x.CockpitId });
        // Cockpit has no navigation back to its favourites. Deleting a cockpit deletes its
        // favourite rows.
        builder.HasOne(x => x.Cockpit).WithMany().HasForeignKey(x => x.CockpitId).OnDelete(DeleteBehavior.Cascade);
    }
}
