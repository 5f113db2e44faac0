/*
 * Maps attachment bodies to the reporting.AttachmentBodies table. Rows are keyed by the attachment
 * id, and the payload comes from a private byte field.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Obbenix.Fa.BuildingBlocks.Application.Helpers;
using Obbenix.Reporting.Application.Domain.Attachments;
using Obbenix.Reporting.Application.Domain.Attachments.ValueObjects;

namespace Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb.Configurations;

internal class AttachmentBodyConfiguration : IEntityTypeConfiguration<AttachmentBody>
{
    /// <summary>
    /// The Data column holds what ByteZipArchive.Zip returns for the private _data field, called
    /// with null as its second argument. Unzip runs on every read, so anything else writing this
    /// column must use the same format.
    /// </summary>
    public void Configure(EntityTypeBuilder<AttachmentBody> builder)
    {
        builder.ToTable("AttachmentBodies", "reporting");

        // Primary Key
        builder.HasKey(x => x.AttachmentId);

        // AttachmentId - Value object conversion
        builder.Property(x => x.AttachmentId)
            .HasColumnName("AttachmentId")
            .HasConversion(
                v => v.Value,
                v => AttachmentId.Of(v))
            .HasColumnType("uniqueidentifier");

        // Data - Private field (compressed)
        builder.Property<byte[]>("_data")
            .HasColumnName("Data")
            .HasColumnType("varbinary(max)")
            .HasConversion(
                v => ByteZipArchive.Zip(v, null),
                v => ByteZipArchive.Unzip(v));
    }
}
