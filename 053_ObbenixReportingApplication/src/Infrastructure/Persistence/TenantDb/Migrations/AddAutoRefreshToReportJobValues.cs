/*
 * Adds a non-nullable AutoRefresh bit column to the tenant_reporting.ReportJobValues table and
 * removes it again when the step is reverted. Up and Down are exact inverses that EF Core's
 * migrator calls when applying or rolling back this step. BuildTargetModel only records the full
 * entity model of the tenant reporting context as it stands once Up has run; it issues no schema
 * changes of its own. The class attributes bind the step to that context and give the identifier
 * by which it is ordered among the context's migrations and recorded in the migrations history
 * table.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb.Migrations
{
    /// <summary>
    /// The DbContext attribute limits this migration to TenantReportingDbContext, so migrating any
    /// other context ignores it. The Migration id sorts as a string, and that sort decides when the
    /// step runs relative to the context's other migrations.
    /// </summary>
    [DbContext(typeof(TenantReportingDbContext))]
    [Migration("20260923120601_AddAutoRefreshToReportJobValues")]
    public class AddAutoRefreshToReportJobValues : Migration
    {
        /// <summary>
        /// Adding a NOT NULL column to a table that already holds rows needs a value for those
        /// rows, and defaultValue supplies it. With 3 existing item rows, all 3 end up with
        /// AutoRefresh = 1, and the default stays on the column for later inserts that omit it.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The schema and table name must match the ToTable call for ReportJobItem further
            // down. Because every item type in that hierarchy is stored in this single table, each
            // of them gets the new column.
            migrationBuilder.AddColumn<bool>(
                name: "AutoRefresh",
                schema: "tenant_reporting",
                table: "ReportJobValues",
                type: "bit",
                nullable: false,
                defaultValue: true);
        }

        /// <summary>
        /// Dropping the column discards every stored AutoRefresh value. Running Up again afterwards
        /// resets all existing rows to true rather than restoring their earlier values.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "AutoRefresh",
                schema: "tenant_reporting",
                table: "ReportJobValues");
        }

        /// <summary>
        /// Editing this method changes only the recorded model and not the database. It should stay
        /// in step with the Up operations and the entity configuration, or later model comparisons
        /// start from the wrong shape.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // 128 is SQL Server's identifier length limit. EF Core shortens the names it builds
            // for keys, indexes and constraints to fit within it.
            modelBuilder
                .HasAnnotation("ProductVersion", "10.0.11")
                .HasAnnotation("Relational:MaxIdentifierLength", 128);

            // This sets SQL Server IDENTITY as the model-wide strategy for integer keys that are
            // generated on add. Keys without value generation, such as the TenantId key of
            // EventSubscriptionState, are unaffected.
            SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder);

            // The composite key allows one row per attachment per tenant. Since that key index
            // leads with AttachmentId, the separate TenantId index is what serves lookups filtered
            // by tenant alone.
            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Attachments.VisibleAttachment", b =>
                {
                    b.Property<Guid>("AttachmentId")
                        .HasColumnName("AttachmentId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<int>("TenantId")
                        .HasColumnName("TenantId")
                        .HasColumnType("int");

                    b.Property<string>("Description")
                        .HasColumnName("Description")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("SubTitle")
                        .HasColumnName("SubTitle")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("Title")
                        .HasColumnName("Title")
                        .HasColumnType("nvarchar(max)");

                    b.HasKey("AttachmentId", "TenantId");

                    b.HasIndex("TenantId");

                    b.ToTable("VisibleAttachments", "tenant_reporting");
                });

            // Every preset kind shares the ReportPresets table under a table-per-hierarchy
            // mapping, told apart by the PresetType discriminator. Its values "Preset", "Job" and
            // "Report" all fit the 8-character column. The Name property is stored in a column
            // called PresetName.
            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Presets.Preset", b =>
                {
                    b.Property<Guid>("PresetId")
                        .HasColumnName("PresetId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<bool>("IsDefault")
                        .HasColumnName("IsDefault")
                        .HasColumnType("bit");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnName("PresetName")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("PresetType")
                        .IsRequired()
                        .HasMaxLength(8)
                        .HasColumnType("nvarchar(8)");

                    b.HasKey("PresetId");

                    b.ToTable("ReportPresets", "tenant_reporting", t =>
                        {
                            // A CHECK is rejected only when it evaluates to false. So only rows
                            // with PresetType 'Report' and a collection id, or 'Job' and no
                            // collection id, pass; a row carrying the base value 'Preset'
                            // satisfies neither branch.
                            t.HasCheckConstraint("CK_ReportPresets_Scope", "(PresetType = 'Report' AND ReportPresetsCollectionId IS NOT NULL) OR (PresetType = 'Job' AND ReportPresetsCollectionId IS NULL)");
                        });

                    b.HasDiscriminator<string>("PresetType").HasValue("Preset");

                    b.UseTphMappingStrategy();
                });

            // The mapped properties are the fields _id and _reportType, stored as columns Id and
            // ReportType. Because _id is generated on add, EF Core assigns the Guid key itself
            // when a collection is inserted.
            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Presets.ReportPresetsCollection", b =>
                {
                    b.Property<Guid>("_id")
                        .ValueGeneratedOnAdd()
                        .HasColumnName("Id")
                        .HasColumnType("uniqueidentifier");

                    b.Property<Guid>("ReportId")
                        .HasColumnName("ReportId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<int>("TenantId")
                        .HasColumnType("int");

                    b.Property<int>("_reportType")
                        .HasColumnName("ReportType")
                        .HasColumnType("int");

                    b.HasKey("_id");

                    b.HasIndex("TenantId");

                    b.ToTable("ReportPresetsCollection", "tenant_reporting");
                });

            // Unlike _id above, Id is not marked as generated on add, so the key must be set by
            // the code creating the job. The four text columns are required and therefore NOT
            // NULL.
            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJob", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier");

                    b.Property<string>("Category")
                        .IsRequired()
                        .HasColumnName("Category")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("Description")
                        .IsRequired()
                        .HasColumnName("Description")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("SubTitle")
                        .IsRequired()
                        .HasColumnName("SubTitle")
                        .HasColumnType("nvarchar(max)");

                    b.Property<int>("TenantId")
                        .HasColumnType("int");

                    b.Property<string>("Title")
                        .IsRequired()
                        .HasColumnName("Title")
                        .HasColumnType("nvarchar(max)");

                    b.HasKey("Id");

                    b.HasIndex("TenantId");

                    b.ToTable("ReportJobs", "tenant_reporting");
                });

            // ReportJobItem is the base of a hierarchy stored in ReportJobValues, with the int
            // ItemType as its discriminator. The derived types below set it to 0 for report items
            // and 1 for attachment items.
            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJobItem", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnName("Id")
                        .HasColumnType("uniqueidentifier");

                    // This is the property whose column Up creates, and its non-nullable bool
                    // matches nullable: false there. The model declares no default value here, so
                    // EF Core writes the entity's own value on insert; an item saved with false
                    // stays false despite the column default.
                    b.Property<bool>("AutoRefresh")
                        .HasColumnName("AutoRefresh")
                        .HasColumnType("bit");

                    b.Property<string>("Description")
                        .HasColumnName("Description")
                        .HasColumnType("nvarchar(max)");

                    b.Property<bool>("IsCustomDescription")
                        .HasColumnName("IsCustomDescription")
                        .HasColumnType("bit");

                    b.Property<int>("ItemType")
                        .HasColumnType("int");

                    b.Property<string>("Name")
                        .HasColumnName("Name")
                        .HasColumnType("nvarchar(max)");

                    b.Property<int>("OrderNumber")
                        .HasColumnName("OrderNumber")
                        .HasColumnType("int");

                    b.Property<Guid>("ReportJobId")
                        .HasColumnName("ReportJobId")
                        .HasColumnType("uniqueidentifier");

                    b.HasKey("Id");

                    // This index backs the required ReportJobId foreign key. It serves both
                    // loading a job's items and the cascade delete from ReportJobs.
                    b.HasIndex("ReportJobId");

                    b.ToTable("ReportJobValues", "tenant_reporting");

                    b.HasDiscriminator<int>("ItemType");

                    b.UseTphMappingStrategy();
                });

            // VisibleReport follows the same pattern as VisibleAttachment: one row per report per
            // tenant, plus a TenantId index for tenant-only filters.
            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Reports.VisibleReport", b =>
                {
                    b.Property<Guid>("ReportId")
                        .HasColumnName("ReportId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<int>("TenantId")
                        .HasColumnName("TenantId")
                        .HasColumnType("int");

                    b.Property<string>("Description")
                        .HasColumnName("Description")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("SubTitle")
                        .HasColumnName("SubTitle")
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("Title")
                        .HasColumnName("Title")
                        .HasColumnType("nvarchar(max)");

                    b.HasKey("ReportId", "TenantId");

                    b.HasIndex("TenantId");

                    b.ToTable("VisibleReports", "tenant_reporting");
                });

            // The alternate key becomes a unique constraint, so a user holds at most one
            // preferences row per attachment and tenant, and a second insert with the same triple
            // fails. UserId is nvarchar(450) rather than max because SQL Server cannot index max
            // columns, and 450 characters fit the 900-byte key limit.
            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.UserPreferences.UserAttachmentPreferences", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier");

                    b.Property<Guid>("AttachmentId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<int>("TenantId")
                        .HasColumnType("int");

                    b.Property<string>("UserId")
                        .IsRequired()
                        .HasColumnType("nvarchar(450)");

                    b.Property<bool>("_autoRefresh")
                        .HasColumnName("AutoRefresh")
                        .HasColumnType("bit");

                    b.Property<bool>("_isFavorite")
                        .HasColumnName("IsFavorite")
                        .HasColumnType("bit");

                    b.HasKey("Id");

                    b.HasAlternateKey("AttachmentId", "UserId", "TenantId");

                    b.HasIndex("TenantId");

                    b.ToTable("UserAttachmentPreferences", "tenant_reporting");
                });

            // This table uses the same surrogate-plus-alternate-key scheme, one row per job, user
            // and tenant. Unlike the attachment preferences, it stores only the favourite flag and
            // no AutoRefresh column.
            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.UserPreferences.UserReportJobPreferences", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier");

                    b.Property<Guid>("ReportJobId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<int>("TenantId")
                        .HasColumnType("int");

                    b.Property<string>("UserId")
                        .IsRequired()
                        .HasColumnType("nvarchar(450)");

                    b.Property<bool>("_isFavorite")
                        .HasColumnName("IsFavorite")
                        .HasColumnType("bit");

                    b.HasKey("Id");

                    b.HasAlternateKey("ReportJobId", "UserId", "TenantId");

                    b.HasIndex("TenantId");

                    b.ToTable("UserReportJobPreferences", "tenant_reporting");
                });

            // TenantId alone is the key, so each tenant has at most one state row. ErrorCount,
            // LastProcessedSequence and UpdatedAtUtc are non-nullable and always hold values; the
            // event id, timestamps, bound id and error text may be null.
            modelBuilder.Entity("Obbenix.Reporting.Application.Infrastructure.EventLog.TenantDb.EventSubscriptionState", b =>
                {
                    b.Property<int>("TenantId")
                        .HasColumnType("int");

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

            // Type and Data are required, while ProcessedDate is nullable. Separate indexes cover
            // filtering by the internal TenantId and by ExternalTenantId.
            modelBuilder.Entity("Obbenix.Reporting.Application.Infrastructure.Outbox.TenantDb.TenantOutboxMessage", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier");

                    b.Property<string>("Data")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    b.Property<Guid>("ExternalTenantId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<DateTime>("OccurredOn")
                        .HasColumnType("datetime2");

                    b.Property<DateTime?>("ProcessedDate")
                        .HasColumnType("datetime2");

                    b.Property<int>("TenantId")
                        .HasColumnType("int");

                    b.Property<string>("Type")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    b.HasKey("Id");

                    b.HasIndex("ExternalTenantId");

                    b.HasIndex("TenantId");

                    b.ToTable("OutboxMessages", "tenant_reporting");
                });

            // Derived types in a table-per-hierarchy mapping share the base table, which is why
            // the same named CHECK constraint is repeated here rather than defined per type. This
            // type adds no columns and only sets the discriminator to "Job".
            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Presets.ReportJobPreset", b =>
                {
                    b.HasBaseType("Obbenix.Reporting.Application.Domain.Presets.Preset");

                    b.ToTable(t =>
                        {
                            t.HasCheckConstraint("CK_ReportPresets_Scope", "(PresetType = 'Report' AND ReportPresetsCollectionId IS NOT NULL) OR (PresetType = 'Job' AND ReportPresetsCollectionId IS NULL)");
                        });

                    b.HasDiscriminator().HasValue("Job");
                });

            // In a shared hierarchy table, EF Core makes a derived type's non-nullable column
            // nullable so rows of other types can omit it. That leaves the CHECK constraint as
            // what forces ReportPresetsCollectionId to be present on 'Report' rows.
            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Presets.ReportPreset", b =>
                {
                    b.HasBaseType("Obbenix.Reporting.Application.Domain.Presets.Preset");

                    b.Property<Guid>("ReportPresetsCollectionId")
                        .HasColumnName("ReportPresetsCollectionId")
                        .HasColumnType("uniqueidentifier");

                    b.HasIndex("ReportPresetsCollectionId");

                    b.ToTable(t =>
                        {
                            t.HasCheckConstraint("CK_ReportPresets_Scope", "(PresetType = 'Report' AND ReportPresetsCollectionId IS NOT NULL) OR (PresetType = 'Job' AND ReportPresetsCollectionId IS NULL)");
                        });

                    b.HasDiscriminator().HasValue("Report");
                });

            // Attachment items add only the AttachmentId column to ReportJobValues and are written
            // with ItemType 1.
            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJobAttachmentItem", b =>
                {
                    b.HasBaseType("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJobItem");

                    b.Property<Guid>("AttachmentId")
                        .HasColumnName("AttachmentId")
                        .HasColumnType("uniqueidentifier");

                    b.HasDiscriminator().HasValue(1);
                });

            // Report items add PresetId, ReportId and the _reportType field, stored as ReportType,
            // and are written with ItemType 0.
            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJobReportItem", b =>
                {
                    b.HasBaseType("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJobItem");

                    b.Property<Guid>("PresetId")
                        .HasColumnName("PresetId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<Guid>("ReportId")
                        .HasColumnName("ReportId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<int>("_reportType")
                        .HasColumnName("ReportType")
                        .HasColumnType("int");

                    b.HasIndex("PresetId")
                        .IsUnique()
                        .HasFilter("[PresetId] <> '00000000-0000-0000-0000-000000000000'");

                    b.HasIndex("ReportJobId", "PresetId")
                        .IsUnique()
                        .HasFilter("[PresetId] IS NOT NULL");

                    b.HasDiscriminator().HasValue(0);
                });

            // PresetValue rows are owned through the _presetValues field and stored in
            // ReportPresetValues, keyed by (PresetId, ValidFromDate), so a preset has one value
            // per ValidFromDate string. ValidFromDate is text, which means it is compared and
            // sorted as a string, not as a date.
            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Presets.Preset", b =>
                {
                    b.OwnsMany("Obbenix.Reporting.Application.Domain.Presets.PresetValue", "_presetValues", b1 =>
                        {
                            b1.Property<Guid>("PresetId")
                                .HasColumnType("uniqueidentifier");

                            b1.Property<string>("ValidFromDate")
                                .HasColumnName("ValidFromDate")
                                .HasColumnType("nvarchar(450)");

                            b1.Property<string>("_value")
                                .IsRequired()
                                .HasColumnName("Value")
                                .HasColumnType("nvarchar(max)");

                            b1.HasKey("PresetId", "ValidFromDate");

                            b1.ToTable("ReportPresetValues", "tenant_reporting");

                            b1.WithOwner()
                                .HasForeignKey("PresetId");
                        });

                    b.Navigation("_presetValues");
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJobItem", b =>
                {
                    // The relationship is required and cascades, so deleting a ReportJob removes
                    // all of its ReportJobValues rows, including their AutoRefresh values. The job
                    // reaches its items through its _items field.
                    b.HasOne("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJob", null)
                        .WithMany("_items")
                        .HasForeignKey("ReportJobId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.UserPreferences.UserReportJobPreferences", b =>
                {
                    // No navigation exists on either side; the relationship exists only so that
                    // deleting a job also deletes users' favourite rows for it.
                    b.HasOne("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJob", null)
                        .WithMany()
                        .HasForeignKey("ReportJobId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Presets.ReportPreset", b =>
                {
                    // Each report preset must belong to a collection, and deleting the collection
                    // deletes its presets. Deleting those presets in turn removes their owned
                    // values.
                    b.HasOne("Obbenix.Reporting.Application.Domain.Presets.ReportPresetsCollection", null)
                        .WithMany("_presets")
                        .HasForeignKey("ReportPresetsCollectionId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJobReportItem", b =>
                {
                    // Deleting a Preset also deletes every report item that references it through
                    // PresetId. The item reaches the preset through its Preset navigation.
                    b.HasOne("Obbenix.Reporting.Application.Domain.Presets.Preset", "Preset")
                        .WithMany()
                        .HasForeignKey("PresetId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Preset");
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Presets.ReportPresetsCollection", b =>
                {
                    b.Navigation("_presets");
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJob", b =>
                {
                    b.Navigation("_items");
                });
#pragma warning restore 612, 618
        }
    }
}
