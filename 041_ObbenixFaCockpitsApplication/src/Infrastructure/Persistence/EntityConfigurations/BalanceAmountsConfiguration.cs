using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Obbenix.Fa.Cockpits.Domain.Entities.Balances;
using Obbenix.Fa.Cockpits.Domain.Entities.Common;

namespace Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence.EntityConfigurations;

/// <summary>
/// [cockpit].[DailyBalance] and [cockpit].[AnnualBalance]: debit and credit totals of a balance per
/// day and per year, in the columns the cockpit queries read (BalanceId, Date or Year, Debit, Credit).
/// </summary>
internal class BalanceAmountsConfiguration : IEntityTypeConfiguration<DailyBalance>, IEntityTypeConfiguration<AnnualBalance>
{
    public void Configure(EntityTypeBuilder<DailyBalance> builder)
    {
        builder.ToTable("DailyBalance", "cockpit");
        // Value objects are stored as their raw Value and rebuilt on read.
        builder.Property(x => x.BalanceId).HasConversion(x => x.Value, x => new BalanceId(x));
        builder.Property(x => x.Date).HasConversion(x => x.Value, x => new Date(x));
        // The composite key allows one row per balance per day.
        builder.HasKey(x => new { x.BalanceId, x.Date });
        // Debit and credit are private fields mapped by the name "_debit" and "_credit", so
        // renaming a field breaks the mapping. Precision (19, 4) allows 15 integer digits and 4
        // decimals, e.g. 123456789012345.6789.
        builder.Property<Amount>("_debit").HasColumnName("Debit").HasPrecision(19, 4).HasConversion(x => x.Value, x => Amount.Of(x));
        builder.Property<Amount>("_credit").HasColumnName("Credit").HasPrecision(19, 4).HasConversion(x => x.Value, x => Amount.Of(x));
    }

    public void Configure(EntityTypeBuilder<AnnualBalance> builder)
    {
        builder.ToTable("AnnualBalance", "cockpit");
        builder.Property(x => x.BalanceId).HasConversion(x => x.Value, x => new BalanceId(x));
        builder.Property(x => x.Year).HasConversion(x => x.Value, x => Year.Of(x));
        // The composite key allows one row per balance per year.
        builder.HasKey(x => new { x.BalanceId, x.Year });
        builder.Property<Amount>("_debit").HasColumnName("Debit").HasPrecision(19, 4).HasConversion(x => x.Value, x => Amount.Of(x));
        builder.Property<Amount>("_credit").HasColumnName("Credit").HasPrecision(19, 4).HasConversion(x => x.Value, x => Amount.Of(x));
    }
}
