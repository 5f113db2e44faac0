/*
 * Schema migration that empties the VAT tables and renames flattened columns such as
 * Amount_VatAmount_Value to single names such as VatAmount. Up first deletes every row from eight
 * tables in the vat schema and then issues the renames. Down issues the opposite renames but
 * inserts nothing, so deleted rows do not come back. BuildTargetModel runs no SQL: it declares the
 * model EF Core expects once Up has run, covering the outbox, posting checkpoints, postings,
 * summaries, both filtering key tables and reports with their owned group amounts. Its column
 * names match the newName values used in Up.
 */
#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

using System;

#nullable disable

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(VatDbContext))]
    [Migration("20250828104824_FieldsRenamingForPostingsSummariesGroups")]
    public class FieldsRenamingForPostingsSummariesGroups : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Rows are removed child-first: VatPostings goes before VatSummaries, which it
            // references through VatSummaryId with cascade delete in the target model.
            // VatGroupAmounts goes before VatReports, whose Id it holds as VatReportId. Every
            // table touched by the renames is therefore empty when they run, so no stored value
            // ends up under a new column name.
            migrationBuilder.Sql("DELETE FROM [vat].[VatPostings];");
            migrationBuilder.Sql("DELETE FROM [vat].[VatGroupAmounts];");
            migrationBuilder.Sql("DELETE FROM [vat].[VatReports];");
            migrationBuilder.Sql("DELETE FROM [vat].[VatSummaries];");
            // Neither filtering key table has a foreign key in the target model, so its place in
            // this sequence does not depend on other tables.
            migrationBuilder.Sql("DELETE FROM [vat].[VatSummaryFilteringKeys];");
            migrationBuilder.Sql("DELETE FROM [vat].[VatInvoiceSummaryFilteringKeys];");
            // Outbox messages and posting checkpoints are cleared in the same pass as the VAT
            // data, although neither table gets a column rename.
            migrationBuilder.Sql("DELETE FROM [vat].[OutboxMessages];");
            migrationBuilder.Sql("DELETE FROM [vat].[PostingCheckpoints];");

            // Each RenameColumn changes only the name, not the type. The old names follow EF
            // Core's default for owned value objects: the navigation path and the property joined
            // by underscores, so TotalAmount, then VatAmount, then Value gives
            // TotalAmount_VatAmount_Value.
            migrationBuilder.RenameColumn(name: "TotalAmount_VatAmount_Value", table: "VatSummaries", newName: "VatFcAmount", schema: "vat");

            migrationBuilder.RenameColumn(name: "TotalAmount_VatAmount_FcValue", table: "VatSummaries", newName: "VatAmount", schema: "vat");

            migrationBuilder.RenameColumn(name: "TotalAmount_NetAmount_Value", table: "VatSummaries", newName: "NetFcAmount", schema: "vat");

            migrationBuilder.RenameColumn(name: "TotalAmount_NetAmount_FcValue", table: "VatSummaries", newName: "NetAmount", schema: "vat");

            // The single-property wrapper name ModifyDate_Value collapses to ModifyDate, which the
            // target model maps as a plain datetime2 column on the entity.
            migrationBuilder.RenameColumn(name: "ModifyDate_Value", table: "VatSummaries", newName: "ModifyDate", schema: "vat");

            // Within VatPostings no old name equals any new name, so each rename stands alone and
            // their order among themselves does not matter.
            migrationBuilder.RenameColumn(name: "Transaction_Id", table: "VatPostings", newName: "TransactionId", schema: "vat");

            migrationBuilder.RenameColumn(name: "Transaction_DocumentNumber", table: "VatPostings", newName: "TransactionDocumentNumber", schema: "vat");

            migrationBuilder.RenameColumn(name: "Text_Value", table: "VatPostings", newName: "Text", schema: "vat");

            migrationBuilder.RenameColumn(name: "ModifyDate_Value", table: "VatPostings", newName: "ModifyDate", schema: "vat");

            // The two parts of the former InvoiceId become the plain int columns InvoicePersonRole
            // and InvoiceNumber of the target model.
            migrationBuilder.RenameColumn(name: "InvoiceId_PersonRole", table: "VatPostings", newName: "InvoicePersonRole", schema: "vat");

            migrationBuilder.RenameColumn(name: "InvoiceId_Number", table: "VatPostings", newName: "InvoiceNumber", schema: "vat");

            // DebitCredit ends up as a bit column in the target model.
            migrationBuilder.RenameColumn(name: "DebitCredit_Value", table: "VatPostings", newName: "DebitCredit", schema: "vat");

            migrationBuilder.RenameColumn(name: "Amount_VatAmount_Value", table: "VatPostings", newName: "VatFcAmount", schema: "vat");

            migrationBuilder.RenameColumn(name: "Amount_VatAmount_FcValue", table: "VatPostings", newName: "VatAmount", schema: "vat");

            migrationBuilder.RenameColumn(name: "Amount_NetAmount_Value", table: "VatPostings", newName: "NetFcAmount", schema: "vat");

            migrationBuilder.RenameColumn(name: "Amount_NetAmount_FcValue", table: "VatPostings", newName: "NetAmount", schema: "vat");

            // For group amounts the new names equal the HasColumnName values that BuildTargetModel
            // gives the owned CurrencyAmount properties: Value maps to NetAmount or VatAmount, and
            // FcValue maps to NetFcAmount or VatFcAmount.
            migrationBuilder.RenameColumn(name: "Amount_VatAmount_Value", table: "VatGroupAmounts", newName: "VatAmount", schema: "vat");

            migrationBuilder.RenameColumn(name: "Amount_VatAmount_FcValue", table: "VatGroupAmounts", newName: "VatFcAmount", schema: "vat");

            migrationBuilder.RenameColumn(name: "Amount_NetAmount_Value", table: "VatGroupAmounts", newName: "NetAmount", schema: "vat");

            migrationBuilder.RenameColumn(name: "Amount_NetAmount_FcValue", table: "VatGroupAmounts", newName: "NetFcAmount", schema: "vat");

        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down reverses all twenty renames of Up with each pair swapped, though in a different
            // order. As in Up, no old and new name collide within a table, so the order is free.
            migrationBuilder.RenameColumn(name: "VatFcAmount", table: "VatSummaries", newName: "TotalAmount_VatAmount_Value", schema: "vat");

            migrationBuilder.RenameColumn(name: "VatAmount", table: "VatSummaries", newName: "TotalAmount_VatAmount_FcValue", schema: "vat");

            migrationBuilder.RenameColumn(name: "NetFcAmount", table: "VatSummaries", newName: "TotalAmount_NetAmount_Value", schema: "vat");

            migrationBuilder.RenameColumn(name: "NetAmount", table: "VatSummaries", newName: "TotalAmount_NetAmount_FcValue", schema: "vat");

            migrationBuilder.RenameColumn(name: "ModifyDate", table: "VatSummaries", newName: "ModifyDate_Value", schema: "vat");

            // The posting columns return to their flattened owned-type names. Each newName here
            // must be spelled exactly as the name in Up, or the table will not match the model
            // that preceded this migration.
            migrationBuilder.RenameColumn(name: "VatFcAmount", table: "VatPostings", newName: "Amount_VatAmount_Value", schema: "vat");

            migrationBuilder.RenameColumn(name: "VatAmount", table: "VatPostings", newName: "Amount_VatAmount_FcValue", schema: "vat");

            migrationBuilder.RenameColumn(name: "TransactionId", table: "VatPostings", newName: "Transaction_Id", schema: "vat");

            migrationBuilder.RenameColumn(name: "TransactionDocumentNumber", table: "VatPostings", newName: "Transaction_DocumentNumber", schema: "vat");

            migrationBuilder.RenameColumn(name: "Text", table: "VatPostings", newName: "Text_Value", schema: "vat");

            migrationBuilder.RenameColumn(name: "NetFcAmount", table: "VatPostings", newName: "Amount_NetAmount_Value", schema: "vat");

            migrationBuilder.RenameColumn(name: "NetAmount", table: "VatPostings", newName: "Amount_NetAmount_FcValue", schema: "vat");

            migrationBuilder.RenameColumn(name: "ModifyDate", table: "VatPostings", newName: "ModifyDate_Value", schema: "vat");

            migrationBuilder.RenameColumn(name: "InvoicePersonRole", table: "VatPostings", newName: "InvoiceId_PersonRole", schema: "vat");

            migrationBuilder.RenameColumn(name: "InvoiceNumber", table: "VatPostings", newName: "InvoiceId_Number", schema: "vat");

            migrationBuilder.RenameColumn(name: "DebitCredit", table: "VatPostings", newName: "DebitCredit_Value", schema: "vat");

            // Group amount columns go back to the Amount_..._Value and Amount_..._FcValue names,
            // pairing them the same way Up renamed them forward.
            migrationBuilder.RenameColumn(name: "VatFcAmount", table: "VatGroupAmounts", newName: "Amount_VatAmount_FcValue", schema: "vat");

            migrationBuilder.RenameColumn(name: "VatAmount", table: "VatGroupAmounts", newName: "Amount_VatAmount_Value", schema: "vat");

            migrationBuilder.RenameColumn(name: "NetFcAmount", table: "VatGroupAmounts", newName: "Amount_NetAmount_FcValue", schema: "vat");

            migrationBuilder.RenameColumn(name: "NetAmount", table: "VatGroupAmounts", newName: "Amount_NetAmount_Value", schema: "vat");
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // SQL Server limits identifiers to 128 characters, and EF Core shortens the key, index
            // and constraint names it generates to fit.
            modelBuilder
                .HasAnnotation("ProductVersion", "9.0.4")
                .HasAnnotation("Relational:MaxIdentifierLength", 128);

            // Integer key columns default to IDENTITY with seed 1 and increment 1.
            SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder, 1L, 1);

            modelBuilder.Entity("Obbenix.Fa.BuildingBlocks.Application.Outbox.OutboxMessage", b =>
                {
                    // Id has no ValueGeneratedOnAdd, unlike the checkpoint and summary keys, so
                    // the code creating a message must set it.
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier");

                    b.Property<string>("Data")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    // Discriminator stores the value set by HasValue for each type. Its length of
                    // 21 fits both values in this model: OutboxMessage has 13 characters and
                    // TenantOutboxMessage has 19.
                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(21)
                        .HasColumnType("nvarchar(21)");

                    b.Property<DateTime>("OccurredOn")
                        .HasColumnType("datetime2");

                    // Among these columns only ProcessedDate is nullable, so a message row can be
                    // stored before it is set.
                    b.Property<DateTime?>("ProcessedDate")
                        .HasColumnType("datetime2");

                    b.Property<string>("Type")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    b.HasKey("Id");

                    b.ToTable("OutboxMessages", "vat");

                    b.HasDiscriminator().HasValue("OutboxMessage");

                    // Table-per-hierarchy: OutboxMessage and TenantOutboxMessage rows share the
                    // OutboxMessages table and are told apart by Discriminator.
                    b.UseTphMappingStrategy();
                });

            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Models.PostingCheckpointModel", b =>
                {
                    // TenantId is the only key column, so each tenant has at most one checkpoint
                    // row. ValueGeneratedOnAdd lets EF Core create the Guid client-side when none
                    // is set on add.
                    b.Property<Guid>("TenantId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uniqueidentifier");

                    b.Property<string>("Message")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    // State and Value are plain int columns with no constraints declared here.
                    b.Property<int>("State")
                        .HasColumnType("int");

                    b.Property<int>("Value")
                        .HasColumnType("int");

                    b.HasKey("TenantId");

                    b.ToTable("PostingCheckpoints", "vat");
                });

            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Models.VatPostingModel", b =>
                {
                    // The primary key is the pair SourcePostingId and LinkedPostingId, so each
                    // pair can be stored only once. Neither column is generated, so both must be
                    // set before insert.
                    b.Property<Guid>("SourcePostingId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<Guid>("LinkedPostingId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<bool>("DebitCredit")
                        .HasColumnType("bit");

                    b.Property<int>("InvoiceNumber")
                        .HasColumnType("int");

                    b.Property<int>("InvoicePersonRole")
                        .HasColumnType("int");

                    b.Property<DateTime>("ModifyDate")
                        .HasColumnType("datetime2");

                    // The explicit column type decimal(19,4) gives the SQL column type, so four
                    // decimal places are stored. The same holds for the other amount columns
                    // below.
                    b.Property<decimal>("NetAmount")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(19,4)");

                    b.Property<decimal>("NetFcAmount")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(19,4)");

                    b.Property<int>("PostingType")
                        .HasColumnType("int");

                    b.Property<string>("Text")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    b.Property<int>("TransactionDocumentNumber")
                        .HasColumnType("int");

                    b.Property<Guid>("TransactionId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<decimal>("VatAmount")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(19,4)");

                    b.Property<decimal>("VatFcAmount")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(19,4)");

                    b.Property<Guid>("VatSummaryId")
                        .HasColumnType("uniqueidentifier");

                    b.HasKey("SourcePostingId", "LinkedPostingId");

                    // The index on VatSummaryId backs the foreign key declared further down, which
                    // is used to find postings by summary and to cascade deletes.
                    b.HasIndex("VatSummaryId");

                    b.ToTable("VatPostings", "vat");
                });

            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Models.VatSummaryModel", b =>
                {
                    // Unlike the outbox Id, this Guid key is generated by EF Core on add when the
                    // code does not set it.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uniqueidentifier");

                    b.Property<int>("AccountId")
                        .HasColumnType("int");

                    b.Property<int>("AmountType")
                        .HasColumnType("int");

                    b.Property<DateOnly>("Date")
                        .HasColumnType("date");

                    b.Property<DateTime>("ModifyDate")
                        .HasColumnType("datetime2");

                    b.Property<decimal>("NetAmount")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(19,4)");

                    b.Property<decimal>("NetFcAmount")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(19,4)");

                    b.Property<Guid>("TenantId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<decimal>("VatAmount")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(19,4)");

                    b.Property<decimal>("VatFcAmount")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(19,4)");

                    b.Property<int>("VatId")
                        .HasColumnType("int");

                    // VatQuote and VatRate use decimal(15,4), narrower than the amount columns,
                    // and they are part of the alternate key below.
                    b.Property<decimal>("VatQuote")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(15,4)");

                    b.Property<decimal>("VatRate")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(15,4)");

                    b.HasKey("Id");

                    // The alternate key becomes a unique constraint over seven columns. A second
                    // summary with the same tenant, VatId, VatRate, VatQuote, AccountId,
                    // AmountType and Date is rejected, while two rows that differ only in VatRate,
                    // such as 19.0000 and 7.0000, are both allowed.
                    b.HasAlternateKey("TenantId", "VatId", "VatRate", "VatQuote", "AccountId", "AmountType", "Date");

                    b.ToTable("VatSummaries", "vat");
                });

            modelBuilder.Entity("Obbenix.Fa.Vats.Domain.Write.Entities.VatInvoiceSummaryFilteringKey", b =>
                {
                    // Each combination of TenantId, InvoiceNumber and PersonRole can appear once,
                    // and the table has no other columns.
                    b.Property<Guid>("TenantId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<int>("InvoiceNumber")
                        .HasColumnType("int");

                    b.Property<int>("PersonRole")
                        .HasColumnType("int");

                    b.HasKey("TenantId", "InvoiceNumber", "PersonRole");

                    b.ToTable("VatInvoiceSummaryFilteringKeys", "vat");
                });

            modelBuilder.Entity("Obbenix.Fa.Vats.Domain.Write.Entities.VatReport", b =>
                {
                    // Every column name is set explicitly and equals the property name, so
                    // renaming a property will not rename its column.
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("Id");

                    b.Property<DateOnly>("DateFrom")
                        .HasColumnType("date")
                        .HasColumnName("DateFrom");

                    b.Property<DateOnly>("DateUntil")
                        .HasColumnType("date")
                        .HasColumnName("DateUntil");

                    b.Property<DateTime>("GenerationDate")
                        .HasColumnType("datetime2")
                        .HasColumnName("GenerationDate");

                    b.Property<bool>("IsPaymentBased")
                        .HasColumnType("bit")
                        .HasColumnName("IsPaymentBased");

                    b.Property<bool>("IsReconciliation")
                        .HasColumnType("bit")
                        .HasColumnName("IsReconciliation");

                    b.Property<bool>("IsSimplified")
                        .HasColumnType("bit")
                        .HasColumnName("IsSimplified");

                    b.Property<Guid>("TenantId")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("TenantId");

                    b.HasKey("Id");

                    b.ToTable("VatReports", "vat");
                });

            modelBuilder.Entity("Obbenix.Fa.Vats.Domain.Write.Entities.VatSummaryFilteringKey", b =>
                {
                    // The primary key uses the same seven values as the summary alternate key,
                    // with AmountTypeId in place of AmountType. No foreign key joins the two
                    // tables in this model.
                    b.Property<Guid>("TenantId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<int>("VatId")
                        .HasColumnType("int");

                    b.Property<decimal>("VatRate")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(15,4)");

                    b.Property<decimal>("VatQuote")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(15,4)");

                    b.Property<int>("AccountId")
                        .HasColumnType("int");

                    b.Property<int>("AmountTypeId")
                        .HasColumnType("int");

                    b.Property<DateOnly>("Date")
                        .HasColumnType("date");

                    b.HasKey("TenantId", "VatId", "VatRate", "VatQuote", "AccountId", "AmountTypeId", "Date");

                    b.ToTable("VatSummaryFilteringKeys", "vat");
                });

            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Infrastructure.Outbox.TenantOutboxMessage", b =>
                {
                    // The derived type adds only TenantId. Under table-per-hierarchy its shared
                    // column is nullable in the table, because base OutboxMessage rows carry no
                    // tenant.
                    b.HasBaseType("Obbenix.Fa.BuildingBlocks.Application.Outbox.OutboxMessage");

                    b.Property<Guid>("TenantId")
                        .HasColumnType("uniqueidentifier");

                    b.HasDiscriminator().HasValue("TenantOutboxMessage");
                });

            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Models.VatPostingModel", b =>
                {
                    // The foreign key is required and cascades: deleting a summary deletes its
                    // postings. The null navigation name and the empty WithMany() mean neither
                    // side exposes a navigation property.
                    b.HasOne("Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Models.VatSummaryModel", null)
                        .WithMany()
                        .HasForeignKey("VatSummaryId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Obbenix.Fa.Vats.Domain.Write.Entities.VatReport", b =>
                {
                    // VatGroups is an owned collection. Its rows exist only under a VatReport, are
                    // loaded with it, and are keyed by the report's Id plus their own identity Id.
                    b.OwnsMany("Obbenix.Fa.Vats.Domain.Common.ValueObjects.VatGroupAmount", "VatGroups", b1 =>
                        {
                            b1.Property<Guid>("VatReportId")
                                .HasColumnType("uniqueidentifier");

                            b1.Property<int>("Id")
                                .ValueGeneratedOnAdd()
                                .HasColumnType("int");

                            // The owned Id is an IDENTITY column with seed 1 and increment 1, so
                            // SQL Server assigns it when a group amount is inserted.
                            SqlServerPropertyBuilderExtensions.UseIdentityColumn(b1.Property<int>("Id"), 1L, 1);

                            // Code is a required nvarchar(max) column, and Rate is stored as
                            // decimal(18,2), unlike the four-place amount columns.
                            b1.Property<string>("Code")
                                .IsRequired()
                                .HasColumnType("nvarchar(max)")
                                .HasColumnName("Code");

                            b1.Property<decimal>("Rate")
                                .HasPrecision(18, 2)
                                .HasColumnType("decimal(18,2)")
                                .HasColumnName("Rate");

                            b1.HasKey("VatReportId", "Id");

                            b1.ToTable("VatGroupAmounts", "vat");

                            b1.WithOwner()
                                .HasForeignKey("VatReportId");

                            // Amount and its two CurrencyAmount parts are table-split into
                            // VatGroupAmounts, so one row holds Code, Rate and all four amount
                            // columns. Each nested level repeats the owner's key under a longer
                            // shadow name.
                            b1.OwnsOne("Obbenix.Fa.Vats.Domain.Common.ValueObjects.Amount", "Amount", b2 =>
                                {
                                    b2.Property<Guid>("VatGroupAmountVatReportId")
                                        .HasColumnType("uniqueidentifier");

                                    b2.Property<int>("VatGroupAmountId")
                                        .HasColumnType("int");

                                    b2.HasKey("VatGroupAmountVatReportId", "VatGroupAmountId");

                                    b2.ToTable("VatGroupAmounts", "vat");

                                    b2.WithOwner()
                                        .HasForeignKey("VatGroupAmountVatReportId", "VatGroupAmountId");

                                    b2.OwnsOne("Obbenix.Fa.Vats.Domain.Common.ValueObjects.CurrencyAmount", "NetAmount", b3 =>
                                        {
                                            b3.Property<Guid>("AmountVatGroupAmountVatReportId")
                                                .HasColumnType("uniqueidentifier");

                                            b3.Property<int>("AmountVatGroupAmountId")
                                                .HasColumnType("int");

                                            // HasColumnName replaces the default owned-type name
                                            // Amount_NetAmount_FcValue, which is the name that Up
                                            // renames away from.
                                            b3.Property<decimal>("FcValue")
                                                .HasPrecision(18, 2)
                                                .HasColumnType("decimal(19,4)")
                                                .HasColumnName("NetFcAmount");

                                            b3.Property<decimal>("Value")
                                                .HasPrecision(18, 2)
                                                .HasColumnType("decimal(19,4)")
                                                .HasColumnName("NetAmount");

                                            b3.HasKey("AmountVatGroupAmountVatReportId", "AmountVatGroupAmountId");

                                            b3.ToTable("VatGroupAmounts", "vat");

                                            b3.WithOwner()
                                                .HasForeignKey("AmountVatGroupAmountVatReportId", "AmountVatGroupAmountId");
                                        });

                                    b2.OwnsOne("Obbenix.Fa.Vats.Domain.Common.ValueObjects.CurrencyAmount", "VatAmount", b3 =>
                                        {
                                            b3.Property<Guid>("AmountVatGroupAmountVatReportId")
                                                .HasColumnType("uniqueidentifier");

                                            b3.Property<int>("AmountVatGroupAmountId")
                                                .HasColumnType("int");

                                            // Here FcValue maps to VatFcAmount and Value to
                                            // VatAmount, mirroring the NetAmount mapping above.
                                            b3.Property<decimal>("FcValue")
                                                .HasPrecision(18, 2)
                                                .HasColumnType("decimal(19,4)")
                                                .HasColumnName("VatFcAmount");

                                            b3.Property<decimal>("Value")
                                                .HasPrecision(18, 2)
                                                .HasColumnType("decimal(19,4)")
                                                .HasColumnName("VatAmount");

                                            b3.HasKey("AmountVatGroupAmountVatReportId", "AmountVatGroupAmountId");

                                            b3.ToTable("VatGroupAmounts", "vat");

                                            b3.WithOwner()
                                                .HasForeignKey("AmountVatGroupAmountVatReportId", "AmountVatGroupAmountId");
                                        });

                                    // Marking both navigations required means every stored Amount
                                    // has both a NetAmount and a VatAmount part.
                                    b2.Navigation("NetAmount")
                                        .IsRequired();

                                    b2.Navigation("VatAmount")
                                        .IsRequired();
                                });

                            // Amount itself is required on each group amount, so a VatGroupAmounts
                            // row always carries all four amount columns.
                            b1.Navigation("Amount")
                                .IsRequired();
                        });

                    // The VatGroups navigation on VatReport is the only way into the owned
                    // collection, since the owned type has no DbSet of its own.
                    b.Navigation("VatGroups");
                });
#pragma warning restore 612, 618
        }
    }
}
