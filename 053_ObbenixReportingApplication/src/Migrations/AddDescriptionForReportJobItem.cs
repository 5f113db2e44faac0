/*
 * Adds a nullable Description text column to the ReportJobValues table in the tenant_reporting
 * schema, and removes it again when the migration is reverted. EF Core calls Up when applying the
 * migration and Down when rolling it back; both touch only that one column. BuildTargetModel
 * describes the whole tenant reporting model as it stands once this migration is applied. EF Core
 * compares that model with the current one to work out what any later migration must change. In
 * that model ReportJobItem has the matching optional Description property, and the other tables,
 * keys, indexes and relationships appear as they are, since Up alters nothing else.
 */
using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore;
using Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb;
#nullable disable

namespace Obbenix.Reporting.Application.Migrations
{
    /// <summary>
    /// Binds the migration to TenantReportingDbContext so it runs only against that context's
    /// databases. The Migration id fixes its place in the ordered history; changing the id would
    /// make EF Core treat it as a migration not yet applied.
    /// </summary>
    [DbContext(typeof(TenantReportingDbContext))]
    [Migration("20260130182631_AddDescriptionForReportJobItem")]
    public class AddDescriptionForReportJobItem : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Because the column is nullable, rows already in ReportJobValues simply get NULL and
            // no default value is needed. A non-nullable column would need a default for those
            // rows. The nvarchar(max) type matches the Description mapping on ReportJobItem below.
            migrationBuilder.AddColumn<string>(
                name: "Description",
                schema: "tenant_reporting",
                table: "ReportJobValues",
                type: "nvarchar(max)",
                nullable: true);
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards any descriptions stored in it, so rolling back restores
            // the schema but not that data.
            migrationBuilder.DropColumn(
                name: "Description",
                schema: "tenant_reporting",
                table: "ReportJobValues");
        }

        /// <summary>
        /// Snapshot of the model after this migration. Entity types are named by string, and
        /// private fields such as _id or _items are mapped by name, so these strings must keep
        /// matching the domain members.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // 128 is SQL Server's limit on identifier length; EF Core shortens generated
            // constraint and index names to fit it.
            modelBuilder
                .HasAnnotation("ProductVersion", "8.0.20")
                .HasAnnotation("Relational:MaxIdentifierLength", 128);

            // Makes SQL Server identity columns the model-wide default for generating numeric key
            // values; the keys declared here are all Guids.
            SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder);

            // Root of a table-per-hierarchy mapping: Preset, ReportJobPreset and ReportPreset rows
            // all live in ReportPresets and are told apart by PresetType.
            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Presets.Preset", b =>
                {
                    b.Property<Guid>("PresetId")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("PresetId");

                    b.Property<bool>("IsDefault")
                        .HasColumnType("bit")
                        .HasColumnName("IsDefault");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("PresetName");

                    // Discriminator column. Eight characters hold each discriminator value used in
                    // this model: "Preset" and "Report" have six, "Job" has three.
                    b.Property<string>("PresetType")
                        .IsRequired()
                        .HasColumnType("nvarchar(8)")
                        .HasMaxLength(8);

                    b.HasKey("PresetId");

                    // Ties the discriminator to the collection foreign key. A 'Report' row must
                    // carry a ReportPresetsCollectionId, and a 'Job' row must leave it NULL. For
                    // example, a 'Job' row with a collection id is rejected by the database.
                    b.ToTable("ReportPresets", "tenant_reporting", t =>
                        {
                            t.HasCheckConstraint("CK_ReportPresets_Scope", "(PresetType = 'Report' AND ReportPresetsCollectionId IS NOT NULL) OR (PresetType = 'Job' AND ReportPresetsCollectionId IS NULL)");
                        });

                    b.HasDiscriminator<string>("PresetType").HasValue("Preset");

                    b.UseTphMappingStrategy();
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Presets.ReportPresetsCollection", b =>
                {
                    // The private field _id is stored in column Id. ValueGeneratedOnAdd means the
                    // key is assigned when the entity is added, not supplied by the caller.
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

                    b.Property<int>("_reportType")
                        .HasColumnType("int")
                        .HasColumnName("ReportType");

                    b.HasKey("_id");

                    b.ToTable("ReportPresetsCollection", "tenant_reporting");
                });

            // ReportJob's own Description is required, unlike the optional Description on its
            // items, which lives in a different table.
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

            // Root of the item hierarchy mapped to ReportJobValues. Description has no IsRequired
            // call, so it stays nullable, matching the column added in Up.
            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJobItem", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("Id");

                    b.Property<string>("Description")
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("Description");

                    b.Property<int>("ItemType")
                        .HasColumnType("int");

                    b.Property<int>("OrderNumber")
                        .HasColumnType("int")
                        .HasColumnName("OrderNumber");

                    b.Property<Guid>("ReportJobId")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("ReportJobId");

                    b.HasKey("Id");

                    // Index on the foreign key, so looking up all items of one job does not scan
                    // the whole table.
                    b.HasIndex("ReportJobId");

                    b.ToTable("ReportJobValues", "tenant_reporting");

                    // Integer discriminator; the derived types below set 1 for attachment items
                    // and 0 for report items.
                    b.HasDiscriminator<int>("ItemType");

                    b.UseTphMappingStrategy();
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.UserPreferences.UserReportJobPreferences", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier");

                    b.Property<Guid>("ReportJobId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<Guid>("TenantId")
                        .HasColumnType("uniqueidentifier");

                    // nvarchar(450) rather than max because UserId is part of the alternate key,
                    // and SQL Server cannot index nvarchar(max) columns.
                    b.Property<string>("UserId")
                        .IsRequired()
                        .HasColumnType("nvarchar(450)");

                    b.Property<bool>("_isFavorite")
                        .HasColumnType("bit")
                        .HasColumnName("IsFavorite");

                    b.HasKey("Id");

                    // The alternate key makes each (ReportJobId, UserId, TenantId) triple unique,
                    // so a user has at most one preference row per job and tenant. A second insert
                    // with the same triple fails.
                    b.HasAlternateKey("ReportJobId", "UserId", "TenantId");

                    b.ToTable("UserReportJobPreferences", "tenant_reporting");
                });

            // Keyed by TenantId, so there is at most one subscription state row per tenant.
            modelBuilder.Entity("Obbenix.Reporting.Application.Infrastructure.EventLog.TenantDb.EventSubscriptionState", b =>
                {
                    b.Property<Guid>("TenantId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uniqueidentifier");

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

            // Outbox rows: Type and Data are required, while ProcessedDate is nullable, so a row
            // can be stored before it has a processed date.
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

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Presets.ReportJobPreset", b =>
                {
                    // Derived types share the base table, so the same named check constraint is
                    // declared again on each type that maps to ReportPresets.
                    b.HasBaseType("Obbenix.Reporting.Application.Domain.Presets.Preset");

                    b.ToTable(t =>
                        {
                            t.HasCheckConstraint("CK_ReportPresets_Scope", "(PresetType = 'Report' AND ReportPresetsCollectionId IS NOT NULL) OR (PresetType = 'Job' AND ReportPresetsCollectionId IS NULL)");
                        });

                    b.HasDiscriminator().HasValue("Job");
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Presets.ReportPreset", b =>
                {
                    b.HasBaseType("Obbenix.Reporting.Application.Domain.Presets.Preset");

                    // In a table-per-hierarchy mapping, a column belonging only to a derived type
                    // is nullable in the shared table. This is what lets 'Job' rows leave it NULL,
                    // as the check constraint requires.
                    b.Property<Guid>("ReportPresetsCollectionId")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("ReportPresetsCollectionId");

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

                    // AttachmentId is stored only meaningfully for rows whose ItemType is 1.
                    b.Property<Guid>("AttachmentId")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("AttachmentId");

                    b.HasDiscriminator().HasValue(1);
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJobReportItem", b =>
                {
                    b.HasBaseType("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJobItem");

                    b.Property<Guid>("PresetId")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("PresetId");

                    b.Property<Guid>("ReportId")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("ReportId");

                    b.Property<int>("_reportType")
                        .HasColumnType("int")
                        .HasColumnName("ReportType");

                    // Unique index with a filter: uniqueness is enforced only among rows that pass
                    // the filter condition, and rows outside it may repeat a value.
                    b.HasIndex("PresetId")
                        .IsUnique()
                        .HasFilter("[PresetId] <> '00000000-0000-0000-0000-000000000000'");

                    // Composite unique index, so the same preset cannot appear twice within one
                    // report job.
                    b.HasIndex("ReportJobId", "PresetId")
                        .IsUnique()
                        .HasFilter("[PresetId] IS NOT NULL");

                    b.HasDiscriminator().HasValue(0);
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Presets.Preset", b =>
                {
                    // PresetValue is an owned collection kept in ReportPresetValues and reached
                    // through the private field _presetValues. Its rows exist only under their
                    // owning preset.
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

                            // Composite key: each preset holds at most one value per ValidFromDate
                            // string. That is also why ValidFromDate is nvarchar(450) and not max.
                            b1.HasKey("PresetId", "ValidFromDate");

                            b1.ToTable("ReportPresetValues", "tenant_reporting");

                            b1.WithOwner()
                                .HasForeignKey("PresetId");
                        });

                    b.Navigation("_presetValues");
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJobItem", b =>
                {
                    // Cascade delete means removing a ReportJob removes all of its ReportJobValues
                    // rows; IsRequired forbids items without a job.
                    b.HasOne("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJob", null)
                        .WithMany("_items")
                        .HasForeignKey("ReportJobId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.UserPreferences.UserReportJobPreferences", b =>
                {
                    // Preferences are deleted together with the report job they point to.
                    b.HasOne("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJob", null)
                        .WithMany()
                        .HasForeignKey("ReportJobId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Presets.ReportPreset", b =>
                {
                    // Deleting a ReportPresetsCollection deletes every ReportPreset in it through
                    // the _presets relationship.
                    b.HasOne("Obbenix.Reporting.Application.Domain.Presets.ReportPresetsCollection", null)
                        .WithMany("_presets")
                        .HasForeignKey("ReportPresetsCollectionId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJobReportItem", b =>
                {
                    // Deleting a Preset cascades to the report items that reference it, so those
                    // job items disappear as well.
                    b.HasOne("Obbenix.Reporting.Application.Domain.Presets.Preset", "Preset")
                        .WithMany()
                        .HasForeignKey("PresetId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Preset");
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Presets.ReportPresetsCollection", b =>
                {
                    // Exposes the collection's presets through the private _presets field, which
                    // is the inverse of the relationship configured above.
                    b.Navigation("_presets");
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJob", b =>
                {
                    // Exposes a job's items through the private _items field, which EF Core fills
                    // when items are loaded.
                    b.Navigation("_items");
                });
#pragma warning restore 612, 618
        }
    }
}
