/*
 * Maps the Balance aggregate to the cockpit.Balance table for Entity Framework Core. Each strongly
 * typed identifier is stored as its raw Value and rebuilt through its constructor on read. Domain
 * events stay out of the model, and the account type is bound by the name "_accountType" and
 * stored as its Id.
 */
#region<usings>
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Obbenix.Fa.Cockpits.Domain.Entities.Balances;
using Obbenix.Fa.Cockpits.Domain.Entities.Common;
#endregion
namespace Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence.EntityConfigurations
{
    internal class BalanceConfiguration : IEntityTypeConfiguration<Balance>
    {
        public void Configure(EntityTypeBuilder<Balance> builder)
        {
            builder.ToTable("Balance", "cockpit");

            builder.HasKey(x => x.Id);

            // DomainEvents is excluded so EF Core does not try to map or persist the event
            // collection.
            builder.Ignore(x => x.DomainEvents);

            builder.Property(x => x.Id)
                .HasColumnName("Id")
                .HasConversion(x => x.Value, x => new BalanceId(x));

            builder.Property(x => x.AccountId)
                .HasColumnName("AccountId")
                .HasConversion(x => x.Value, x => new AccountId(x));

            builder.Property(x => x.CostCenterId)
                .HasColumnName("CostCenterId")
                .HasConversion(x => x.Value, x => new CostCenterId(x));

            builder.Property(x => x.TenantId)
                .HasColumnName("TenantId")
                .HasConversion(x => x.Value, x => new TenantId(x));

            // Registered by string rather than by lambda, so EF Core binds it by that name. Reads
            // rebuild the value through AccountType.Of, so every stored Id must be one that Of
            // accepts.
            builder.Property<AccountType>("_accountType")
                .HasColumnName("AccountType")
                .HasConversion(x => x.Id, x => AccountType.Of(x));
        }
    }
}
