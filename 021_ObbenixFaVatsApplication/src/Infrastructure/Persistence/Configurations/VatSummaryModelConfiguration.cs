/*
 * Maps VatSummaryModel to vat.VatSummaries for SQL Server. The primary key on Id is non-clustered,
 * and a unique clustered index on (TenantId, Id) stores each tenant's rows together. An alternate
 * key allows only one summary row per combination of tenant, VAT code, rate, quote, acquisition
 * flag, account, amount type and date.
 */
using Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Models;
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Configurations;

internal class VatSummaryModelConfiguration : IEntityTypeConfiguration<VatSummaryModel>
{
    public void Configure(EntityTypeBuilder<VatSummaryModel> builder)
    {
        builder.ToTable("VatSummaries", "vat");

        builder.HasKey(x => x.Id)
            .IsClustered(false);
        
        // decimal(15,4) holds up to 11 integer digits and 4 decimals, for example a rate of
        // 19.0000.
        builder.Property(x => x.VatRate).HasColumnType("decimal(15,4)");
        builder.Property(x => x.VatQuote).HasColumnType("decimal(15,4)");

        builder.Property(x => x.NetAmount).HasColumnType("decimal(19,4)");
        builder.Property(x => x.NetFcAmount).HasColumnType("decimal(19,4)");
        builder.Property(x => x.VatAmount).HasColumnType("decimal(19,4)");
        builder.Property(x => x.VatFcAmount).HasColumnType("decimal(19,4)");
        
        builder.Property(x => x.TenantId)
            .IsRequired()
            .HasConversion(v => v.Value, v => TenantId.Of(v));

        // Because this is the clustered index, rows are physically ordered by tenant and then by
        // Id.
        builder.HasIndex(x => new
        {
            x.TenantId,
            x.Id
        })
            .IsUnique()
            .IsClustered();

        // A second row with the same eight values violates this constraint, and EF Core makes each
        // of these columns required.
        builder.HasAlternateKey(x => new
        {
            x.TenantId, x.VatId, x.VatRate, x.VatQuote, x.IsAcquisitionVat, x.AccountId, x.AmountType, x.Date
        });
    }
}
