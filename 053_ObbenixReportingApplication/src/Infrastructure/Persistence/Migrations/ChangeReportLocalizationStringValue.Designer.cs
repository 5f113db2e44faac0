using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Obbenix.Reporting.Application.Domain.Favorites;
using Obbenix.Reporting.Application.Domain.Reports;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Reporting.Application.Features.ReportStrings.Model;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;

#nullable disable

namespace Obbenix.Reporting.Application.Infrastructure.Persistence.Migrations
{
    [DbContext(typeof(ReportingDbContext))]
    [Migration("20230628094001_ChangeReportLocalizationStringValue")]
    public class ChangeReportLocalizationStringValue : Microsoft.EntityFrameworkCore.Migrations.Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<string>(
                name: "Value",
                schema: "reporting",
                table: "ReportLocalizationStringValue",
                type: "nvarchar(max)",
                nullable: false,
                defaultValue: "");

            migrationBuilder.Sql("UPDATE [reporting].ReportLocalizationStringValue SET Value = CONCAT('{\"DeValue\":\"', ReportLocalizationStringValue.DeValue, '\",\"EnValue\":\"', ReportLocalizationStringValue.EnValue, '\",\"FrValue\":\"', ReportLocalizationStringValue.FrValue, '\",\"ItValue\":\"', ReportLocalizationStringValue.ItValue, '\"}') FROM [reporting].ReportLocalizationStringValue ");

            migrationBuilder.DropColumn(
                name: "DeValue",
                schema: "reporting",
                table: "ReportLocalizationStringValue");

            migrationBuilder.DropColumn(
                name: "EnValue",
                schema: "reporting",
                table: "ReportLocalizationStringValue");

            migrationBuilder.DropColumn(
                name: "FrValue",
                schema: "reporting",
                table: "ReportLocalizationStringValue");

            migrationBuilder.DropColumn(
                name: "ItValue",
                schema: "reporting",
                table: "ReportLocalizationStringValue");
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<string>(
                name: "ItValue",
                schema: "reporting",
                table: "ReportLocalizationStringValue",
                type: "nvarchar(max)",
                nullable: false,
                defaultValue: "");

            migrationBuilder.AddColumn<string>(
                name: "DeValue",
                schema: "reporting",
                table: "ReportLocalizationStringValue",
                type: "nvarchar(max)",
                nullable: false,
                defaultValue: "");

            migrationBuilder.AddColumn<string>(
                name: "EnValue",
                schema: "reporting",
                table: "ReportLocalizationStringValue",
                type: "nvarchar(max)",
                nullable: false,
                defaultValue: "");

