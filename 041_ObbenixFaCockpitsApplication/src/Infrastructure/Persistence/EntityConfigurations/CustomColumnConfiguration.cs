/*
 * Maps CustomColumn to the cockpit.CustomColumn table. Its localized Name is flattened by
 * ConversionService, and the other properties are mapped by convention. Its link to a balance
 * cockpit is configured from the cockpit side.
 */
#region<usings>
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Obbenix.Fa.Cockpits.Domain.Entities;
using Obbenix.Fa.Cockpits.Utilities.Localization;
#endregion
namespace Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence.EntityConfigurations
{
    internal class CustomColumnConfiguration : IEntityTypeConfiguration<CustomColumn>
    {
        public void Configure(EntityTypeBuilder<CustomColumn> builder)
        {
            builder.ToTable("CustomColumn", "cockpit");

            builder.HasKey(x => x.Id);

            builder.Property(x => x.Id);
            builder.Property<LocalizedString>("Name")
                    .HasConversion(v => ConversionService.GetStringFromLocalized(v), v => ConversionService.GetLocalizedString(v))
                    .HasColumnName("Name");
            builder.Property(x => x.CreatedBy);
            builder.Property(x => x.CreatedDate);
            builder.Property(x => x.LastModifiedBy);
            builder.Property(x => x.LastModifiedDate);
            builder.Property(x => x.IsSelected);
            // NewId() makes SQL Server generate a GUID when the insert leaves ColumnId out. EF
            // Core leaves it out while the value is still the empty Guid default, so a ColumnId
            // set in code is kept.
            builder.Property(x => x.ColumnId).HasDefaultValueSql("NewId()");
        }
    }
}
