using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence;

#nullable disable

namespace Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence.Migrations
{
    [DbContext(typeof(CockpitDbContext))]
    [Migration("20240711115734_CustomColumnChanges")]
    partial class CustomColumnChanges
    {
        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasDefaultSchema("cockpit")
                .HasAnnotation("ProductVersion", "8.0.4")
                .HasAnnotation("Relational:MaxIdentifierLength", 128);

            SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder);

            modelBuilder.Entity("Obbenix.Fa.Cockpits.Domain.Entities.Category", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uniqueidentifier");

                    b.Property<string>("CreatedBy")
                        .HasColumnType("nvarchar(max)");

                    b.Property<DateTime>("CreatedDate")
                        .HasColumnType("datetime2");

                    b.Property<bool>("IsDefault")
                        .HasColumnType("bit");

                    b.Property<string>("LastModifiedBy")
                        .HasColumnType("nvarchar(max)");

                    b.Property<DateTime>("LastModifiedDate")
                        .HasColumnType("datetime2");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("Name");

                    b.Property<Guid>("TenantId")
                        .HasColumnType("uniqueidentifier");

                    b.HasKey("Id");

                    b.ToTable("Category", "cockpit");
                });

            modelBuilder.Entity("Obbenix.Fa.Cockpits.Domain.Entities.Cockpit", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uniqueidentifier");

                    b.Property<Guid>("CategoryId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<int>("CockpitType")
                        .HasColumnType("int");

                    b.Property<string>("CreatedBy")
                        .HasColumnType("nvarchar(max)");

                    b.Property<DateTime>("CreatedDate")
                        .HasColumnType("datetime2");

                    b.Property<string>("Description")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("Description");

                    b.Property<bool>("IsDefault")
                        .HasColumnType("bit");

                    b.Property<string>("LastModifiedBy")
                        .HasColumnType("nvarchar(max)");

                    b.Property<DateTime>("LastModifiedDate")
                        .HasColumnType("datetime2");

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

                    b.HasIndex("CategoryId");

                    b.ToTable("Cockpit", "cockpit");

                    b.HasDiscriminator<int>("CockpitType");

                    b.UseTphMappingStrategy();
                });

            modelBuilder.Entity("Obbenix.Fa.Cockpits.Domain.Entities.CustomColumn", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uniqueidentifier");

                    b.Property<int?>("BudgetId")
                        .HasColumnType("int");

                    b.Property<Guid>("CockpitId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<int>("ColumnType")
                        .HasColumnType("int");

                    b.Property<int?>("CostCenterId")
                        .HasColumnType("int");

                    b.Property<string>("CreatedBy")
                        .HasColumnType("nvarchar(max)");

                    b.Property<DateTime>("CreatedDate")
                        .HasColumnType("datetime2");

                    b.Property<int>("DisplayOrder")
                        .HasColumnType("int");

                    b.Property<int?>("FiscalYear")
                        .HasColumnType("int");

                    b.Property<string>("Formula")
                        .HasColumnType("nvarchar(max)");

                    b.Property<DateTime?>("FromDate")
                        .HasColumnType("datetime2");

                    b.Property<bool>("IsDefault")
                        .HasColumnType("bit");

                    b.Property<bool>("IsStatic")
                        .HasColumnType("bit");

                    b.Property<string>("LastModifiedBy")
                        .HasColumnType("nvarchar(max)");

                    b.Property<DateTime>("LastModifiedDate")
                        .HasColumnType("datetime2");

                    b.Property<string>("Name")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("Name");

                    b.Property<DateTime?>("ToDate")
                        .HasColumnType("datetime2");

                    b.HasKey("Id");

                    b.HasIndex("CockpitId");

                    b.ToTable("CustomColumn", "cockpit");
                });

            modelBuilder.Entity("Obbenix.Fa.Cockpits.Domain.Entities.UserCockpitFavouriteItem", b =>
                {
                    b.Property<string>("UserId")
                        .HasMaxLength(450)
                        .HasColumnType("nvarchar(450)");

                    b.Property<Guid>("CockpitId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier");

                    b.HasKey("UserId", "CockpitId");

                    b.HasIndex("CockpitId");

                    b.ToTable("UserCockpitFavourite", "cockpit");
                });

            modelBuilder.Entity("Obbenix.Fa.Cockpits.Domain.Entities.BalanceCockpit", b =>
                {
                    b.HasBaseType("Obbenix.Fa.Cockpits.Domain.Entities.Cockpit");

                    b.Property<string>("AccountAreasIds")
                        .IsRequired()
                        .HasColumnType("NVARCHAR(MAX)")
                        .HasColumnName("AccountAreas");

                    b.Property<int?>("ChartOfAccountId")
                        .HasColumnType("int")
                        .HasColumnName("CoaId");

                    b.Property<bool>("IsAutoSaveEnabled")
                        .HasColumnType("bit");

                    b.HasDiscriminator().HasValue(1);
                });

            modelBuilder.Entity("Obbenix.Fa.Cockpits.Domain.Entities.CostCenterCockpit", b =>
                {
                    b.HasBaseType("Obbenix.Fa.Cockpits.Domain.Entities.Cockpit");

                    b.Property<string>("AccountIds")
                        .IsRequired()
                        .HasColumnType("NVARCHAR(MAX)")
                        .HasColumnName("Accounts");

                    b.Property<string>("CostCenterIds")
                        .IsRequired()
                        .HasColumnType("NVARCHAR(MAX)")
                        .HasColumnName("CostCenters");

                    b.Property<bool>("Deviation")
                        .HasColumnType("bit");

                    b.Property<bool>("ShowBalancePercentagePerCostCenter")
                        .HasColumnType("bit");

                    b.Property<bool>("ShowCostCentersBalanceAssignedPercentage")
                        .HasColumnType("bit");

                    b.Property<bool>("ShowCostCentersTotalBalance")
                        .HasColumnType("bit");

                    b.Property<bool>("ShowTotalBalancePerAccount")
                        .HasColumnType("bit");

                    b.HasDiscriminator().HasValue(2);
                });

            modelBuilder.Entity("Obbenix.Fa.Cockpits.Domain.Entities.Cockpit", b =>
                {
                    b.HasOne("Obbenix.Fa.Cockpits.Domain.Entities.Category", "Category")
                        .WithMany()
                        .HasForeignKey("CategoryId")
                        .OnDelete(DeleteBehavior.NoAction)
                        .IsRequired();

                    b.Navigation("Category");
                });

            modelBuilder.Entity("Obbenix.Fa.Cockpits.Domain.Entities.CustomColumn", b =>
                {
                    b.HasOne("Obbenix.Fa.Cockpits.Domain.Entities.BalanceCockpit", "Cockpit")
                        .WithMany("CustomColumns")
                        .HasForeignKey("CockpitId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Cockpit");
                });

            modelBuilder.Entity("Obbenix.Fa.Cockpits.Domain.Entities.UserCockpitFavouriteItem", b =>
                {
                    b.HasOne("Obbenix.Fa.Cockpits.Domain.Entities.Cockpit", "Cockpit")
                        .WithMany()
                        .HasForeignKey("CockpitId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    b.Navigation("Cockpit");
                });

            modelBuilder.Entity("Obbenix.Fa.Cockpits.Domain.Entities.BalanceCockpit", b =>
                {
                    b.Navigation("CustomColumns");
                });
#pragma warning restore 612, 618
        }
    }
}