            migrationBuilder.AddColumn<string>(
                name: "FrValue",
                schema: "reporting",
                table: "ReportLocalizationStringValue",
                type: "nvarchar(max)",
                nullable: false,
                defaultValue: "");
        }

        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            #pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "7.0.3")
                .HasAnnotation("Relational:MaxIdentifierLength", 128);

            SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder);

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Favorites.UserFavoritesItem", b =>
                {
                    b.Property<string>("UserId")
                        .HasColumnType("nvarchar(450)")
                        .HasColumnName("userId");

                    b.Property<Guid>("NodeId")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("nodeId");

                    b.HasKey("UserId", "NodeId");

                    b.ToTable("UserFavoritesItems", "reporting");
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Options.OptionValueCollection", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("id");

                    b.HasKey("Id");

                    b.ToTable("OptionValueCollection", "reporting");
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Options.ReportOptionsCollection", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("id");

                    b.Property<Guid>("_tenantId")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("tenantId");

                    b.HasKey("Id");

                    b.ToTable("ReportOptionsCollection", "reporting");
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Reports.Report", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("id");

                    b.Property<int>("_reportType")
                        .HasColumnType("int")
                        .HasColumnName("reportType");

                    b.Property<int>("_visibilityType")
                        .HasColumnType("int")
                        .HasColumnName("visibilityType");

                    b.HasKey("Id");

                    b.ToTable("Reports", "reporting");
                });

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

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Reports.ReportLocalizationStringValue", b =>
                {
                    b.Property<string>("Id")
                        .HasColumnType("nvarchar(450)")
                        .HasColumnName("ReportLocalizationStringId");

                    b.Property<string>("_value")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("Value");

                    b.HasKey("Id");

                    b.ToTable("ReportLocalizationStringValue", "reporting");
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.TreeNodes.TreeNode", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("id");

                    b.Property<int>("ChildrenCount")
                        .HasColumnType("int");

                    b.Property<Guid>("ParentId")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("parentId");

                    b.Property<int>("TreeType")
                        .HasColumnType("int")
                        .HasColumnName("treeType");

                    b.Property<int>("_groupType")
                        .HasColumnType("int")
                        .HasColumnName("groupType");

                    b.Property<string>("_name")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("Name");

                    b.Property<int>("_type")
                        .HasColumnType("int")
                        .HasColumnName("type");

                    b.HasKey("Id");

                    b.ToTable("TreeNodes", "reporting");
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Trees.DefaultTree", b =>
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

                    b.ToTable("DefaultTree", "reporting");
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Features.ReportJobs.Model.ReportJob", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uniqueidentifier");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("Name");

                    b.Property<Guid>("TenantId")
                        .HasColumnType("uniqueidentifier");

                    b.HasKey("Id");

                    b.ToTable("ReportJobs", "reporting");
                });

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

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Options.OptionValueCollection", b =>
                {
                    b.OwnsMany("Obbenix.Reporting.Application.Domain.Options.OptionValue", "_optionValues", b1 =>
                        {
                            b1.Property<Guid>("OptionId")
                                .HasColumnType("uniqueidentifier");

                            b1.Property<string>("ValidFromDate")
                                .HasColumnType("nvarchar(450)")
                                .HasColumnName("ValidFromDate");

                            b1.Property<string>("Value")
                                .IsRequired()
                                .HasColumnType("nvarchar(max)")
                                .HasColumnName("Value");

                            b1.HasKey("OptionId", "ValidFromDate");

                            b1.ToTable("OptionValues", "reporting");

                            b1.WithOwner()
                                .HasForeignKey("OptionId");
                        });

                    b.Navigation("_optionValues");
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Options.ReportOptionsCollection", b =>
                {
                    b.OwnsMany("Obbenix.Reporting.Application.Domain.Options.ValueObjects.Option", "OptionsInfo", b1 =>
                        {
                            b1.Property<Guid>("Id")
                                .HasColumnType("uniqueidentifier")
                                .HasColumnName("OptionInfoId");

                            b1.Property<bool>("IsDefault")
                                .HasColumnType("bit")
                                .HasColumnName("IsDefault");

                            b1.Property<string>("Name")
                                .IsRequired()
                                .HasColumnType("nvarchar(max)")
                                .HasColumnName("OptionInfoName");

                            b1.Property<Guid>("ReportId")
                                .HasColumnType("uniqueidentifier");

                            b1.HasKey("Id");

                            b1.HasIndex("ReportId");

                            b1.ToTable("OptionsInfo", "reporting");

                            b1.WithOwner()
                                .HasForeignKey("ReportId");
                        });

                    b.Navigation("OptionsInfo");
                });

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

                            b1.WithOwner()
                                .HasForeignKey("ReportId");
                        });

                    b.Navigation("_visibleForTenantList");
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Reports.ReportBody", b =>
                {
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

            modelBuilder.Entity("Obbenix.Reporting.Application.Features.ReportJobs.Model.ReportJob", b =>
                {
                    b.OwnsMany("Obbenix.Reporting.Application.Features.ReportJobs.Model.ReportJobItem", "Items", b1 =>
                        {
                            b1.Property<Guid>("ReportJobId")
                                .HasColumnType("uniqueidentifier");

                            b1.Property<Guid>("ReportId")
                                .HasColumnType("uniqueidentifier")
                                .HasColumnName("ReportId");

                            b1.Property<Guid>("ReportOptionId")
                                .HasColumnType("uniqueidentifier")
                                .HasColumnName("OptionId");

                            b1.HasKey("ReportJobId", "ReportId", "ReportOptionId");

                            b1.ToTable("ReportJobValues", "reporting");

                            b1.WithOwner()
                                .HasForeignKey("ReportJobId");
                        });

                    b.Navigation("Items");
                });
#pragma warning restore 612, 618
        }
    }
}
