/*
 * Maps Category to the cockpit.Category table. The localized Name is flattened to one string
 * column by ConversionService on write and rebuilt by it on read. The remaining properties keep
 * the column names that EF Core derives by convention.
 */
#region<usings>
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Obbenix.Fa.Cockpits.Domain.Entities;
using Obbenix.Fa.Cockpits.Utilities.Localization;
#endregion
namespace Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence.EntityConfigurations
{
    internal class CategoryConfiguration : IEntityTypeConfiguration<Category>
    {
        public void Configure(EntityTypeBuilder<Category> builder)
        {
            builder.ToTable("Category", "cockpit");

            builder.HasKey(x => x.Id);

            builder.Property(x => x.Id);
            // Registered by name. GetStringFromLocalized and GetLocalizedString must round-trip,
            // or a name changes after it is saved and reloaded.
            builder.Property<LocalizedString>("Name")
                    .HasConversion(v => ConversionService.GetStringFromLocalized(v), v => ConversionService.GetLocalizedString(v))
                    .HasColumnName("Name");
            builder.Property(x => x.IsDefault);
            builder.Property(x => x.TenantId);
            builder.Property(x => x.CreatedBy);
            builder.Property(x => x.CreatedDate);
            builder.Property(x => x.LastModifiedBy);
            builder.Property(x => x.LastModifiedDate);
        }
    }
}
