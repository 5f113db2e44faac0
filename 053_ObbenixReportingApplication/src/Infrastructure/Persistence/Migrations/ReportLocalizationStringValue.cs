/*
 * Adds a "reporting" schema table that stores one text per language (German, English, French,
 * Italian) under a string key, and Down drops that table again. Up and Down must stay mirror
 * images so that rolling back leaves the schema as it was. BuildTargetModel records the whole
 * entity model as it stands after this step, including tables this migration does not touch. EF
 * Core compares that snapshot with the current model when it works out the next migration. The
 * DbContext attribute binds the migration to ReportingDbContext, and the Migration attribute's id
 * sets its order in the history.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Obbenix.Reporting.Application.Domain.Favorites;
using Obbenix.Reporting.Application.Domain.Reports;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;

#nullable disable

namespace Obbenix.Reporting.Application.Infrastructure.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(ReportingDbContext))]
    [Migration("20230420003331_ReportLocalizationStringValue")]
    public class ReportLocalizationStringValue : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The key column is nvarchar(450) because SQL Server limits index keys to 900 bytes,
            // and 450 two-byte characters is exactly 900. The text columns are nvarchar(max),
            // which cannot be indexed.
            migrationBuilder.CreateTable(
                name: "ReportLocalizationStringValue",
                schema: "reporting",
                columns: table => new
                {
                    ReportLocalizationStringId = table.Column<string>(type: "nvarchar(450)", nullable: false),
                    DeValue = table.Column<string>(type: "nvarchar(max)", nullable: false),
                    EnValue = table.Column<string>(type: "nvarchar(max)", nullable: false),
                    FrValue = table.Column<string>(type: "nvarchar(max)", nullable: false),
                    ItValue = table.Column<string>(type: "nvarchar(max)", nullable: true)
                },
                constraints: table =>
                {
                    // Each localization string id may appear only once, so inserting a duplicate
                    // id fails at the database.
                    table.PrimaryKey("PK_ReportLocalizationStringValue", x => x.ReportLocalizationStringId);
                });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // This drops the table together with every stored translation, so rolling back loses
            // that data.
            migrationBuilder.DropTable(
                name: "ReportLocalizationStringValue",
                schema: "reporting");
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // MaxIdentifierLength 128 matches SQL Server's limit on table, column and constraint
            // names.
            modelBuilder
                .HasAnnotation("ProductVersion", "7.0.3")
                .HasAnnotation("Relational:MaxIdentifierLength", 128);

            // This sets the model-wide default for generating integer keys. The keys in this model
            // are Guid or string, so no key shown here uses it.
            SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder);

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Favorites.UserFavoritesItem", b =>
                {
                    b.Property<string>("UserId")
                        .HasColumnType("nvarchar(450)")
                        .HasColumnName("userId");

                    b.Property<Guid>("NodeId")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("nodeId");

                    // The composite key allows each user to favourite a given node only once.
                    b.HasKey("UserId", "NodeId");

                    b.ToTable("UserFavoritesItems", "reporting");
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Reports.Report", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("id");

                    // Properties named after private fields such as _reportType map to backing
                    // fields by name. The snapshot compares by these names, so they must match the
                    // domain members. The enum-like value is stored as an int.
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

                    // The report body is a required binary blob in its own table, keyed by the
                    // report's id, so each report has at most one body row.
                    b.Property<byte[]>("_data")
                        .IsRequired()
                        .HasColumnType("varbinary(max)")
                        .HasColumnName("Data");

                    b.HasKey("ReportId");

                    b.ToTable("ReportBody", "reporting");
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Reports.ReportLocalizationStringValue", b =>
                {
                    // The entity's Id is stored in the ReportLocalizationStringId column that Up
                    // creates, so the model and the table agree.
                    b.Property<string>("Id")
                        .HasColumnType("nvarchar(450)")
                        .HasColumnName("ReportLocalizationStringId");

                    // The German, English and French values are required, which matches nullable:
                    // false in Up.
                    b.Property<string>("_deValue")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("DeValue");

                    b.Property<string>("_enValue")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("EnValue");

                    b.Property<string>("_frValue")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("FrValue");

                    // Without IsRequired, the Italian value matches nullable: true in Up, so a row
                    // may have no Italian text.
                    b.Property<string>("_itValue")
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("ItValue");

                    b.HasKey("Id");

                    b.ToTable("ReportLocalizationStringValue", "reporting");
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.TreeNodes.TreeNode", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("id");

                    // With no HasColumnName, the column takes the property name ChildrenCount.
                    b.Property<int>("ChildrenCount")
                        .HasColumnType("int");

                    b.Property<Guid>("ParentId")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("parentId");

                    b.Property<int>("_groupType")
                        .HasColumnType("int")
                        .HasColumnName("groupType");

                    b.Property<int>("_treeType")
                        .HasColumnType("int")
                        .HasColumnName("treeType");

                    b.Property<int>("_type")
                        .HasColumnType("int")
                        .HasColumnName("type");

                    b.HasKey("Id");

                    b.ToTable("TreeNodes", "reporting");
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Reports.Report", b =>
                {
                    // Each report's tenant list is kept as rows in a separate ReportTenants table
                    // and reached through the private field _visibleForTenantList.
                    b.OwnsMany("Obbenix.Reporting.Application.Domain.Reports.ValueObjects.TenantId", "_visibleForTenantList", b1 =>
                        {
                            b1.Property<Guid>("ReportId")
                                .HasColumnType("uniqueidentifier");

                            b1.Property<Guid>("Value")
                                .HasColumnType("uniqueidentifier")
                                .HasColumnName("TenantId");

                            // The key (ReportId, TenantId) stops the same tenant from being listed
                            // twice for one report. For example, inserting tenant T for report R a
                            // second time violates the key.
                            b1.HasKey("ReportId", "Value");

                            b1.ToTable("ReportTenants", "reporting");

                            // ReportId is both part of the key and the link back to Reports.Id.
                            // Tenant rows therefore belong to exactly one report and are loaded
                            // and deleted together with it.
                            b1.WithOwner()
                                .HasForeignKey("ReportId");
                        });

                    b.Navigation("_visibleForTenantList");
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.TreeNodes.TreeNode", b =>
                {
                    // A node's localized name is stored in the separate table NodeNames rather
                    // than in TreeNodes. That table is keyed by NodeId, so there is one name row
                    // per node.
                    b.OwnsOne("Obbenix.Reporting.Application.Common.Localization.LocalizedString", "_name", b1 =>
                        {
                            b1.Property<Guid>("NodeId")
                                .HasColumnType("uniqueidentifier");

                            b1.Property<string>("DeValue")
                                .IsRequired()
                                .HasColumnType("nvarchar(max)")
                                .HasColumnName("DeValue");

                            b1.Property<string>("EnValue")
                                .IsRequired()
                                .HasColumnType("nvarchar(max)")
                                .HasColumnName("EnValue");

                            b1.Property<string>("FrValue")
                                .IsRequired()
                                .HasColumnType("nvarchar(max)")
                                .HasColumnName("FrValue");

                            // Unlike ItValue in ReportLocalizationStringValue, the Italian name is
                            // required here, so every node name must carry all four languages.
                            b1.Property<string>("ItValue")
                                .IsRequired()
                                .HasColumnType("nvarchar(max)")
                                .HasColumnName("ItValue");

                            b1.HasKey("NodeId");

                            b1.ToTable("NodeNames", "reporting");

                            // NodeId serves as both primary key and foreign key to TreeNodes.Id,
                            // which makes the relationship one-to-one.
                            b1.WithOwner()
                                .HasForeignKey("NodeId");
                        });

                    b.Navigation("_name");
                });
#pragma warning restore 612, 618
        }
    }
}
