/*
 * Empties nine tables in the vat schema and then changes VatPostings so that a row is identified
 * by the pair SourcePostingId and LinkedPostingId instead of by one Id. Up clears child tables
 * before the tables they point at. It then swaps the single-column primary key for the composite
 * one, reusing the old Id column as LinkedPostingId. Down undoes only the schema steps, in reverse
 * order. BuildTargetModel describes the full EF Core model as it stands once Up has run, including
 * the owned and complex value types stored inside their parents' tables, and it issues no SQL.
 */
#nullable disable

using System;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(VatDbContext))]
    [Migration("20241010151007_FixVatPaymentPostings")]
    public class FixVatPaymentPostings : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The deletes run before any schema change and in dependency order. PaymentPostings
            // and InvoicePostings point at InvoiceVatSummaries, VatPostings at VatSummaries, and
            // VatGroupAmounts at VatReports, so each child table is emptied before its parent and
            // no foreign key blocks a statement. In SQL Server's T-SQL the form DELETE table,
            // without FROM, is valid, and with no WHERE clause it removes every row.
            migrationBuilder.Sql("DELETE vat.PaymentPostings");
            migrationBuilder.Sql("DELETE vat.InvoicePostings");
            migrationBuilder.Sql("DELETE vat.VatPostings");
            migrationBuilder.Sql("DELETE vat.InvoiceVatSummaries");
            migrationBuilder.Sql("DELETE vat.VatSummaries");
            migrationBuilder.Sql("DELETE vat.VatGroupAmounts");
            migrationBuilder.Sql("DELETE vat.VatReports");
            // Neither of these two tables has a foreign key in the model below, so their place in
            // the sequence does not matter. Clearing them removes each tenant's stored checkpoint
            // Value and every outbox row, whether or not its ProcessedDate is set.
            migrationBuilder.Sql("DELETE vat.PostingCheckpoints");
            migrationBuilder.Sql("DELETE vat.OutboxMessages");

            // The old key has to go first. SQL Server allows one primary key per table, and the
            // same constraint name PK_VatPostings is created again by AddPrimaryKey below.
            migrationBuilder.DropPrimaryKey(
                name: "PK_VatPostings",
                schema: "vat",
                table: "VatPostings");

            // Renaming keeps the existing uniqueidentifier column with its type and values. The
            // table is already empty here, but any row that remained would carry its old Id over
            // as the LinkedPostingId half of the new key.
            migrationBuilder.RenameColumn(
                name: "Id",
                schema: "vat",
                table: "VatPostings",
                newName: "LinkedPostingId");

            // Adding a non-nullable column to an existing table needs a default to fill rows that
            // are already there. Because VatPostings was emptied above, no row receives this
            // default, and the composite key added next has no existing rows to check for
            // duplicates.
            migrationBuilder.AddColumn<Guid>(
                name: "SourcePostingId",
                schema: "vat",
                table: "VatPostings",
                type: "uniqueidentifier",
                nullable: false,
                defaultValue: new Guid("00000000-0000-0000-0000-000000000000"));

            // After this step a posting is unique per pair of source and linked id. The same
            // LinkedPostingId may appear once for each distinct SourcePostingId: pairs (A, X) and
            // (B, X) both fit, while a second (A, X) is rejected. SourcePostingId is listed first,
            // so it leads the key's index.
            migrationBuilder.AddPrimaryKey(
                name: "PK_VatPostings",
                schema: "vat",
                table: "VatPostings",
                columns: new[] { "SourcePostingId", "LinkedPostingId" });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down reverses the schema steps of Up in the opposite order but brings back none of
            // the rows Up deleted. The composite key is dropped first because SourcePostingId is
            // part of it, and SQL Server will not drop a column that a key constraint uses.
            migrationBuilder.DropPrimaryKey(
                name: "PK_VatPostings",
                schema: "vat",
                table: "VatPostings");

            // Dropping SourcePostingId discards which source posting each row belonged to. Rows
            // that differed only in this column are left with equal LinkedPostingId values.
            migrationBuilder.DropColumn(
                name: "SourcePostingId",
                schema: "vat",
                table: "VatPostings");

            // The rename restores the original column name that the single-column key below
            // expects.
            migrationBuilder.RenameColumn(
                name: "LinkedPostingId",
                schema: "vat",
                table: "VatPostings",
                newName: "Id");

            // Recreating the key on Id fails if two rows share a value. For example, rows stored
            // as (A, X) and (B, X) under the composite key both become Id X here, and the
            // constraint cannot be created until one of them is removed.
            migrationBuilder.AddPrimaryKey(
                name: "PK_VatPostings",
                schema: "vat",
                table: "VatPostings",
                column: "Id");
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // Entity types are referenced by name strings rather than CLR types throughout this
            // method, so the description does not depend on the current shape of the domain
            // classes. MaxIdentifierLength 128 is SQL Server's limit for identifier names, and EF
            // Core uses it when it shortens long key, index and constraint names.
            modelBuilder
                .HasAnnotation("ProductVersion", "8.0.8")
                .HasAnnotation("Relational:MaxIdentifierLength", 128);

            // Because of this call, integer keys marked ValueGeneratedOnAdd default to SQL Server
            // IDENTITY columns. The three owned collections further down also call
            // UseIdentityColumn on their Id explicitly.
            SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder);

            // OutboxMessage is the root of a table-per-hierarchy mapping: it and
            // TenantOutboxMessage share the OutboxMessages table and are told apart by the
            // Discriminator column. Its Guid Id has no ValueGeneratedOnAdd, unlike
            // PostingCheckpoint.TenantId, so whoever creates a message must set Id before saving.
            modelBuilder.Entity("Obbenix.Fa.BuildingBlocks.Application.Outbox.OutboxMessage", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier");

                    // Data and Type are required nvarchar(max), so they have no length cap but
                    // cannot be null.
                    b.Property<string>("Data")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    // Holds the discriminator string, either OutboxMessage or TenantOutboxMessage
                    // as set by the HasValue calls, capped at 21 characters. A subtype whose
                    // discriminator value is longer would need this column widened.
                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(21)
                        .HasColumnType("nvarchar(21)");

                    b.Property<DateTime>("OccurredOn")
                        .HasColumnType("datetime2");

                    // The nullable DateTime? maps to a nullable datetime2. OccurredOn, by
                    // contrast, is required.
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

            // InvoiceVatSummary uses a non-generated uniqueidentifier Id, stored in a lower-case
            // column named id. Its two posting collections are configured in the second block for
            // this type further down and live in separate tables.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.InvoiceVatSummary", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("id");

                    // InvoiceNumber and PersonRole are plain int columns. Together with TenantId
                    // they form the alternate key below.
                    b.Property<int>("InvoiceNumber")
                        .HasColumnType("int");

                    b.Property<int>("PersonRole")
                        .HasColumnType("int");

                    b.Property<Guid>("TenantId")
                        .HasColumnType("uniqueidentifier");

                    // A complex property has no key or table of its own. FcValue and Value become
                    // two columns on the InvoiceVatSummaries row, and IsRequired means the summary
                    // always has this CurrencyAmount and never a null one. decimal(18,2) keeps 16
                    // digits before the point and 2 after, so the largest value that can be stored
                    // is 9999999999999999.99.
                    b.ComplexProperty<Dictionary<string, object>>("_invoiceTotalAmount", "Obbenix.Fa.Vats.Application.Domain.InvoiceVatSummary._invoiceTotalAmount#CurrencyAmount", b1 =>
                        {
                            b1.IsRequired();

                            b1.Property<decimal>("FcValue")
                                .HasPrecision(18, 2)
                                .HasColumnType("decimal(18,2)");

                            b1.Property<decimal>("Value")
                                .HasPrecision(18, 2)
                                .HasColumnType("decimal(18,2)");
                        });

                    b.HasKey("Id");

                    // The alternate key is a unique constraint over TenantId, InvoiceNumber and
                    // PersonRole. A tenant can hold only one summary per invoice number and role:
                    // invoice 1001 may have one row for role 1 and one for role 2, but never two
                    // for role 1. EF Core does not allow alternate key values to be changed once
                    // the entity has been saved.
                    b.HasAlternateKey("TenantId", "InvoiceNumber", "PersonRole");

                    b.ToTable("InvoiceVatSummaries", "vat");
                });

            // There is one checkpoint row per tenant. TenantId is the whole key, so saving a
            // second checkpoint for the same tenant violates it. ValueGeneratedOnAdd on a Guid key
            // lets EF Core create a Guid on insert when the property still holds its default
            // value.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.PostingCheckpoint", b =>
                {
                    b.Property<Guid>("TenantId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uniqueidentifier");

                    b.Property<int>("Value")
                        .HasColumnType("int");

                    b.HasKey("TenantId");

                    b.ToTable("PostingCheckpoints", "vat");
                });

            // VatPosting's own columns are only the two key halves and VatSummaryId. Its amounts,
            // text, dates and transaction come from owned types in the second block for this type,
            // stored in the same VatPostings table.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.VatPosting", b =>
                {
                    // Neither half of the key has value generation configured, so both ids must be
                    // set before a posting is saved.
                    b.Property<Guid>("SourcePostingId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<Guid>("LinkedPostingId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<Guid>("VatSummaryId")
                        .HasColumnType("uniqueidentifier");

                    // This is the composite key that Up creates. Every owned type of VatPosting
                    // further down repeats both halves as its own key and foreign key.
                    b.HasKey("SourcePostingId", "LinkedPostingId");

                    // This index on VatSummaryId supports the required cascade foreign key to
                    // VatSummary defined further down. Finding or cascade-deleting the postings of
                    // one summary therefore uses the index instead of scanning the table.
                    b.HasIndex("VatSummaryId");

                    b.ToTable("VatPostings", "vat");
                });

            // VatReport maps private fields such as _dateFrom to columns whose names drop the
            // underscore and start with a capital letter, so the database names are fixed by
            // HasColumnName rather than by field spelling. The DateOnly fields map to SQL date,
            // which stores no time of day.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.VatReport", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("Id");

                    b.Property<DateOnly>("_dateFrom")
                        .HasColumnType("date")
                        .HasColumnName("DateFrom");

                    b.Property<DateOnly>("_dateUntil")
                        .HasColumnType("date")
                        .HasColumnName("DateUntil");

                    // _generationDate uses datetime2 because, unlike the period bounds above, it
                    // keeps a time of day.
                    b.Property<DateTime>("_generationDate")
                        .HasColumnType("datetime2")
                        .HasColumnName("GenerationDate");

                    // The three bool fields map to bit columns that cannot be null.
                    b.Property<bool>("_isPaymentBased")
                        .HasColumnType("bit")
                        .HasColumnName("IsPaymentBased");

                    b.Property<bool>("_isReconciliation")
                        .HasColumnType("bit")
                        .HasColumnName("IsReconciliation");

                    b.Property<bool>("_isSimplified")
                        .HasColumnType("bit")
                        .HasColumnName("IsSimplified");

                    b.Property<Guid>("_tenantId")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("TenantId");

                    b.HasKey("Id");

                    b.ToTable("VatReports", "vat");
                });

            // VatSummary also stores its Guid Id in a lower-case id column with no value
            // generation. Its scalar columns are exactly the members of the seven-column alternate
            // key below.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.VatSummary", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("id");

                    b.Property<int>("AccountId")
                        .HasColumnType("int");

                    b.Property<int>("AmountType")
                        .HasColumnType("int");

                    // Date is a DateOnly stored as SQL date, so two summaries that differ only in
                    // time of day cannot exist; only the calendar day takes part in the alternate
                    // key.
                    b.Property<DateOnly>("Date")
                        .HasColumnType("date");

                    b.Property<Guid>("TenantId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<int>("VatId")
                        .HasColumnType("int");

                    // VatRate and VatQuote are decimal(18,2), so a rate such as 7.7 is stored as
                    // 7.70. Because both belong to the alternate key, uniqueness is checked on
                    // that stored two-decimal value.
                    b.Property<decimal>("VatQuote")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(18,2)");

                    b.Property<decimal>("VatRate")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(18,2)");

                    // _modifyDate is a complex property with a single datetime2 Value, stored as
                    // one required column on the VatSummaries row.
                    b.ComplexProperty<Dictionary<string, object>>("_modifyDate", "Obbenix.Fa.Vats.Application.Domain.VatSummary._modifyDate#ModifyDate", b1 =>
                        {
                            b1.IsRequired();

                            b1.Property<DateTime>("Value")
                                .HasColumnType("datetime2");
                        });

                    // Complex properties nest. _totalAmount holds NetAmount and VatAmount, each a
                    // CurrencyAmount, so four decimal(18,2) columns end up on each VatSummaries
                    // row. Every level is marked required, so no part of the total can be null.
                    b.ComplexProperty<Dictionary<string, object>>("_totalAmount", "Obbenix.Fa.Vats.Application.Domain.VatSummary._totalAmount#Amount", b1 =>
                        {
                            b1.IsRequired();

                            b1.ComplexProperty<Dictionary<string, object>>("NetAmount", "Obbenix.Fa.Vats.Application.Domain.VatSummary._totalAmount#Amount.NetAmount#CurrencyAmount", b2 =>
                                {
                                    b2.IsRequired();

                                    b2.Property<decimal>("FcValue")
                                        .HasPrecision(18, 2)
                                        .HasColumnType("decimal(18,2)");

                                    b2.Property<decimal>("Value")
                                        .HasPrecision(18, 2)
                                        .HasColumnType("decimal(18,2)");
                                });

                            b1.ComplexProperty<Dictionary<string, object>>("VatAmount", "Obbenix.Fa.Vats.Application.Domain.VatSummary._totalAmount#Amount.VatAmount#CurrencyAmount", b2 =>
                                {
                                    b2.IsRequired();

                                    b2.Property<decimal>("FcValue")
                                        .HasPrecision(18, 2)
                                        .HasColumnType("decimal(18,2)");

                                    b2.Property<decimal>("Value")
                                        .HasPrecision(18, 2)
                                        .HasColumnType("decimal(18,2)");
                                });
                        });

                    b.HasKey("Id");

                    // This is a seven-column unique constraint. Two summaries for the same tenant
                    // and date count as separate rows as soon as any of VatId, VatRate, VatQuote,
                    // AccountId or AmountType differs: the same VatId at rates 8.10 and 2.60 gives
                    // two rows. The foreign key from VatPosting still targets the primary key Id,
                    // not this alternate key.
                    b.HasAlternateKey("TenantId", "VatId", "VatRate", "VatQuote", "AccountId", "AmountType", "Date");

                    b.ToTable("VatSummaries", "vat");
                });

            // HasBaseType places TenantOutboxMessage in the OutboxMessages table. Its TenantId
            // column has a value only for rows of this type, so in a TPH table it is stored as
            // nullable even though the property is a non-nullable Guid.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Infrastructure.Outbox.TenantOutboxMessage", b =>
                {
                    b.HasBaseType("Obbenix.Fa.BuildingBlocks.Application.Outbox.OutboxMessage");

                    b.Property<Guid>("TenantId")
                        .HasColumnType("uniqueidentifier");

                    b.HasDiscriminator().HasValue("TenantOutboxMessage");
                });

            // This second Entity block for the same type adds the owned collections. EF Core
            // merges both blocks into one entity type.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.InvoiceVatSummary", b =>
                {
                    // OwnsMany stores each InvoicePosting as its own row in InvoicePostings,
                    // linked to its owner through the shadow foreign key InvoiceVatSummaryId.
                    // Postings are loaded, saved and deleted only together with their
                    // InvoiceVatSummary and cannot be queried as an entity set of their own.
                    b.OwnsMany("Obbenix.Fa.Vats.Application.Domain.InvoicePosting", "_postings", b1 =>
                        {
                            b1.Property<Guid>("InvoiceVatSummaryId")
                                .HasColumnType("uniqueidentifier");

                            // Id comes from an identity column that counts across the whole table,
                            // so numbering does not restart for each summary. If summary A gets
                            // postings 1 and 2, the next posting of summary B gets 3. The key
                            // still includes InvoiceVatSummaryId alongside Id.
                            b1.Property<int>("Id")
                                .ValueGeneratedOnAdd()
                                .HasColumnType("int");

                            SqlServerPropertyBuilderExtensions.UseIdentityColumn(b1.Property<int>("Id"));

                            b1.HasKey("InvoiceVatSummaryId", "Id");

                            b1.ToTable("InvoicePostings", "vat");

                            b1.WithOwner()
                                .HasForeignKey("InvoiceVatSummaryId");

                            // Each OwnsOne inside InvoicePosting is split into the InvoicePostings
                            // table instead of getting a table of its own. Its key
                            // (InvoicePostingInvoiceVatSummaryId, InvoicePostingId) is the
                            // posting's own key, so it only adds its value columns to the posting
                            // row, here the int Id of the account.
                            b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.AccountId", "Account", b2 =>
                                {
                                    b2.Property<Guid>("InvoicePostingInvoiceVatSummaryId")
                                        .HasColumnType("uniqueidentifier");

                                    b2.Property<int>("InvoicePostingId")
                                        .HasColumnType("int");

                                    b2.Property<int>("Id")
                                        .HasColumnType("int");

                                    b2.HasKey("InvoicePostingInvoiceVatSummaryId", "InvoicePostingId");

                                    b2.ToTable("InvoicePostings", "vat");

                                    b2.WithOwner()
                                        .HasForeignKey("InvoicePostingInvoiceVatSummaryId", "InvoicePostingId");
                                });

                            // Amount adds no value columns of its own. Its NetAmount and VatAmount
                            // are owned one level deeper and, still split into the same table,
                            // place four decimal columns on each posting row. Their key names gain
                            // an Amount prefix but refer to the same two key columns.
                            b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.Amount", "Amount", b2 =>
                                {
                                    b2.Property<Guid>("InvoicePostingInvoiceVatSummaryId")
                                        .HasColumnType("uniqueidentifier");

                                    b2.Property<int>("InvoicePostingId")
                                        .HasColumnType("int");

                                    b2.HasKey("InvoicePostingInvoiceVatSummaryId", "InvoicePostingId");

                                    b2.ToTable("InvoicePostings", "vat");

                                    b2.WithOwner()
                                        .HasForeignKey("InvoicePostingInvoiceVatSummaryId", "InvoicePostingId");

                                    b2.OwnsOne("Obbenix.Fa.Vats.Application.Domain.CurrencyAmount", "NetAmount", b3 =>
                                        {
                                            b3.Property<Guid>("AmountInvoicePostingInvoiceVatSummaryId")
                                                .HasColumnType("uniqueidentifier");

                                            b3.Property<int>("AmountInvoicePostingId")
                                                .HasColumnType("int");

                                            b3.Property<decimal>("FcValue")
                                                .HasPrecision(18, 2)
                                                .HasColumnType("decimal(18,2)");

                                            b3.Property<decimal>("Value")
                                                .HasPrecision(18, 2)
                                                .HasColumnType("decimal(18,2)");

                                            b3.HasKey("AmountInvoicePostingInvoiceVatSummaryId", "AmountInvoicePostingId");

                                            b3.ToTable("InvoicePostings", "vat");

                                            b3.WithOwner()
                                                .HasForeignKey("AmountInvoicePostingInvoiceVatSummaryId", "AmountInvoicePostingId");
                                        });

                                    b2.OwnsOne("Obbenix.Fa.Vats.Application.Domain.CurrencyAmount", "VatAmount", b3 =>
                                        {
                                            b3.Property<Guid>("AmountInvoicePostingInvoiceVatSummaryId")
                                                .HasColumnType("uniqueidentifier");

                                            b3.Property<int>("AmountInvoicePostingId")
                                                .HasColumnType("int");

                                            b3.Property<decimal>("FcValue")
                                                .HasPrecision(18, 2)
                                                .HasColumnType("decimal(18,2)");

                                            b3.Property<decimal>("Value")
                                                .HasPrecision(18, 2)
                                                .HasColumnType("decimal(18,2)");

                                            b3.HasKey("AmountInvoicePostingInvoiceVatSummaryId", "AmountInvoicePostingId");

                                            b3.ToTable("InvoicePostings", "vat");

                                            b3.WithOwner()
                                                .HasForeignKey("AmountInvoicePostingInvoiceVatSummaryId", "AmountInvoicePostingId");
                                        });

                                    // Marking both nested navigations required makes their columns
                                    // non-nullable, so every stored Amount has both a net and a
                                    // VAT part.
                                    b2.Navigation("NetAmount")
                                        .IsRequired();

                                    b2.Navigation("VatAmount")
                                        .IsRequired();
                                });

                            b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.Date", "Date", b2 =>
                                {
                                    b2.Property<Guid>("InvoicePostingInvoiceVatSummaryId")
                                        .HasColumnType("uniqueidentifier");

                                    b2.Property<int>("InvoicePostingId")
                                        .HasColumnType("int");

                                    b2.Property<DateOnly>("Value")
                                        .HasColumnType("date");

                                    b2.HasKey("InvoicePostingInvoiceVatSummaryId", "InvoicePostingId");

                                    b2.ToTable("InvoicePostings", "vat");

                                    b2.WithOwner()
                                        .HasForeignKey("InvoicePostingInvoiceVatSummaryId", "InvoicePostingId");
                                });

                            b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.DebitCredit", "DebitCredit", b2 =>
                                {
                                    b2.Property<Guid>("InvoicePostingInvoiceVatSummaryId")
                                        .HasColumnType("uniqueidentifier");

                                    b2.Property<int>("InvoicePostingId")
                                        .HasColumnType("int");

                                    // DebitCredit is kept as a single bit Value per posting.
                                    b2.Property<bool>("Value")
                                        .HasColumnType("bit");

                                    b2.HasKey("InvoicePostingInvoiceVatSummaryId", "InvoicePostingId");

                                    b2.ToTable("InvoicePostings", "vat");

                                    b2.WithOwner()
                                        .HasForeignKey("InvoicePostingInvoiceVatSummaryId", "InvoicePostingId");
                                });

                            b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.ModifyDate", "ModifyDate", b2 =>
                                {
                                    b2.Property<Guid>("InvoicePostingInvoiceVatSummaryId")
                                        .HasColumnType("uniqueidentifier");

                                    b2.Property<int>("InvoicePostingId")
                                        .HasColumnType("int");

                                    b2.Property<DateTime>("Value")
                                        .HasColumnType("datetime2");

                                    b2.HasKey("InvoicePostingInvoiceVatSummaryId", "InvoicePostingId");

                                    b2.ToTable("InvoicePostings", "vat");

                                    b2.WithOwner()
                                        .HasForeignKey("InvoicePostingInvoiceVatSummaryId", "InvoicePostingId");
                                });

                            b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.PostingId", "PostingId", b2 =>
                                {
                                    b2.Property<Guid>("InvoicePostingInvoiceVatSummaryId")
                                        .HasColumnType("uniqueidentifier");

                                    b2.Property<int>("InvoicePostingId")
                                        .HasColumnType("int");

                                    b2.Property<Guid>("Value")
                                        .HasColumnType("uniqueidentifier");

                                    b2.HasKey("InvoicePostingInvoiceVatSummaryId", "InvoicePostingId");

                                    b2.ToTable("InvoicePostings", "vat");

                                    b2.WithOwner()
                                        .HasForeignKey("InvoicePostingInvoiceVatSummaryId", "InvoicePostingId");
                                });

                            b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.Text", "Text", b2 =>
                                {
                                    b2.Property<Guid>("InvoicePostingInvoiceVatSummaryId")
                                        .HasColumnType("uniqueidentifier");

                                    b2.Property<int>("InvoicePostingId")
                                        .HasColumnType("int");

                                    // Text.Value is required nvarchar(max), so a posting can carry
                                    // an empty string but not a null text.
                                    b2.Property<string>("Value")
                                        .IsRequired()
                                        .HasColumnType("nvarchar(max)");

                                    b2.HasKey("InvoicePostingInvoiceVatSummaryId", "InvoicePostingId");

                                    b2.ToTable("InvoicePostings", "vat");

                                    b2.WithOwner()
                                        .HasForeignKey("InvoicePostingInvoiceVatSummaryId", "InvoicePostingId");
                                });

                            // TransactionId holds two values on the posting row, an int
                            // DocumentNumber and a Guid Id.
                            b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.TransactionId", "Transaction", b2 =>
                                {
                                    b2.Property<Guid>("InvoicePostingInvoiceVatSummaryId")
                                        .HasColumnType("uniqueidentifier");

                                    b2.Property<int>("InvoicePostingId")
                                        .HasColumnType("int");

                                    b2.Property<int>("DocumentNumber")
                                        .HasColumnType("int");

                                    b2.Property<Guid>("Id")
                                        .HasColumnType("uniqueidentifier");

                                    b2.HasKey("InvoicePostingInvoiceVatSummaryId", "InvoicePostingId");

                                    b2.ToTable("InvoicePostings", "vat");

                                    b2.WithOwner()
                                        .HasForeignKey("InvoicePostingInvoiceVatSummaryId", "InvoicePostingId");
                                });

                            // The Vat owned type puts Id, Quote and Rate on every posting row.
                            // Quote and Rate use the same decimal(18,2) precision as VatQuote and
                            // VatRate on VatSummary.
                            b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.VatId", "Vat", b2 =>
                                {
                                    b2.Property<Guid>("InvoicePostingInvoiceVatSummaryId")
                                        .HasColumnType("uniqueidentifier");

                                    b2.Property<int>("InvoicePostingId")
                                        .HasColumnType("int");

                                    b2.Property<int>("Id")
                                        .HasColumnType("int");

                                    b2.Property<decimal>("Quote")
                                        .HasPrecision(18, 2)
                                        .HasColumnType("decimal(18,2)");

                                    b2.Property<decimal>("Rate")
                                        .HasPrecision(18, 2)
                                        .HasColumnType("decimal(18,2)");

                                    b2.HasKey("InvoicePostingInvoiceVatSummaryId", "InvoicePostingId");

                                    b2.ToTable("InvoicePostings", "vat");

                                    b2.WithOwner()
                                        .HasForeignKey("InvoicePostingInvoiceVatSummaryId", "InvoicePostingId");
                                });

                            // Each of the nine owned navigations of InvoicePosting is required. A
                            // posting row therefore always has values for all of their columns,
                            // and an InvoicePosting cannot be saved with any of them missing.
                            b1.Navigation("Account")
                                .IsRequired();

                            b1.Navigation("Amount")
                                .IsRequired();

                            b1.Navigation("Date")
                                .IsRequired();

                            b1.Navigation("DebitCredit")
                                .IsRequired();

                            b1.Navigation("ModifyDate")
                                .IsRequired();

                            b1.Navigation("PostingId")
                                .IsRequired();

                            b1.Navigation("Text")
                                .IsRequired();

                            b1.Navigation("Transaction")
                                .IsRequired();

                            b1.Navigation("Vat")
                                .IsRequired();
                        });

                    // PaymentPosting follows the same pattern as InvoicePosting, in its own
                    // PaymentPostings table with the same identity-based composite key. It differs
                    // in holding one CurrencyAmount instead of a net and VAT pair, and it has no
                    // Account or Vat.
                    b.OwnsMany("Obbenix.Fa.Vats.Application.Domain.PaymentPosting", "_payments", b1 =>
                        {
                            b1.Property<Guid>("InvoiceVatSummaryId")
                                .HasColumnType("uniqueidentifier");

                            b1.Property<int>("Id")
                                .ValueGeneratedOnAdd()
                                .HasColumnType("int");

                            SqlServerPropertyBuilderExtensions.UseIdentityColumn(b1.Property<int>("Id"));

                            b1.HasKey("InvoiceVatSummaryId", "Id");

                            b1.ToTable("PaymentPostings", "vat");

                            b1.WithOwner()
                                .HasForeignKey("InvoiceVatSummaryId");

                            // Because CurrencyAmount is owned directly by the payment, it
                            // contributes just two decimal(18,2) columns, FcValue and Value, to
                            // each payment row.
                            b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.CurrencyAmount", "Amount", b2 =>
                                {
                                    b2.Property<Guid>("PaymentPostingInvoiceVatSummaryId")
                                        .HasColumnType("uniqueidentifier");

                                    b2.Property<int>("PaymentPostingId")
                                        .HasColumnType("int");

                                    b2.Property<decimal>("FcValue")
                                        .HasPrecision(18, 2)
                                        .HasColumnType("decimal(18,2)");

                                    b2.Property<decimal>("Value")
                                        .HasPrecision(18, 2)
                                        .HasColumnType("decimal(18,2)");

                                    b2.HasKey("PaymentPostingInvoiceVatSummaryId", "PaymentPostingId");

                                    b2.ToTable("PaymentPostings", "vat");

                                    b2.WithOwner()
                                        .HasForeignKey("PaymentPostingInvoiceVatSummaryId", "PaymentPostingId");
                                });

                            b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.Date", "Date", b2 =>
                                {
                                    b2.Property<Guid>("PaymentPostingInvoiceVatSummaryId")
                                        .HasColumnType("uniqueidentifier");

                                    b2.Property<int>("PaymentPostingId")
                                        .HasColumnType("int");

                                    b2.Property<DateOnly>("Value")
                                        .HasColumnType("date");

                                    b2.HasKey("PaymentPostingInvoiceVatSummaryId", "PaymentPostingId");

                                    b2.ToTable("PaymentPostings", "vat");

                                    b2.WithOwner()
                                        .HasForeignKey("PaymentPostingInvoiceVatSummaryId", "PaymentPostingId");
                                });

                            b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.DebitCredit", "DebitCredit", b2 =>
                                {
                                    b2.Property<Guid>("PaymentPostingInvoiceVatSummaryId")
                                        .HasColumnType("uniqueidentifier");

                                    b2.Property<int>("PaymentPostingId")
                                        .HasColumnType("int");

                                    b2.Property<bool>("Value")
                                        .HasColumnType("bit");

                                    b2.HasKey("PaymentPostingInvoiceVatSummaryId", "PaymentPostingId");

                                    b2.ToTable("PaymentPostings", "vat");

                                    b2.WithOwner()
                                        .HasForeignKey("PaymentPostingInvoiceVatSummaryId", "PaymentPostingId");
                                });

                            b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.ModifyDate", "ModifyDate", b2 =>
                                {
                                    b2.Property<Guid>("PaymentPostingInvoiceVatSummaryId")
                                        .HasColumnType("uniqueidentifier");

                                    b2.Property<int>("PaymentPostingId")
                                        .HasColumnType("int");

                                    b2.Property<DateTime>("Value")
                                        .HasColumnType("datetime2");

                                    b2.HasKey("PaymentPostingInvoiceVatSummaryId", "PaymentPostingId");

                                    b2.ToTable("PaymentPostings", "vat");

                                    b2.WithOwner()
                                        .HasForeignKey("PaymentPostingInvoiceVatSummaryId", "PaymentPostingId");
                                });

                            b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.PostingId", "PostingId", b2 =>
                                {
                                    b2.Property<Guid>("PaymentPostingInvoiceVatSummaryId")
                                        .HasColumnType("uniqueidentifier");

                                    b2.Property<int>("PaymentPostingId")
                                        .HasColumnType("int");

                                    b2.Property<Guid>("Value")
                                        .HasColumnType("uniqueidentifier");

                                    b2.HasKey("PaymentPostingInvoiceVatSummaryId", "PaymentPostingId");

                                    b2.ToTable("PaymentPostings", "vat");

                                    b2.WithOwner()
                                        .HasForeignKey("PaymentPostingInvoiceVatSummaryId", "PaymentPostingId");
                                });

                            b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.Text", "Text", b2 =>
                                {
                                    b2.Property<Guid>("PaymentPostingInvoiceVatSummaryId")
                                        .HasColumnType("uniqueidentifier");

                                    b2.Property<int>("PaymentPostingId")
                                        .HasColumnType("int");

                                    b2.Property<string>("Value")
                                        .IsRequired()
                                        .HasColumnType("nvarchar(max)");

                                    b2.HasKey("PaymentPostingInvoiceVatSummaryId", "PaymentPostingId");

                                    b2.ToTable("PaymentPostings", "vat");

                                    b2.WithOwner()
                                        .HasForeignKey("PaymentPostingInvoiceVatSummaryId", "PaymentPostingId");
                                });

                            b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.TransactionId", "Transaction", b2 =>
                                {
                                    b2.Property<Guid>("PaymentPostingInvoiceVatSummaryId")
                                        .HasColumnType("uniqueidentifier");

                                    b2.Property<int>("PaymentPostingId")
                                        .HasColumnType("int");

                                    b2.Property<int>("DocumentNumber")
                                        .HasColumnType("int");

                                    b2.Property<Guid>("Id")
                                        .HasColumnType("uniqueidentifier");

                                    b2.HasKey("PaymentPostingInvoiceVatSummaryId", "PaymentPostingId");

                                    b2.ToTable("PaymentPostings", "vat");

                                    b2.WithOwner()
                                        .HasForeignKey("PaymentPostingInvoiceVatSummaryId", "PaymentPostingId");
                                });

                            // All seven owned navigations of PaymentPosting are required, so none
                            // of their columns on a payment row can be null.
                            b1.Navigation("Amount")
                                .IsRequired();

                            b1.Navigation("Date")
                                .IsRequired();

                            b1.Navigation("DebitCredit")
                                .IsRequired();

                            b1.Navigation("ModifyDate")
                                .IsRequired();

                            b1.Navigation("PostingId")
                                .IsRequired();

                            b1.Navigation("Text")
                                .IsRequired();

                            b1.Navigation("Transaction")
                                .IsRequired();
                        });

                    // _payments and _postings are collection navigations backed by private fields.
                    // As owned collections, EF Core loads them whenever an InvoiceVatSummary is
                    // loaded.
                    b.Navigation("_payments");

                    b.Navigation("_postings");
                });

            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.VatPosting", b =>
                {
                    // Passing null to HasOne, and no argument to WithMany, means neither side has
                    // a navigation property, so the link exists only through VatSummaryId. Cascade
                    // means deleting a VatSummary row also deletes its VatPostings, and IsRequired
                    // means every VatPosting must point at an existing summary.
                    b.HasOne("Obbenix.Fa.Vats.Application.Domain.VatSummary", null)
                        .WithMany()
                        .HasForeignKey("VatSummaryId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // The owned types of VatPosting are split into VatPostings and keyed by both
                    // halves of the composite key. VatPostingSourcePostingId and
                    // VatPostingLinkedPostingId refer back to SourcePostingId and LinkedPostingId,
                    // which is why the key change in Up reaches every one of these mappings.
                    b.OwnsOne("Obbenix.Fa.Vats.Application.Domain.Amount", "Amount", b1 =>
                        {
                            b1.Property<Guid>("VatPostingSourcePostingId")
                                .HasColumnType("uniqueidentifier");

                            b1.Property<Guid>("VatPostingLinkedPostingId")
                                .HasColumnType("uniqueidentifier");

                            b1.HasKey("VatPostingSourcePostingId", "VatPostingLinkedPostingId");

                            b1.ToTable("VatPostings", "vat");

                            b1.WithOwner()
                                .HasForeignKey("VatPostingSourcePostingId", "VatPostingLinkedPostingId");

                            // The NetAmount and VatAmount of a VatPosting add four decimal(18,2)
                            // columns. Their key names carry the Amount prefix but resolve to the
                            // same composite key.
                            b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.CurrencyAmount", "NetAmount", b2 =>
                                {
                                    b2.Property<Guid>("AmountVatPostingSourcePostingId")
                                        .HasColumnType("uniqueidentifier");

                                    b2.Property<Guid>("AmountVatPostingLinkedPostingId")
                                        .HasColumnType("uniqueidentifier");

                                    b2.Property<decimal>("FcValue")
                                        .HasPrecision(18, 2)
                                        .HasColumnType("decimal(18,2)");

                                    b2.Property<decimal>("Value")
                                        .HasPrecision(18, 2)
                                        .HasColumnType("decimal(18,2)");

                                    b2.HasKey("AmountVatPostingSourcePostingId", "AmountVatPostingLinkedPostingId");

                                    b2.ToTable("VatPostings", "vat");

                                    b2.WithOwner()
                                        .HasForeignKey("AmountVatPostingSourcePostingId", "AmountVatPostingLinkedPostingId");
                                });

                            b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.CurrencyAmount", "VatAmount", b2 =>
                                {
                                    b2.Property<Guid>("AmountVatPostingSourcePostingId")
                                        .HasColumnType("uniqueidentifier");

                                    b2.Property<Guid>("AmountVatPostingLinkedPostingId")
                                        .HasColumnType("uniqueidentifier");

                                    b2.Property<decimal>("FcValue")
                                        .HasPrecision(18, 2)
                                        .HasColumnType("decimal(18,2)");

                                    b2.Property<decimal>("Value")
                                        .HasPrecision(18, 2)
                                        .HasColumnType("decimal(18,2)");

                                    b2.HasKey("AmountVatPostingSourcePostingId", "AmountVatPostingLinkedPostingId");

                                    b2.ToTable("VatPostings", "vat");

                                    b2.WithOwner()
                                        .HasForeignKey("AmountVatPostingSourcePostingId", "AmountVatPostingLinkedPostingId");
                                });

                            b1.Navigation("NetAmount")
                                .IsRequired();

                            b1.Navigation("VatAmount")
                                .IsRequired();
                        });

                    // DebitCredit, ModifyDate, Text and Transaction each add only their value
                    // columns to the VatPostings row, keyed in the same way as Amount.
                    b.OwnsOne("Obbenix.Fa.Vats.Application.Domain.DebitCredit", "DebitCredit", b1 =>
                        {
                            b1.Property<Guid>("VatPostingSourcePostingId")
                                .HasColumnType("uniqueidentifier");

                            b1.Property<Guid>("VatPostingLinkedPostingId")
                                .HasColumnType("uniqueidentifier");

                            b1.Property<bool>("Value")
                                .HasColumnType("bit");

                            b1.HasKey("VatPostingSourcePostingId", "VatPostingLinkedPostingId");

                            b1.ToTable("VatPostings", "vat");

                            b1.WithOwner()
                                .HasForeignKey("VatPostingSourcePostingId", "VatPostingLinkedPostingId");
                        });

                    b.OwnsOne("Obbenix.Fa.Vats.Application.Domain.ModifyDate", "ModifyDate", b1 =>
                        {
                            b1.Property<Guid>("VatPostingSourcePostingId")
                                .HasColumnType("uniqueidentifier");

                            b1.Property<Guid>("VatPostingLinkedPostingId")
                                .HasColumnType("uniqueidentifier");

                            b1.Property<DateTime>("Value")
                                .HasColumnType("datetime2");

                            b1.HasKey("VatPostingSourcePostingId", "VatPostingLinkedPostingId");

                            b1.ToTable("VatPostings", "vat");

                            b1.WithOwner()
                                .HasForeignKey("VatPostingSourcePostingId", "VatPostingLinkedPostingId");
                        });

                    b.OwnsOne("Obbenix.Fa.Vats.Application.Domain.Text", "Text", b1 =>
                        {
                            b1.Property<Guid>("VatPostingSourcePostingId")
                                .HasColumnType("uniqueidentifier");

                            b1.Property<Guid>("VatPostingLinkedPostingId")
                                .HasColumnType("uniqueidentifier");

                            b1.Property<string>("Value")
                                .IsRequired()
                                .HasColumnType("nvarchar(max)");

                            b1.HasKey("VatPostingSourcePostingId", "VatPostingLinkedPostingId");

                            b1.ToTable("VatPostings", "vat");

                            b1.WithOwner()
                                .HasForeignKey("VatPostingSourcePostingId", "VatPostingLinkedPostingId");
                        });

                    b.OwnsOne("Obbenix.Fa.Vats.Application.Domain.TransactionId", "Transaction", b1 =>
                        {
                            b1.Property<Guid>("VatPostingSourcePostingId")
                                .HasColumnType("uniqueidentifier");

                            b1.Property<Guid>("VatPostingLinkedPostingId")
                                .HasColumnType("uniqueidentifier");

                            b1.Property<int>("DocumentNumber")
                                .HasColumnType("int");

                            b1.Property<Guid>("Id")
                                .HasColumnType("uniqueidentifier");

                            b1.HasKey("VatPostingSourcePostingId", "VatPostingLinkedPostingId");

                            b1.ToTable("VatPostings", "vat");

                            b1.WithOwner()
                                .HasForeignKey("VatPostingSourcePostingId", "VatPostingLinkedPostingId");
                        });

                    // All five owned navigations of VatPosting are required, so their columns are
                    // non-nullable.
                    b.Navigation("Amount")
                        .IsRequired();

                    b.Navigation("DebitCredit")
                        .IsRequired();

                    b.Navigation("ModifyDate")
                        .IsRequired();

                    b.Navigation("Text")
                        .IsRequired();

                    b.Navigation("Transaction")
                        .IsRequired();
                });

            // Each VatGroupAmount is a row in VatGroupAmounts, owned by one VatReport through
            // VatReportId. Like the posting tables, it has an identity Id that counts across the
            // whole table and a composite key of owner id and Id.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.VatReport", b =>
                {
                    b.OwnsMany("Obbenix.Fa.Vats.Application.Domain.VatGroupAmount", "_vatGroups", b1 =>
                        {
                            b1.Property<Guid>("VatReportId")
                                .HasColumnType("uniqueidentifier");

                            b1.Property<int>("Id")
                                .ValueGeneratedOnAdd()
                                .HasColumnType("int");

                            SqlServerPropertyBuilderExtensions.UseIdentityColumn(b1.Property<int>("Id"));

                            // Code and Rate are given explicit column names. Code is a required
                            // nvarchar(max), and Rate uses decimal(18,2) like the other rates.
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

                            // Amount is split into the VatGroupAmounts row and, through its nested
                            // NetAmount and VatAmount, adds four decimal columns to each group.
                            b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.Amount", "Amount", b2 =>
                                {
                                    b2.Property<Guid>("VatGroupAmountVatReportId")
                                        .HasColumnType("uniqueidentifier");

                                    b2.Property<int>("VatGroupAmountId")
                                        .HasColumnType("int");

                                    b2.HasKey("VatGroupAmountVatReportId", "VatGroupAmountId");

                                    b2.ToTable("VatGroupAmounts", "vat");

                                    b2.WithOwner()
                                        .HasForeignKey("VatGroupAmountVatReportId", "VatGroupAmountId");

                                    b2.OwnsOne("Obbenix.Fa.Vats.Application.Domain.CurrencyAmount", "NetAmount", b3 =>
                                        {
                                            b3.Property<Guid>("AmountVatGroupAmountVatReportId")
                                                .HasColumnType("uniqueidentifier");

                                            b3.Property<int>("AmountVatGroupAmountId")
                                                .HasColumnType("int");

                                            b3.Property<decimal>("FcValue")
                                                .HasPrecision(18, 2)
                                                .HasColumnType("decimal(18,2)");

                                            b3.Property<decimal>("Value")
                                                .HasPrecision(18, 2)
                                                .HasColumnType("decimal(18,2)");

                                            b3.HasKey("AmountVatGroupAmountVatReportId", "AmountVatGroupAmountId");

                                            b3.ToTable("VatGroupAmounts", "vat");

                                            b3.WithOwner()
                                                .HasForeignKey("AmountVatGroupAmountVatReportId", "AmountVatGroupAmountId");
                                        });

                                    b2.OwnsOne("Obbenix.Fa.Vats.Application.Domain.CurrencyAmount", "VatAmount", b3 =>
                                        {
                                            b3.Property<Guid>("AmountVatGroupAmountVatReportId")
                                                .HasColumnType("uniqueidentifier");

                                            b3.Property<int>("AmountVatGroupAmountId")
                                                .HasColumnType("int");

                                            b3.Property<decimal>("FcValue")
                                                .HasPrecision(18, 2)
                                                .HasColumnType("decimal(18,2)");

                                            b3.Property<decimal>("Value")
                                                .HasPrecision(18, 2)
                                                .HasColumnType("decimal(18,2)");

                                            b3.HasKey("AmountVatGroupAmountVatReportId", "AmountVatGroupAmountId");

                                            b3.ToTable("VatGroupAmounts", "vat");

                                            b3.WithOwner()
                                                .HasForeignKey("AmountVatGroupAmountVatReportId", "AmountVatGroupAmountId");
                                        });

                                    b2.Navigation("NetAmount")
                                        .IsRequired();

                                    b2.Navigation("VatAmount")
                                        .IsRequired();
                                });

                            // A group without an Amount cannot be saved, because this navigation
                            // is required.
                            b1.Navigation("Amount")
                                .IsRequired();
                        });

                    // _vatGroups is a collection navigation backed by a private field. EF Core
                    // loads it together with its VatReport, since it is an owned collection.
                    b.Navigation("_vatGroups");
                });
#pragma warning restore 612, 618
        }
    }
}
