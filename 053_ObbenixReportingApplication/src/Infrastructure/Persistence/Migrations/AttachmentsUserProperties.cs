/*
 * Adds the UserAttachmentPreferences table in the reporting schema, which holds a favorite flag
 * for an attachment, user and tenant, and removes it again on rollback. Up creates the table with
 * its primary key, a unique constraint on the attachment/user/tenant triple and a cascading
 * foreign key to Attachments; Down drops it. BuildTargetModel records the whole EF Core model as
 * it stands once this migration is applied, and EF compares against it to work out the next
 * migration. The DbContext and Migration attributes bind the class to ReportingDbContext and give
 * the id EF stores in its migrations history to decide whether it has run.
 */
#nullable disable

using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace Obbenix.Reporting.Application.Infrastructure.Persistence.Migrations
{
    [DbContext(typeof(ReportingDbContext))]
    [Migration("20251212133328_AttachmentsUserProperties")]
    public class AttachmentsUserProperties : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Every column is non-null. UserId is nvarchar(450) rather than nvarchar(max) because
            // a max-length column cannot be a key column of the unique constraint below.
            migrationBuilder.CreateTable(
                name: "UserAttachmentPreferences",
                schema: "reporting",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                    AttachmentId = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                    TenantId = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                    UserId = table.Column<string>(type: "nvarchar(450)", nullable: false),
                    IsFavorite = table.Column<bool>(type: "bit", nullable: false)
                },
                constraints: table =>
                {
                    // Id is a surrogate key; uniqueness per user is enforced separately by the
                    // alternate key.
                    table.PrimaryKey("PK_UserAttachmentPreferences", x => x.Id);
                    // Allows at most one preference row per attachment, user and tenant; inserting
                    // a second row for the same triple fails in the database. The order of the
                    // listed columns sets the column order of the underlying index.
                    table.UniqueConstraint("AK_UserAttachmentPreferences_AttachmentId_UserId_TenantId", x => new { x.AttachmentId, x.UserId, x.TenantId });
                    // Deleting an attachment deletes its preference rows, so a preference row
                    // cannot outlive its attachment.
                    table.ForeignKey(
                        name: "FK_UserAttachmentPreferences_Attachments_AttachmentId",
                        column: x => x.AttachmentId,
                        principalSchema: "reporting",
                        principalTable: "Attachments",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also removes its key, unique constraint and foreign key, and all
            // stored preferences are lost on rollback.
            migrationBuilder.DropTable(
                name: "UserAttachmentPreferences",
                schema: "reporting");
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            #pragma warning disable 612, 618
            // A MaxIdentifierLength of 128 matches SQL Server's identifier limit, and EF shortens
            // longer constraint and index names to fit it.
            modelBuilder
                .HasAnnotation("ProductVersion", "8.0.20")
                .HasAnnotation("Relational:MaxIdentifierLength", 128);

            // Identity columns would start at 1 and step by 1; every entity below uses Guid or
            // string keys, so this applies only if an integer identity key is added.
            SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder, 1L, 1);

            // Outbox rows require Data and Type text, and ProcessedDate is the only nullable
            // column.
            modelBuilder.Entity("Obbenix.Fa.BuildingBlocks.Application.Outbox.OutboxMessage", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier");

                    b.Property<string>("Data")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    b.Property<DateTime>("OccurredOn")
                        .HasColumnType("datetime2");

                    b.Property<DateTime?>("ProcessedDate")
                        .HasColumnType("datetime2");

                    b.Property<string>("Type")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    b.HasKey("Id");

                    b.ToTable("OutboxMessages", "reporting");
                });

            // Entity types are named by string so the snapshot does not depend on the CLR classes
            // keeping their current shape.
            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.AttachmentCategories.AttachmentCategory", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uniqueidentifier")
                    .HasColumnName("Id");

                // With ValueGeneratedOnAdd and a store default of false, an insert that leaves
                // IsEmpty at false omits the column and the database supplies false.
                b.Property<bool>("IsEmpty")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("bit")
                    .HasColumnName("IsEmpty")
                    .HasDefaultValue(false);

                // The backing field _name is mapped to the Name column, so EF reads and writes the
                // field directly rather than a property.
                b.Property<string>("_name")
                    .IsRequired()
                    .HasColumnType("nvarchar(max)")
                    .HasColumnName("Name");

                b.HasKey("Id");

                b.ToTable("AttachmentCategories", "reporting");
            });

            // CategoryId and TemplateId are nullable, so an attachment row can exist without
            // either value.
            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Attachments.Attachment", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier");

                    b.Property<Guid?>("CategoryId")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("CategoryId");

                    b.Property<DateTime>("Created")
                        .HasColumnType("datetime2");

                    b.Property<string>("CreatedBy")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("Description")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("Description");

                    // EF sends IsEmpty on insert only when it differs from false, the CLR default;
                    // otherwise the column takes the store default of true. For example, a new
                    // attachment with IsEmpty set to false is stored with true, and one set to
                    // true is also stored with true.
                    b.Property<bool>("IsEmpty")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("bit")
                        .HasColumnName("IsEmpty")
                        .HasDefaultValue(true);

                    b.Property<DateTime>("LastModified")
                        .HasColumnType("datetime2");

                    b.Property<string>("LastModifiedBy")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("SubTitle")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("SubTitle");

                    b.Property<Guid?>("TemplateId")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("TemplateId");

                    b.Property<string>("Title")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("Title");

                    b.HasKey("Id");

                    b.ToTable("Attachments", "reporting");
                });

            // A body row uses the attachment's id as its own key, giving at most one body per
            // attachment. The payload is required varbinary(max), held in the _data field.
            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Attachments.AttachmentBody", b =>
                {
                    b.Property<Guid>("AttachmentId")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("AttachmentId");

                    b.Property<byte[]>("_data")
                        .IsRequired()
                        .HasColumnType("varbinary(max)")
                        .HasColumnName("Data");

                    b.HasKey("AttachmentId");

                    b.ToTable("AttachmentBodies", "reporting");
                });

            // Category.IsDefault has no store default, so it is always written from the entity
            // value.
            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Categories.Category", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("Id");

                    b.Property<bool>("IsDefault")
                        .HasColumnType("bit")
                        .HasColumnName("IsDefault");

                    b.Property<string>("_name")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("Name");

                    b.HasKey("Id");

                    b.ToTable("Categories", "reporting");
                });

            // DefaultReports maps both its key and its version through backing fields, and _id is
            // given a value when the row is added.
            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Default.DefaultReports", b =>
                {
                    b.Property<Guid>("_id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("Id");

                    b.Property<string>("_version")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("Version");

                    b.HasKey("_id");

                    b.ToTable("DefaultReports", "reporting");
                });

            // Report text and visibility come from backing fields. _visibilityType is stored as an
            // int in a column spelled visibilityType, with a lower-case first letter unlike the
            // other columns.
            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Reports.Report", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("Id");

                    b.Property<Guid>("CategoryId")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("CategoryId");

                    b.Property<bool>("IsDefault")
                        .HasColumnType("bit")
                        .HasColumnName("IsDefault");

                    b.Property<int>("ReportType")
                        .HasColumnType("int")
                        .HasColumnName("ReportType");

                    b.Property<string>("_description")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("Description");

                    b.Property<string>("_subTitle")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("SubTitle");

                    b.Property<string>("_title")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("Title");

                    b.Property<int>("_visibilityType")
                        .HasColumnType("int")
                        .HasColumnName("visibilityType");

                    b.HasKey("Id");

                    b.ToTable("Reports", "reporting");
                });

            // ReportBody follows the same one-body-per-owner layout as AttachmentBody, keyed by
            // ReportId in the singular ReportBody table.
            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Reports.ReportBody", b =>
                {
                    b.Property<Guid>("ReportId")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("ReportId");

                    b.Property<byte[]>("_data")
                        .IsRequired()
                        .HasColumnType("varbinary(max)")
                        .HasColumnName("Data");

                    b.HasKey("ReportId");

                    b.ToTable("ReportBody", "reporting");
                });

            // The key combines the string id with IsDefault, so each localization id can hold at
            // most two values: one with IsDefault true and one with IsDefault false.
            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Reports.ReportLocalizationStringValue", b =>
                {
                    b.Property<string>("Id")
                        .HasColumnType("nvarchar(450)")
                        .HasColumnName("ReportLocalizationStringId");

                    b.Property<bool>("IsDefault")
                        .HasColumnType("bit")
                        .HasColumnName("IsDefault");

                    b.Property<string>("_value")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("Value");

                    b.HasKey("Id", "IsDefault");

                    b.ToTable("ReportLocalizationStringValue", "reporting");
                });

            // Same layout as in Up: a Guid Id primary key plus the alternate key on attachment,
            // user and tenant. IsFavorite is read and written through _isFavorite.
            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.UserPreferences.UserAttachmentPreferences", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier");

                    b.Property<Guid>("AttachmentId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<Guid>("TenantId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<string>("UserId")
                        .IsRequired()
                        .HasColumnType("nvarchar(450)");

                    b.Property<bool>("_isFavorite")
                        .HasColumnType("bit")
                        .HasColumnName("IsFavorite");

                    b.HasKey("Id");

                    b.HasAlternateKey("AttachmentId", "UserId", "TenantId");

                    b.ToTable("UserAttachmentPreferences", "reporting");
                });

            // Report preferences use the attachment layout plus an AutoRefresh flag, with one row
            // per report, user and tenant.
            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.UserPreferences.UserReportPreferences", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier");

                    b.Property<Guid>("ReportId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<Guid>("TenantId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<string>("UserId")
                        .IsRequired()
                        .HasColumnType("nvarchar(450)");

                    b.Property<bool>("_autoRefresh")
                        .HasColumnType("bit")
                        .HasColumnName("AutoRefresh");

                    b.Property<bool>("_isFavorite")
                        .HasColumnType("bit")
                        .HasColumnName("IsFavorite");

                    b.HasKey("Id");

                    b.HasAlternateKey("ReportId", "UserId", "TenantId");

                    b.ToTable("UserReportPreferences", "reporting");
                });

            // Id has ValueGeneratedOnAdd, so EF creates a Guid when none is set before insert.
            modelBuilder.Entity("Obbenix.Reporting.Application.Features.ReportStrings.Model.ReportStrings", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uniqueidentifier");

                    b.Property<string>("Value")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    b.HasKey("Id");

                    b.ToTable("ReportStrings", "reporting");
                });

            // This second block for Report only adds owned data: each visible tenant id is a row
            // in ReportTenants keyed by (ReportId, TenantId), so a tenant appears at most once per
            // report.
            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Reports.Report", b =>
                {
                    b.OwnsMany("Obbenix.Reporting.Application.Domain.Reports.ValueObjects.TenantId", "_visibleForTenantList", b1 =>
                        {
                            b1.Property<Guid>("ReportId")
                                .HasColumnType("uniqueidentifier");

                            b1.Property<Guid>("Value")
                                .HasColumnType("uniqueidentifier")
                                .HasColumnName("TenantId");

                            b1.HasKey("ReportId", "Value");

                            b1.ToTable("ReportTenants", "reporting");

                            // The owner's key is the foreign key, so ReportTenants rows belong to
                            // and are removed with their Report.
                            b1.WithOwner()
                                .HasForeignKey("ReportId");
                        });

                    b.Navigation("_visibleForTenantList");
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Reports.ReportBody", b =>
                {
                    // The localization string ids of a ReportBody are stored in
                    // ReportLocalizations, one row per distinct id per report.
                    b.OwnsMany("Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportLocalizationStringId", "_localizations", b1 =>
                        {
                            b1.Property<Guid>("ReportId")
                                .HasColumnType("uniqueidentifier");

                            b1.Property<string>("Value")
                                .HasColumnType("nvarchar(450)")
                                .HasColumnName("ReportLocalizationStringId");

                            b1.HasKey("ReportId", "Value");

                            b1.ToTable("ReportLocalizations", "reporting");

                            b1.WithOwner()
                                .HasForeignKey("ReportId");
                        });

                    b.Navigation("_localizations");
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.UserPreferences.UserAttachmentPreferences", b =>
                {
                    // The null navigation name and the bare WithMany mean the link exists only
                    // through the AttachmentId foreign key, with no navigation property on either
                    // side. It is required and cascading, matching Up.
                    b.HasOne("Obbenix.Reporting.Application.Domain.Attachments.Attachment", null)
                        .WithMany()
                        .HasForeignKey("AttachmentId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.UserPreferences.UserReportPreferences", b =>
                {
                    // Same shape for report preferences: required AttachmentId-style link on
                    // ReportId, cascading on report delete.
                    b.HasOne("Obbenix.Reporting.Application.Domain.Reports.Report", null)
                        .WithMany()
                        .HasForeignKey("ReportId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });
            #pragma warning restore 612, 618
        }
    }
}
