using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;

#nullable disable

namespace Obbenix.Reporting.Application.Infrastructure.Persistence.Migrations
{
    partial class ChangeReportOptionsSchema
    {
        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // Identifiers may be at most 128 characters, the SQL Server limit, so generated key,
            // index and constraint names are shortened to fit.
            modelBuilder
                .HasAnnotation("ProductVersion", "7.0.3")
                .HasAnnotation("Relational:MaxIdentifierLength", 128);

            // Integer keys default to IDENTITY columns here; every key in this model is a Guid or
            // string, so no column shown uses it.
            SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder);

            // One row per user and node, so favouriting the same node twice breaks the composite
            // key. UserId is nvarchar(450) because SQL Server index keys cap at 900 bytes.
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

            // Holds only an id; its values live in the owned OptionValues table configured further
            // down.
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

                    // Mapped from a field, so the tenant column is filled from the entity's
                    // private state and not a public property.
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

                    // Required, so a body with null data fails on save; varbinary(max) puts no
                    // size limit on it.
                    b.Property<byte[]>("_data")
                        .IsRequired()
                        .HasColumnType("varbinary(max)")
                        .HasColumnName("Data");

                    b.HasKey("ReportId");

                    b.ToTable("ReportBody", "reporting");
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Reports.ReportLocalizationStringValue", b =>
                {
                    // The key is a string id, not a Guid, mapped to ReportLocalizationStringId,
                    // the same column name ReportLocalizations uses for its value.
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

                    // No HasColumnName, so this column keeps the property name, ChildrenCount,
                    // unlike the camel-case columns around it.
                    b.Property<int>("ChildrenCount")
                        .HasColumnType("int");

                    // A non-nullable Guid with no relationship, so the database does not check
                    // that the parent node exists.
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
                    // The only key here marked ValueGeneratedOnAdd, so EF Core makes the Guid when
                    // a tree is added without one.
                    b.Property<Guid>("_id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("Id");

                    // Version is kept as free text in nvarchar(max) and is required.
                    b.Property<string>("_version")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("Version");

                    b.HasKey("_id");

                    b.ToTable("DefaultTree", "reporting");
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Options.OptionValueCollection", b =>
                {
                    // Option values have no table of their own; they are owned rows keyed by
                    // option id and valid-from date, with one value per option per date.
                    b.OwnsMany("Obbenix.Reporting.Application.Domain.Options.OptionValue", "_optionValues", b1 =>
                        {
                            b1.Property<Guid>("OptionId")
                                .HasColumnType("uniqueidentifier");

                            // The date is stored as a string, so its order and comparison are
                            // textual. nvarchar(450) keeps the composite key within SQL Server's
                            // index size limit.
                            b1.Property<string>("ValidFromDate")
                                .HasColumnType("nvarchar(450)")
                                .HasColumnName("ValidFromDate");

                            b1.Property<string>("Value")
                                .IsRequired()
                                .HasColumnType("nvarchar(max)")
                                .HasColumnName("Value");

                            b1.HasKey("OptionId", "ValidFromDate");

                            b1.ToTable("OptionValues", "reporting");

                            // OptionId is both part of the key and the link to the owning
                            // collection, so an option's values are deleted along with its
                            // collection.
                            b1.WithOwner()
                                .HasForeignKey("OptionId");
                        });

                    b.Navigation("_optionValues");
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Options.ReportOptionsCollection", b =>
                {
                    // ReportId here holds the id of the owning ReportOptionsCollection, not of a
                    // Report; only the foreign key below ties it.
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

                            // Unlike the other owned lists, rows are keyed by their own
                            // OptionInfoId, so the same option id can't appear under two
                            // collections.
                            b1.HasKey("Id");

                            // This index speeds loading a collection's options, since ReportId is
                            // not part of the key.
                            b1.HasIndex("ReportId");

                            b1.ToTable("OptionsInfo", "reporting");

                            b1.WithOwner()
                                .HasForeignKey("ReportId");
                        });

                    b.Navigation("OptionsInfo");
                });

            modelBuilder.Entity("Obbenix.Reporting.Application.Domain.Reports.Report", b =>
                {
                    // A report's tenant visibility list, one row per report and tenant; the
                    // composite key rejects the same tenant twice for one report.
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
                    // Stores only the ids of a body's localization strings; the texts are in
                    // ReportLocalizationStringValue, linked by the same string id.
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
                    // OwnsOne mapped to its own NodeNames table and keyed by NodeId, giving at
                    // most one name row per node, with all four languages required.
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
#pragma warning restore 612, 618
        }
    }
}
