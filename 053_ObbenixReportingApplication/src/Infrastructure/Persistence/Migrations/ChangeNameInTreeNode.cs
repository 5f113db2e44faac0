/*
 * Moves tree node names from the separate NodeNames table into a single text column on TreeNodes,
 * using Entity Framework Core's migration API. Up adds the column, fills it with a JSON-shaped
 * string built in SQL from each node's four localized values, and only then drops the old table,
 * so the data is copied before its source disappears. Down reverses only the schema: it drops the
 * column and recreates an empty NodeNames table with its key and cascading foreign key.
 * BuildTargetModel describes the whole reporting model as it stands after Up, which EF uses as the
 * reference when it computes later migrations.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Microsoft.EntityFrameworkCore;

#nullable disable

namespace Obbenix.Reporting.Application.Infrastructure.Persistence.Migrations
{
    /// <summary>
    /// The context attribute ties this migration to ReportingDbContext's migration set, and EF
    /// applies migrations in the order of their id strings in the Migration attribute.
    /// </summary>
    [DbContext(typeof(ReportingDbContext))]
    [Migration("20230627135245_ChangeNameInTreeNode")]
    public class ChangeNameInTreeNode : Migration
    {
        /// <summary>
        /// The three steps must run in this order: the UPDATE needs the new column to exist, and it
        /// reads NodeNames, which is dropped last.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is non-nullable, so existing rows need a default; the empty string stays
            // in place for any node that has no matching NodeNames row, because the UPDATE below
            // uses an inner join.
            migrationBuilder.AddColumn<string>(
                name: "Name",
                schema: "reporting",
                table: "TreeNodes",
                type: "nvarchar(max)",
                nullable: false,
                defaultValue: "");
            
            // Builds the name text by concatenation rather than a JSON function, one row per
            // matching NodeNames row. For example, DeValue "Baum", EnValue "Tree", FrValue "Arbre"
            // and ItValue "Albero" become
            // {"DeValue":"Baum","EnValue":"Tree","FrValue":"Arbre","ItValue":"Albero"}, which is
            // the text the required _name property of TreeNode in the target model maps to.
            migrationBuilder.Sql("UPDATE " +
                                 "[reporting].TreeNodes SET Name = CONCAT('{\"DeValue\":\"', NodeNames.DeValue, '\",\"EnValue\":\"', NodeNames.EnValue, '\",\"FrValue\":\"', NodeNames.FrValue, '\",\"ItValue\":\"', NodeNames.ItValue, '\"}') " +
                                 "FROM [reporting].TreeNodes " +
                                 "INNER JOIN [reporting].[NodeNames] AS NodeNames ON NodeNames.NodeId = [reporting].TreeNodes.Id ");
            
            // Dropping the table after the UPDATE removes the only other copy of the localized
            // names, so once Up has run they exist only in TreeNodes.Name.
            migrationBuilder.DropTable(
                name: "NodeNames",
                schema: "reporting");
        }

        /// <summary>
        /// Restores the earlier schema only; the strings held in Name are lost with the column and
        /// are not split back into NodeNames rows, so the recreated table starts empty.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column first leaves TreeNodes in its earlier shape before the dependent
            // table is recreated against it.
            migrationBuilder.DropColumn(
                name: "Name",
                schema: "reporting",
                table: "TreeNodes");

            // Recreates the four-language layout that Up removed: one row per node, each language
            // in its own required nvarchar(max) column.
            migrationBuilder.CreateTable(
                name: "NodeNames",
                schema: "reporting",
                columns: table => new
                {
                    NodeId = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                    DeValue = table.Column<string>(type: "nvarchar(max)", nullable: false),
                    EnValue = table.Column<string>(type: "nvarchar(max)", nullable: false),
                    FrValue = table.Column<string>(type: "nvarchar(max)", nullable: false),
                    ItValue = table.Column<string>(type: "nvarchar(max)", nullable: false)
                },
                constraints: table =>
                {
                    // NodeId is the whole primary key, so a node can have at most one names row.
                    table.PrimaryKey("PK_NodeNames", x => x.NodeId);
                    // The principal column is the TreeNodes key column named "id", and the cascade
                    // deletes a node's names row together with the node.
                    table.ForeignKey(
                        name: "FK_NodeNames_TreeNodes_NodeId",
                        column: x => x.NodeId,
                        principalSchema: "reporting",
                        principalTable: "TreeNodes",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });
        }
        
        /// <summary>
        /// Describes every entity and owned type as the model looks after this migration; EF
        /// compares it with the current model to work out the next migration, so it is data rather
        /// than logic.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            #pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "7.0.3")
                .HasAnnotation("Relational:MaxIdentifierLength", 128);

            // Sets SQL Server identity columns to start at 1 and step by 1 as the model-wide
            // default.
            SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder, 1L, 1);

            // The first group of Entity calls declares scalar properties, keys and tables; the
            // owned types of the same entities are added in a second group further down.
            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Favorites.UserFavoritesItem", b =>
            {
                b.Property<string>("UserId")
                    .HasColumnType("nvarchar(450)")
                    .HasColumnName("userId");

                b.Property<Guid>("NodeId")
                    .HasColumnType("uniqueidentifier")
                    .HasColumnName("nodeId");

                // The composite key lets a user favourite each node only once.
                b.HasKey("UserId", "NodeId");

                b.ToTable("UserFavoritesItems", "reporting");
            });

            // Only the key is mapped here; the option values themselves live in the owned
            // OptionValues table configured later.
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

                // Several entities map private fields (names starting with an underscore) to
                // columns with different names, so the column name, not the field name, is what
                // appears in SQL.
                b.Property<Guid>("_tenantId")
                    .HasColumnType("uniqueidentifier")
                    .HasColumnName("tenantId");

                b.HasKey("Id");

                b.ToTable("ReportOptionsCollection", "reporting");
            });

            // The report and visibility types are stored as plain int columns.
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

            // ReportBody shares its key with the report id and keeps the payload as required
            // varbinary(max).
            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Reports.ReportBody", b =>
            {
                b.Property<Guid>("ReportId")
                    .HasColumnType("uniqueidentifier")
                    .HasColumnName("ReportId");

                // The field name is mapped to the column "Data"; required means the column is not
                // nullable.
                b.Property<byte[]>("_data")
                    .IsRequired()
                    .HasColumnType("varbinary(max)")
                    .HasColumnName("Data");

                b.HasKey("ReportId");

                b.ToTable("ReportBody", "reporting");
            });

            // Keeps the four languages as separate required columns, the same layout NodeNames had
            // before Up merged it into one string for tree nodes.
            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Reports.ReportLocalizationStringValue", b =>
            {
                // The string key is nvarchar(450) rather than max because SQL Server cannot use
                // nvarchar(max) columns as index or key columns; the same limit explains the other
                // 450-length key columns below.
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

            // This is the entity whose table Up changed; its name is now a single required field
            // instead of a related names row.
            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.TreeNodes.TreeNode", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uniqueidentifier")
                    .HasColumnName("id");

                // No column name is given, so the column takes the property name ChildrenCount.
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

                // Matches the non-nullable nvarchar(max) column that Up adds.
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

            // The key is a private field whose value EF generates on insert; Version is a required
            // string.
            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Trees.DefaultTree", b =>
            {
                // ValueGeneratedOnAdd makes EF supply the Guid when a row is added.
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

            // The job's name and items are owned types configured in the second group below.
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

            // A plain entity with a generated Guid key and one required text value.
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

            // From here on, each block adds owned collections or owned values to an entity
            // declared above; each owned type gets its own table and a foreign key back to its
            // owner.
            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Options.OptionValueCollection", b =>
            {
                // The collection is reached through the private field _optionValues, which the
                // Navigation call below names.
                b.OwnsMany("Obbenix.Reporting.Application.Domain.Options.OptionValue", "_optionValues", b1 =>
                {
                    b1.Property<Guid>("OptionId")
                        .HasColumnType("uniqueidentifier");

                    // ValidFromDate is stored as a string and is part of the key, so it is limited
                    // to 450 characters.
                    b1.Property<string>("ValidFromDate")
                        .HasColumnType("nvarchar(450)")
                        .HasColumnName("ValidFromDate");

                    b1.Property<string>("Value")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("Value");

                    // The key allows one value per option for each ValidFromDate.
                    b1.HasKey("OptionId", "ValidFromDate");

                    b1.ToTable("OptionValues", "reporting");

                    // The owner's key is carried in OptionId, which is also the first key column.
                    b1.WithOwner()
                        .HasForeignKey("OptionId");
                });

                b.Navigation("_optionValues");
            });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Options.ReportOptionsCollection", b =>
            {
                // OptionsInfo rows link to their owning collection through a column named
                // ReportId.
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

                    // Unlike the other owned collections, options have their own Guid key, so the
                    // owner id is not part of it.
                    b1.HasKey("Id");

                    // Because ReportId is not part of the key, it gets its own index for lookups
                    // by owner.
                    b1.HasIndex("ReportId");

                    b1.ToTable("OptionsInfo", "reporting");

                    b1.WithOwner()
                        .HasForeignKey("ReportId");
                });

                b.Navigation("OptionsInfo");
            });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Reports.Report", b =>
            {
                // Each visible tenant is stored as one row holding the tenant Guid.
                b.OwnsMany("Obbenix.Reporting.Application.Domain.Reports.ValueObjects.TenantId", "_visibleForTenantList", b1 =>
                {
                    b1.Property<Guid>("ReportId")
                        .HasColumnType("uniqueidentifier");

                    b1.Property<Guid>("Value")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("TenantId");

                    // The composite key lets a tenant appear only once per report.
                    b1.HasKey("ReportId", "Value");

                    b1.ToTable("ReportTenants", "reporting");

                    b1.WithOwner()
                        .HasForeignKey("ReportId");
                });

                b.Navigation("_visibleForTenantList");
            });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Reports.ReportBody", b =>
            {
                // Links a report body to localization string ids, each kept as a separate row.
                b.OwnsMany("Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportLocalizationStringId", "_localizations", b1 =>
                {
                    b1.Property<Guid>("ReportId")
                        .HasColumnType("uniqueidentifier");

                    // The id is the same nvarchar(450) string used as the key of
                    // ReportLocalizationStringValue.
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

            // A report job owns both a single localized name and a collection of report items.
            modelBuilder.Entity("Obbenix.Reporting.Application.Features.ReportJobs.Model.ReportJob", b =>
            {
                // OwnsOne puts the localized name in its own table, ReportJobNames, with one row
                // per job.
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

                    // The owner id is the whole key, so each job has exactly one names row.
                    b1.HasKey("ReportJobId");

                    b1.ToTable("ReportJobNames", "reporting");

                    b1.WithOwner()
                        .HasForeignKey("ReportJobId");
                });

                // Each item pairs a report with one of its option ids.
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
                    
                    // The three-part key lets a given report and option pair appear only once in a
                    // job.
                    b1.HasKey("ReportJobId", "ReportId", "ReportOptionId");
                    
                    b1.ToTable("ReportJobValues", "reporting");

                    b1.WithOwner()
                        .HasForeignKey("ReportJobId");
                });

                b.Navigation("Items");

                // Marking the Name navigation required makes EF treat the names row as mandatory
                // for every job.
                b.Navigation("Name")
                    .IsRequired();
            });
#pragma warning restore 612, 618
        }
    }
}
