#pragma warning disable CS8981

using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Obbenix.Reporting.Application.Infrastructure.Persistence.TenantDb;

namespace Obbenix.Reporting.Application.Migrations;

[DbContext(typeof(TenantReportingDbContext))]
[Migration("20251204155713_ReportJobsItemsTPH")]
public partial class ReportJobsItemsTPH : Migration
{
    protected override void BuildTargetModel(ModelBuilder modelBuilder)
    {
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

            b.Property<string>("PresetType")
                .IsRequired()
                .HasMaxLength(8)
                .HasColumnType("nvarchar(8)");

            b.HasKey("PresetId");

            b.ToTable("ReportPresets", "tenant_reporting", tableBuilder =>
            {
                tableBuilder.HasCheckConstraint(
                    "CK_ReportPresets_Scope",
                    "(PresetType = 'Report' AND ReportPresetsCollectionId IS NOT NULL) OR (PresetType = 'Job' AND ReportPresetsCollectionId IS NULL)");
            });

            b.HasDiscriminator<string>("PresetType").HasValue("Preset");

            b.UseTphMappingStrategy();
        });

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

            b.HasIndex("ReportJobId");

            b.ToTable("ReportJobValues", "tenant_reporting");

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

            b.Property<string>("UserId")
                .IsRequired()
                .HasColumnType("nvarchar(450)");

            b.Property<bool>("_isFavorite")
                .HasColumnType("bit")
                .HasColumnName("IsFavorite");

            b.HasKey("Id");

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
            b.HasBaseType("Obbenix.Reporting.Application.Domain.Presets.Preset");

            b.ToTable(tableBuilder =>
            {
                tableBuilder.HasCheckConstraint(
                    "CK_ReportPresets_Scope",
                    "(PresetType = 'Report' AND ReportPresetsCollectionId IS NOT NULL) OR (PresetType = 'Job' AND ReportPresetsCollectionId IS NULL)");
            });

            b.HasDiscriminator().HasValue("Job");
        });

        modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Presets.ReportPreset", b =>
        {
            b.HasBaseType("Obbenix.Reporting.Application.Domain.Presets.Preset");

            b.Property<Guid>("ReportPresetsCollectionId")
                .HasColumnType("uniqueidentifier")
                .HasColumnName("ReportPresetsCollectionId");

            b.HasIndex("ReportPresetsCollectionId");

            b.ToTable(tableBuilder =>
            {
                tableBuilder.HasCheckConstraint(
                    "CK_ReportPresets_Scope",
                    "(PresetType = 'Report' AND ReportPresetsCollectionId IS NOT NULL) OR (PresetType = 'Job' AND ReportPresetsCollectionId IS NULL)");
            });

            b.HasDiscriminator().HasValue("Report");
        });

        modelBuilder.Entity("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJobAttachmentItem", b =>
        {
            b.HasBaseType("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJobItem");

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

            b.HasIndex("PresetId")
                .IsUnique()
                .HasFilter("[PresetId] <> '00000000-0000-0000-0000-000000000000'");

            b.HasIndex("ReportJobId", "PresetId")
                .IsUnique()
                .HasFilter("[PresetId] IS NOT NULL");

            b.HasDiscriminator().HasValue(0);
        });

        modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Presets.Preset", b =>
        {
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
            b.HasOne("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJob", null)
                .WithMany("_items")
                .HasForeignKey("ReportJobId")
                .OnDelete(DeleteBehavior.Cascade)
                .IsRequired();
        });

        modelBuilder.Entity("Obbenix.Reporting.Application.Domain.UserPreferences.UserReportJobPreferences", b =>
        {
            b.HasOne("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJob", null)
                .WithMany()
                .HasForeignKey("ReportJobId")
                .OnDelete(DeleteBehavior.Cascade)
                .IsRequired();
        });

        modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Presets.ReportPreset", b =>
        {
            b.HasOne("Obbenix.Reporting.Application.Domain.Presets.ReportPresetsCollection", null)
                .WithMany("_presets")
                .HasForeignKey("ReportPresetsCollectionId")
                .OnDelete(DeleteBehavior.Cascade)
                .IsRequired();
        });

        modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Presets.ReportPresetsCollection", b =>
        {
            b.Navigation("_presets");
        });

        modelBuilder.Entity("Obbenix.Reporting.Application.Domain.ReportJobs.ReportJob", b =>
        {
            b.Navigation("_items");
        });
    }
}
