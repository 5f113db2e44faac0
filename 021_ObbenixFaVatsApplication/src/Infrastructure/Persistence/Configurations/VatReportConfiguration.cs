/*
 * Maps the VatReport aggregate to vat.VatReports. Strongly typed ids and dates become primitive
 * columns through value converters, and private backing fields are mapped by name. The owned
 * VatGroupAmount collection goes to its own table, vat.VatGroupAmounts, linked back to the report,
 * with its nested net and VAT amounts flattened into decimal columns.
 */
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Write.Entities;

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Configurations;

internal class VatReportConfiguration : IEntityTypeConfiguration<VatReport>
{
    public void Configure(EntityTypeBuilder<VatReport> builder)
    {
        builder.ToTable("VatReports", "vat");

        builder.HasKey(x => x.Id);

        builder.Property(x => x.Id)
            .HasColumnName("Id")
            .HasConversion(v => v.Value, v => new VatReportId(v));
        
        builder.Property(x => x.TenantId)
            .HasConversion(v => v.Value, v => TenantId.Of(v));

        // Speeds up queries that filter reports by tenant.
        builder.HasIndex(x => x.TenantId);
        
        builder.Property(x => x.DateFrom)
            .HasColumnName("DateFrom")
            .HasConversion(v => v.Value, v => new Date(v));
        
        builder.Property(x => x.DateUntil)
            .HasColumnName("DateUntil")
            .HasConversion(v => v.Value, v => new Date(v));

        // The string must match the private field name exactly; otherwise EF Core treats it as a
        // shadow property and the field's value is no longer persisted.
        builder.Property<DateTime>("_generationDate")
            .HasColumnName("GenerationDate");
        
        builder.Property<bool>("_isPaymentBased")
            .HasColumnName("IsPaymentBased");

        builder.Property<bool>("_isSimplified")
            .HasColumnName("IsSimplified");

        builder.Property<bool>("_subtractPreviousVatReports")
            .HasColumnName("SubtractPreviousVatReports");

        builder.Property<Guid?>("_linkedTransactionId")
            .HasColumnName("LinkedTransactionId");
        
        builder.Property<bool>("_isLinkedInvoicePaid")
            .HasColumnName("IsLinkedInvoicePaid");
        
        builder.Property(r => r.IsReconciliation)
            .HasColumnName("IsReconciliation");

        builder.Property(x => x.IsEmpty)
            .HasColumnName("IsEmpty");
        
        // Keeps raised domain events out of the model, so they are never stored with the report.
        builder.Ignore("DomainEvents");
        
        // The collection is reached through the private _vatGroups field, and its rows belong to
        // and are loaded with their report.
        builder.OwnsMany<VatGroupAmount>("_vatGroups", b =>
        {
            b.WithOwner().HasForeignKey("VatReportId");

            b.ToTable("VatGroupAmounts", "vat");

            // Uses the same converter as the report's Id, so the foreign key and the principal key
            // share one column type.
            b.Property<VatReportId>("VatReportId")
                .HasConversion(v => v.Value, v => new VatReportId(v));

            b.Property(x => x.Code).HasColumnName("Code");
            b.Property(x => x.Rate).HasColumnName("Rate");

            // Amount's NetAmount and VatAmount are flattened into four decimal(19,4) columns on
            // each group row. That precision allows up to 15 integer digits and 4 decimals, for
            // example 123456789012345.6789.
            b.OwnsOne(x => x.Amount, ba =>
            {
                ba.OwnsOne(a => a.NetAmount, na =>
                {
                    na.Property(p => p.Value).HasColumnName("NetAmount").HasColumnType("decimal(19,4)");
                    na.Property(p => p.FcValue).HasColumnName("NetFcAmount").HasColumnType("decimal(19,4)");
                });

                ba.OwnsOne(a => a.VatAmount, va =>
                {
                    va.Property(p => p.Value).HasColumnName("VatAmount").HasColumnType("decimal(19,4)");
                    va.Property(p => p.FcValue).HasColumnName("VatFcAmount").HasColumnType("decimal(19,4)");
                });
            });
        });
    }
}
