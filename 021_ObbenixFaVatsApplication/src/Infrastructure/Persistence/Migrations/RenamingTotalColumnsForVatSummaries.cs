/*
 * Renames five columns of the vat.VatSummaries table from names that start with an underscore and
 * a lowercase letter to PascalCase names, and puts the old names back on rollback. Up and Down
 * mirror each other: every RenameColumn in Up has a counterpart in Down with name and newName
 * swapped, so applying and then reverting leaves the schema as it was. Only names change; column
 * types and stored values are left alone. BuildTargetModel records the full model that results
 * once Up has run, including the five new names on VatSummaryModel.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.ChangeTracking;

#nullable disable

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Migrations
{
    /// <summary>
    /// The DbContext attribute binds this migration to VatDbContext, so it is applied only for that
    /// context. The Migration attribute's id fixes its place in the sequence, because EF Core
    /// orders migrations by that id.
    /// </summary>
    [DbContext(typeof(VatDbContext))]
    [Migration("20250821141228_RenamingTotalColumnsForVatSummaries")]
    public class RenamingTotalColumnsForVatSummaries : Migration
    {
        /// <summary>
        /// All five renames target the same table and schema. Their order is free, because no new
        /// name equals any old name. For example, _totalAmount_VatAmount_Value becomes
        /// TotalAmount_VatAmount_Value, which never clashes with a column still waiting to be
        /// renamed.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // On SQL Server, RenameColumn runs through sp_rename, so existing rows keep their
            // values under the new name. If the source column is absent, for example because the
            // database already has the new names, the rename fails and the migration stops.
            migrationBuilder.RenameColumn(
                name: "_totalAmount_VatAmount_Value",
                table: "VatSummaries",
                newName: "TotalAmount_VatAmount_Value",
                schema: "vat");

            migrationBuilder.RenameColumn(
                name: "_totalAmount_VatAmount_FcValue",
                table: "VatSummaries",
                newName: "TotalAmount_VatAmount_FcValue",
                schema: "vat");

            migrationBuilder.RenameColumn(
                name: "_totalAmount_NetAmount_Value",
                table: "VatSummaries",
                newName: "TotalAmount_NetAmount_Value",
                schema: "vat");

            migrationBuilder.RenameColumn(
                name: "_totalAmount_NetAmount_FcValue",
                table: "VatSummaries",
                newName: "TotalAmount_NetAmount_FcValue",
                schema: "vat");

            // This is the one rename in the batch that is not an amount column. It follows the
            // same pattern: the leading underscore is dropped and the first letter is capitalised.
            migrationBuilder.RenameColumn(
                name: "_modifyDate_Value",
                table: "VatSummaries",
                newName: "ModifyDate_Value",
                schema: "vat");
        }

        /// <summary>
        /// Down assumes Up has run, so that the PascalCase columns exist. Each call swaps name and
        /// newName from the matching Up call. The order is again free, because the restored names
        /// collide with nothing.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.RenameColumn(
                name: "TotalAmount_VatAmount_Value",
                table: "VatSummaries",
                newName: "_totalAmount_VatAmount_Value",
                schema: "vat");

            migrationBuilder.RenameColumn(
                name: "TotalAmount_VatAmount_FcValue",
                table: "VatSummaries",
                newName: "_totalAmount_VatAmount_FcValue",
                schema: "vat");

            migrationBuilder.RenameColumn(
                name: "TotalAmount_NetAmount_Value",
                table: "VatSummaries",
                newName: "_totalAmount_NetAmount_Value",
                schema: "vat");

            migrationBuilder.RenameColumn(
                name: "TotalAmount_NetAmount_FcValue",
                table: "VatSummaries",
                newName: "_totalAmount_NetAmount_FcValue",
                schema: "vat");

            migrationBuilder.RenameColumn(
                name: "ModifyDate_Value",
                table: "VatSummaries",
                newName: "_modifyDate_Value",
                schema: "vat");
        }

        /// <summary>
        /// This model must agree with the schema after Up. The four TotalAmount_* properties and
        /// ModifyDate_Value on VatSummaryModel carry the new names. If a rename in Up changes, the
        /// matching property name here has to change with it.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // The 128-character identifier limit matches SQL Server. EF Core uses it to shorten
            // key, index and constraint names it builds that would otherwise be too long.
            modelBuilder
                .HasAnnotation("ProductVersion", "9.0.4")
                .HasAnnotation("Relational:MaxIdentifierLength", 128);

            // This makes SQL Server IDENTITY the default strategy for integer keys generated on
            // add. The owned VatGroupAmounts Id below relies on it.
            SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder);

            // OutboxMessage and TenantOutboxMessage share the OutboxMessages table
            // (table-per-hierarchy). The Discriminator column tells a row's type apart. Its length
            // of 21 fits the longest value, "TenantOutboxMessage", which has 19 characters.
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

                    // ProcessedDate is nullable, unlike OccurredOn, so a row can be stored without
                    // it.
                    b.Property<DateTime?>("ProcessedDate")
                        .HasColumnType("datetime2");

                    b.Property<string>("Type")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    b.HasKey("Id");

                    b.ToTable("OutboxMessages", "vat");

                    b.HasDiscriminator().HasValue("OutboxMessage");
                    b.UseTphMappingStrategy();
                });

            // The key is TenantId alone, so the table holds at most one checkpoint row per tenant.
            // A second save for the same tenant must update that row rather than insert a new one.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Models.PostingCheckpointModel", b =>
                {
                    b.Property<Guid>("TenantId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uniqueidentifier");

                    b.Property<string>("Message")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    b.Property<int>("State")
                        .HasColumnType("int");

                    b.Property<int>("Value")
                        .HasColumnType("int");

                    b.HasKey("TenantId");

                    b.ToTable("PostingCheckpoints", "vat");
                });

            // A posting row is identified by the pair of source and linked posting ids, so the
            // same pair cannot be stored twice. Its amount columns use the same four-part net/VAT
            // and value/FcValue layout as the summary totals.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Models.VatPostingModel", b =>
                {
                    b.Property<Guid>("SourcePostingId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<Guid>("LinkedPostingId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<decimal>("Amount_NetAmount_FcValue")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(19,4)");

                    b.Property<decimal>("Amount_NetAmount_Value")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(19,4)");

                    b.Property<decimal>("Amount_VatAmount_FcValue")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(19,4)");

                    b.Property<decimal>("Amount_VatAmount_Value")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(19,4)");

                    b.Property<bool>("DebitCredit_Value")
                        .HasColumnType("bit");

                    b.Property<int>("InvoiceId_Number")
                        .HasColumnType("int");

                    b.Property<int>("InvoiceId_PersonRole")
                        .HasColumnType("int");

                    b.Property<DateTime>("ModifyDate_Value")
                        .HasColumnType("datetime2");

                    b.Property<string>("Text_Value")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    b.Property<int>("Transaction_DocumentNumber")
                        .HasColumnType("int");

                    b.Property<Guid>("Transaction_Id")
                        .HasColumnType("uniqueidentifier");

                    b.Property<Guid>("VatSummaryId")
                        .HasColumnType("uniqueidentifier");

                    b.HasKey("SourcePostingId", "LinkedPostingId");

                    // This index on VatSummaryId backs the required foreign key to VatSummaries
                    // configured further down. Lookups and cascade deletes by summary use it.
                    b.HasIndex("VatSummaryId");

                    b.ToTable("VatPostings", "vat");
                });

            // Id is the surrogate key. The alternate key further down enforces the business
            // identity of a summary.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Models.VatSummaryModel", b =>
                {
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uniqueidentifier");

                    b.Property<int>("AccountId")
                        .HasColumnType("int");

                    b.Property<int>("AmountType")
                        .HasColumnType("int");

                    b.Property<DateOnly>("Date")
                        .HasColumnType("date");

                    // These column names must match the newName values in Up exactly. A mismatch
                    // would leave the model referring to columns that do not exist.
                    b.Property<DateTime>("ModifyDate_Value")
                        .HasColumnType("datetime2");

                    b.Property<Guid>("TenantId")
                        .HasColumnType("uniqueidentifier");

                    // The four totals split into net and VAT amounts, each held as Value and
                    // FcValue. For example, TotalAmount_NetAmount_FcValue is the FcValue part of
                    // the net total.
                    b.Property<decimal>("TotalAmount_NetAmount_FcValue")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(19,4)");

                    b.Property<decimal>("TotalAmount_NetAmount_Value")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(19,4)");

                    b.Property<decimal>("TotalAmount_VatAmount_FcValue")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(19,4)");

                    b.Property<decimal>("TotalAmount_VatAmount_Value")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(19,4)");

                    b.Property<int>("VatId")
                        .HasColumnType("int");

                    b.Property<decimal>("VatQuote")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(15,4)");

                    b.Property<decimal>("VatRate")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(15,4)");

                    b.HasKey("Id");

                    // The alternate key is a unique constraint over seven columns. Two rows for
                    // the same tenant, VAT id, rate, quote, account, amount type and date cannot
                    // coexist, so adding to an existing combination must update that row.
                    b.HasAlternateKey("TenantId", "VatId", "VatRate", "VatQuote", "AccountId", "AmountType", "Date");

                    b.ToTable("VatSummaries", "vat");
                });

            // This entity has only key columns. A row exists once per tenant, invoice number and
            // person role, and inserting a duplicate of that triple violates the primary key.
            modelBuilder.Entity("Obbenix.Fa.Vats.Domain.Write.Entities.VatInvoiceSummaryFilteringKey", b =>
                {
                    b.Property<Guid>("TenantId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<int>("InvoiceNumber")
                        .HasColumnType("int");

                    b.Property<int>("PersonRole")
                        .HasColumnType("int");

                    b.HasKey("TenantId", "InvoiceNumber", "PersonRole");

                    b.ToTable("VatInvoiceSummaryFilteringKeys", "vat");
                });

            // The explicit column names here equal the property names. Renaming a property
            // therefore does not rename its column.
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

            // The composite key lists the same seven parts as the VatSummaries alternate key,
            // except that the amount type column is named AmountTypeId here rather than
            // AmountType.
            modelBuilder.Entity("Obbenix.Fa.Vats.Domain.Write.Entities.VatSummaryFilteringKey", b =>
                {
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

            // The derived type adds TenantId to the shared OutboxMessages table. Its rows get the
            // "TenantOutboxMessage" discriminator value, while base rows get "OutboxMessage".
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Infrastructure.Outbox.TenantOutboxMessage", b =>
                {
                    b.HasBaseType("Obbenix.Fa.BuildingBlocks.Application.Outbox.OutboxMessage");

                    b.Property<Guid>("TenantId")
                        .HasColumnType("uniqueidentifier");

                    b.HasDiscriminator().HasValue("TenantOutboxMessage");
                });

            // Every VatPosting must reference an existing VatSummary through VatSummaryId.
            // Deleting a summary also deletes its postings in the database because of the cascade.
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
                    // VatGroups is an owned collection stored in its own VatGroupAmounts table.
                    // Its key pairs the owning VatReportId with an IDENTITY Id, so groups exist
                    // only under a report and go with it.
                    b.OwnsMany("Obbenix.Fa.Vats.Domain.Common.ValueObjects.VatGroupAmount", "VatGroups", b1 =>
                        {
                            b1.Property<Guid>("VatReportId")
                                .HasColumnType("uniqueidentifier");

                            b1.Property<int>("Id")
                                .ValueGeneratedOnAdd()
                                .HasColumnType("int");

                            SqlServerPropertyBuilderExtensions.UseIdentityColumn(b1.Property<int>("Id"));

                            b1.Property<string>("Code")
                                .IsRequired()
                                .HasColumnType("nvarchar(max)")
                                .HasColumnName("Code");

                            b1.Property<decimal>("Rate")
                                .HasPrecision(18, 2)
                                .HasColumnType("decimal(18,2)")
                                .HasColumnName("Rate");

                            // The owner's id leads the composite key. Groups of one report are
                            // therefore told apart by Id, and the same Id pairs with different
                            // reports.
                            b1.HasKey("VatReportId", "Id");

                            b1.ToTable("VatGroupAmounts", "vat");

                            b1.WithOwner()
                                .HasForeignKey("VatReportId");

                            // Amount, and the NetAmount and VatAmount inside it, map to the same
                            // VatGroupAmounts table. One row therefore holds a group's code, rate,
                            // and both amounts with their Value and FcValue parts.
                            b1.OwnsOne("Obbenix.Fa.Vats.Domain.Common.ValueObjects.Amount", "Amount", b2 =>
                                {
                                    b2.Property<Guid>("VatGroupAmountVatReportId")
                                        .HasColumnType("uniqueidentifier");

                                    b2.Property<int>("VatGroupAmountId")
                                        .HasColumnType("int");

                                    // The nested owned types reuse the owner's key columns as
                                    // their own key and foreign key. This ties each Amount to
                                    // exactly one group row.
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

                                            b3.Property<decimal>("FcValue")
                                                .HasPrecision(18, 2)
                                                .HasColumnType("decimal(19,4)");

                                            b3.Property<decimal>("Value")
                                                .HasPrecision(18, 2)
                                                .HasColumnType("decimal(19,4)");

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
                                                .HasColumnType("decimal(19,4)");

                                            b3.Property<decimal>("Value")
                                                .HasPrecision(18, 2)
                                                .HasColumnType("decimal(19,4)");

                                            b3.HasKey("AmountVatGroupAmountVatReportId", "AmountVatGroupAmountId");

                                            b3.ToTable("VatGroupAmounts", "vat");

                                            b3.WithOwner()
                                                .HasForeignKey("AmountVatGroupAmountVatReportId", "AmountVatGroupAmountId");
                                        });

                                    // Both amounts are required. Their columns are therefore not
                                    // nullable, and a group cannot be saved without a net amount
                                    // and a VAT amount.
                                    b2.Navigation("NetAmount")
                                        .IsRequired();

                                    b2.Navigation("VatAmount")
                                        .IsRequired();
                                });

                            // Amount is also required, so a VatGroupAmount always carries its
                            // nested amounts when loaded or saved.
                            b1.Navigation("Amount")
                                .IsRequired();
                        });

                    // VatGroups is the navigation through which a VatReport reaches its owned
                    // group rows. They are loaded with the report as part of the same aggregate.
                    b.Navigation("VatGroups");
                });
#pragma warning restore 612, 618
        }
    }
}
