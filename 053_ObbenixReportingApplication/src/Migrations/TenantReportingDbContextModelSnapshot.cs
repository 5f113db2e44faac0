using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb;

#nullable disable

namespace Obbenix.Reporting.Application.Migrations
{
    [DbContext(typeof(TenantReportingDbContext))]
    partial class TenantReportingDbContextModelSnapshot : ModelSnapshot
    {
        /// <summary>
        /// The snapshot is the model EF compares against when generating the next migration. Any
        /// edit here changes what the next diff contains.
        /// </summary>
        protected override void BuildModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "8.0.20")
                .HasAnnotation("Relational:MaxIdentifierLength", 128);

            SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder);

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

                    // PresetType is the table-per-hierarchy discriminator, capped at 8 characters
                    // to match the nvarchar(8) column.
                    b.Property<string>("PresetType")
                        .IsRequired()
                        .HasMaxLength(8)
                        .HasColumnType("nvarchar(8)");

                    b.HasKey("PresetId");

                    b.ToTable("ReportPresets", "tenant_reporting", t =>
                        {
                            // This constraint text must match the migration exactly. Otherwise the
                            // next migration drops and recreates it.
                            t.HasCheckConstraint("CK_ReportPresets_Scope", "(PresetType = 'Report' AND ReportPresetsCollectionId IS NOT NULL) OR (PresetType = 'Job' AND ReportPresetsCollectionId IS NULL)");
                        });

                    // Base rows would be tagged 'Preset'. The scope constraint admits only
                    // 'Report' and 'Job'.
                    b.HasDiscriminator<string>("PresetType").HasValue("Preset");

                    b.UseTphMappingStrategy();
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Presets.ReportPresetsCollection", b =>
                {
                    // The backing field _id is the key and is stored in the Id column.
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

                    // Here CategoryId is a nullable Guid, so a job may exist without a category.
                    b.Property<Guid?>("CategoryId")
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

                    // Each (ReportJobId, PresetId) pair may occur once. A repeated pair fails on
                    // insert.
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

                    b.Property<string>("UserId")
                        .IsRequired()
                        .HasColumnType("nvarchar(450)");

                    b.Property<bool>("_isFavorite")
                        .HasColumnType("bit")
                        .HasColumnName("IsFavorite");

                    b.HasKey("Id");

                    // The alternate key allows one preference record per job, user and tenant.
                    b.HasAlternateKey("ReportJobId", "UserId", "TenantId");

                    b.ToTable("UserReportJobPreferences", "tenant_reporting");
                });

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

                    // TenantId is nullable here, so outbox messages may be stored without a
                    // tenant.
                    b.Property<Guid?>("TenantId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<string>("Type")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    b.HasKey("Id");

                    b.ToTable("OutboxMessages", "tenant_reporting");
                });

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

                    // This column belongs to ReportPreset only. Rows of the 'Job' type keep it
                    // NULL, as the scope constraint requires.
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

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Presets.Preset", b =>
                {
                    // Owned values are saved and loaded with their preset. The composite key
                    // (PresetId, ValidFromDate) allows one value per start date.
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

                            b1.WithOwner()
                                .HasForeignKey("PresetId");
                        });

                    b.Navigation("_presetValues");
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJobItem", b =>
                {
                    // With Restrict, deleting a job that still has items is refused, so the items
                    // must be removed first.
                    b.HasOne("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJob", null)
                        .WithMany("_items")
                        .HasForeignKey("ReportJobId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.UserPreferences.UserReportJobPreferences", b =>
                {
                    // Preferences also block deletion of their job under Restrict.
                    b.HasOne("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJob", null)
                        .WithMany()
                        .HasForeignKey("ReportJobId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Presets.ReportPreset", b =>
                {
                    // Under Restrict, a collection that still has report presets cannot be deleted
                    // until those presets are removed.
                    b.HasOne("Obbenix.Reporting.Application.Domain.Presets.ReportPresetsCollection", null)
                        .WithMany("_presets")
                        .HasForeignKey("ReportPresetsCollectionId")
                        .OnDelete(DeleteBehavior.Restrict)
                        .IsRequired();
                });
#pragma warning restore 612, 618
        }
    }
}
