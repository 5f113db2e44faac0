/*
 * Moves report jobs from a separate category table to a plain text Category column, and ties
 * report job items to their presets with a foreign key, all in the tenant_reporting schema. Up
 * runs four steps in order. It deletes item rows whose PresetId matches no preset, drops the
 * ReportJobCategories table and the CategoryId column, adds the Category column, and then creates
 * a cascading foreign key from ReportJobValues.PresetId to ReportPresets. The delete must run
 * before the key is added, because SQL Server refuses to create the key while any row still points
 * at a missing preset. Down undoes the schema changes in reverse order, but it cannot bring back
 * the deleted rows, the category names or the old CategoryId values. BuildTargetModel records the
 * full tenant model as it stands after this migration.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb;

#nullable disable

namespace Obbenix.Reporting.Application.Migrations
{
    /// <summary>
    /// These attributes bind the migration to TenantReportingDbContext and give it the id that EF
    /// Core uses to order migrations and to record this one as applied.
    /// </summary>
    [DbContext(typeof(TenantReportingDbContext))]
    [Migration("20260125233140_AddCategoryLocFieldForReportJob")]
    public class AddCategoryLocFieldForReportJob : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The LEFT JOIN keeps every value row and leaves rp.PresetId NULL where no preset
            // matches, and only those rows are deleted. For example, a row with PresetId P is
            // removed when ReportPresets has no row P, and kept when it does.
            migrationBuilder.Sql(@"
                DELETE rv
                FROM tenant_reporting.ReportJobValues rv
                LEFT JOIN tenant_reporting.ReportPresets rp ON rv.PresetId = rp.PresetId
                WHERE rp.PresetId IS NULL;
                ");

            // Dropping the table discards all stored category rows. Nothing copies their names
            // into the new Category column.
            migrationBuilder.DropTable(
                name: "ReportJobCategories",
                schema: "tenant_reporting");

            // The job-to-category links are lost here, because this column is dropped before
            // Category is added and no SQL carries its values across.
            migrationBuilder.DropColumn(
                name: "CategoryId",
                schema: "tenant_reporting",
                table: "ReportJobs");

            // A NOT NULL column cannot be added to a table that already has rows unless a default
            // is given, so every existing job receives the defaultValue shown here.
            migrationBuilder.AddColumn<string>(
                name: "Category",
                schema: "tenant_reporting",
                table: "ReportJobs",
                type: "nvarchar(max)",
                nullable: false,
                defaultValue: "");

            // With cascade delete, removing a preset also removes every ReportJobValues row that
            // references it. This call succeeds only because the orphan rows were deleted in the
            // first step.
            migrationBuilder.AddForeignKey(
                name: "FK_ReportJobValues_ReportPresets_PresetId",
                schema: "tenant_reporting",
                table: "ReportJobValues",
                column: "PresetId",
                principalSchema: "tenant_reporting",
                principalTable: "ReportPresets",
                principalColumn: "PresetId",
                onDelete: ReferentialAction.Cascade);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The foreign key is dropped first, mirroring the fact that Up added it last. The item
            // rows deleted in Up stay deleted.
            migrationBuilder.DropForeignKey(
                name: "FK_ReportJobValues_ReportPresets_PresetId",
                schema: "tenant_reporting",
                table: "ReportJobValues");

            // All text category values are discarded when rolling back.
            migrationBuilder.DropColumn(
                name: "Category",
                schema: "tenant_reporting",
                table: "ReportJobs");

            // The column is re-added as NOT NULL, so existing rows take the given default. The
            // table recreated next starts empty, so after a rollback no job refers to a real
            // category.
            migrationBuilder.AddColumn<Guid>(
                name: "CategoryId",
                schema: "tenant_reporting",
                table: "ReportJobs",
                type: "uniqueidentifier",
                nullable: false,
                defaultValue: new Guid("00000000-0000-0000-0000-000000000000"));

            // The table is recreated with only its columns and a primary key. No foreign key from
            // ReportJobs.CategoryId to it is created here.
            migrationBuilder.CreateTable(
                name: "ReportJobCategories",
                schema: "tenant_reporting",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                    TenantId = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                    Name = table.Column<string>(type: "nvarchar(max)", nullable: false)
                },
                constraints: table =>
                {
                    // Id alone is the key, so two categories with the same Id cannot both be
                    // stored.
                    table.PrimaryKey("PK_ReportJobCategories", x => x.Id);
                });
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // MaxIdentifierLength 128 matches the SQL Server limit on identifier names. EF Core
            // compares this snapshot against the model when it generates the next migration.
            modelBuilder
                .HasAnnotation("ProductVersion", "8.0.20")
                .HasAnnotation("Relational:MaxIdentifierLength", 128);

            // Identity columns are the default for integer keys. Every key configured below is a
            // Guid, a composite key or a string.
            SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder);

            // Preset is the root of a table-per-hierarchy mapping. Job presets and report presets
            // share the ReportPresets table, and PresetType tells their rows apart.
            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Presets.Preset", b =>
                {
                    b.Property<Guid>("PresetId")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("PresetId");

                    b.Property<bool>("IsDefault")
                        .HasColumnType("bit")
                        .HasColumnName("IsDefault");

                    // The Name property is stored under the column name PresetName, so SQL written
                    // by hand must use that column name.
                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("PresetName");

                    // The limit of eight characters is enough for the discriminator values Preset,
                    // Job and Report.
                    b.Property<string>("PresetType")
                        .IsRequired()
                        .HasMaxLength(8)
                        .HasColumnType("nvarchar(8)");

                    b.HasKey("PresetId");

                    b.ToTable("ReportPresets", "tenant_reporting", t =>
                        {
                            // Each row must satisfy one branch: a Report row needs a collection
                            // id, and a Job row must have none. A row with PresetType Preset fits
                            // neither branch, so the database rejects it.
                            t.HasCheckConstraint("CK_ReportPresets_Scope", "(PresetType = 'Report' AND ReportPresetsCollectionId IS NOT NULL) OR (PresetType = 'Job' AND ReportPresetsCollectionId IS NULL)");
                        });

                    // This sets the discriminator value that EF Core writes for rows of the base
                    // type itself.
                    b.HasDiscriminator<string>("PresetType").HasValue("Preset");

                    b.UseTphMappingStrategy();
                });

            // The key comes from the private field _id, which is stored in the column Id and
            // generated on insert.
            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Presets.ReportPresetsCollection", b =>
                {
                    b.Property<Guid>("_id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("Id");

                    b.Property<Guid>("ReportId")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("ReportId");

                    b.Property<Guid>("TenantId")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("TenantId");

                    // The private field _reportType is stored as an int in the column ReportType.
                    b.Property<int>("_reportType")
                        .HasColumnType("int")
                        .HasColumnName("ReportType");

                    b.HasKey("_id");

                    b.ToTable("ReportPresetsCollection", "tenant_reporting");
                });

            // The ReportJob model now has the required Category string in place of the dropped
            // CategoryId Guid.
            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJob", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier");

                    b.Property<string>("Category")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("Category");

                    b.Property<string>("Description")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("Description");

                    b.Property<string>("SubTitle")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("SubTitle");

                    b.Property<Guid>("TenantId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<string>("Title")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("Title");

                    b.HasKey("Id");

                    b.ToTable("ReportJobs", "tenant_reporting");
                });

            // All job items share the ReportJobValues table. The int ItemType column selects the
            // subtype: 0 for a report item and 1 for an attachment item, as set further down.
            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJobItem", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("Id");

                    b.Property<int>("ItemType")
                        .HasColumnType("int");

                    b.Property<int>("OrderNumber")
                        .HasColumnType("int")
                        .HasColumnName("OrderNumber");

                    b.Property<Guid>("ReportJobId")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("ReportJobId");

                    b.HasKey("Id");

                    // This index on ReportJobId backs the required foreign key to ReportJobs that
                    // is configured further down.
                    b.HasIndex("ReportJobId");

                    b.ToTable("ReportJobValues", "tenant_reporting");

                    b.HasDiscriminator<int>("ItemType");

                    b.UseTphMappingStrategy();
                });

            // This entity holds each user's settings for a report job, including the private
            // _isFavorite flag, which is stored as IsFavorite.
            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.UserPreferences.UserReportJobPreferences", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier");

                    b.Property<Guid>("ReportJobId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<Guid>("TenantId")
                        .HasColumnType("uniqueidentifier");

                    // At 450 characters the column is small enough to sit inside the composite
                    // alternate key below.
                    b.Property<string>("UserId")
                        .IsRequired()
                        .HasColumnType("nvarchar(450)");

                    b.Property<bool>("_isFavorite")
                        .HasColumnType("bit")
                        .HasColumnName("IsFavorite");

                    b.HasKey("Id");

                    // The alternate key allows at most one preferences row for each combination of
                    // job, user and tenant. A second insert with the same three values fails.
                    b.HasAlternateKey("ReportJobId", "UserId", "TenantId");

                    b.ToTable("UserReportJobPreferences", "tenant_reporting");
                });

            // The table is keyed by TenantId, so it holds at most one subscription state row per
            // tenant.
            modelBuilder.Entity("Obbenix.Reporting.Application.Infrastructure.EventLog.TenantDb.EventSubscriptionState", b =>
                {
                    b.Property<Guid>("TenantId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uniqueidentifier");

                    // The nullable Guid and DateTime columns here accept NULL, while ErrorCount,
                    // LastProcessedSequence and UpdatedAtUtc are always present.
                    b.Property<Guid?>("BoundMasterDbId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<int>("ErrorCount")
                        .HasColumnType("int");

                    b.Property<string>("LastError")
                        .HasColumnType("NVARCHAR(MAX)");

                    b.Property<DateTime?>("LastProcessedAtUtc")
                        .HasColumnType("datetime2");

                    b.Property<Guid?>("LastProcessedEventId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<long>("LastProcessedSequence")
                        .HasColumnType("bigint");

                    b.Property<DateTime?>("LastRebindAtUtc")
                        .HasColumnType("datetime2");

                    b.Property<DateTime>("UpdatedAtUtc")
                        .HasColumnType("datetime2");

                    b.HasKey("TenantId");

                    b.ToTable("EventSubscriptionState", "tenant_reporting");
                });

            // Outbox rows need Data and Type to be present. ProcessedDate is the only nullable
            // column in this table.
            modelBuilder.Entity("Obbenix.Reporting.Application.Infrastructure.Outbox.TenantDb.TenantOutboxMessage", b =>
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

                    b.Property<Guid>("TenantId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<string>("Type")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    b.HasKey("Id");

                    b.ToTable("OutboxMessages", "tenant_reporting");
                });

            // The check constraint is repeated on each derived type because all of them map to the
            // same ReportPresets table.
            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Presets.ReportJobPreset", b =>
                {
                    b.HasBaseType("Obbenix.Reporting.Application.Domain.Presets.Preset");

                    b.ToTable(t =>
                        {
                            t.HasCheckConstraint("CK_ReportPresets_Scope", "(PresetType = 'Report' AND ReportPresetsCollectionId IS NOT NULL) OR (PresetType = 'Job' AND ReportPresetsCollectionId IS NULL)");
                        });

                    // EF Core writes the value Job to PresetType for these rows, which brings them
                    // under the branch that forbids a collection id.
                    b.HasDiscriminator().HasValue("Job");
                });

            // Only report presets carry ReportPresetsCollectionId. In the shared table the column
            // stays empty for Job rows, which the check constraint requires.
            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Presets.ReportPreset", b =>
                {
                    b.HasBaseType("Obbenix.Reporting.Application.Domain.Presets.Preset");

                    b.Property<Guid>("ReportPresetsCollectionId")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("ReportPresetsCollectionId");

                    // This index backs the cascading foreign key from report presets to their
                    // collection that is configured further down.
                    b.HasIndex("ReportPresetsCollectionId");

                    b.ToTable(t =>
                        {
                            t.HasCheckConstraint("CK_ReportPresets_Scope", "(PresetType = 'Report' AND ReportPresetsCollectionId IS NOT NULL) OR (PresetType = 'Job' AND ReportPresetsCollectionId IS NULL)");
                        });

                    b.HasDiscriminator().HasValue("Report");
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJobAttachmentItem", b =>
                {
                    b.HasBaseType("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJobItem");

                    b.Property<Guid>("AttachmentId")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("AttachmentId");

                    // EF Core writes 1 to ItemType for attachment items.
                    b.HasDiscriminator().HasValue(1);
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJobReportItem", b =>
                {
                    b.HasBaseType("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJobItem");

                    // PresetId, ReportId and ReportType are stored only for report items. The
                    // PresetId column is the one that the foreign key added in Up points at
                    // ReportPresets.
                    b.Property<Guid>("PresetId")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("PresetId");

                    b.Property<Guid>("ReportId")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("ReportId");

                    b.Property<int>("_reportType")
                        .HasColumnType("int")
                        .HasColumnName("ReportType");

                    // This unique index on PresetId checks only the rows that pass its filter.
                    // Among those rows, a preset can be used by at most one report item across all
                    // jobs.
                    b.HasIndex("PresetId")
                        .IsUnique()
                        .HasFilter("[PresetId] <> '00000000-0000-0000-0000-000000000000'");

                    // This unique index stops the same preset from appearing twice in one job. For
                    // example, a second item in job J with preset P is rejected.
                    b.HasIndex("ReportJobId", "PresetId")
                        .IsUnique()
                        .HasFilter("[PresetId] IS NOT NULL");

                    // EF Core writes 0 to ItemType for report items.
                    b.HasDiscriminator().HasValue(0);
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Presets.Preset", b =>
                {
                    // Preset values are owned by their preset through the private _presetValues
                    // collection and are stored in ReportPresetValues. They are loaded and saved
                    // only together with their preset.
                    b.OwnsMany("Obbenix.Reporting.Application.Domain.Presets.PresetValue", "_presetValues", b1 =>
                        {
                            b1.Property<Guid>("PresetId")
                                .HasColumnType("uniqueidentifier");

                            b1.Property<string>("ValidFromDate")
                                .HasColumnType("nvarchar(450)")
                                .HasColumnName("ValidFromDate");

                            b1.Property<string>("_value")
                                .IsRequired()
                                .HasColumnType("nvarchar(max)")
                                .HasColumnName("Value");

                            // The composite key allows at most one value per preset for each
                            // ValidFromDate string, so a duplicate date for the same preset is
                            // rejected.
                            b1.HasKey("PresetId", "ValidFromDate");

                            b1.ToTable("ReportPresetValues", "tenant_reporting");

                            // This is the owner link. Each value row's PresetId must name an
                            // existing preset.
                            b1.WithOwner()
                                .HasForeignKey("PresetId");
                        });

                    b.Navigation("_presetValues");
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJobItem", b =>
                {
                    // Every item must belong to a job, and deleting a job also deletes its items
                    // through the _items collection.
                    b.HasOne("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJob", null)
                        .WithMany("_items")
                        .HasForeignKey("ReportJobId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.UserPreferences.UserReportJobPreferences", b =>
                {
                    // Preferences have no navigation back to the job, and they are deleted along
                    // with it.
                    b.HasOne("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJob", null)
                        .WithMany()
                        .HasForeignKey("ReportJobId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Presets.ReportPreset", b =>
                {
                    // Report presets belong to a collection through its _presets field, and
                    // deleting the collection deletes them.
                    b.HasOne("Obbenix.Reporting.Application.Domain.Presets.ReportPresetsCollection", null)
                        .WithMany("_presets")
                        .HasForeignKey("ReportPresetsCollectionId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJobReportItem", b =>
                {
                    // This relationship describes in the model the cascading foreign key that Up
                    // creates in the database, so deleting a preset removes the report items that
                    // use it.
                    b.HasOne("Obbenix.Reporting.Application.Domain.Presets.Preset", "Preset")
                        .WithMany()
                        .HasForeignKey("PresetId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Preset");
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Presets.ReportPresetsCollection", b =>
                {
                    // The _presets field is the navigation that EF Core fills with the
                    // collection's presets.
                    b.Navigation("_presets");
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJob", b =>
                {
                    // The _items field is the navigation that EF Core fills with the job's items.
                    b.Navigation("_items");
                });
#pragma warning restore 612, 618
        }
    }
}
