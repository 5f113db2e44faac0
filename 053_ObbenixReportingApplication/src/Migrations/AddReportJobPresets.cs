/*
 * An EF Core migration on the tenant_reporting schema that lets one preset table hold two kinds of
 * rows: report presets, which belong to a collection, and job presets, which have none. A
 * PresetType column tells them apart. Up clears the job values, swaps their index for a unique
 * one, relaxes the collection column, backfills the new discriminator and only then adds a check
 * constraint that ties the discriminator to the collection column. Down undoes these schema steps
 * in an order that removes the constraint and the new index before the columns. BuildTargetModel
 * records the model snapshot EF compares later migrations against.
 */
#nullable disable

using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb;

#nullable disable

namespace Obbenix.Reporting.Application.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(TenantReportingDbContext))]
    [Migration("20251019172513_AddReportJobPresets")]
    public class AddReportJobPresets : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Every job value row is removed first. Old rows could repeat a (ReportJobId,
            // PresetId) pair and make the unique index below fail, and they would also get
            // ReportType 0 from the new column's default. Down does not restore these rows.
            migrationBuilder.Sql("DELETE FROM [tenant_reporting].[ReportJobValues];");
            
            // The single-column index is replaced because the composite index created at the end
            // has ReportJobId as its leading column, so it still serves lookups by job.
            migrationBuilder.DropIndex(
                name: "IX_ReportJobValues_ReportJobId",
                table: "ReportJobValues",
                schema: "tenant_reporting");

            // A non-null column needs a default to be added to a table that may already hold rows,
            // so existing collections get ReportType 0.
            migrationBuilder.AddColumn<int>(
                name: "ReportType",
                table: "ReportPresetsCollection",
                type: "int",
                nullable: false,
                defaultValue: 0,
                schema: "tenant_reporting");

            // Job presets have no collection, so the column must accept NULL. The foreign key
            // itself stays, so report presets are still tied to an existing collection.
            migrationBuilder.AlterColumn<Guid>(
                name: "ReportPresetsCollectionId",
                table: "ReportPresets",
                type: "uniqueidentifier",
                nullable: true,
                oldClrType: typeof(Guid),
                oldType: "uniqueidentifier",
                schema: "tenant_reporting");

            // The empty-string default satisfies NOT NULL but passes neither branch of the check
            // constraint. The backfill below must therefore run before AddCheckConstraint, or
            // adding the constraint would fail on existing rows. Eight characters fit both
            // 'Report' and 'Job'.
            migrationBuilder.AddColumn<string>(
                name: "PresetType",
                table: "ReportPresets",
                type: "nvarchar(8)",
                maxLength: 8,
                nullable: false,
                defaultValue: "",
                schema: "tenant_reporting");

            // Rows written before this migration always had a collection, so they are report
            // presets.
            migrationBuilder.Sql("UPDATE [tenant_reporting].[ReportPresets] SET [PresetType] = 'Report';");

            // The table was emptied at the start of Up, so the default of 0 is written into no
            // existing row here.
            migrationBuilder.AddColumn<int>(
                name: "ReportType",
                table: "ReportJobValues",
                type: "int",
                nullable: false,
                defaultValue: 0,
                schema: "tenant_reporting");

            // A 'Report' row must have a collection and a 'Job' row must have none. Any other
            // value, including '' and the base discriminator 'Preset', makes both branches false
            // and the row is rejected. For example, PresetType 'Report' with a NULL collection
            // evaluates to FALSE OR FALSE and is refused.
            migrationBuilder.AddCheckConstraint(
                name: "CK_ReportPresets_Scope",
                table: "ReportPresets",
                sql: "(PresetType = 'Report' AND ReportPresetsCollectionId IS NOT NULL) OR (PresetType = 'Job' AND ReportPresetsCollectionId IS NULL)",
                schema: "tenant_reporting");

            // Each preset can appear at most once per job. Inserting a second (ReportJobId,
            // PresetId) pair fails with a unique-key violation.
            migrationBuilder.CreateIndex(
                name: "IX_ReportJobValues_ReportJobId_PresetId",
                table: "ReportJobValues",
                columns: new[] { "ReportJobId", "PresetId" },
                unique: true,
                schema: "tenant_reporting");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The constraint goes first because it references PresetType and
            // ReportPresetsCollectionId, and SQL Server refuses to drop or alter a column that a
            // check constraint still references.
            migrationBuilder.DropCheckConstraint(
                name: "CK_ReportPresets_Scope",
                table: "ReportPresets",
                schema: "tenant_reporting");

            // The unique index is removed here, and the plain ReportJobId index it replaced is
            // recreated as the last step of Down.
            migrationBuilder.DropIndex(
                name: "IX_ReportJobValues_ReportJobId_PresetId",
                table: "ReportJobValues",
                schema: "tenant_reporting");

            migrationBuilder.DropColumn(
                name: "ReportType",
                table: "ReportPresetsCollection",
                schema: "tenant_reporting");

            // Once this column is dropped, nothing in the table records whether a row was a job
            // preset or a report preset.
            migrationBuilder.DropColumn(
                name: "PresetType",
                table: "ReportPresets",
                schema: "tenant_reporting");

            migrationBuilder.DropColumn(
                name: "ReportType",
                table: "ReportJobValues",
                schema: "tenant_reporting");

            // This restores the non-null definition the collection column had before Up made it
            // optional.
            migrationBuilder.AlterColumn<Guid>(
                name: "ReportPresetsCollectionId",
                table: "ReportPresets",
                type: "uniqueidentifier",
                nullable: false,
                defaultValue: new Guid("00000000-0000-0000-0000-000000000000"),
                oldClrType: typeof(Guid),
                oldType: "uniqueidentifier",
                oldNullable: true,
                schema: "tenant_reporting");

            migrationBuilder.CreateIndex(
                name: "IX_ReportJobValues_ReportJobId",
                table: "ReportJobValues",
                column: "ReportJobId",
                schema: "tenant_reporting");
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // These annotations record the tooling version the snapshot was generated with and SQL
            // Server's 128-character identifier limit.
            modelBuilder
                .HasAnnotation("ProductVersion", "8.0.20")
                .HasAnnotation("Relational:MaxIdentifierLength", 128);

            SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder);

            // Every preset subtype shares the ReportPresets table in one table-per-hierarchy
            // mapping, with PresetType as the discriminator column.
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

                    // PresetType has no CLR member and exists only as the discriminator column
                    // added in Up.
                    b.Property<string>("PresetType")
                        .IsRequired()
                        .HasMaxLength(8)
                        .HasColumnType("nvarchar(8)");

                    b.HasKey("PresetId");

                    b.ToTable("ReportPresets", "tenant_reporting", t =>
                        {
                            // The same constraint name and SQL are repeated on each entity in the
                            // hierarchy. Because all of them map to one table, they describe a
                            // single constraint.
                            t.HasCheckConstraint("CK_ReportPresets_Scope", "(PresetType = 'Report' AND ReportPresetsCollectionId IS NOT NULL) OR (PresetType = 'Job' AND ReportPresetsCollectionId IS NULL)");
                        });

                    // The base discriminator value 'Preset' passes neither branch of
                    // CK_ReportPresets_Scope, so a row saved as the base type would be refused by
                    // the database.
                    b.HasDiscriminator<string>("PresetType").HasValue("Preset");

                    b.UseTphMappingStrategy();
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Presets.ReportPresetsCollection", b =>
                {
                    // The key is the backing member _id, stored in column Id. ValueGeneratedOnAdd
                    // lets EF assign a Guid when an entity is added without one.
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

                    // The member _reportType is stored in the ReportType column added in Up, and
                    // rows that existed before Up hold 0.
                    b.Property<int>("_reportType")
                        .HasColumnType("int")
                        .HasColumnName("ReportType");

                    b.HasKey("_id");

                    b.ToTable("ReportPresetsCollection", "tenant_reporting");
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.ReportJobCategories.ReportJobCategory", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("Id");

                    b.Property<Guid>("TenantId")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("TenantId");

                    b.Property<string>("_name")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("Name");

                    b.HasKey("Id");

                    b.ToTable("ReportJobCategories", "tenant_reporting");
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJob", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier");

                    b.Property<Guid>("CategoryId")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("CategoryId");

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

            // ReportJobItem is stored in ReportJobValues, the table Up empties and re-indexes.
            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJobItem", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("Id");

                    b.Property<int>("OrderNumber")
                        .HasColumnType("int")
                        .HasColumnName("OrderNumber");

                    b.Property<Guid>("PresetId")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("PresetId");

                    b.Property<Guid>("ReportId")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("ReportId");

                    b.Property<Guid>("ReportJobId")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("ReportJobId");

                    b.Property<int>("_reportType")
                        .HasColumnType("int")
                        .HasColumnName("ReportType");

                    b.HasKey("Id");

                    // This is the composite unique index created at the end of Up, so the model
                    // and the schema agree.
                    b.HasIndex("ReportJobId", "PresetId")
                        .IsUnique();

                    b.ToTable("ReportJobValues", "tenant_reporting");
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.UserPreferences.UserReportJobPreferences", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier");

                    b.Property<Guid>("ReportJobId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<Guid>("TenantId")
                        .HasColumnType("uniqueidentifier");

                    // UserId is limited to 450 characters rather than max because it is part of
                    // the alternate key below, and SQL Server cannot index nvarchar(max).
                    b.Property<string>("UserId")
                        .IsRequired()
                        .HasColumnType("nvarchar(450)");

                    b.Property<bool>("_isFavorite")
                        .HasColumnType("bit")
                        .HasColumnName("IsFavorite");

                    b.HasKey("Id");

                    // The alternate key adds a unique constraint on the three columns, so each
                    // user has at most one preferences row per job and tenant.
                    b.HasAlternateKey("ReportJobId", "UserId", "TenantId");

                    b.ToTable("UserReportJobPreferences", "tenant_reporting");
                });

            // Outbox messages are kept in the same tenant schema as the domain tables. Of their
            // columns, only ProcessedDate is nullable.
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

            // Job presets add no columns. Their rows leave ReportPresetsCollectionId NULL, which
            // is what the 'Job' branch of the constraint requires.
            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Presets.ReportJobPreset", b =>
                {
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

                    // The property is a non-nullable Guid on ReportPreset. In table-per-hierarchy
                    // the shared column must still accept NULL for other subtypes, which is why Up
                    // made it nullable.
                    b.Property<Guid>("ReportPresetsCollectionId")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("ReportPresetsCollectionId");

                    // The index on the collection column supports the foreign key to
                    // ReportPresetsCollection and the loading of a collection's presets.
                    b.HasIndex("ReportPresetsCollectionId");

                    b.ToTable(t =>
                        {
                            t.HasCheckConstraint("CK_ReportPresets_Scope", "(PresetType = 'Report' AND ReportPresetsCollectionId IS NOT NULL) OR (PresetType = 'Job' AND ReportPresetsCollectionId IS NULL)");
                        });

                    b.HasDiscriminator().HasValue("Report");
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Presets.Preset", b =>
                {
                    // Each preset owns its values through the member _presetValues, stored in
                    // ReportPresetValues. The key (PresetId, ValidFromDate) allows one value per
                    // ValidFromDate string per preset. ValidFromDate is nvarchar(450) so it can be
                    // part of that key.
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

                            b1.HasKey("PresetId", "ValidFromDate");

                            b1.ToTable("ReportPresetValues", "tenant_reporting");

                            // The owner's PresetId is the owned rows' foreign key, so values are
                            // loaded and deleted together with their preset.
                            b1.WithOwner()
                                .HasForeignKey("PresetId");
                        });

                    b.Navigation("_presetValues");
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJobItem", b =>
                {
                    // Items are reached from a job through its _items member and are deleted with
                    // their job.
                    b.HasOne("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJob", null)
                        .WithMany("_items")
                        .HasForeignKey("ReportJobId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.UserPreferences.UserReportJobPreferences", b =>
                {
                    // There is no navigation from ReportJob to preferences, yet deleting a job
                    // still cascades to its preference rows.
                    b.HasOne("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJob", null)
                        .WithMany()
                        .HasForeignKey("ReportJobId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Presets.ReportPreset", b =>
                {
                    // The foreign key is required only for the ReportPreset subtype. Deleting a
                    // collection cascades to its report presets, while job presets are unaffected
                    // because their column is NULL.
                    b.HasOne("Obbenix.Reporting.Application.Domain.Presets.ReportPresetsCollection", null)
                        .WithMany("_presets")
                        .HasForeignKey("ReportPresetsCollectionId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Presets.ReportPresetsCollection", b =>
                {
                    // The collection reaches its presets through the member _presets, the inverse
                    // of the relationship above.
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
