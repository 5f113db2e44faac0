/*
 * Maps VAT posting read models to vat.VatPostings. Rows are keyed by tenant plus source and linked
 * posting, money columns are given fixed precision, and each posting can reference a VAT summary
 * row.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Models;
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Configurations;
#pragma warning disable IDE0130 // Namespace does not match folder structure
internal class VatPostingModelConfiguration : IEntityTypeConfiguration<VatPostingModel>
#pragma warning restore IDE0130 // Namespace does not match folder structure
{
    public void Configure(EntityTypeBuilder<VatPostingModel> builder)
    {
        builder.ToTable("VatPostings", "vat");


        builder.Property(x => x.TenantId).IsRequired()
            .HasConversion(v => v.Value, v => TenantId.Of(v));

        // Composite key: the same source and linked posting pair may appear once per tenant, and a
        // repeat within one tenant is rejected.
        builder.HasKey(x => new { x.TenantId, x.SourcePostingId, x.LinkedPostingId });

        // decimal(19,4) keeps four fractional digits, so 10.12345 cannot be stored exactly and
        // loses its last digit.
        builder.Property(x => x.NetAmount).HasColumnType("decimal(19,4)");

        builder.Property(x => x.NetFcAmount).HasColumnType("decimal(19,4)");

        builder.Property(x => x.VatAmount).HasColumnType("decimal(19,4)");

        builder.Property(x => x.VatFcAmount).HasColumnType("decimal(19,4)");

        builder.Property(x => x.HasDocument).HasColumnType("bit");

        builder.Property(x => x.ValueDate).HasColumnType("date");

        builder.Property(x => x.PartyId);

        // Invoice numbers longer than 64 characters do not fit the column.
        builder.Property(x => x.FreeInvoiceNumber).HasMaxLength(64);

        // This relationship has no navigation properties on either side, so VatSummaryId alone
        // links a posting to its summary, and many postings may share one summary.
        builder.HasOne<VatSummaryModel>()
            .WithMany()
            .HasForeignKey(x => x.VatSummaryId);
    }
}
