/*
 * Removes the four stored Calculated* amount columns from vat.VatGroupAmounts and records the EF
 * Core model as it stands after that change. Up drops the columns one by one; Down adds them back
 * as non-nullable decimals defaulting to 0, so rolling back restores the schema but not the
 * dropped values. BuildTargetModel describes the mapped entities by string name: outbox messages
 * sharing one table through a discriminator, VAT postings tied to VAT summaries with cascade
 * delete, per-tenant posting checkpoints, and VAT reports whose group amounts, including nested
 * net and VAT currency amounts, are flattened into VatGroupAmounts.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(VatDbContext))]
    [Migration("20260609143955_RemoveCalculatedColumns")]
    public class RemoveCalculatedColumns : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Only the Calculated* copies are removed; NetAmount, NetFcAmount, VatAmount and
            // VatFcAmount stay, mapped below from the owned CurrencyAmount values, and the data in
            // the dropped columns is lost.
            migrationBuilder.DropColumn(
                name: "CalculatedNetAmount",
                schema: "vat",
                table: "VatGroupAmounts");

            migrationBuilder.DropColumn(
                name: "CalculatedNetFcAmount",
                schema: "vat",
                table: "VatGroupAmounts");

            migrationBuilder.DropColumn(
                name: "CalculatedVatAmount",
                schema: "vat",
                table: "VatGroupAmounts");

            migrationBuilder.DropColumn(
                name: "CalculatedVatFcAmount",
                schema: "vat",
                table: "VatGroupAmounts");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // A non-nullable column added to a table that already has rows needs a default, so 0m
            // fills every existing row and the restored calculated amounts read as zero after a
            // rollback.
            migrationBuilder.AddColumn<decimal>(
                name: "CalculatedNetAmount",
                schema: "vat",
                table: "VatGroupAmounts",
                type: "decimal(19,4)",
                precision: 18,
                scale: 2,
                nullable: false,
                defaultValue: 0m);

            migrationBuilder.AddColumn<decimal>(
                name: "CalculatedNetFcAmount",
                schema: "vat",
                table: "VatGroupAmounts",
                type: "decimal(19,4)",
                precision: 18,
                scale: 2,
                nullable: false,
                defaultValue: 0m);

            migrationBuilder.AddColumn<decimal>(
                name: "CalculatedVatAmount",
                schema: "vat",
                table: "VatGroupAmounts",
                type: "decimal(19,4)",
                precision: 18,
                scale: 2,
                nullable: false,
                defaultValue: 0m);

            migrationBuilder.AddColumn<decimal>(
                name: "CalculatedVatFcAmount",
                schema: "vat",
                table: "VatGroupAmounts",
                type: "decimal(19,4)",
                precision: 18,
                scale: 2,
                nullable: false,
                defaultValue: 0m);
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // 128 is the SQL Server identifier length limit, which EF respects when it generates
            // names for keys, indexes and constraints.
            modelBuilder
                .HasAnnotation("ProductVersion", "10.0.8")
                .HasAnnotation("Relational:MaxIdentifierLength", 128);

            // Identity is the default strategy for integer keys generated on add, which is how the
            // owned VatGroupAmount Id further down receives its values.
            SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder);

            // Base outbox type; its rows and TenantOutboxMessage rows share vat.OutboxMessages
            // under table-per-hierarchy mapping.
            modelBuilder.Entity("Obbenix.Fa.BuildingBlocks.Application.Outbox.OutboxMessage", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier");

                    b.Property<string>("Data")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(21)
                        .HasColumnType("nvarchar(21)");

                    b.Property<DateTime>("OccurredOn")
                        .HasColumnType("datetime2");

                    // ProcessedDate is the one nullable column here, so a message can be stored
                    // with no processed date.
                    b.Property<DateTime?>("ProcessedDate")
                        .HasColumnType("datetime2");

                    b.Property<string>("Type")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    b.HasKey("Id");

                    b.ToTable("OutboxMessages", "vat");

                    // Rows of the base type carry OutboxMessage in Discriminator, which EF reads
                    // to choose the type to materialize.
                    b.HasDiscriminator<string>("Discriminator").HasValue("OutboxMessage");

                    b.UseTphMappingStrategy();
                });

            // Posting rows belong to a VAT summary through VatSummaryId; that relationship is
            // configured further down, after the entity types are declared.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Models.VatPostingModel", b =>
                {
                    b.Property<Guid>("SourcePostingId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<Guid>("LinkedPostingId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<bool>("DebitCredit")
                        .HasColumnType("bit");

                    b.Property<bool>("HasDocument")
                        .HasColumnType("bit");

                    b.Property<int>("InvoiceNumber")
                        .HasColumnType("int");

                    b.Property<int>("InvoicePersonRole")
                        .HasColumnType("int");

                    b.Property<DateTime>("ModifyDate")
                        .HasColumnType("datetime2");

                    b.Property<decimal>("NetAmount")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(19,4)");

                    b.Property<decimal>("NetFcAmount")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(19,4)");

                    // PartyName and PartyShortName are required and capped at 70 and 22
                    // characters.
                    b.Property<string>("PartyName")
                        .IsRequired()
                        .HasMaxLength(70)
                        .HasColumnType("nvarchar(70)");

                    b.Property<int>("PartyNumber")
                        .HasColumnType("int");

                    b.Property<string>("PartyShortName")
                        .IsRequired()
                        .HasMaxLength(22)
                        .HasColumnType("nvarchar(22)");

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

                    // Composite key: a row is identified by the source and linked posting pair, so
                    // SourcePostingId alone is not unique and the same source posting can appear
                    // once per linked posting.
                    b.HasKey("SourcePostingId", "LinkedPostingId");

                    // Backs the required foreign key to VatSummaries configured below, including
                    // lookups made for the cascade delete.
                    b.HasIndex("VatSummaryId");

                    b.ToTable("VatPostings", "vat");
                });

            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Models.VatSummaryModel", b =>
                {
                    // Generated on add, so a new summary receives its Guid key when it is inserted
                    // without one.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uniqueidentifier");

                    b.Property<int>("AccountId")
                        .HasColumnType("int");

                    b.Property<int>("AmountType")
                        .HasColumnType("int");

                    b.Property<DateOnly>("Date")
                        .HasColumnType("date");

                    b.Property<bool>("IsAcquisitionVat")
                        .HasColumnType("bit");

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

                    // VatQuote and VatRate are stored as decimal(15,4), a narrower type than the
                    // amount columns.
                    b.Property<decimal>("VatQuote")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(15,4)");

                    b.Property<decimal>("VatRate")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(15,4)");

                    b.HasKey("Id");

                    // The alternate key makes this eight-column combination unique, so two
                    // summaries with the same tenant, VAT id, rate, quote, acquisition flag,
                    // account, amount type and date cannot coexist; EF Core also treats alternate
                    // key properties as unchangeable once the entity is saved.
                    b.HasAlternateKey("TenantId", "VatId", "VatRate", "VatQuote", "IsAcquisitionVat", "AccountId", "AmountType", "Date");

                    b.ToTable("VatSummaries", "vat");
                });

            // One checkpoint row per tenant, since TenantId is the whole key.
            modelBuilder.Entity("Obbenix.Fa.Vats.Domain.Write.Entities.PostingCheckpoint", b =>
                {
                    b.Property<Guid>("TenantId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uniqueidentifier");

                    // The Error property is stored in a column named Message, so SQL written
                    // against the table must use that column name.
                    b.Property<string>("Error")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("Message");

                    b.Property<int>("State")
                        .HasColumnType("int")
                        .HasColumnName("State");

                    b.Property<int>("Value")
                        .HasColumnType("int");

                    b.HasKey("TenantId");

                    b.ToTable("PostingCheckpoints", "vat");
                });

            // VatReport as it stands before AddIsEmptyToVatReport, whose id sorts after this one
            // and adds the IsEmpty column.
            modelBuilder.Entity("Obbenix.Fa.Vats.Domain.Write.Entities.VatReport", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("Id");

                    b.Property<DateOnly>("DateFrom")
                        .HasColumnType("date")
                        .HasColumnName("DateFrom");

                    b.Property<DateOnly>("DateUntil")
                        .HasColumnType("date")
                        .HasColumnName("DateUntil");

                    b.Property<bool>("IsReconciliation")
                        .HasColumnType("bit")
                        .HasColumnName("IsReconciliation");

                    b.Property<Guid>("TenantId")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("TenantId");

                    // Underscore-prefixed members are mapped to columns named without the
                    // underscore, so column names differ from the mapped member names.
                    b.Property<DateTime>("_generationDate")
                        .HasColumnType("datetime2")
                        .HasColumnName("GenerationDate");

                    b.Property<bool>("_isLinkedInvoicePaid")
                        .HasColumnType("bit")
                        .HasColumnName("IsLinkedInvoicePaid");

                    b.Property<bool>("_isPaymentBased")
                        .HasColumnType("bit")
                        .HasColumnName("IsPaymentBased");

                    b.Property<bool>("_isSimplified")
                        .HasColumnType("bit")
                        .HasColumnName("IsSimplified");

                    // The only nullable VatReport column; null means the report carries no linked
                    // transaction id.
                    b.Property<Guid?>("_linkedTransactionId")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("LinkedTransactionId");

                    b.Property<bool>("_subtractPreviousVatReports")
                        .HasColumnType("bit")
                        .HasColumnName("SubtractPreviousVatReports");

                    b.HasKey("Id");

                    b.ToTable("VatReports", "vat");
                });

            // Adds TenantId to the outbox hierarchy; under TPH its column lives in
            // vat.OutboxMessages and must allow null, because base-type rows have no value for it.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Infrastructure.Outbox.TenantOutboxMessage", b =>
                {
                    b.HasBaseType("Obbenix.Fa.BuildingBlocks.Application.Outbox.OutboxMessage");

                    b.Property<Guid>("TenantId")
                        .HasColumnType("uniqueidentifier");

                    // Rows saved as this type store TenantOutboxMessage in Discriminator, which is
                    // how EF materializes them as the derived type.
                    b.HasDiscriminator().HasValue("TenantOutboxMessage");
                });

            // Relationships are declared in a second pass after the entity types; deleting a VAT
            // summary cascades to its postings, and each posting must reference a summary.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Models.VatPostingModel", b =>
                {
                    b.HasOne("Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Models.VatSummaryModel", null)
                        .WithMany()
                        .HasForeignKey("VatSummaryId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Obbenix.Fa.Vats.Domain.Write.Entities.VatReport", b =>
                {
                    // VatGroupAmount values are owned by VatReport through _vatGroups; they have
                    // no lifetime of their own and are loaded and saved together with the report.
                    b.OwnsMany("Obbenix.Fa.Vats.Domain.Common.ValueObjects.VatGroupAmount", "_vatGroups", b1 =>
                        {
                            b1.Property<Guid>("VatReportId")
                                .HasColumnType("uniqueidentifier");

                            b1.Property<int>("Id")
                                .ValueGeneratedOnAdd()
                                .HasColumnType("int");

                            // Owned collection rows need their own key, formed by VatReportId plus
                            // this identity Id; identity counts across the whole table, so Id does
                            // not restart for each report.
                            SqlServerPropertyBuilderExtensions.UseIdentityColumn(b1.Property<int>("Id"));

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

                            // Amount and both of its CurrencyAmount parts are split into the same
                            // VatGroupAmounts row and keyed by the same report and group pair
                            // under longer shadow names, so they add no tables or joins.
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

                                            // The net amount's FcValue and Value land in
                                            // NetFcAmount and NetAmount; the VAT amount below
                                            // reuses those property names with VatFcAmount and
                                            // VatAmount columns, which keeps the two from
                                            // colliding in the shared row.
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

                                    // Both currency amounts are marked required, so an Amount is
                                    // expected to carry a net and a VAT part, and their
                                    // non-nullable columns are written with it.
                                    b2.Navigation("NetAmount")
                                        .IsRequired();

                                    b2.Navigation("VatAmount")
                                        .IsRequired();
                                });

                            // Each VatGroupAmount likewise requires its Amount.
                            b1.Navigation("Amount")
                                .IsRequired();
                        });

                    // EF tracks changes to the _vatGroups collection to insert or delete
                    // VatGroupAmounts rows when the report is saved.
                    b.Navigation("_vatGroups");
                });
        }
    }
}
