/*
 * Maps attachment metadata to reporting.Attachments. The AttachmentId value object becomes a
 * uniqueidentifier key, the text fields are stored as columns, and domain events stay in memory
 * only.
 */
using Microsoft.EntityFrameworkCore.Metadata.Builders;
using Obbenix.Reporting.Application.Domain.Attachments;
using Obbenix.Reporting.Application.Domain.Attachments.ValueObjects;

namespace Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb.Configurations;

internal class AttachmentConfiguration : IEntityTypeConfiguration<Attachment>
{
    public void Configure(EntityTypeBuilder<Attachment> builder)
    {
        builder.ToTable("Attachments", "reporting");

        // Primary Key
        builder.HasKey(x => x.Id);

        // AttachmentId - Value object conversion
        builder.Property(x => x.Id)
            .HasConversion(
                v => v.Value,
                v => AttachmentId.Of(v));

        // Properties
        builder.Property(x => x.Title)
            .HasColumnName("Title")
            .HasColumnType("nvarchar(max)");

        // Like Title, SubTitle and Description make no IsRequired call, so their column
        // nullability follows the CLR property types.
        builder.Property(x => x.SubTitle)
            .HasColumnName("SubTitle")
            .HasColumnType("nvarchar(max)");

        builder.Property(x => x.Description)
            .HasColumnName("Description")
            .HasColumnType("nvarchar(max)");

        builder.Property(x => x.Category)
            .HasColumnName("Category")
            .HasColumnType("nvarchar(max)")
            .IsRequired(false);

        // FileName is capped at 500 characters, and SQL Server rejects longer names on save.
        builder.Property(x => x.FileName)
            .HasColumnName("FileName")
            .HasColumnType("nvarchar(500)")
            .IsRequired(false);

        builder.Property(x => x.TemplateId)
            .HasColumnName("TemplateId")
            .HasColumnType("uniqueidentifier")
            .IsRequired(false);

        // ValueGeneratedNever makes EF always send IsEmpty on insert. The database default of true
        // therefore only applies to rows written outside EF, or to existing rows filled when the
        // column is added.
        builder.Property(x => x.IsEmpty)
            .HasColumnName("IsEmpty")
            .HasDefaultValue(true)
            .ValueGeneratedNever();

        // Ignore domain events
        builder.Ignore(x => x.DomainEvents);
    }
}
