/*
 * Maps the cockpit hierarchy to a single table, cockpit.Cockpit, as table-per-hierarchy. The base
 * configuration sets the shared columns, the category link and the discriminator, and each subtype
 * configuration adds its own columns to the same table. CockpitType decides which subtype EF Core
 * materializes for a row. Localized texts go through ConversionService in both directions.
 */
#region<usings>
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Obbenix.Fa.Cockpits.Domain.Entities;
using Obbenix.Fa.Rest.Client.Services.Cockpits;
using Obbenix.Fa.Cockpits.Utilities.Localization;
#endregion
namespace Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence.EntityConfigurations
{
    internal class CockpitConfiguration : IEntityTypeConfiguration<Cockpit>, IEntityTypeConfiguration<BalanceCockpit>, IEntityTypeConfiguration<CostCenterCockpit>
    {

        public void Configure(EntityTypeBuilder<Cockpit> builder)
        {
            builder.ToTable("Cockpit", "cockpit");
            
            builder.HasKey(x => x.Id);

            builder.Property(x => x.Id);
            builder.Property(x => x.IsDefault);
            builder.Property(x => x.CategoryId);
            builder.Property(x => x.TenantId);
            builder.Property(x => x.CockpitType);
            // Stored in a column named CoaId and left nullable, so a cockpit can exist without a
            // chart of accounts.
            builder.Property(x => x.ChartOfAccountId)
                   .HasColumnName("CoaId")
                   .IsRequired(false);
            builder.Property<LocalizedString>("Title")
                .HasConversion(v => ConversionService.GetStringFromLocalized(v), v => ConversionService.GetLocalizedString(v))
                .HasColumnName("Title");
            builder.Property<LocalizedString>("SubTitle")
                .HasConversion(v => ConversionService.GetStringFromLocalized(v), v => ConversionService.GetLocalizedString(v))
                .HasColumnName("SubTitle");
            builder.Property<LocalizedString>("Description")
                .HasConversion(v => ConversionService.GetStringFromLocalized(v), v => ConversionService.GetLocalizedString(v))
                .HasColumnName("Description");
            builder.Property(x => x.CreatedBy);
            builder.Property(x => x.CreatedDate);
            builder.Property(x => x.LastModifiedBy);
            builder.Property(x => x.LastModifiedDate);

            // The relationship is named by the string "Category" and uses the CategoryId property
            // as its foreign key. Because of NoAction, deleting a category is not cascaded to its
            // cockpits, and the database refuses the delete while cockpits still point at it.
            builder.HasOne(typeof(Category), "Category")
                .WithMany()
                .HasForeignKey("CategoryId")
                .OnDelete(DeleteBehavior.NoAction);

            // A row holding CockpitTypes.Balance loads as a BalanceCockpit, and one holding
            // CockpitTypes.CostCenter loads as a CostCenterCockpit. EF Core writes these same
            // values when it saves each subtype.
            builder.HasDiscriminator(c => c.CockpitType)
                .HasValue<BalanceCockpit>(CockpitTypes.Balance)
                .HasValue<CostCenterCockpit>(CockpitTypes.CostCenter);

        }
        public void Configure(EntityTypeBuilder<BalanceCockpit> builder)
        {
            builder.HasBaseType(typeof(Cockpit));

            builder.Property(x => x.IsAutoSaveEnabled);
            builder.Property(x => x.ShowZeroBalanceAccounts);
            builder.Property(x => x.AccountAreasIds)
                .HasColumnName("AccountAreas")
                .HasColumnType("NVARCHAR(MAX)");
            // CostCenterCockpit.AccountIds also uses the column name Accounts, so both subtypes
            // share one column and its type must match in both mappings.
            builder.Property(x => x.AccountsIds)
                .HasColumnName("Accounts")
                .HasColumnType("NVARCHAR(MAX)");

            // Custom columns are linked to a balance cockpit through CustomColumn.CockpitId.
            builder.HasMany(x => x.CustomColumns)
                .WithOne(cc => cc.Cockpit)
                .HasForeignKey(cc => cc.CockpitId);
        }
        public void Configure(EntityTypeBuilder<CostCenterCockpit> builder)
        {
            builder.HasBaseType(typeof(Cockpit));

            builder.Property(x => x.ShowBalancePercentagePerCostCenter);
            builder.Property(x => x.ShowTotalBalancePerAccount);
            builder.Property(x => x.ShowCostCentersTotalBalance);
            builder.Property(x => x.ShowCostCentersBalanceAssignedPercentage);
            builder.Property(x => x.Deviation);

            // This shares the Accounts column with BalanceCockpit.AccountsIds. The discriminator
            // tells which subtype a stored value belongs to.
            builder.Property(m => m.AccountIds)
                .HasColumnName("Accounts")
                .HasColumnType("NVARCHAR(MAX)");
            builder.Property(m => m.CostCenterIds)
                .HasColumnName("CostCenters")
                .HasColumnType("NVARCHAR(MAX)");
        }
    }
}
