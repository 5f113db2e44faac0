/*
 * Moves the owner of the ReportLocalizations rows from the Reports table to the ReportBody table
 * by repointing the foreign key on its ReportId column, with both tables in the "reporting"
 * schema. EF Core's migration runner calls Up to apply the change and Down to revert it. Each of
 * the two methods drops the current constraint before adding the other one. BuildTargetModel
 * describes the entity model as it stands after Up, in which the localization ids are owned by
 * ReportBody rather than by Report.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;

#nullable disable

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Obbenix.Reporting.Application.Infrastructure.Persistence.Migrations
{
    /// <summary>
    /// The DbContext attribute ties this migration to ReportingDbContext. EF Core records the id in
    /// the Migration attribute in its migrations history table and uses it to order migrations.
    /// </summary>
    [DbContext(typeof(ReportingDbContext))]
    [Migration("20230612095828_MoveLocToReportBody")]
    public class MoveLocToReportBody : Migration
    {
        /// <summary>
        /// The old constraint is dropped first because, if it stayed, every ReportId would have to
        /// exist in both Reports and ReportBody. SQL Server checks existing rows when it adds the
        /// new key, so AddForeignKey fails if any ReportLocalizations row has a ReportId with no
        /// matching ReportBody row.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropForeignKey(
                name: "FK_ReportLocalizations_Reports_ReportId",
                table: "ReportLocalizations",
                schema: "reporting");

            // With Cascade, deleting a ReportBody row deletes its localization rows. Deleting a
            // Reports row no longer reaches them through this key.
            migrationBuilder.AddForeignKey(
                name: "FK_ReportLocalizations_ReportBody_ReportId",
                table: "ReportLocalizations",
                column: "ReportId",
                principalTable: "ReportBody",
                schema: "reporting",
                principalSchema: "reporting",
                principalColumn: "ReportId",
                onDelete: ReferentialAction.Cascade);
        }

        /// <summary>
        /// Down reverses Up in the same drop-then-add order. The restored key references the
        /// lowercase "id" column of Reports, not a ReportId column. Rows whose ReportId has no
        /// matching Reports row make the add fail.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropForeignKey(
                name: "FK_ReportLocalizations_ReportBody_ReportId",
                table: "ReportLocalizations",
                schema: "reporting");

            migrationBuilder.AddForeignKey(
                name: "FK_ReportLocalizations_Reports_ReportId",
                table: "ReportLocalizations",
                column: "ReportId",
                principalTable: "Reports",
                schema: "reporting",
                principalSchema: "reporting",
                principalColumn: "id",
                onDelete: ReferentialAction.Cascade);
        }

        /// <summary>
        /// This method builds the model that EF Core associates with this migration. It only
        /// describes entities and changes no schema itself.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // 128 is SQL Server's maximum identifier length, so generated table, column and
            // constraint names must stay within it.
            modelBuilder
                .HasAnnotation("ProductVersion", "7.0.3")
                .HasAnnotation("Relational:MaxIdentifierLength", 128);

            // Sets SQL Server identity columns as the default value-generation strategy for
            // numeric keys.
            SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder);

            // The composite key lets a user mark a given node only once. Key columns use
            // nvarchar(450) so that 450 characters at 2 bytes each stay within SQL Server's
            // 900-byte index key limit.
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

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Reports.Report", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("id");

                    // Names with a leading underscore are mapped to members of the entity by name
                    // and stored under the column names given by HasColumnName.
                    b.Property<int>("_reportType")
                        .HasColumnType("int")
                        .HasColumnName("reportType");

                    b.Property<int>("_visibilityType")
                        .HasColumnType("int")
                        .HasColumnName("visibilityType");

                    b.HasKey("Id");

                    b.ToTable("Reports", "reporting");
                });

            // ReportBody is keyed by its own ReportId, and no relationship to Reports is declared
            // here. It is the principal that the key added in Up points at.
            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Reports.ReportBody", b =>
                {
                    b.Property<Guid>("ReportId")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("ReportId");

                    // IsRequired makes Data a NOT NULL column, and varbinary(max) puts no fixed
                    // length on the stored bytes.
                    b.Property<byte[]>("_data")
                        .IsRequired()
                        .HasColumnType("varbinary(max)")
                        .HasColumnName("Data");

                    b.HasKey("ReportId");

                    b.ToTable("ReportBody", "reporting");
                });

            // The string key is stored in a column named ReportLocalizationStringId, the same
            // column name that ReportLocalizations uses. No foreign key between the two tables is
            // declared.
            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Reports.ReportLocalizationStringValue", b =>
                {
                    b.Property<string>("Id")
                        .HasColumnType("nvarchar(450)")
                        .HasColumnName("ReportLocalizationStringId");

                    // All four language values are required, so an entry with any of them set to
                    // null cannot be saved.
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

                    b.Property<string>("_itValue")
                        .IsRequired()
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

                    // With no HasColumnName call, this column keeps the property name
                    // ChildrenCount, unlike the camel-cased columns around it.
                    b.Property<int>("ChildrenCount")
                        .HasColumnType("int");

                    // ParentId is a non-nullable Guid, so every node row stores some parent value.
                    b.Property<Guid>("ParentId")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("parentId");

                    b.Property<int>("TreeType")
                        .HasColumnType("int")
                        .HasColumnName("treeType");

                    b.Property<int>("_groupType")
                        .HasColumnType("int")
                        .HasColumnName("groupType");

                    b.Property<int>("_type")
                        .HasColumnType("int")
                        .HasColumnName("type");

                    b.HasKey("Id");

                    b.ToTable("TreeNodes", "reporting");
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Trees.DefaultTree", b =>
                {
                    // For a Guid key, ValueGeneratedOnAdd lets EF Core create the value when the
                    // entity is added, if none was set.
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

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Reports.Report", b =>
                {
                    // Each report owns a list of tenant ids, stored as rows in ReportTenants. The
                    // composite key (ReportId, Value) allows a tenant to appear at most once per
                    // report.
                    b.OwnsMany("Obbenix.Reporting.Application.Domain.Reports.ValueObjects.TenantId", "_visibleForTenantList", b1 =>
                        {
                            b1.Property<Guid>("ReportId")
                                .HasColumnType("uniqueidentifier");

                            b1.Property<Guid>("Value")
                                .HasColumnType("uniqueidentifier")
                                .HasColumnName("TenantId");

                            b1.HasKey("ReportId", "Value");

                            b1.ToTable("ReportTenants", "reporting");

                            // WithOwner makes ReportId the foreign key back to Reports.id.
                            b1.WithOwner()
                                .HasForeignKey("ReportId");
                        });

                    b.Navigation("_visibleForTenantList");
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Reports.ReportBody", b =>
                {
                    // This owned collection is the mapping that Up brings the database in line
                    // with. ReportLocalizations rows now belong to ReportBody through ReportId.
                    // The composite key allows each localization string id at most once per report
                    // body.
                    b.OwnsMany("Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportLocalizationStringId", "_localizations", b1 =>
                        {
                            b1.Property<Guid>("ReportId")
                                .HasColumnType("uniqueidentifier");

                            b1.Property<string>("Value")
                                .HasColumnType("nvarchar(450)")
                                .HasColumnName("ReportLocalizationStringId");

                            b1.HasKey("ReportId", "Value");

                            b1.ToTable("ReportLocalizations", "reporting");

                            // Unlike the Down schema, the owner key here resolves to ReportBody's
                            // ReportId column.
                            b1.WithOwner()
                                .HasForeignKey("ReportId");
                        });

                    b.Navigation("_localizations");
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.TreeNodes.TreeNode", b =>
                {
                    // The single owned LocalizedString is stored in its own table, NodeNames,
                    // keyed by NodeId. Each node therefore has at most one name row, holding four
                    // required language columns.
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

                            b1.Property<string>("ItValue")
                                .IsRequired()
                                .HasColumnType("nvarchar(max)")
                                .HasColumnName("ItValue");

                            b1.HasKey("NodeId");

                            b1.ToTable("NodeNames", "reporting");

                            // NodeId is both the key and the foreign key to TreeNodes, so removing
                            // a node's name row leaves the node itself in place.
                            b1.WithOwner()
                                .HasForeignKey("NodeId");
                        });

                    b.Navigation("_name");
                });
#pragma warning restore 612, 618
        }
    }
}
#pragma warning restore CA1814 // Prefer jagged arrays over multidimensional
