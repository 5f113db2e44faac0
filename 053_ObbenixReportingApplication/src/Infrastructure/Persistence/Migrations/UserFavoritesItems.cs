/*
 * Adds the favorites table to the reporting database as an Entity Framework Core migration. Up
 * creates reporting.UserFavoritesItems with a composite key of user and node, and Down drops that
 * table, so the two are exact inverses. BuildTargetModel records what the whole model looks like
 * once this migration is applied: reports, report bodies, tree nodes, their owned tenant lists and
 * localized names. Migrations added later compare against this snapshot to work out their own
 * changes.
 */
#nullable disable

namespace Obbenix.Reporting.Application.Infrastructure.Persistence.Migrations
{
    using System;
    using Microsoft.EntityFrameworkCore;
    using Microsoft.EntityFrameworkCore.Infrastructure;
    using Microsoft.EntityFrameworkCore.Metadata.Builders;
    using Microsoft.EntityFrameworkCore.Migrations;
    using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
    using Obbenix.Reporting.Application.Domain.Favorites;
    using Obbenix.Reporting.Application.Domain.Reports;
    using Obbenix.Reporting.Application.Domain.Reports.ValueObjects;
    using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;

    /// <inheritdoc />
    [DbContext(typeof(ReportingDbContext))]
    [Migration("20230413213011_UserFavoritesItems")]
    public class UserFavoritesItems : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The table holds only the two key columns, so each row is just a link between a user
            // id string and a node id Guid. 450 Unicode characters at two bytes each is 900 bytes,
            // which fits within SQL Server's size limit for a key column.
            migrationBuilder.CreateTable(
                schema: "reporting",
                name: "UserFavoritesItems",
                columns: table => new
                {
                    userId = table.Column<string>(type: "nvarchar(450)", nullable: false),
                    nodeId = table.Column<Guid>(type: "uniqueidentifier", nullable: false)
                },
                constraints: table =>
                {
                    // The composite key lets each user store a given node at most once. Inserting
                    // the same userId and nodeId pair a second time fails with a key violation
                    // instead of creating a duplicate.
                    table.PrimaryKey("PK_UserFavoritesItems", x => new { x.userId, x.nodeId });
                });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rolling back removes the whole table, so every stored favorite is lost along with
            // it.
            migrationBuilder.DropTable(
                name: "UserFavoritesItems",
                schema: "reporting");
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // 128 is SQL Server's maximum identifier length, and table, column and key names in
            // the model are kept within it.
            modelBuilder
                .HasAnnotation("ProductVersion", "7.0.3")
                .HasAnnotation("Relational:MaxIdentifierLength", 128);

            // Any identity column would start at 1 and step by 1. Every key in this snapshot is a
            // Guid or a string, so none uses it.
            SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder, 1L, 1);

            // The entity's properties are in PascalCase, while HasColumnName maps them to the
            // lowercase column names that Up creates.
            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Favorites.UserFavoritesItem", b =>
                {
                    b.Property<string>("UserId")
                        .HasColumnType("nvarchar(450)")
                        .HasColumnName("userId");

                    b.Property<Guid>("NodeId")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("nodeId");

                    // The key order here, UserId then NodeId, matches the primary key that Up
                    // creates.
                    b.HasKey("UserId", "NodeId");

                    b.ToTable("UserFavoritesItems", "reporting");
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Reports.Report", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("id");

                    // Names with a leading underscore map private fields instead of public
                    // properties. Each of these fields is stored as a plain int column.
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

                    // IsRequired makes Data NOT NULL. Each body row holds one varbinary(max) blob
                    // keyed by ReportId.
                    b.Property<byte[]>("_data")
                        .IsRequired()
                        .HasColumnType("varbinary(max)")
                        .HasColumnName("Data");

                    b.HasKey("ReportId");

                    b.ToTable("ReportBody", "reporting");
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.TreeNodes.TreeNode", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("id");

                    // With no HasColumnName, this column keeps the property name ChildrenCount,
                    // unlike the lowercase columns around it.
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

            // A second Entity call for Report adds to the same entity configured above; it does
            // not replace it. Ownerships are declared after every entity exists.
            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Reports.Report", b =>
                {
                    // The tenant list is stored in its own ReportTenants table, one row per
                    // tenant. Its key of ReportId plus Value lets a tenant appear only once per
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

                            // ReportId is the link back to the owning Reports row, so tenant rows
                            // only exist under a report.
                            b1.WithOwner()
                                .HasForeignKey("ReportId");
                        });

                    b.Navigation("_visibleForTenantList");
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.TreeNodes.TreeNode", b =>
                {
                    // The localized name is stored in a separate NodeNames table, not in
                    // TreeNodes. Its four language columns are all required, so each one must be
                    // non-null when saved.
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

                            // NodeId is both this table's key and its foreign key to the node, so
                            // each tree node has at most one name row.
                            b1.HasKey("NodeId");

                            b1.ToTable("NodeNames", "reporting");

                            b1.WithOwner()
                                .HasForeignKey("NodeId");
                        });

                    b.Navigation("_name");
                });
#pragma warning restore 612, 618
        }
    }
}
