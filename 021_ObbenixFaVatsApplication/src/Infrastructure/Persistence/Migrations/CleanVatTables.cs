/*
 * Empties every table the VAT model maps in the vat schema, changing data but not schema. Up runs
 * six DELETE statements with no WHERE clause, so rows of all tenants go, and it clears child rows
 * before the rows they reference. Down runs nothing, so applying and then reverting leaves the
 * tables empty. BuildTargetModel records the entity model as of this migration, which EF Core
 * compares against later model changes. That model covers outbox messages, VAT postings and
 * summaries, posting checkpoints, and VAT reports with their owned group amounts.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Obbenix.Fa.Vats.Application.Infrastructure.Persistence;

#nullable disable

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Migrations
{
    /// <summary>
    /// Ties the migration to VatDbContext. The ID in the Migration attribute orders it among that
    /// context's migrations and is what the migrations history table records once it has been
    /// applied.
    /// </summary>
    [DbContext(typeof(VatDbContext))]
    [Migration("20260610142950_CleanVatTables")]
    public class CleanVatTables : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // T-SQL accepts DELETE without FROM, and with no WHERE clause every row is removed.
            // VatGroupAmounts rows point at VatReports through VatReportId, so they are removed
            // before their reports.
            migrationBuilder.Sql("DELETE vat.VatGroupAmounts");
            // VatPostings references VatSummaries through a required VatSummaryId, so postings are
            // cleared before summaries. The cascade rule would also remove them, but deleting them
            // first leaves nothing for the summary delete to cascade to.
            migrationBuilder.Sql("DELETE vat.VatPostings");
            migrationBuilder.Sql("DELETE vat.VatSummaries");
            // Reports are deleted only after the group amounts that reference them are gone.
            migrationBuilder.Sql("DELETE vat.VatReports");
            // No other mapped table references checkpoints or outbox rows, so no foreign key fixes
            // their place at the end.
            migrationBuilder.Sql("DELETE vat.PostingCheckpoints");
            migrationBuilder.Sql("DELETE vat.OutboxMessages");
        }

        /// <summary>
        /// No statements run here, so reverting this migration does not bring back the rows that Up
        /// deleted.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }

        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // A MaxIdentifierLength of 128 matches SQL Server's limit on identifier names.
            modelBuilder
                .HasAnnotation("ProductVersion", "10.0.9")
                .HasAnnotation("Relational:MaxIdentifierLength", 128);

            // Makes SQL Server IDENTITY the default value strategy for integer keys.
            // VatGroupAmounts.Id further down relies on it.
            SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder);

            // The base outbox type uses table-per-hierarchy mapping. It and TenantOutboxMessage
            // share the OutboxMessages table, and the Discriminator column tells their rows apart.
            modelBuilder.Entity("Obbenix.Fa.BuildingBlocks.Application.Outbox.OutboxMessage", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier");

                    b.Property<string>("Data")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    // A length of 21 fits both discriminator values: OutboxMessage is 13
                    // characters and TenantOutboxMessage is 19.
                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(21)
                        .HasColumnType("nvarchar(21)");

                    b.Property<DateTime>("OccurredOn")
                        .HasColumnType("datetime2");

                    // ProcessedDate is the only nullable column of the base type; Data, Type and
                    // Discriminator are required.
                    b.Property<DateTime?>("ProcessedDate")
                        .HasColumnType("datetime2");

                    b.Property<string>("Type")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    b.HasKey("Id");

                    b.ToTable("OutboxMessages", "vat");

                    b.HasDiscriminator<string>("Discriminator").HasValue("OutboxMessage");

                    b.UseTphMappingStrategy();
                });

            // Stores one row per pair of postings. The key combines SourcePostingId and
            // LinkedPostingId, so the same source may appear once for each distinct linked
            // posting.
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

                    // Money columns here have the SQL type decimal(19,4), which allows up to 15
                    // digits before the point and 4 after, so a value such as 1234.5678 is stored
                    // exactly.
                    b.Property<decimal>("NetAmount")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(19,4)");

                    b.Property<decimal>("NetFcAmount")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(19,4)");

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

                    b.HasKey("SourcePostingId", "LinkedPostingId");

                    // Indexes the foreign key to VatSummaries, so finding or cascading the
                    // postings of one summary does not need to scan the whole table.
                    b.HasIndex("VatSummaryId");

                    b.ToTable("VatPostings", "vat");
                });

            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Models.VatSummaryModel", b =>
                {
                    // The Guid key is set on add and identifies the row. The alternate key below
                    // separately enforces uniqueness of the business combination.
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

                    // Quote and rate use decimal(15,4), which allows 11 digits before the point
                    // and 4 after, e.g. 19.0000.
                    b.Property<decimal>("VatQuote")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(15,4)");

                    b.Property<decimal>("VatRate")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(15,4)");

                    b.HasKey("Id");

                    // This alternate key spans eight columns, so a tenant can hold only one
                    // summary per VatId, VatRate, VatQuote, acquisition flag, account, amount type
                    // and date. Two rows that differ only in Date, say by one day, are both
                    // allowed, but an exact repeat of all eight values is rejected.
                    b.HasAlternateKey("TenantId", "VatId", "VatRate", "VatQuote", "IsAcquisitionVat", "AccountId", "AmountType", "Date");

                    b.ToTable("VatSummaries", "vat");
                });

            // TenantId alone is the key, so each tenant has at most one checkpoint row.
            modelBuilder.Entity("Obbenix.Fa.Vats.Domain.Write.Entities.PostingCheckpoint", b =>
                {
                    b.Property<Guid>("TenantId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uniqueidentifier");

                    // The Error property is stored in a column named Message.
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

                    // Underscore-prefixed fields map to columns named without the underscore, e.g.
                    // _generationDate is stored as GenerationDate.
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

                    // This is the only nullable report column, so a report can be stored with no
                    // linked transaction.
                    b.Property<Guid?>("_linkedTransactionId")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("LinkedTransactionId");

                    b.Property<bool>("_subtractPreviousVatReports")
                        .HasColumnType("bit")
                        .HasColumnName("SubtractPreviousVatReports");

                    b.HasKey("Id");

                    b.ToTable("VatReports", "vat");
                });

            // The derived outbox type adds TenantId to the shared OutboxMessages table. Its rows
            // carry the discriminator value TenantOutboxMessage, while base rows carry
            // OutboxMessage.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Infrastructure.Outbox.TenantOutboxMessage", b =>
                {
                    b.HasBaseType("Obbenix.Fa.BuildingBlocks.Application.Outbox.OutboxMessage");

                    b.Property<Guid>("TenantId")
                        .HasColumnType("uniqueidentifier");

                    b.HasDiscriminator().HasValue("TenantOutboxMessage");
                });

            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Models.VatPostingModel", b =>
                {
                    // A required many-to-one link with no navigation property on either side.
                    // Deleting a summary row deletes its postings through the cascade rule.
                    b.HasOne("Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Models.VatSummaryModel", null)
                        .WithMany()
                        .HasForeignKey("VatSummaryId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Obbenix.Fa.Vats.Domain.Write.Entities.VatReport", b =>
                {
                    // VatGroupAmount values are owned by VatReport through the _vatGroups field.
                    // They are stored in their own VatGroupAmounts table, one row per group.
                    b.OwnsMany("Obbenix.Fa.Vats.Domain.Common.ValueObjects.VatGroupAmount", "_vatGroups", b1 =>
                        {
                            b1.Property<Guid>("VatReportId")
                                .HasColumnType("uniqueidentifier");

                            b1.Property<int>("Id")
                                .ValueGeneratedOnAdd()
                                .HasColumnType("int");

                            // Id is an identity column, so the database assigns it on insert.
                            // Together with VatReportId it forms the row's key.
                            SqlServerPropertyBuilderExtensions.UseIdentityColumn(b1.Property<int>("Id"));

                            b1.Property<string>("Code")
                                .IsRequired()
                                .HasColumnType("nvarchar(max)")
                                .HasColumnName("Code");

                            // Rate uses decimal(18,2), unlike the summary's decimal(15,4) rate, so
                            // it holds two decimal places, e.g. 7.25.
                            b1.Property<decimal>("Rate")
                                .HasPrecision(18, 2)
                                .HasColumnType("decimal(18,2)")
                                .HasColumnName("Rate");

                            b1.HasKey("VatReportId", "Id");

                            b1.ToTable("VatGroupAmounts", "vat");

                            // The owner's key, VatReportId, serves as the foreign key back to
                            // VatReports.
                            b1.WithOwner()
                                .HasForeignKey("VatReportId");

                            // Amount is owned one-to-one and mapped to the same VatGroupAmounts
                            // table, so it adds columns rather than rows. Its key repeats the
                            // group's two key values under its own shadow names.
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

                                    // Each CurrencyAmount is also split into the same row.
                                    // NetAmount yields the columns NetAmount and NetFcAmount, and
                                    // VatAmount below yields VatAmount and VatFcAmount.
                                    b2.OwnsOne("Obbenix.Fa.Vats.Domain.Common.ValueObjects.CurrencyAmount", "NetAmount", b3 =>
                                        {
                                            b3.Property<Guid>("AmountVatGroupAmountVatReportId")
                                                .HasColumnType("uniqueidentifier");

                                            b3.Property<int>("AmountVatGroupAmountId")
                                                .HasColumnType("int");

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

                                    // Both currency amounts are required, so every group row
                                    // carries all four amount columns.
                                    b2.Navigation("NetAmount")
                                        .IsRequired();

                                    b2.Navigation("VatAmount")
                                        .IsRequired();
                                });

                            // Amount is required as well, so a group amount cannot exist without
                            // its net and VAT amounts.
                            b1.Navigation("Amount")
                                .IsRequired();
                        });

                    // The navigation is the _vatGroups field, so EF Core reads and fills the
                    // collection through that field.
                    b.Navigation("_vatGroups");
                });
#pragma warning restore 612, 618
        }
    }
}
