/*
 * Maps posting checkpoints to vat.PostingCheckpoints, one row per tenant, storing each value
 * object as its raw underlying value. Each converter pairs a write projection with a constructor
 * or factory that rebuilds the object on read.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Write.Entities;

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Configurations;
#pragma warning disable IDE0130 // Namespace does not match folder structure
internal class PostingCheckpointModelConfiguration : IEntityTypeConfiguration<PostingCheckpoint>
#pragma warning restore IDE0130 // Namespace does not match folder structure
{
    public void Configure(EntityTypeBuilder<PostingCheckpoint> builder)
    {
        builder.ToTable("PostingCheckpoints", "vat");

        // Keying on TenantId alone allows at most one checkpoint per tenant, so inserting a second
        // row for the same tenant fails.
        builder.HasKey(x => x.TenantId);

        builder.Property(x => x.TenantId)
            .HasConversion(v => v.Value, v => TenantId.Of(v));

        builder.Property(x => x.Value)
            .IsRequired();

        // The Error property's text is written to a column named Message, not Error.
        builder.Property(x => x.Error)
            .HasConversion(
                v => v.Error,
                v => new ErrorMessage(v))
            .HasColumnName("Message");

        // Only the state's Id is persisted, and FromId turns it back into the CheckPointState
        // instance on read.
        builder.Property(x => x.State)
            .HasConversion(v => v.Id, v => CheckPointState.FromId(v))
            .HasColumnName("State");

        builder.Property(x => x.ModifyDate)
            .HasConversion(
                v => v.Value,
                v => new ModifyDate(v))
            .HasColumnName("ModifyDate")
            .IsRequired();

        // Both timestamps are non-nullable, so a checkpoint cannot be saved without its own modify
        // date and the last posting's modify date.
        builder.Property(x => x.LastPostingModifyDate)
            .HasConversion(v => v.Value, v => new ModifyDate(v))
            .HasColumnName("LastPostingModifyDate")
            .IsRequired();
    }
}
