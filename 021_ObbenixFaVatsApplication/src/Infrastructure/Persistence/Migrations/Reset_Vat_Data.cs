/*
 * Empties nine tables in the vat schema as a data-only step and records the entity model that the
 * database matches once this migration is applied. Up runs one unfiltered DELETE per table, in an
 * order that clears posting and group-amount tables before the summary and report tables their
 * foreign keys point at. Down is empty, so reverting removes the migration from the history but
 * restores no rows. BuildTargetModel registers each entity by its full type name as a string, with
 * scalar columns and keys first. A second block for InvoiceVatSummary, VatPosting and VatReport
 * then adds their owned types and relationships.
 */
using System;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Metadata;
using Obbenix.Fa.Vats.Application.Infrastructure.Persistence;
#nullable disable

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(VatDbContext))]
    [Migration("20241007084659_Reset_Vat_Data")]
    public partial class Reset_Vat_Data : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Each statement is a T-SQL DELETE with no FROM and no WHERE, so it removes every row
            // of the named table. The false argument leaves suppressTransaction off, so the
            // statements run inside the transaction EF Core opens for the migration, and a failure
            // part way through takes the earlier deletes back with it. PaymentPostings goes first
            // because its rows carry InvoiceVatSummaryId, which points at InvoiceVatSummaries.
            migrationBuilder.Sql("DELETE vat.PaymentPostings", false);
            // InvoicePostings also hangs off InvoiceVatSummaries through InvoiceVatSummaryId, so
            // it too must be empty before its parent is deleted. DELETE, unlike TRUNCATE, does not
            // reset SQL Server identity seeds, so the int Id columns of InvoicePostings,
            // PaymentPostings and VatGroupAmounts keep counting from their last value after this
            // runs.
            migrationBuilder.Sql("DELETE vat.InvoicePostings", false);
            // VatPostings refers to VatSummaries through the required VatSummaryId key with
            // cascade delete. Clearing it first means deleting the summaries below finds no
            // dependent rows left for the cascade to handle.
            migrationBuilder.Sql("DELETE vat.VatPostings", false);
            // Runs only after both owned posting tables are empty, so no row here is still
            // referenced when it is removed.
            migrationBuilder.Sql("DELETE vat.InvoiceVatSummaries", false);
            // Safe at this point because VatPostings, its only dependent table in this model, was
            // cleared two statements earlier.
            migrationBuilder.Sql("DELETE vat.VatSummaries", false);
            // VatGroupAmounts rows belong to a VatReport through VatReportId, so this table is
            // emptied before VatReports.
            migrationBuilder.Sql("DELETE vat.VatGroupAmounts", false);
            migrationBuilder.Sql("DELETE vat.VatReports", false);
            // PostingCheckpoints is keyed by TenantId alone and has no foreign key to any other
            // table in this model, so its place in the order does not matter; after this line no
            // tenant has a checkpoint row.
            migrationBuilder.Sql("DELETE vat.PostingCheckpoints", false);
            // OutboxMessages holds both plain OutboxMessage rows and TenantOutboxMessage rows,
            // told apart by the Discriminator column, so this one statement clears both kinds.
            migrationBuilder.Sql("DELETE vat.OutboxMessages", false);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // MaxIdentifierLength 128 matches the SQL Server limit on identifier length, so EF
            // Core shortens generated names such as key and index names to fit it. ProductVersion
            // records the EF Core version that produced this model.
            modelBuilder
                .HasAnnotation("ProductVersion", "8.0.8")
                .HasAnnotation("Relational:MaxIdentifierLength", 128);

            // Makes IDENTITY the default value-generation strategy for the model's generated
            // integer keys. The owned collections below still name UseIdentityColumn on their own
            // Id columns.
            SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder);

            // Root of a table-per-hierarchy mapping: this type and TenantOutboxMessage further
            // down share the OutboxMessages table.
            modelBuilder.Entity("Obbenix.Fa.BuildingBlocks.Application.Outbox.OutboxMessage", b =>
                {
                    // This Guid key carries no ValueGeneratedOnAdd, unlike PostingCheckpoint's
                    // key, so EF Core does not create a value for it on insert and the code adding
                    // a message has to set it.
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier");

                    // Required and unbounded, so a message body of any length is accepted but null
                    // is rejected on save.
                    b.Property<string>("Data")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    // Holds which CLR type a row belongs to. The two values used in this model,
                    // "OutboxMessage" with 13 characters and "TenantOutboxMessage" with 19, both
                    // fit within the 21 characters allowed here.
                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(21)
                        .HasColumnType("nvarchar(21)");

                    // A non-nullable DateTime, so every message row has an OccurredOn value.
                    b.Property<DateTime>("OccurredOn")
                        .HasColumnType("datetime2");

                    // Declared as DateTime? and so the only nullable column of the base type; a
                    // row may be stored without a ProcessedDate.
                    b.Property<DateTime?>("ProcessedDate")
                        .HasColumnType("datetime2");

                    // Stored next to Data as unbounded required text; both must be present for a
                    // row to be saved.
                    b.Property<string>("Type")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    b.HasKey("Id");

                    b.ToTable("OutboxMessages", "vat");

                    // Rows of the base type get "OutboxMessage" in the Discriminator column; rows
                    // of the subtype get the value set in its own block.
                    b.HasDiscriminator().HasValue("OutboxMessage");

                    // Table-per-hierarchy keeps all outbox rows in one table, which is why a
                    // single DELETE in Up clears both kinds.
                    b.UseTphMappingStrategy();
                });

            // First block for InvoiceVatSummary: scalar columns, keys and a complex value. Its
            // owned posting collections are added in the second block for the same type further
            // down.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.InvoiceVatSummary", b =>
                {
                    // The key is stored in a column named "id" in lower case, while the property
                    // keeps the name Id; SQL written by hand must use the column name.
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("id");

                    // Part of the alternate key below, together with TenantId and PersonRole.
                    b.Property<int>("InvoiceNumber")
                        .HasColumnType("int");

                    // Stored as a plain int column and included in the alternate key.
                    b.Property<int>("PersonRole")
                        .HasColumnType("int");

                    // Holds the tenant as a Guid; it is not indexed on its own here but leads the
                    // alternate key.
                    b.Property<Guid>("TenantId")
                        .HasColumnType("uniqueidentifier");

                    // A complex property has no key and no table of its own: its FcValue and Value
                    // are stored as columns of InvoiceVatSummaries. The property is reached
                    // through the field _invoiceTotalAmount, and the second string names the
                    // CurrencyAmount type it holds.
                    b.ComplexProperty<Dictionary<string, object>>("_invoiceTotalAmount", "Obbenix.Fa.Vats.Application.Domain.InvoiceVatSummary._invoiceTotalAmount#CurrencyAmount", b1 =>
                        {
                            // A required complex property cannot be null; every summary row must
                            // carry both amounts.
                            b1.IsRequired();

                            // decimal(18,2) allows 18 digits, 2 of them after the point, so the
                            // largest value is 9999999999999999.99 and an amount such as 10.125
                            // cannot be kept with its third decimal place.
                            b1.Property<decimal>("FcValue")
                                .HasPrecision(18, 2)
                                .HasColumnType("decimal(18,2)");

                            // Same precision as FcValue, so both figures of one amount carry
                            // exactly two decimal places.
                            b1.Property<decimal>("Value")
                                .HasPrecision(18, 2)
                                .HasColumnType("decimal(18,2)");
                        });

                    // The Guid Id is the primary key, which the owned posting tables point at
                    // through InvoiceVatSummaryId.
                    b.HasKey("Id");

                    // An alternate key is a unique constraint, so there can be at most one summary
                    // for each combination of tenant, invoice number and person role; inserting a
                    // second summary for, say, invoice 42 with the same role and tenant fails.
                    b.HasAlternateKey("TenantId", "InvoiceNumber", "PersonRole");

                    // Maps the summary to InvoiceVatSummaries in the vat schema, the table Up
                    // clears after both posting tables.
                    b.ToTable("InvoiceVatSummaries", "vat");
                });

            // PostingCheckpoint stores one int Value per tenant and has no relationship to any
            // other entity in this model.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.PostingCheckpoint", b =>
                {
                    // The tenant id is itself the primary key, so there is at most one checkpoint
                    // row per tenant. It is marked ValueGeneratedOnAdd, so EF Core may create the
                    // Guid itself when a row is inserted without one.
                    b.Property<Guid>("TenantId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uniqueidentifier");

                    // The single int value kept for the tenant.
                    b.Property<int>("Value")
                        .HasColumnType("int");

                    // Makes TenantId the primary key, so saving a second row for the same tenant
                    // fails.
                    b.HasKey("TenantId");

                    b.ToTable("PostingCheckpoints", "vat");
                });

            // First block for VatPosting: only the key and the foreign-key column. The link to
            // VatSummary and the owned value types come in the second block for this type.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.VatPosting", b =>
                {
                    // A Guid key without ValueGeneratedOnAdd, so the code creating a posting
                    // supplies it.
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier");

                    // Foreign-key column to VatSummaries. It is a Guid, not a nullable Guid, so
                    // every posting belongs to exactly one summary.
                    b.Property<Guid>("VatSummaryId")
                        .HasColumnType("uniqueidentifier");

                    b.HasKey("Id");

                    // The index makes finding all postings of one summary cheap, including the
                    // lookup SQL Server does when a summary is deleted and its postings cascade.
                    b.HasIndex("VatSummaryId");

                    // Maps the posting to VatPostings in the vat schema; the owned types below
                    // share this table.
                    b.ToTable("VatPostings", "vat");
                });

            // First block for VatReport. The report's properties are mapped through private fields
            // such as _dateFrom, and each is given a column name without the underscore.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.VatReport", b =>
                {
                    // The key column is named Id explicitly, in contrast with the lower-case "id"
                    // used by the two summary tables.
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("Id");

                    // The property is the field _dateFrom, but the column is DateFrom; SQL must
                    // use the column name and LINQ the field name.
                    b.Property<DateOnly>("_dateFrom")
                        .HasColumnType("date")
                        .HasColumnName("DateFrom");

                    // DateOnly maps to SQL date, so no time of day is stored with the period
                    // bounds.
                    b.Property<DateOnly>("_dateUntil")
                        .HasColumnType("date")
                        .HasColumnName("DateUntil");

                    // GenerationDate, unlike the period bounds, is a datetime2 and so keeps the
                    // time of day.
                    b.Property<DateTime>("_generationDate")
                        .HasColumnType("datetime2")
                        .HasColumnName("GenerationDate");

                    // Stored as bit: 1 for true, 0 for false.
                    b.Property<bool>("_isPaymentBased")
                        .HasColumnType("bit")
                        .HasColumnName("IsPaymentBased");

                    // IsReconciliation is a separate bit flag; nothing in the model ties it to the
                    // other flags.
                    b.Property<bool>("_isReconciliation")
                        .HasColumnType("bit")
                        .HasColumnName("IsReconciliation");

                    // IsSimplified is the third bit flag stored for each report.
                    b.Property<bool>("_isSimplified")
                        .HasColumnType("bit")
                        .HasColumnName("IsSimplified");

                    // The tenant is kept as a plain column with no key or index on it in this
                    // model.
                    b.Property<Guid>("_tenantId")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("TenantId");

                    // Id is the primary key, which VatGroupAmounts references through VatReportId.
                    b.HasKey("Id");

                    b.ToTable("VatReports", "vat");
                });

            // VatSummary carries seven identifying columns and two complex values, and is the
            // parent VatPosting refers to.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.VatSummary", b =>
                {
                    // Like InvoiceVatSummary, the key lives in a lower-case "id" column.
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("id");

                    // AccountId is one of the seven columns of the alternate key below.
                    b.Property<int>("AccountId")
                        .HasColumnType("int");

                    // AmountType is stored as a plain int and takes part in the alternate key.
                    b.Property<int>("AmountType")
                        .HasColumnType("int");

                    // DateOnly stored as SQL date, so two postings on the same calendar day share
                    // this part of the key whatever their time.
                    b.Property<DateOnly>("Date")
                        .HasColumnType("date");

                    // Leads the seven-column alternate key, so summaries of different tenants
                    // never collide.
                    b.Property<Guid>("TenantId")
                        .HasColumnType("uniqueidentifier");

                    // VatId is stored as a plain int column and is part of the alternate key.
                    b.Property<int>("VatId")
                        .HasColumnType("int");

                    // Because VatQuote and VatRate are part of the unique key and are stored with
                    // two decimal places, values that agree to two places count as the same key;
                    // 7.7 is stored as 7.70 and matches an existing 7.70.
                    b.Property<decimal>("VatQuote")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(18,2)");

                    // VatRate uses the same decimal(18,2) precision as VatQuote, and both form
                    // part of the key.
                    b.Property<decimal>("VatRate")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(18,2)");

                    // The modify date is a required complex value whose single DateTime is stored
                    // as a column of VatSummaries.
                    b.ComplexProperty<Dictionary<string, object>>("_modifyDate", "Obbenix.Fa.Vats.Application.Domain.VatSummary._modifyDate#ModifyDate", b1 =>
                        {
                            b1.IsRequired();

                            // datetime2 keeps the time of day, unlike the date column above.
                            b1.Property<DateTime>("Value")
                                .HasColumnType("datetime2");
                        });

                    // Complex values nest: _totalAmount holds NetAmount and VatAmount, each a
                    // CurrencyAmount with FcValue and Value, so four decimal columns end up on
                    // each summary row.
                    b.ComplexProperty<Dictionary<string, object>>("_totalAmount", "Obbenix.Fa.Vats.Application.Domain.VatSummary._totalAmount#Amount", b1 =>
                        {
                            b1.IsRequired();

                            // Every level is marked required, so a summary cannot be saved with a
                            // missing net amount.
                            b1.ComplexProperty<Dictionary<string, object>>("NetAmount", "Obbenix.Fa.Vats.Application.Domain.VatSummary._totalAmount#Amount.NetAmount#CurrencyAmount", b2 =>
                                {
                                    b2.IsRequired();

                                    // Same decimal(18,2) limits as the other money columns: at
                                    // most 16 digits before the point and 2 after.
                                    b2.Property<decimal>("FcValue")
                                        .HasPrecision(18, 2)
                                        .HasColumnType("decimal(18,2)");

                                    // The second figure of the net amount uses the same precision
                                    // as FcValue.
                                    b2.Property<decimal>("Value")
                                        .HasPrecision(18, 2)
                                        .HasColumnType("decimal(18,2)");
                                });

                            // The VAT part of the total is stored the same way as the net part,
                            // side by side on the summary row.
                            b1.ComplexProperty<Dictionary<string, object>>("VatAmount", "Obbenix.Fa.Vats.Application.Domain.VatSummary._totalAmount#Amount.VatAmount#CurrencyAmount", b2 =>
                                {
                                    // A required VAT amount, so both halves of the total must be
                                    // present on save.
                                    b2.IsRequired();

                                    // FcValue of the VAT amount keeps two decimal places like
                                    // every other amount in this model.
                                    b2.Property<decimal>("FcValue")
                                        .HasPrecision(18, 2)
                                        .HasColumnType("decimal(18,2)");

                                    // Value of the VAT amount, stored with the same two-decimal
                                    // precision.
                                    b2.Property<decimal>("Value")
                                        .HasPrecision(18, 2)
                                        .HasColumnType("decimal(18,2)");
                                });
                        });

                    // The Guid Id is the primary key that VatPostings.VatSummaryId points at.
                    b.HasKey("Id");

                    // A unique constraint over seven columns: tenant, VAT id, rate, quote,
                    // account, amount type and date. Two summaries may share six of them; they
                    // must differ in at least one, for example the same tenant, VAT id, rates,
                    // account and type on two different dates.
                    b.HasAlternateKey("TenantId", "VatId", "VatRate", "VatQuote", "AccountId", "AmountType", "Date");

                    // Maps the summary to VatSummaries, which Up clears only after VatPostings.
                    b.ToTable("VatSummaries", "vat");
                });

            // Subtype of OutboxMessage stored in the same OutboxMessages table.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Infrastructure.Outbox.TenantOutboxMessage", b =>
                {
                    // Naming the base type puts this type's rows into the base table instead of a
                    // table of its own.
                    b.HasBaseType("Obbenix.Fa.BuildingBlocks.Application.Outbox.OutboxMessage");

                    // Under table-per-hierarchy the TenantId column exists on every row, but plain
                    // OutboxMessage rows have no value for it, so the column is nullable in the
                    // table even though the property is a non-nullable Guid.
                    b.Property<Guid>("TenantId")
                        .HasColumnType("uniqueidentifier");

                    // Rows written through this type get "TenantOutboxMessage" in the
                    // Discriminator column, which is how EF Core tells them apart when reading.
                    b.HasDiscriminator().HasValue("TenantOutboxMessage");
                });

            // Second block for InvoiceVatSummary, adding its two owned collections: invoice
            // postings and payment postings.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.InvoiceVatSummary", b =>
                {
                    // An owned collection lives in its own table, InvoicePostings, is reached
                    // through the private field _postings, and cannot exist without its summary.
                    b.OwnsMany("Obbenix.Fa.Vats.Application.Domain.InvoicePosting", "_postings", b1 =>
                        {
                            // A shadow foreign-key column that ties each posting row to its
                            // summary's Guid id.
                            b1.Property<Guid>("InvoiceVatSummaryId")
                                .HasColumnType("uniqueidentifier");

                            // The int Id is generated by the database on insert, so new postings
                            // of one summary get increasing numbers.
                            b1.Property<int>("Id")
                                .ValueGeneratedOnAdd()
                                .HasColumnType("int");

                            // Sets IDENTITY explicitly on the Id of each owned row; the numbers
                            // come from one counter for the whole table, not one per summary.
                            SqlServerPropertyBuilderExtensions.UseIdentityColumn(b1.Property<int>("Id"));

                            // The key pairs the owner's id with the identity, so one posting is
                            // found by summary id plus its own number.
                            b1.HasKey("InvoiceVatSummaryId", "Id");

                            b1.ToTable("InvoicePostings", "vat");

                            // Links the collection to its owner, so loading a summary brings its
                            // postings with it and removing the summary takes them out.
                            b1.WithOwner()
                                .HasForeignKey("InvoiceVatSummaryId");

                            // AccountId is owned one-to-one and table-split into the same
                            // InvoicePostings row; its key columns are renamed copies of the
                            // posting's two key columns.
                            b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.AccountId", "Account", b2 =>
                                {
                                    // The owned type's key copies the posting's key, so each
                                    // posting row holds exactly one account.
                                    b2.Property<Guid>("InvoicePostingInvoiceVatSummaryId")
                                        .HasColumnType("uniqueidentifier");

                                    // Second half of the owned key, matching the posting's int
                                    // identity.
                                    b2.Property<int>("InvoicePostingId")
                                        .HasColumnType("int");

                                    // The account number itself, as a plain int column on the
                                    // posting row.
                                    b2.Property<int>("Id")
                                        .HasColumnType("int");

                                    // A key equal to the parent's key means owner and owned values
                                    // share one row and never outnumber each other.
                                    b2.HasKey("InvoicePostingInvoiceVatSummaryId", "InvoicePostingId");

                                    // Same table as the posting, so no join is needed to read the
                                    // account.
                                    b2.ToTable("InvoicePostings", "vat");

                                    // The two-column foreign key points back at the posting row
                                    // that owns this account.
                                    b2.WithOwner()
                                        .HasForeignKey("InvoicePostingInvoiceVatSummaryId", "InvoicePostingId");
                                });

                            // Amount is itself owned and in turn owns NetAmount and VatAmount, so
                            // the money of a posting is spread over nested owned types within the
                            // same row.
                            b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.Amount", "Amount", b2 =>
                                {
                                    // The Amount key again copies the posting's two key columns.
                                    b2.Property<Guid>("InvoicePostingInvoiceVatSummaryId")
                                        .HasColumnType("uniqueidentifier");

                                    // The int half of the Amount key, matching the posting's
                                    // identity.
                                    b2.Property<int>("InvoicePostingId")
                                        .HasColumnType("int");

                                    // Amount has no columns of its own, only the nested amounts
                                    // below carry values.
                                    b2.HasKey("InvoicePostingInvoiceVatSummaryId", "InvoicePostingId");

                                    // Table-split into InvoicePostings like every other owned
                                    // value of the posting.
                                    b2.ToTable("InvoicePostings", "vat");

                                    // Ties Amount back to its posting with the two-column key.
                                    b2.WithOwner()
                                        .HasForeignKey("InvoicePostingInvoiceVatSummaryId", "InvoicePostingId");

                                    // Owned names grow with depth, so the key columns here are the
                                    // Amount key names prefixed with "Amount", e.g.
                                    // AmountInvoicePostingInvoiceVatSummaryId.
                                    b2.OwnsOne("Obbenix.Fa.Vats.Application.Domain.CurrencyAmount", "NetAmount", b3 =>
                                        {
                                            // First half of the nested key, carrying the summary
                                            // id down to the third level.
                                            b3.Property<Guid>("AmountInvoicePostingInvoiceVatSummaryId")
                                                .HasColumnType("uniqueidentifier");

                                            // Second half of the nested key, carrying the
                                            // posting's identity down.
                                            b3.Property<int>("AmountInvoicePostingId")
                                                .HasColumnType("int");

                                            // Same decimal(18,2) precision as the money columns of
                                            // the summaries.
                                            b3.Property<decimal>("FcValue")
                                                .HasPrecision(18, 2)
                                                .HasColumnType("decimal(18,2)");

                                            // The second figure of the net amount, stored with the
                                            // same precision.
                                            b3.Property<decimal>("Value")
                                                .HasPrecision(18, 2)
                                                .HasColumnType("decimal(18,2)");

                                            // The third-level key still equals the posting's key,
                                            // so the net amount stays on the posting's row.
                                            b3.HasKey("AmountInvoicePostingInvoiceVatSummaryId", "AmountInvoicePostingId");

                                            // NetAmount shares the InvoicePostings table with its
                                            // parents.
                                            b3.ToTable("InvoicePostings", "vat");

                                            // Points the net amount back at the Amount it belongs
                                            // to.
                                            b3.WithOwner()
                                                .HasForeignKey("AmountInvoicePostingInvoiceVatSummaryId", "AmountInvoicePostingId");
                                        });

                                    // VatAmount repeats the layout of NetAmount under the same
                                    // Amount.
                                    b2.OwnsOne("Obbenix.Fa.Vats.Application.Domain.CurrencyAmount", "VatAmount", b3 =>
                                        {
                                            // Same prefixed key naming as NetAmount.
                                            b3.Property<Guid>("AmountInvoicePostingInvoiceVatSummaryId")
                                                .HasColumnType("uniqueidentifier");

                                            // Int half of the VatAmount key, matching the posting
                                            // identity.
                                            b3.Property<int>("AmountInvoicePostingId")
                                                .HasColumnType("int");

                                            // FcValue of the VAT part, two decimal places.
                                            b3.Property<decimal>("FcValue")
                                                .HasPrecision(18, 2)
                                                .HasColumnType("decimal(18,2)");

                                            // Value of the VAT part, with the same precision as
                                            // FcValue.
                                            b3.Property<decimal>("Value")
                                                .HasPrecision(18, 2)
                                                .HasColumnType("decimal(18,2)");

                                            // Key equal to the owning posting's key, so this
                                            // amount also lives on the posting row.
                                            b3.HasKey("AmountInvoicePostingInvoiceVatSummaryId", "AmountInvoicePostingId");

                                            // Table-split into InvoicePostings like the net
                                            // amount.
                                            b3.ToTable("InvoicePostings", "vat");

                                            // Links the VAT amount back to its Amount.
                                            b3.WithOwner()
                                                .HasForeignKey("AmountInvoicePostingInvoiceVatSummaryId", "AmountInvoicePostingId");
                                        });

                                    // Owned types that share a table are optional by default;
                                    // marking the navigation required means EF Core expects the
                                    // net amount to be present on every posting.
                                    b2.Navigation("NetAmount")
                                        .IsRequired();

                                    // The VAT amount is required in the same way.
                                    b2.Navigation("VatAmount")
                                        .IsRequired();
                                });

                            // Date wraps a DateOnly stored as SQL date on the posting row.
                            b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.Date", "Date", b2 =>
                                {
                                    // First half of the owned key, copied from the posting.
                                    b2.Property<Guid>("InvoicePostingInvoiceVatSummaryId")
                                        .HasColumnType("uniqueidentifier");

                                    // Int half of the owned key.
                                    b2.Property<int>("InvoicePostingId")
                                        .HasColumnType("int");

                                    // A SQL date column, so no time of day is kept for the posting
                                    // date.
                                    b2.Property<DateOnly>("Value")
                                        .HasColumnType("date");

                                    // Same two-column key as every other owned value of an invoice
                                    // posting.
                                    b2.HasKey("InvoicePostingInvoiceVatSummaryId", "InvoicePostingId");

                                    // Shares the InvoicePostings row.
                                    b2.ToTable("InvoicePostings", "vat");

                                    // Points back at the owning posting.
                                    b2.WithOwner()
                                        .HasForeignKey("InvoicePostingInvoiceVatSummaryId", "InvoicePostingId");
                                });

                            // DebitCredit stores a single bool, which SQL Server holds as bit.
                            b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.DebitCredit", "DebitCredit", b2 =>
                                {
                                    // Owned key copied from the posting.
                                    b2.Property<Guid>("InvoicePostingInvoiceVatSummaryId")
                                        .HasColumnType("uniqueidentifier");

                                    // Int half of the owned key.
                                    b2.Property<int>("InvoicePostingId")
                                        .HasColumnType("int");

                                    // One bit column holding the debit/credit flag as true or
                                    // false.
                                    b2.Property<bool>("Value")
                                        .HasColumnType("bit");

                                    // Key equal to the posting's key.
                                    b2.HasKey("InvoicePostingInvoiceVatSummaryId", "InvoicePostingId");

                                    // Shares the InvoicePostings row.
                                    b2.ToTable("InvoicePostings", "vat");

                                    // Points back at the owning posting.
                                    b2.WithOwner()
                                        .HasForeignKey("InvoicePostingInvoiceVatSummaryId", "InvoicePostingId");
                                });

                            // ModifyDate keeps a full datetime2, unlike the date-only posting
                            // Date.
                            b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.ModifyDate", "ModifyDate", b2 =>
                                {
                                    // Owned key copied from the posting.
                                    b2.Property<Guid>("InvoicePostingInvoiceVatSummaryId")
                                        .HasColumnType("uniqueidentifier");

                                    // Int half of the owned key.
                                    b2.Property<int>("InvoicePostingId")
                                        .HasColumnType("int");

                                    // datetime2 keeps both date and time of day.
                                    b2.Property<DateTime>("Value")
                                        .HasColumnType("datetime2");

                                    // Same key as the posting.
                                    b2.HasKey("InvoicePostingInvoiceVatSummaryId", "InvoicePostingId");

                                    // Shares the InvoicePostings row.
                                    b2.ToTable("InvoicePostings", "vat");

                                    // Points back at the owning posting.
                                    b2.WithOwner()
                                        .HasForeignKey("InvoicePostingInvoiceVatSummaryId", "InvoicePostingId");
                                });

                            // PostingId is a Guid value kept apart from the row's own int
                            // identity; the two are not linked by the model.
                            b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.PostingId", "PostingId", b2 =>
                                {
                                    // Owned key copied from the posting.
                                    b2.Property<Guid>("InvoicePostingInvoiceVatSummaryId")
                                        .HasColumnType("uniqueidentifier");

                                    // Int half of the owned key.
                                    b2.Property<int>("InvoicePostingId")
                                        .HasColumnType("int");

                                    // A Guid stored as uniqueidentifier; no unique constraint is
                                    // placed on it here.
                                    b2.Property<Guid>("Value")
                                        .HasColumnType("uniqueidentifier");

                                    // Same key as the posting.
                                    b2.HasKey("InvoicePostingInvoiceVatSummaryId", "InvoicePostingId");

                                    // Shares the InvoicePostings row.
                                    b2.ToTable("InvoicePostings", "vat");

                                    // Points back at the owning posting.
                                    b2.WithOwner()
                                        .HasForeignKey("InvoicePostingInvoiceVatSummaryId", "InvoicePostingId");
                                });

                            // Text holds a required string of any length.
                            b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.Text", "Text", b2 =>
                                {
                                    // Owned key copied from the posting.
                                    b2.Property<Guid>("InvoicePostingInvoiceVatSummaryId")
                                        .HasColumnType("uniqueidentifier");

                                    // Int half of the owned key.
                                    b2.Property<int>("InvoicePostingId")
                                        .HasColumnType("int");

                                    // Required, so saving a posting whose Text value is null
                                    // fails.
                                    b2.Property<string>("Value")
                                        .IsRequired()
                                        .HasColumnType("nvarchar(max)");

                                    // Same key as the posting.
                                    b2.HasKey("InvoicePostingInvoiceVatSummaryId", "InvoicePostingId");

                                    // Shares the InvoicePostings row.
                                    b2.ToTable("InvoicePostings", "vat");

                                    // Points back at the owning posting.
                                    b2.WithOwner()
                                        .HasForeignKey("InvoicePostingInvoiceVatSummaryId", "InvoicePostingId");
                                });

                            // The Transaction navigation holds a TransactionId made of a document
                            // number and a Guid.
                            b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.TransactionId", "Transaction", b2 =>
                                {
                                    // Owned key copied from the posting.
                                    b2.Property<Guid>("InvoicePostingInvoiceVatSummaryId")
                                        .HasColumnType("uniqueidentifier");

                                    // Int half of the owned key.
                                    b2.Property<int>("InvoicePostingId")
                                        .HasColumnType("int");

                                    // The document number, stored as int.
                                    b2.Property<int>("DocumentNumber")
                                        .HasColumnType("int");

                                    // This "Id" is a value column of the owned type, not a key;
                                    // the key is the pair of copied columns below.
                                    b2.Property<Guid>("Id")
                                        .HasColumnType("uniqueidentifier");

                                    // Same key as the posting.
                                    b2.HasKey("InvoicePostingInvoiceVatSummaryId", "InvoicePostingId");

                                    // Shares the InvoicePostings row.
                                    b2.ToTable("InvoicePostings", "vat");

                                    // Points back at the owning posting.
                                    b2.WithOwner()
                                        .HasForeignKey("InvoicePostingInvoiceVatSummaryId", "InvoicePostingId");
                                });

                            // The Vat navigation holds a VatId with an int Id and the Quote and
                            // Rate decimals; unlike VatSummary, these are plain values with no
                            // unique constraint.
                            b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.VatId", "Vat", b2 =>
                                {
                                    // Owned key copied from the posting.
                                    b2.Property<Guid>("InvoicePostingInvoiceVatSummaryId")
                                        .HasColumnType("uniqueidentifier");

                                    // Int half of the owned key.
                                    b2.Property<int>("InvoicePostingId")
                                        .HasColumnType("int");

                                    // A value column of the owned type, not a key.
                                    b2.Property<int>("Id")
                                        .HasColumnType("int");

                                    // Two decimal places, so a quote given with more places cannot
                                    // be stored exactly.
                                    b2.Property<decimal>("Quote")
                                        .HasPrecision(18, 2)
                                        .HasColumnType("decimal(18,2)");

                                    // Rate uses the same decimal(18,2) precision as Quote.
                                    b2.Property<decimal>("Rate")
                                        .HasPrecision(18, 2)
                                        .HasColumnType("decimal(18,2)");

                                    // Same key as the posting.
                                    b2.HasKey("InvoicePostingInvoiceVatSummaryId", "InvoicePostingId");

                                    // Shares the InvoicePostings row.
                                    b2.ToTable("InvoicePostings", "vat");

                                    // Points back at the owning posting.
                                    b2.WithOwner()
                                        .HasForeignKey("InvoicePostingInvoiceVatSummaryId", "InvoicePostingId");
                                });

                            // Marks the account as required on every invoice posting; the
                            // navigations after it do the same for each owned value.
                            b1.Navigation("Account")
                                .IsRequired();

                            // Amount is required, so every posting carries both nested amounts.
                            b1.Navigation("Amount")
                                .IsRequired();

                            // The posting date must be present.
                            b1.Navigation("Date")
                                .IsRequired();

                            // The debit/credit flag must be present.
                            b1.Navigation("DebitCredit")
                                .IsRequired();

                            // The modify date must be present.
                            b1.Navigation("ModifyDate")
                                .IsRequired();

                            // The posting id value must be present.
                            b1.Navigation("PostingId")
                                .IsRequired();

                            // The text must be present.
                            b1.Navigation("Text")
                                .IsRequired();

                            // The transaction reference must be present.
                            b1.Navigation("Transaction")
                                .IsRequired();

                            // The VAT id, quote and rate must be present.
                            b1.Navigation("Vat")
                                .IsRequired();
                        });

                    // Payment postings mirror invoice postings in their own table, but hold a
                    // CurrencyAmount directly instead of an Amount pair and carry no account or
                    // VAT id.
                    b.OwnsMany("Obbenix.Fa.Vats.Application.Domain.PaymentPosting", "_payments", b1 =>
                        {
                            // Shadow foreign key back to the owning summary.
                            b1.Property<Guid>("InvoiceVatSummaryId")
                                .HasColumnType("uniqueidentifier");

                            // Database-generated int, as for invoice postings.
                            b1.Property<int>("Id")
                                .ValueGeneratedOnAdd()
                                .HasColumnType("int");

                            // IDENTITY on the payment posting Id; the counter is per table, shared
                            // by all summaries.
                            SqlServerPropertyBuilderExtensions.UseIdentityColumn(b1.Property<int>("Id"));

                            // Composite key of summary id and identity.
                            b1.HasKey("InvoiceVatSummaryId", "Id");

                            // Maps the collection to PaymentPostings, the first table cleared in
                            // Up.
                            b1.ToTable("PaymentPostings", "vat");

                            // Ties each payment posting to its summary.
                            b1.WithOwner()
                                .HasForeignKey("InvoiceVatSummaryId");

                            // A single CurrencyAmount owned directly, so the key columns carry the
                            // PaymentPosting prefix with no extra "Amount" level.
                            b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.CurrencyAmount", "Amount", b2 =>
                                {
                                    // Owned key copied from the payment posting.
                                    b2.Property<Guid>("PaymentPostingInvoiceVatSummaryId")
                                        .HasColumnType("uniqueidentifier");

                                    // Int half of the owned key.
                                    b2.Property<int>("PaymentPostingId")
                                        .HasColumnType("int");

                                    // Two decimal places, like every other money column.
                                    b2.Property<decimal>("FcValue")
                                        .HasPrecision(18, 2)
                                        .HasColumnType("decimal(18,2)");

                                    // Value stored with the same two-decimal precision as FcValue.
                                    b2.Property<decimal>("Value")
                                        .HasPrecision(18, 2)
                                        .HasColumnType("decimal(18,2)");

                                    // Key equal to the payment posting's key, so the amount sits
                                    // on its row.
                                    b2.HasKey("PaymentPostingInvoiceVatSummaryId", "PaymentPostingId");

                                    // Shares the PaymentPostings row.
                                    b2.ToTable("PaymentPostings", "vat");

                                    // Points back at the owning payment posting.
                                    b2.WithOwner()
                                        .HasForeignKey("PaymentPostingInvoiceVatSummaryId", "PaymentPostingId");
                                });

                            // Date wraps a DateOnly stored as SQL date.
                            b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.Date", "Date", b2 =>
                                {
                                    // Owned key copied from the payment posting.
                                    b2.Property<Guid>("PaymentPostingInvoiceVatSummaryId")
                                        .HasColumnType("uniqueidentifier");

                                    // Int half of the owned key.
                                    b2.Property<int>("PaymentPostingId")
                                        .HasColumnType("int");

                                    // Stored without a time of day.
                                    b2.Property<DateOnly>("Value")
                                        .HasColumnType("date");

                                    // Same key as the payment posting.
                                    b2.HasKey("PaymentPostingInvoiceVatSummaryId", "PaymentPostingId");

                                    // Shares the PaymentPostings row.
                                    b2.ToTable("PaymentPostings", "vat");

                                    // Points back at the owning payment posting.
                                    b2.WithOwner()
                                        .HasForeignKey("PaymentPostingInvoiceVatSummaryId", "PaymentPostingId");
                                });

                            // DebitCredit as a single bit column.
                            b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.DebitCredit", "DebitCredit", b2 =>
                                {
                                    // Owned key copied from the payment posting.
                                    b2.Property<Guid>("PaymentPostingInvoiceVatSummaryId")
                                        .HasColumnType("uniqueidentifier");

                                    // Int half of the owned key.
                                    b2.Property<int>("PaymentPostingId")
                                        .HasColumnType("int");

                                    // true or false stored as bit.
                                    b2.Property<bool>("Value")
                                        .HasColumnType("bit");

                                    // Same key as the payment posting.
                                    b2.HasKey("PaymentPostingInvoiceVatSummaryId", "PaymentPostingId");

                                    // Shares the PaymentPostings row.
                                    b2.ToTable("PaymentPostings", "vat");

                                    // Points back at the owning payment posting.
                                    b2.WithOwner()
                                        .HasForeignKey("PaymentPostingInvoiceVatSummaryId", "PaymentPostingId");
                                });

                            // ModifyDate keeps date and time as datetime2.
                            b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.ModifyDate", "ModifyDate", b2 =>
                                {
                                    // Owned key copied from the payment posting.
                                    b2.Property<Guid>("PaymentPostingInvoiceVatSummaryId")
                                        .HasColumnType("uniqueidentifier");

                                    // Int half of the owned key.
                                    b2.Property<int>("PaymentPostingId")
                                        .HasColumnType("int");

                                    // datetime2 keeps the time of day.
                                    b2.Property<DateTime>("Value")
                                        .HasColumnType("datetime2");

                                    // Same key as the payment posting.
                                    b2.HasKey("PaymentPostingInvoiceVatSummaryId", "PaymentPostingId");

                                    // Shares the PaymentPostings row.
                                    b2.ToTable("PaymentPostings", "vat");

                                    // Points back at the owning payment posting.
                                    b2.WithOwner()
                                        .HasForeignKey("PaymentPostingInvoiceVatSummaryId", "PaymentPostingId");
                                });

                            // A Guid posting id separate from the int identity of the row.
                            b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.PostingId", "PostingId", b2 =>
                                {
                                    // Owned key copied from the payment posting.
                                    b2.Property<Guid>("PaymentPostingInvoiceVatSummaryId")
                                        .HasColumnType("uniqueidentifier");

                                    // Int half of the owned key.
                                    b2.Property<int>("PaymentPostingId")
                                        .HasColumnType("int");

                                    // Stored as uniqueidentifier with no unique constraint.
                                    b2.Property<Guid>("Value")
                                        .HasColumnType("uniqueidentifier");

                                    // Same key as the payment posting.
                                    b2.HasKey("PaymentPostingInvoiceVatSummaryId", "PaymentPostingId");

                                    // Shares the PaymentPostings row.
                                    b2.ToTable("PaymentPostings", "vat");

                                    // Points back at the owning payment posting.
                                    b2.WithOwner()
                                        .HasForeignKey("PaymentPostingInvoiceVatSummaryId", "PaymentPostingId");
                                });

                            // Required text of any length.
                            b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.Text", "Text", b2 =>
                                {
                                    // Owned key copied from the payment posting.
                                    b2.Property<Guid>("PaymentPostingInvoiceVatSummaryId")
                                        .HasColumnType("uniqueidentifier");

                                    // Int half of the owned key.
                                    b2.Property<int>("PaymentPostingId")
                                        .HasColumnType("int");

                                    // Null text fails on save.
                                    b2.Property<string>("Value")
                                        .IsRequired()
                                        .HasColumnType("nvarchar(max)");

                                    // Same key as the payment posting.
                                    b2.HasKey("PaymentPostingInvoiceVatSummaryId", "PaymentPostingId");

                                    // Shares the PaymentPostings row.
                                    b2.ToTable("PaymentPostings", "vat");

                                    // Points back at the owning payment posting.
                                    b2.WithOwner()
                                        .HasForeignKey("PaymentPostingInvoiceVatSummaryId", "PaymentPostingId");
                                });

                            // The Transaction navigation holds a document number and a Guid, as on
                            // invoice postings.
                            b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.TransactionId", "Transaction", b2 =>
                                {
                                    // Owned key copied from the payment posting.
                                    b2.Property<Guid>("PaymentPostingInvoiceVatSummaryId")
                                        .HasColumnType("uniqueidentifier");

                                    // Int half of the owned key.
                                    b2.Property<int>("PaymentPostingId")
                                        .HasColumnType("int");

                                    // The document number as int.
                                    b2.Property<int>("DocumentNumber")
                                        .HasColumnType("int");

                                    // A value column named Id, not a key.
                                    b2.Property<Guid>("Id")
                                        .HasColumnType("uniqueidentifier");

                                    // Same key as the payment posting.
                                    b2.HasKey("PaymentPostingInvoiceVatSummaryId", "PaymentPostingId");

                                    // Shares the PaymentPostings row.
                                    b2.ToTable("PaymentPostings", "vat");

                                    // Points back at the owning payment posting.
                                    b2.WithOwner()
                                        .HasForeignKey("PaymentPostingInvoiceVatSummaryId", "PaymentPostingId");
                                });

                            // Each of the seven owned values of a payment posting is marked
                            // required, starting with the amount.
                            b1.Navigation("Amount")
                                .IsRequired();

                            // The date must be present.
                            b1.Navigation("Date")
                                .IsRequired();

                            // The debit/credit flag must be present.
                            b1.Navigation("DebitCredit")
                                .IsRequired();

                            // The modify date must be present.
                            b1.Navigation("ModifyDate")
                                .IsRequired();

                            // The posting id must be present.
                            b1.Navigation("PostingId")
                                .IsRequired();

                            // The text must be present.
                            b1.Navigation("Text")
                                .IsRequired();

                            // The transaction reference must be present.
                            b1.Navigation("Transaction")
                                .IsRequired();
                        });

                    // Navigations named by field, so EF Core reads and fills the private _payments
                    // and _postings collections directly.
                    b.Navigation("_payments");

                    // The invoice postings are reached through the private _postings field in the
                    // same way.
                    b.Navigation("_postings");
                });

            // Second block for VatPosting: its link to VatSummary and its owned value types.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.VatPosting", b =>
                {
                    // The null navigation name and the empty WithMany mean neither class has a
                    // navigation to the other; the link exists only as VatSummaryId. Cascade
                    // delete makes SQL Server remove a summary's postings when the summary is
                    // deleted, and IsRequired makes the key mandatory.
                    b.HasOne("Obbenix.Fa.Vats.Application.Domain.VatSummary", null)
                        .WithMany()
                        .HasForeignKey("VatSummaryId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Amount is owned and table-split into VatPostings. Because the posting key is
                    // a single Guid, every owned key here is one column, VatPostingId.
                    b.OwnsOne("Obbenix.Fa.Vats.Application.Domain.Amount", "Amount", b1 =>
                        {
                            // Single-column owned key, copied from the posting's Id.
                            b1.Property<Guid>("VatPostingId")
                                .HasColumnType("uniqueidentifier");

                            // Key equal to the posting's key, so Amount lives on the posting row.
                            b1.HasKey("VatPostingId");

                            // Shares the VatPostings table.
                            b1.ToTable("VatPostings", "vat");

                            // Points back at the owning posting.
                            b1.WithOwner()
                                .HasForeignKey("VatPostingId");

                            // NetAmount nests inside Amount; its key is prefixed to
                            // AmountVatPostingId.
                            b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.CurrencyAmount", "NetAmount", b2 =>
                                {
                                    // Nested key, still equal to the posting's Id.
                                    b2.Property<Guid>("AmountVatPostingId")
                                        .HasColumnType("uniqueidentifier");

                                    // Two decimal places, like every other money column.
                                    b2.Property<decimal>("FcValue")
                                        .HasPrecision(18, 2)
                                        .HasColumnType("decimal(18,2)");

                                    // Value stored with the same precision as FcValue.
                                    b2.Property<decimal>("Value")
                                        .HasPrecision(18, 2)
                                        .HasColumnType("decimal(18,2)");

                                    // Same single-column key as the posting.
                                    b2.HasKey("AmountVatPostingId");

                                    // Shares the VatPostings row.
                                    b2.ToTable("VatPostings", "vat");

                                    // Points back at the owning Amount.
                                    b2.WithOwner()
                                        .HasForeignKey("AmountVatPostingId");
                                });

                            // VatAmount repeats the NetAmount layout.
                            b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.CurrencyAmount", "VatAmount", b2 =>
                                {
                                    // Nested key with the same prefix.
                                    b2.Property<Guid>("AmountVatPostingId")
                                        .HasColumnType("uniqueidentifier");

                                    // FcValue of the VAT part with two decimal places.
                                    b2.Property<decimal>("FcValue")
                                        .HasPrecision(18, 2)
                                        .HasColumnType("decimal(18,2)");

                                    // Value of the VAT part, same precision.
                                    b2.Property<decimal>("Value")
                                        .HasPrecision(18, 2)
                                        .HasColumnType("decimal(18,2)");

                                    // Same single-column key as the posting.
                                    b2.HasKey("AmountVatPostingId");

                                    // Shares the VatPostings row.
                                    b2.ToTable("VatPostings", "vat");

                                    // Points back at the owning Amount.
                                    b2.WithOwner()
                                        .HasForeignKey("AmountVatPostingId");
                                });

                            // Both nested amounts are required, so neither may be missing on a VAT
                            // posting.
                            b1.Navigation("NetAmount")
                                .IsRequired();

                            // The VAT amount is required as well.
                            b1.Navigation("VatAmount")
                                .IsRequired();
                        });

                    // DebitCredit stored as one bit column on the posting row.
                    b.OwnsOne("Obbenix.Fa.Vats.Application.Domain.DebitCredit", "DebitCredit", b1 =>
                        {
                            // Owned key copied from the posting.
                            b1.Property<Guid>("VatPostingId")
                                .HasColumnType("uniqueidentifier");

                            // The flag as bit.
                            b1.Property<bool>("Value")
                                .HasColumnType("bit");

                            // Same key as the posting.
                            b1.HasKey("VatPostingId");

                            // Shares the VatPostings row.
                            b1.ToTable("VatPostings", "vat");

                            // Points back at the owning posting.
                            b1.WithOwner()
                                .HasForeignKey("VatPostingId");
                        });

                    // ModifyDate keeps date and time as datetime2.
                    b.OwnsOne("Obbenix.Fa.Vats.Application.Domain.ModifyDate", "ModifyDate", b1 =>
                        {
                            // Owned key copied from the posting.
                            b1.Property<Guid>("VatPostingId")
                                .HasColumnType("uniqueidentifier");

                            // datetime2 keeps the time of day.
                            b1.Property<DateTime>("Value")
                                .HasColumnType("datetime2");

                            // Same key as the posting.
                            b1.HasKey("VatPostingId");

                            // Shares the VatPostings row.
                            b1.ToTable("VatPostings", "vat");

                            // Points back at the owning posting.
                            b1.WithOwner()
                                .HasForeignKey("VatPostingId");
                        });

                    // Text holds a required string of any length.
                    b.OwnsOne("Obbenix.Fa.Vats.Application.Domain.Text", "Text", b1 =>
                        {
                            // Owned key copied from the posting.
                            b1.Property<Guid>("VatPostingId")
                                .HasColumnType("uniqueidentifier");

                            // Null text fails on save.
                            b1.Property<string>("Value")
                                .IsRequired()
                                .HasColumnType("nvarchar(max)");

                            // Same key as the posting.
                            b1.HasKey("VatPostingId");

                            // Shares the VatPostings row.
                            b1.ToTable("VatPostings", "vat");

                            // Points back at the owning posting.
                            b1.WithOwner()
                                .HasForeignKey("VatPostingId");
                        });

                    // The Transaction navigation holds a document number and a Guid.
                    b.OwnsOne("Obbenix.Fa.Vats.Application.Domain.TransactionId", "Transaction", b1 =>
                        {
                            // Owned key copied from the posting.
                            b1.Property<Guid>("VatPostingId")
                                .HasColumnType("uniqueidentifier");

                            // The document number as int.
                            b1.Property<int>("DocumentNumber")
                                .HasColumnType("int");

                            // A value column named Id, not a key.
                            b1.Property<Guid>("Id")
                                .HasColumnType("uniqueidentifier");

                            // Same key as the posting.
                            b1.HasKey("VatPostingId");

                            // Shares the VatPostings row.
                            b1.ToTable("VatPostings", "vat");

                            // Points back at the owning posting.
                            b1.WithOwner()
                                .HasForeignKey("VatPostingId");
                        });

                    // All five owned values of a VAT posting are required, starting with the
                    // amount.
                    b.Navigation("Amount")
                        .IsRequired();

                    // The debit/credit flag must be present.
                    b.Navigation("DebitCredit")
                        .IsRequired();

                    // The modify date must be present.
                    b.Navigation("ModifyDate")
                        .IsRequired();

                    // The text must be present.
                    b.Navigation("Text")
                        .IsRequired();

                    // The transaction reference must be present.
                    b.Navigation("Transaction")
                        .IsRequired();
                });

            // Second block for VatReport, adding its owned collection of per-group amounts.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.VatReport", b =>
                {
                    // Group amounts live in their own VatGroupAmounts table, reached through the
                    // private _vatGroups field, and exist only as part of a report.
                    b.OwnsMany("Obbenix.Fa.Vats.Application.Domain.VatGroupAmount", "_vatGroups", b1 =>
                        {
                            // Shadow foreign key to the report's Guid Id.
                            b1.Property<Guid>("VatReportId")
                                .HasColumnType("uniqueidentifier");

                            // Database-generated int, numbered by one counter across all reports.
                            b1.Property<int>("Id")
                                .ValueGeneratedOnAdd()
                                .HasColumnType("int");

                            // IDENTITY on the group amount Id; DELETE in Up does not reset this
                            // counter.
                            SqlServerPropertyBuilderExtensions.UseIdentityColumn(b1.Property<int>("Id"));

                            // Required text with an explicit column name equal to the property
                            // name.
                            b1.Property<string>("Code")
                                .IsRequired()
                                .HasColumnType("nvarchar(max)")
                                .HasColumnName("Code");

                            // decimal(18,2), so a rate is kept to two decimal places.
                            b1.Property<decimal>("Rate")
                                .HasPrecision(18, 2)
                                .HasColumnType("decimal(18,2)")
                                .HasColumnName("Rate");

                            // Composite key of report id and identity.
                            b1.HasKey("VatReportId", "Id");

                            // Maps the collection to VatGroupAmounts, cleared in Up before
                            // VatReports.
                            b1.ToTable("VatGroupAmounts", "vat");

                            // Ties each group amount to its report.
                            b1.WithOwner()
                                .HasForeignKey("VatReportId");

                            // Amount nests NetAmount and VatAmount, table-split into the
                            // VatGroupAmounts row like the posting amounts.
                            b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.Amount", "Amount", b2 =>
                                {
                                    // Owned key copied from the group amount.
                                    b2.Property<Guid>("VatGroupAmountVatReportId")
                                        .HasColumnType("uniqueidentifier");

                                    // Int half of the owned key.
                                    b2.Property<int>("VatGroupAmountId")
                                        .HasColumnType("int");

                                    // Key equal to the group amount's key.
                                    b2.HasKey("VatGroupAmountVatReportId", "VatGroupAmountId");

                                    // Shares the VatGroupAmounts row.
                                    b2.ToTable("VatGroupAmounts", "vat");

                                    // Points back at the owning group amount.
                                    b2.WithOwner()
                                        .HasForeignKey("VatGroupAmountVatReportId", "VatGroupAmountId");

                                    // NetAmount key columns carry an extra "Amount" prefix for the
                                    // extra level.
                                    b2.OwnsOne("Obbenix.Fa.Vats.Application.Domain.CurrencyAmount", "NetAmount", b3 =>
                                        {
                                            // Nested key, first half.
                                            b3.Property<Guid>("AmountVatGroupAmountVatReportId")
                                                .HasColumnType("uniqueidentifier");

                                            // Nested key, second half.
                                            b3.Property<int>("AmountVatGroupAmountId")
                                                .HasColumnType("int");

                                            // Two decimal places.
                                            b3.Property<decimal>("FcValue")
                                                .HasPrecision(18, 2)
                                                .HasColumnType("decimal(18,2)");

                                            // Value stored with the same precision as FcValue.
                                            b3.Property<decimal>("Value")
                                                .HasPrecision(18, 2)
                                                .HasColumnType("decimal(18,2)");

                                            // Still equal to the group amount's key.
                                            b3.HasKey("AmountVatGroupAmountVatReportId", "AmountVatGroupAmountId");

                                            // Shares the VatGroupAmounts row.
                                            b3.ToTable("VatGroupAmounts", "vat");

                                            // Points back at the owning Amount.
                                            b3.WithOwner()
                                                .HasForeignKey("AmountVatGroupAmountVatReportId", "AmountVatGroupAmountId");
                                        });

                                    // VatAmount repeats the NetAmount layout.
                                    b2.OwnsOne("Obbenix.Fa.Vats.Application.Domain.CurrencyAmount", "VatAmount", b3 =>
                                        {
                                            // Nested key, first half.
                                            b3.Property<Guid>("AmountVatGroupAmountVatReportId")
                                                .HasColumnType("uniqueidentifier");

                                            // Nested key, second half.
                                            b3.Property<int>("AmountVatGroupAmountId")
                                                .HasColumnType("int");

                                            // Two decimal places.
                                            b3.Property<decimal>("FcValue")
                                                .HasPrecision(18, 2)
                                                .HasColumnType("decimal(18,2)");

                                            // Value stored with the same precision.
                                            b3.Property<decimal>("Value")
                                                .HasPrecision(18, 2)
                                                .HasColumnType("decimal(18,2)");

                                            // Still equal to the group amount's key.
                                            b3.HasKey("AmountVatGroupAmountVatReportId", "AmountVatGroupAmountId");

                                            // Shares the VatGroupAmounts row.
                                            b3.ToTable("VatGroupAmounts", "vat");

                                            // Points back at the owning Amount.
                                            b3.WithOwner()
                                                .HasForeignKey("AmountVatGroupAmountVatReportId", "AmountVatGroupAmountId");
                                        });

                                    // Both nested amounts are required on every group amount.
                                    b2.Navigation("NetAmount")
                                        .IsRequired();

                                    // The VAT amount is required as well.
                                    b2.Navigation("VatAmount")
                                        .IsRequired();
                                });

                            // The Amount itself is required, so a group row always carries both
                            // net and VAT figures.
                            b1.Navigation("Amount")
                                .IsRequired();
                        });

                    // EF Core fills the report's private _vatGroups collection directly.
                    b.Navigation("_vatGroups");
                });
        }
    }
}
