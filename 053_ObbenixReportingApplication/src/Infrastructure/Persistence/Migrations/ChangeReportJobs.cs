/*
 * Renames three columns of the reporting.ReportJobs table from lowercase to PascalCase: tenantId,
 * name and id become TenantId, Name and Id. Down reverses each rename, so a rollback restores the
 * earlier names. BuildTargetModel records the whole model as it stands after Up: tables, column
 * names and types, keys and owned collections. EF Core compares against this model when the next
 * migration is created. The attributes bind the migration to ReportingDbContext and give it the
 * identifier that orders it among the other migrations.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;

#nullable disable

namespace Obbenix.Reporting.Application.Infrastructure.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(ReportingDbContext))]
    [Migration("20230616112115_ChangeReportJobs")]
    public class ChangeReportJobs : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // A rename keeps the column's type and existing rows, unlike a drop and re-add. The
            // three renames are independent, so their order within Up does not matter.
            migrationBuilder.RenameColumn(
                name: "tenantId",
                schema: "reporting",
                table: "ReportJobs",
                newName: "TenantId");

            // Only the name changes; the nvarchar(max) type and the required flag recorded for
            // Name further down stay as they were.
            migrationBuilder.RenameColumn(
                name: "name",
                schema: "reporting",
                table: "ReportJobs",
                newName: "Name");

            // Id is the primary key of ReportJobs in the target model; renaming the column keeps
            // the key constraint attached to it.
            migrationBuilder.RenameColumn(
                name: "id",
                schema: "reporting",
                table: "ReportJobs",
                newName: "Id");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Each call here undoes one call in Up with name and newName swapped; a rename added
            // to Up needs its mirror here or rollback leaves the schema half changed.
            migrationBuilder.RenameColumn(
                name: "TenantId",
                schema: "reporting",
                table: "ReportJobs",
                newName: "tenantId");

            migrationBuilder.RenameColumn(
                name: "Name",
                schema: "reporting",
                table: "ReportJobs",
                newName: "name");

            migrationBuilder.RenameColumn(
                name: "Id",
                schema: "reporting",
                table: "ReportJobs",
                newName: "id");
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // A MaxIdentifierLength of 128 matches SQL Server's identifier limit; EF Core uses it
            // to shorten names it builds for keys, indexes and constraints.
            modelBuilder
                .HasAnnotation("ProductVersion", "7.0.3")
                .HasAnnotation("Relational:MaxIdentifierLength", 128);

            // Identity columns are the default value strategy for integer keys; every key in this
            // model is a Guid or a string, so this only sets the model-wide default.
            SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder);

            // The composite key lets a user mark a given node as favorite at most once.
            // nvarchar(450) keeps the string key within SQL Server's 900-byte index key limit (450
            // characters × 2 bytes).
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

                    // The private field _tenantId maps to a lowercase tenantId column; lowercase
                    // columns in tables other than ReportJobs are untouched by this migration.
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

                    // Both fields are stored as plain int columns through private backing fields
                    // rather than public properties.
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

                    // The report body content is a required varbinary(max) column keyed one-to-one
                    // by ReportId.
                    b.Property<byte[]>("_data")
                        .IsRequired()
                        .HasColumnType("varbinary(max)")
                        .HasColumnName("Data");

                    b.HasKey("ReportId");

                    b.ToTable("ReportBody", "reporting");
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Reports.ReportLocalizationStringValue", b =>
                {
                    // A string key is mapped to the ReportLocalizationStringId column, sized
                    // nvarchar(450) so it can serve as the primary key; each of the four language
                    // values below is required.
                    b.Property<string>("Id")
                        .HasColumnType("nvarchar(450)")
                        .HasColumnName("ReportLocalizationStringId");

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

                    // ChildrenCount has no HasColumnName, so its column takes the property name as
                    // written.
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

                    b.Property<int>("_type")
                        .HasColumnType("int")
                        .HasColumnName("type");

                    b.HasKey("Id");

                    b.ToTable("TreeNodes", "reporting");
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Trees.DefaultTree", b =>
                {
                    // The key is the private field _id with ValueGeneratedOnAdd; for a Guid key EF
                    // Core supplies a new value on insert when none is set.
                    b.Property<Guid>("_id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("Id");

                    // Version is a required nvarchar(max) column mapped from the private field
                    // _version.
                    b.Property<string>("_version")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("Version");

                    b.HasKey("_id");

                    b.ToTable("DefaultTree", "reporting");
                });

            // No property of ReportJob sets a column name, so the columns are named Id, Name and
            // TenantId exactly as the properties are, which is the state Up brings the table to.
            modelBuilder.Entity("Obbenix.Reporting.Application.Features.ReportJobs.Model.ReportJob", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uniqueidentifier");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    b.Property<Guid>("TenantId")
                        .HasColumnType("uniqueidentifier");

                    b.HasKey("Id");

                    b.ToTable("ReportJobs", "reporting");
                });

            // A second Entity call for the same type adds its owned collection; EF Core merges it
            // with the scalar configuration above.
            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Options.OptionValueCollection", b =>
                {
                    // Option values live in their own OptionValues table, owned by the collection
                    // through the backing field _optionValues.
                    b.OwnsMany("Obbenix.Reporting.Application.Domain.Options.OptionValue", "_optionValues", b1 =>
                        {
                            b1.Property<Guid>("OptionId")
                                .HasColumnType("uniqueidentifier");

                            // ValidFromDate is a string, and its nvarchar(450) size lets it form
                            // part of the key below.
                            b1.Property<string>("ValidFromDate")
                                .HasColumnType("nvarchar(450)")
                                .HasColumnName("ValidFromDate");

                            b1.Property<string>("Value")
                                .IsRequired()
                                .HasColumnType("nvarchar(max)")
                                .HasColumnName("Value");

                            // The key OptionId + ValidFromDate allows one value per option per
                            // date string; OptionId is also the foreign key back to the owning
                            // collection's Id.
                            b1.HasKey("OptionId", "ValidFromDate");

                            b1.ToTable("OptionValues", "reporting");

                            b1.WithOwner()
                                .HasForeignKey("OptionId");
                        });

                    b.Navigation("_optionValues");
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Options.ReportOptionsCollection", b =>
                {
                    // Option entries are stored in OptionsInfo with their own OptionInfoId key
                    // rather than a composite key. An index on the owner key ReportId speeds
                    // loading of a collection's options.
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

                            // ReportId here refers to the Id of ReportOptionsCollection, the
                            // owner, not to the Reports table.
                            b1.WithOwner()
                                .HasForeignKey("ReportId");
                        });

                    b.Navigation("OptionsInfo");
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Reports.Report", b =>
                {
                    // Visible tenants are stored one row each in ReportTenants. The key ReportId +
                    // Value means a tenant can appear only once per report.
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
                    // Localization string ids for a report body go to ReportLocalizations, keyed
                    // by ReportId + Value, so each id is listed once per body.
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

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.TreeNodes.TreeNode", b =>
                {
                    // OwnsOne gives each tree node at most one localized name row in NodeNames,
                    // keyed and linked by NodeId. The four language columns are all required.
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

                            // NodeId is both the key and the foreign key, which makes the link
                            // one-to-one with TreeNode.
                            b1.HasKey("NodeId");

                            b1.ToTable("NodeNames", "reporting");

                            b1.WithOwner()
                                .HasForeignKey("NodeId");
                        });

                    b.Navigation("_name");
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Features.ReportJobs.Model.ReportJob", b =>
                {
                    // Job items are stored in ReportJobValues and owned by the job through the
                    // Items collection.
                    b.OwnsMany("Obbenix.Reporting.Application.Features.ReportJobs.Model.ReportJobItem", "Items", b1 =>
                        {
                            b1.Property<Guid>("ReportJobId")
                                .HasColumnType("uniqueidentifier");

                            b1.Property<Guid>("ReportId")
                                .HasColumnType("uniqueidentifier")
                                .HasColumnName("ReportId");

                            // The ReportOptionId property is stored in a column named OptionId.
                            b1.Property<Guid>("ReportOptionId")
                                .HasColumnType("uniqueidentifier")
                                .HasColumnName("OptionId");

                            // The three-part key allows a given report and option pair only once
                            // per job. ReportJobId links each row back to its job.
                            b1.HasKey("ReportJobId", "ReportId", "ReportOptionId");

                            b1.ToTable("ReportJobValues", "reporting");

                            b1.WithOwner()
                                .HasForeignKey("ReportJobId");
                        });

                    // Items is a public navigation, unlike the field-backed owned collections of
                    // the domain entities above.
                    b.Navigation("Items");
                });
#pragma warning restore 612, 618
        }
    }
}
