/*
 * Moves each report job's name out of a single Name column on ReportJobs and into a separate
 * ReportJobNames table. That table has one row per job, holding the columns DeValue, EnValue,
 * FrValue and ItValue. Up drops the old column and then creates the new table, linked to
 * ReportJobs by a cascading foreign key; Down removes the table and puts the column back.
 * BuildTargetModel records the complete model that the reporting schema should match once this
 * migration has run, and Entity Framework compares later model changes against that snapshot. Each
 * entity is configured in two passes: scalar properties and keys first, then owned types and
 * navigations, which Entity Framework merges into a single entity definition.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;

#nullable disable

namespace Obbenix.Reporting.Application.Infrastructure.Persistence.Migrations;

/// <summary>
/// The DbContext attribute binds this migration to ReportingDbContext. The Migration attribute's id
/// sets where it falls in the ordered list of migrations and is the key stored in the migrations
/// history table once the migration is applied.
/// </summary>
[DbContext(typeof(ReportingDbContext))]
[Migration("20230623105743_ChangeNameReportJobs")]
public class ChangeNameReportJobs : Migration
{
    /// <summary>
    /// Applies the change: the old Name column goes first, then the name table is created. No
    /// statement copies existing Name values into ReportJobNames, so jobs already in the table end
    /// up with no name row.
    /// </summary>
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        migrationBuilder.DropColumn(
            name: "Name",
            table: "ReportJobs",
            schema: "reporting");

        // ReportJobNames has ReportJobId as both its primary key and its foreign key, so a job can
        // have at most one name row, and a row cannot exist without its job. All four text columns
        // are non-nullable, so inserting a row needs every language value.
        migrationBuilder.CreateTable(
            name: "ReportJobNames",
            schema: "reporting",
            columns: table => new
            {
                ReportJobId = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                DeValue = table.Column<string>(type: "nvarchar(max)", nullable: false),
                EnValue = table.Column<string>(type: "nvarchar(max)", nullable: false),
                FrValue = table.Column<string>(type: "nvarchar(max)", nullable: false),
                ItValue = table.Column<string>(type: "nvarchar(max)", nullable: false),
            },
            constraints: table =>
            {
                table.PrimaryKey("PK_ReportJobNames", x => x.ReportJobId);

                // With cascade delete, deleting a ReportJobs row also deletes its name row at the
                // database level, so removing a job never fails because of a leftover name.
                table.ForeignKey(
                    name: "FK_ReportJobNames_ReportJobs_ReportJobId",
                    column: x => x.ReportJobId,
                    principalSchema: "reporting",
                    principalTable: "ReportJobs",
                    principalColumn: "Id",
                    onDelete: ReferentialAction.Cascade);
            });
    }

    /// <summary>
    /// Reverses Up: the name table is dropped and the Name column comes back. Any names held in
    /// ReportJobNames are lost; they are not copied back into the column.
    /// </summary>
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        migrationBuilder.DropTable(
            name: "ReportJobNames",
            schema: "reporting");

        // Adding a non-nullable column to a table that already has rows needs a default, or the
        // ALTER would fail. Every existing job gets the defaultValue given here, not the name it
        // had before.
        migrationBuilder.AddColumn<string>(
            name: "Name",
            table: "ReportJobs",
            schema: "reporting",
            type: "nvarchar(max)",
            nullable: false,
            defaultValue: "");
    }

    /// <summary>
    /// A snapshot of the whole reporting model at this migration, not just the tables this
    /// migration touches. It should match the model the code builds, or the next generated
    /// migration will contain unexpected differences.
    /// </summary>
    protected override void BuildTargetModel(ModelBuilder modelBuilder)
    {
        // 128 is SQL Server's limit on identifier length, so names Entity Framework generates for
        // keys and indexes are shortened to fit it.
        modelBuilder
            .HasAnnotation("ProductVersion", "7.0.3")
            .HasAnnotation("Relational:MaxIdentifierLength", 128);

        // Sets IDENTITY as the default way integer keys are generated. Every key in this model is
        // a Guid or a string, so no IDENTITY column results.
        SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder);

        // The composite key means a user can hold a given node as a favorite only once. UserId is
        // nvarchar(450) rather than max because SQL Server index keys are limited to 900 bytes, at
        // 2 bytes per character.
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

        // Only the Id is defined here. The values themselves live in the owned OptionValues table
        // set up further down.
        modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Options.OptionValueCollection", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uniqueidentifier")
                    .HasColumnName("id");

                b.HasKey("Id");

                b.ToTable("OptionValueCollection", "reporting");
            });

        // Backing fields such as _tenantId are mapped by field name and given explicit column
        // names, so renaming a field changes this mapping but not the database.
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

                // Both type fields are stored as plain int columns, so the numbers already saved
                // must keep their meaning if the code-side values are reordered.
                b.Property<int>("_reportType")
                    .HasColumnType("int")
                    .HasColumnName("reportType");

                b.Property<int>("_visibilityType")
                    .HasColumnType("int")
                    .HasColumnName("visibilityType");

                b.HasKey("Id");

                b.ToTable("Reports", "reporting");
            });

        // ReportBody's key is ReportId with no value generation, so the caller must supply the
        // report's id. _data is a required varbinary(max), so every body must carry a byte array,
        // even if it is empty.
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

        // The key is a string, mapped to a column named ReportLocalizationStringId. It is limited
        // to 450 characters so it can serve as a primary key, and all four language values are
        // required.
        modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Reports.ReportLocalizationStringValue", b =>
            {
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

        // ChildrenCount has no HasColumnName, so its column takes the property name, while every
        // other TreeNode property is mapped to a lowercase column name.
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

                b.Property<int>("_type")
                    .HasColumnType("int")
                    .HasColumnName("type");

                b.HasKey("Id");

                b.ToTable("TreeNodes", "reporting");
            });

        // ValueGeneratedOnAdd on a Guid key makes Entity Framework create the Guid on the client
        // when a DefaultTree is added with an empty _id.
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

        // Only Id and TenantId are columns of ReportJobs now. The job's name is configured as an
        // owned type further down, mapped to the ReportJobNames table that Up creates.
        modelBuilder.Entity("Obbenix.Reporting.Application.Features.ReportJobs.Model.ReportJob", b =>
            {
                b.Property<Guid>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("uniqueidentifier");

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
                // The owned collection is reached through the _optionValues field. Its key
                // (OptionId, ValidFromDate) allows one value per option for each ValidFromDate
                // string, and ValidFromDate is nvarchar(450) because it is part of that key.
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

                        // OptionId holds the owning OptionValueCollection's Id. Owned rows have no
                        // existence apart from their owner, so removing an item from the
                        // collection deletes its row.
                        b1.WithOwner()
                            .HasForeignKey("OptionId");
                    });

                b.Navigation("_optionValues");
            });

        modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Options.ReportOptionsCollection", b =>
            {
                // Unlike the other owned collections, OptionsInfo has its own Id key, mapped to
                // the OptionInfoId column. ReportId, the foreign key to the owning
                // ReportOptionsCollection, is therefore not part of the key.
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

                        // ReportId is outside the primary key, so it gets its own index to keep
                        // lookups of an owner's options from scanning the OptionsInfo table.
                        b1.HasIndex("ReportId");

                        b1.ToTable("OptionsInfo", "reporting");

                        b1.WithOwner()
                            .HasForeignKey("ReportId");
                    });

                b.Navigation("OptionsInfo");
            });

        modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Reports.Report", b =>
            {
                // Each owned TenantId becomes a row in ReportTenants. The key (ReportId, Value)
                // allows a tenant to appear only once in a report's visibility list.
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
                // Report bodies list their localization string ids in ReportLocalizations. The key
                // is the pair (ReportId, Value), so a body cannot reference the same string id
                // twice.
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
                // The node's name is stored one-to-one in NodeNames, keyed by NodeId. It has the
                // same four-column layout that ReportJobNames uses for jobs.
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

                        b1.WithOwner()
                            .HasForeignKey("NodeId");
                    });

                b.Navigation("_name");
            });

        modelBuilder.Entity("Obbenix.Reporting.Application.Features.ReportJobs.Model.ReportJob", b =>
            {
                // This mapping matches the table created in Up: ReportJobId is both key and owner
                // foreign key, and all four values are required.
                b.OwnsOne("Obbenix.Reporting.Application.Common.Localization.LocalizedString", "Name", b1 =>
                    {
                        b1.Property<Guid>("ReportJobId")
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

                        b1.HasKey("ReportJobId");

                        b1.ToTable("ReportJobNames", "reporting");

                        b1.WithOwner()
                            .HasForeignKey("ReportJobId");
                    });

                // A job's items are stored in ReportJobValues. ReportOptionId maps to the OptionId
                // column, and the three-part key allows each report and option pair only once per
                // job.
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

                // Marking the Name navigation as required means a ReportJob is expected to always
                // have a name row. Items has no such mark, so a job may have no items.
                b.Navigation("Name")
                    .IsRequired();
            });
    }
}
