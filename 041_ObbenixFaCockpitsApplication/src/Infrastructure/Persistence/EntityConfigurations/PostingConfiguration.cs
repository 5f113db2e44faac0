using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Obbenix.Fa.Cockpits.Domain.Entities;

namespace Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence.EntityConfigurations;

/// <summary>
/// [cockpit].[PostingColumn] (a user's selected posting columns) and [cockpit].[PostingCheckpoint]
/// (how far a tenant's posting stream has been read).
/// </summary>
internal class PostingConfiguration : IEntityTypeConfiguration<PostingColumn>, IEntityTypeConfiguration<PostingCheckpoint>
{
    public void Configure(EntityTypeBuilder<PostingColumn> builder)
    {
        builder.ToTable("PostingColumn", "cockpit");
        builder.HasKey(x => x.Id);
    }

    public void Configure(EntityTypeBuilder<PostingCheckpoint> builder)
    {
        builder.ToTable("PostingCheckpoint", "cockpit");
        builder.HasKey(x => x.TenantId);
        builder.Property(x => x.Value);
    }
}
