/*
 * Registers the posting-with-summary model as a keyless shape with no table or view of its own, so
 * it serves only as the result type of queries.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Models;

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Configurations;
#pragma warning disable IDE0130 // Namespace does not match folder structure
internal class VatPostingWithSummaryModelConfiguration : IEntityTypeConfiguration<VatPostingWithSummaryModel>
#pragma warning restore IDE0130 // Namespace does not match folder structure
{
    public void Configure(EntityTypeBuilder<VatPostingWithSummaryModel> builder)
    {
        builder.HasNoKey();
        // Passing null unmaps any view, so migrations create nothing for this type.
        builder.ToView(null);
    }
}
