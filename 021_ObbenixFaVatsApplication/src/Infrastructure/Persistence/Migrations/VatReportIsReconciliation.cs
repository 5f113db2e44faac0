/*
 * Adds a required bit column, IsReconciliation, to the vat.VatReports table, and Down removes it
 * again. BuildTargetModel describes the full entity model as it stands once Up has run: four root
 * entities (InvoiceVatSummary, PostingCheckpoint, VatReport and VatSummary) plus the value objects
 * they own. Owned single values are split into extra columns of their owner's table. Owned
 * collections get their own tables, keyed by the owner's key plus an identity Id. Up and Down
 * change only the one column; the rest of the model is described, not altered, here.
 */
#nullable disable

using System;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Migrations;

/// <inheritdoc />
[DbContext(typeof(VatDbContext))]
[Migration("20240214140604_VatReportIsReconciliation")]
public class VatReportIsReconciliation : Migration
{
    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // The column is NOT NULL, so a default is needed when rows already exist. SQL Server fills
        // every existing VatReports row with the default, so each earlier report reads back with
        // IsReconciliation = false. Without a default, adding a non-nullable column to a populated
        // table is rejected. The column maps to the _isReconciliation field declared further down
        // in BuildTargetModel.
        migrationBuilder.AddColumn<bool>(
            name: "IsReconciliation",
            schema: "vat",
            table: "VatReports",
            type: "bit",
            nullable: false,
            defaultValue: false);
    }

    /// <inheritdoc />
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // Dropping the column discards every stored flag. Running Down and then Up again leaves
        // all reports at false, including any that had been set to true.
        migrationBuilder.DropColumn(
            name: "IsReconciliation",
            schema: "vat",
            table: "VatReports");
    }

    /// <inheritdoc />
    protected override void BuildTargetModel(ModelBuilder modelBuilder)
    {
        // Describes the model that Up produces, so later model changes can be compared against it.
        // The 128-character identifier limit matches SQL Server's maximum name length, which
        // bounds the long generated key column names used by the nested owned types below.
        modelBuilder
            .HasAnnotation("ProductVersion", "8.0.1")
            .HasAnnotation("Relational:MaxIdentifierLength", 128);

        // Makes identity the default value strategy for integer keys. The int Id columns of the
        // owned collections (InvoicePostings, PaymentPostings, VatGroupAmounts, VatPostings) are
        // therefore filled by the database on insert, not by the application.
        SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder);

        // Scalar columns and keys of InvoiceVatSummary; its owned posting and payment collections
        // are configured in a second block for the same entity further down.
        modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.InvoiceVatSummary", b =>
        {
            // The Guid key is stored in a column named with a lowercase "id", unlike VatReport,
            // which uses "Id". Queries written by hand against the table must use this exact
            // column name.
            b.Property<Guid>("Id")
                .HasColumnType("uniqueidentifier")
                .HasColumnName("id");

            // InvoiceNumber and PersonRole are plain int columns and, together with TenantId, form
            // the alternate key declared below.
            b.Property<int>("InvoiceNumber")
                .HasColumnType("int");

            b.Property<int>("PersonRole")
                .HasColumnType("int");

            b.Property<Guid>("TenantId")
                .HasColumnType("uniqueidentifier");

            // A complex property has no key and no table of its own; its members become columns of
            // InvoiceVatSummaries. IsRequired means the whole value can never be null, so both
            // amount columns are non-nullable.
            b.ComplexProperty<Dictionary<string, object>>("_invoiceTotalAmount", "Obbenix.Fa.Vats.Application.Domain.InvoiceVatSummary._invoiceTotalAmount#CurrencyAmount", b1 =>
                {
                    b1.IsRequired();

                    // decimal(18,2) keeps 16 digits before the point and 2 after. A value such as
                    // 1234.567 cannot be stored with its third decimal digit; only two decimal
                    // places survive a save.
                    b1.Property<decimal>("FcValue")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(18,2)");

                    b1.Property<decimal>("Value")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(18,2)");
                });

            // The primary key is the Guid Id; the owned collection tables below point back to it
            // through InvoiceVatSummaryId.
            b.HasKey("Id");

            // The alternate key becomes a unique constraint on (TenantId, InvoiceNumber,
            // PersonRole). Inserting a second summary with the same three values fails in the
            // database. EF Core also treats key properties as read-only once an entity is tracked,
            // so these three values cannot be changed on a loaded summary.
            b.HasAlternateKey("TenantId", "InvoiceNumber", "PersonRole");

            b.ToTable("InvoiceVatSummaries", "vat");
        });

        // PostingCheckpoint keeps one row per tenant, because TenantId is the whole primary key. A
        // second checkpoint for the same tenant is a key conflict.
        modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.PostingCheckpoint", b =>
        {
            // ValueGeneratedOnAdd on a Guid key lets EF Core create a Guid on the client when the
            // property still holds its default value at insert time. A caller that sets TenantId
            // explicitly keeps that value.
            b.Property<Guid>("TenantId")
                .ValueGeneratedOnAdd()
                .HasColumnType("uniqueidentifier");

            // The checkpoint value is a datetime2, which keeps date and time of day, unlike the
            // date-only columns used for postings.
            b.Property<DateTime>("Value")
                .HasColumnType("datetime2");

            b.HasKey("TenantId");

            b.ToTable("PostingCheckpoints", "vat");
        });

        // VatReport maps private fields (names starting with an underscore) to columns with plain
        // names through HasColumnName. EF Core reads and writes the fields directly, so renaming a
        // field needs the matching string here.
        modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.VatReport", b =>
        {
            b.Property<Guid>("Id")
                .HasColumnType("uniqueidentifier")
                .HasColumnName("Id");

            // _dateFrom and _dateUntil are DateOnly values stored as SQL date, so no time of day
            // is kept for the report period bounds.
            b.Property<DateOnly>("_dateFrom")
                .HasColumnType("date")
                .HasColumnName("DateFrom");

            b.Property<DateOnly>("_dateUntil")
                .HasColumnType("date")
                .HasColumnName("DateUntil");

            // _generationDate is a full datetime2 value, unlike the two period bounds.
            b.Property<DateTime>("_generationDate")
                .HasColumnType("datetime2")
                .HasColumnName("GenerationDate");

            b.Property<bool>("_isPaymentBased")
                .HasColumnType("bit")
                .HasColumnName("IsPaymentBased");

            // This is the field that the column added by Up is bound to. Its bit column is
            // non-nullable, consistent with the AddColumn call above.
            b.Property<bool>("_isReconciliation")
                .HasColumnType("bit")
                .HasColumnName("IsReconciliation");

            b.Property<bool>("_isSimplified")
                .HasColumnType("bit")
                .HasColumnName("IsSimplified");

            // The tenant of a report is an ordinary column here. No alternate key or uniqueness is
            // declared on it, so several reports may share a tenant and period.
            b.Property<Guid>("_tenantId")
                .HasColumnType("uniqueidentifier")
                .HasColumnName("TenantId");

            // VatReport's Guid primary key; its owned VatGroupAmounts rows point back to it
            // through VatReportId.
            b.HasKey("Id");

            b.ToTable("VatReports", "vat");
        });

        // Scalar columns and keys of VatSummary; its owned postings collection is configured in a
        // later block.
        modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.VatSummary", b =>
        {
            b.Property<Guid>("Id")
                .HasColumnType("uniqueidentifier")
                .HasColumnName("id");

            // AccountId, AmountType and VatId are stored as plain int columns.
            b.Property<int>("AccountId")
                .HasColumnType("int");

            b.Property<int>("AmountType")
                .HasColumnType("int");

            b.Property<DateOnly>("Date")
                .HasColumnType("date");

            b.Property<Guid>("TenantId")
                .HasColumnType("uniqueidentifier");

            b.Property<int>("VatId")
                .HasColumnType("int");

            // VatQuote and VatRate are part of the seven-column alternate key below. Because they
            // are stored with two decimals, two rates that differ only beyond the second decimal
            // place end up as the same stored key value.
            b.Property<decimal>("VatQuote")
                .HasPrecision(18, 2)
                .HasColumnType("decimal(18,2)");

            b.Property<decimal>("VatRate")
                .HasPrecision(18, 2)
                .HasColumnType("decimal(18,2)");

            // A nested complex property: _totalAmount holds NetAmount and VatAmount, each with
            // FcValue and Value. That puts four required decimal(18,2) columns directly in
            // VatSummaries, with no extra table or key.
            b.ComplexProperty<Dictionary<string, object>>("_totalAmount", "Obbenix.Fa.Vats.Application.Domain.VatSummary._totalAmount#Amount", b1 =>
                {
                    // Required at every level, so none of the four amount columns can be null and
                    // a summary can never be saved without its total.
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

            // The Guid Id is the primary key; VatPostings rows refer to it through VatSummaryId.
            b.HasKey("Id");

            // A unique constraint over all seven columns allows only one summary per tenant, VAT
            // id, rate, quote, account, amount type and date. For example, a second row for the
            // same tenant and account on the same Date with the same VAT values and AmountType is
            // rejected. As key properties, these values cannot be edited once an entity is
            // tracked.
            b.HasAlternateKey("TenantId", "VatId", "VatRate", "VatQuote", "AccountId", "AmountType", "Date");

            b.ToTable("VatSummaries", "vat");
        });

        // The second block for the same entity name adds to the configuration above; it sets up
        // the owned collections once every root entity has its columns and keys.
        modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.InvoiceVatSummary", b =>
        {
            // Each InvoicePosting is an owned entity stored in its own InvoicePostings table. Its
            // key is (InvoiceVatSummaryId, Id), so rows cannot exist without a parent summary and
            // are loaded and saved only through the _postings field.
            b.OwnsMany("Obbenix.Fa.Vats.Application.Domain.InvoicePosting", "_postings", b1 =>
                {
                    b1.Property<Guid>("InvoiceVatSummaryId")
                        .HasColumnType("uniqueidentifier");

                    b1.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    // The identity Id is database-generated, so a new posting gets its Id only
                    // after it is inserted. The composite key still includes the owner's Id.
                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b1.Property<int>("Id"));

                    b1.HasKey("InvoiceVatSummaryId", "Id");

                    b1.ToTable("InvoicePostings", "vat");

                    // The foreign key ties each posting row to its summary. Owned entities are
                    // removed with their owner, so deleting a summary also deletes its postings.
                    b1.WithOwner()
                        .HasForeignKey("InvoiceVatSummaryId");

                    // Account is owned one-to-one and mapped into the same InvoicePostings table
                    // (table splitting). Its key is the posting's two key columns, so it adds
                    // columns, not rows; its Id becomes one more int column.
                    b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.AccountId", "Account", b2 =>
                        {
                            b2.Property<Guid>("InvoicePostingInvoiceVatSummaryId")
                                .HasColumnType("uniqueidentifier");

                            b2.Property<int>("InvoicePostingId")
                                .HasColumnType("int");

                            b2.Property<int>("Id")
                                .HasColumnType("int");

                            // The owned value reuses the owner's key as both primary and foreign
                            // key. That is how EF Core shares the single table row between the
                            // posting and each of its parts.
                            b2.HasKey("InvoicePostingInvoiceVatSummaryId", "InvoicePostingId");

                            b2.ToTable("InvoicePostings", "vat");

                            b2.WithOwner()
                                .HasForeignKey("InvoicePostingInvoiceVatSummaryId", "InvoicePostingId");
                        });

                    // Amount is itself owned by the posting and in turn owns NetAmount and
                    // VatAmount, giving three levels that all live in InvoicePostings. Each deeper
                    // level prefixes its key column names with its navigation name, such as
                    // AmountInvoicePostingId.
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

                            // NetAmount and VatAmount are both CurrencyAmount, with a Value and an
                            // FcValue each. The posting table therefore carries four decimal(18,2)
                            // amount columns for them.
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

                            // Marking these navigations required means EF Core expects the owned
                            // values to be present and maps their columns as non-nullable. Without
                            // it, an owned value whose columns were all null would be read back as
                            // absent.
                            b2.Navigation("NetAmount")
                                .IsRequired();

                            b2.Navigation("VatAmount")
                                .IsRequired();
                        });

                    // Date wraps a single DateOnly value stored as a SQL date column in the
                    // posting row.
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

                    // DebitCredit wraps a single bool, stored as a bit column in the posting row.
                    b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.DebitCredit", "DebitCredit", b2 =>
                        {
                            b2.Property<Guid>("InvoicePostingInvoiceVatSummaryId")
                                .HasColumnType("uniqueidentifier");

                            b2.Property<int>("InvoicePostingId")
                                .HasColumnType("int");

                            b2.Property<bool>("Value")
                                .HasColumnType("bit");

                            b2.HasKey("InvoicePostingInvoiceVatSummaryId", "InvoicePostingId");

                            b2.ToTable("InvoicePostings", "vat");

                            b2.WithOwner()
                                .HasForeignKey("InvoicePostingInvoiceVatSummaryId", "InvoicePostingId");
                        });

                    // Text wraps a required nvarchar(max) string. Null is not accepted, while an
                    // empty string passes the NOT NULL rule.
                    b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.Text", "Text", b2 =>
                        {
                            b2.Property<Guid>("InvoicePostingInvoiceVatSummaryId")
                                .HasColumnType("uniqueidentifier");

                            b2.Property<int>("InvoicePostingId")
                                .HasColumnType("int");

                            b2.Property<string>("Value")
                                .IsRequired()
                                .HasColumnType("nvarchar(max)");

                            b2.HasKey("InvoicePostingInvoiceVatSummaryId", "InvoicePostingId");

                            b2.ToTable("InvoicePostings", "vat");

                            b2.WithOwner()
                                .HasForeignKey("InvoicePostingInvoiceVatSummaryId", "InvoicePostingId");
                        });

                    // TransactionId carries two values, an int DocumentNumber and a Guid Id, both
                    // stored as columns in the posting row.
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

                    // VatId holds the VAT Id together with its Quote and Rate. Both decimals are
                    // kept with two decimal places, like the matching VatSummary columns.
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

                    // All seven owned parts of an invoice posting are required, so a posting
                    // cannot be saved with any of them missing.
                    b1.Navigation("Account")
                        .IsRequired();

                    b1.Navigation("Amount")
                        .IsRequired();

                    b1.Navigation("Date")
                        .IsRequired();

                    b1.Navigation("DebitCredit")
                        .IsRequired();

                    b1.Navigation("Text")
                        .IsRequired();

                    b1.Navigation("Transaction")
                        .IsRequired();

                    b1.Navigation("Vat")
                        .IsRequired();
                });

            // Payments use the same pattern as invoice postings but in their own PaymentPostings
            // table. They have fewer parts: no Account and no Vat, and a single CurrencyAmount in
            // place of a net/VAT Amount pair.
            b.OwnsMany("Obbenix.Fa.Vats.Application.Domain.PaymentPosting", "_payments", b1 =>
                {
                    b1.Property<Guid>("InvoiceVatSummaryId")
                        .HasColumnType("uniqueidentifier");

                    b1.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    // Payment ids come from their own identity column, separate from the identity
                    // of InvoicePostings.
                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b1.Property<int>("Id"));

                    b1.HasKey("InvoiceVatSummaryId", "Id");

                    b1.ToTable("PaymentPostings", "vat");

                    b1.WithOwner()
                        .HasForeignKey("InvoiceVatSummaryId");

                    // Here Amount is a CurrencyAmount directly, so a payment stores just one Value
                    // and one FcValue column.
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

                    // The five owned parts of a payment are all required.
                    b1.Navigation("Amount")
                        .IsRequired();

                    b1.Navigation("Date")
                        .IsRequired();

                    b1.Navigation("DebitCredit")
                        .IsRequired();

                    b1.Navigation("Text")
                        .IsRequired();

                    b1.Navigation("Transaction")
                        .IsRequired();
                });

            // Both collections are reached through backing fields, _payments and _postings. EF
            // Core populates those fields rather than public properties, so the field names must
            // match these strings.
            b.Navigation("_payments");

            b.Navigation("_postings");
        });

        // VatReport owns a collection of per-group amounts, stored in the VatGroupAmounts table.
        modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.VatReport", b =>
        {
            // Each VatGroupAmount row is keyed by (VatReportId, Id), with a database-generated Id.
            // It is saved only as part of its report and is removed with it.
            b.OwnsMany("Obbenix.Fa.Vats.Application.Domain.VatGroupAmount", "_vatGroups", b1 =>
                {
                    b1.Property<Guid>("VatReportId")
                        .HasColumnType("uniqueidentifier");

                    b1.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b1.Property<int>("Id"));

                    // Code is a required nvarchar(max) string with its column name set explicitly.
                    // nvarchar(max) columns cannot be used as index key columns in SQL Server.
                    b1.Property<string>("Code")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("Code");

                    // The group rate uses the same two-decimal precision as the other VAT rates in
                    // this model.
                    b1.Property<decimal>("Rate")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(18,2)")
                        .HasColumnName("Rate");

                    b1.HasKey("VatReportId", "Id");

                    b1.ToTable("VatGroupAmounts", "vat");

                    b1.WithOwner()
                        .HasForeignKey("VatReportId");

                    // A group's Amount holds a net and a VAT CurrencyAmount. Each adds Value and
                    // FcValue columns to VatGroupAmounts, through the same three-level key naming
                    // used for invoice postings.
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

                    // The amount is required, so every group row must carry both net and VAT
                    // values.
                    b1.Navigation("Amount")
                        .IsRequired();
                });

            b.Navigation("_vatGroups");
        });

        // VatSummary owns its postings, stored in their own VatPostings table.
        modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.VatSummary", b =>
        {
            // A VatPosting has Amount, DebitCredit, Text and Transaction parts but no Account,
            // Date or Vat. The owning VatSummary row already carries AccountId, Date, VatId,
            // VatRate and VatQuote in its alternate key.
            b.OwnsMany("Obbenix.Fa.Vats.Application.Domain.VatPosting", "_postings", b1 =>
                {
                    b1.Property<Guid>("VatSummaryId")
                        .HasColumnType("uniqueidentifier");

                    b1.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    // Ids are database identities, and the primary key is (VatSummaryId, Id).
                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b1.Property<int>("Id"));

                    b1.HasKey("VatSummaryId", "Id");

                    b1.ToTable("VatPostings", "vat");

                    b1.WithOwner()
                        .HasForeignKey("VatSummaryId");

                    b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.Amount", "Amount", b2 =>
                        {
                            b2.Property<Guid>("VatPostingVatSummaryId")
                                .HasColumnType("uniqueidentifier");

                            b2.Property<int>("VatPostingId")
                                .HasColumnType("int");

                            b2.HasKey("VatPostingVatSummaryId", "VatPostingId");

                            b2.ToTable("VatPostings", "vat");

                            b2.WithOwner()
                                .HasForeignKey("VatPostingVatSummaryId", "VatPostingId");

                            // NetAmount and VatAmount become four decimal(18,2) columns in
                            // VatPostings, keyed by the AmountVatPosting-prefixed owner columns.
                            b2.OwnsOne("Obbenix.Fa.Vats.Application.Domain.CurrencyAmount", "NetAmount", b3 =>
                                {
                                    b3.Property<Guid>("AmountVatPostingVatSummaryId")
                                        .HasColumnType("uniqueidentifier");

                                    b3.Property<int>("AmountVatPostingId")
                                        .HasColumnType("int");

                                    b3.Property<decimal>("FcValue")
                                        .HasPrecision(18, 2)
                                        .HasColumnType("decimal(18,2)");

                                    b3.Property<decimal>("Value")
                                        .HasPrecision(18, 2)
                                        .HasColumnType("decimal(18,2)");

                                    b3.HasKey("AmountVatPostingVatSummaryId", "AmountVatPostingId");

                                    b3.ToTable("VatPostings", "vat");

                                    b3.WithOwner()
                                        .HasForeignKey("AmountVatPostingVatSummaryId", "AmountVatPostingId");
                                });

                            b2.OwnsOne("Obbenix.Fa.Vats.Application.Domain.CurrencyAmount", "VatAmount", b3 =>
                                {
                                    b3.Property<Guid>("AmountVatPostingVatSummaryId")
                                        .HasColumnType("uniqueidentifier");

                                    b3.Property<int>("AmountVatPostingId")
                                        .HasColumnType("int");

                                    b3.Property<decimal>("FcValue")
                                        .HasPrecision(18, 2)
                                        .HasColumnType("decimal(18,2)");

                                    b3.Property<decimal>("Value")
                                        .HasPrecision(18, 2)
                                        .HasColumnType("decimal(18,2)");

                                    b3.HasKey("AmountVatPostingVatSummaryId", "AmountVatPostingId");

                                    b3.ToTable("VatPostings", "vat");

                                    b3.WithOwner()
                                        .HasForeignKey("AmountVatPostingVatSummaryId", "AmountVatPostingId");
                                });

                            b2.Navigation("NetAmount")
                                .IsRequired();

                            b2.Navigation("VatAmount")
                                .IsRequired();
                        });

                    b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.DebitCredit", "DebitCredit", b2 =>
                        {
                            b2.Property<Guid>("VatPostingVatSummaryId")
                                .HasColumnType("uniqueidentifier");

                            b2.Property<int>("VatPostingId")
                                .HasColumnType("int");

                            b2.Property<bool>("Value")
                                .HasColumnType("bit");

                            b2.HasKey("VatPostingVatSummaryId", "VatPostingId");

                            b2.ToTable("VatPostings", "vat");

                            b2.WithOwner()
                                .HasForeignKey("VatPostingVatSummaryId", "VatPostingId");
                        });

                    b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.Text", "Text", b2 =>
                        {
                            b2.Property<Guid>("VatPostingVatSummaryId")
                                .HasColumnType("uniqueidentifier");

                            b2.Property<int>("VatPostingId")
                                .HasColumnType("int");

                            b2.Property<string>("Value")
                                .IsRequired()
                                .HasColumnType("nvarchar(max)");

                            b2.HasKey("VatPostingVatSummaryId", "VatPostingId");

                            b2.ToTable("VatPostings", "vat");

                            b2.WithOwner()
                                .HasForeignKey("VatPostingVatSummaryId", "VatPostingId");
                        });

                    b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.TransactionId", "Transaction", b2 =>
                        {
                            b2.Property<Guid>("VatPostingVatSummaryId")
                                .HasColumnType("uniqueidentifier");

                            b2.Property<int>("VatPostingId")
                                .HasColumnType("int");

                            b2.Property<int>("DocumentNumber")
                                .HasColumnType("int");

                            b2.Property<Guid>("Id")
                                .HasColumnType("uniqueidentifier");

                            b2.HasKey("VatPostingVatSummaryId", "VatPostingId");

                            b2.ToTable("VatPostings", "vat");

                            b2.WithOwner()
                                .HasForeignKey("VatPostingVatSummaryId", "VatPostingId");
                        });

                    // All four owned parts are required, so none of their columns may be null for
                    // a stored VAT posting.
                    b1.Navigation("Amount")
                        .IsRequired();

                    b1.Navigation("DebitCredit")
                        .IsRequired();

                    b1.Navigation("Text")
                        .IsRequired();

                    b1.Navigation("Transaction")
                        .IsRequired();
                });

            // The posting collection is reached through the _postings backing field of VatSummary,
            // which has the same name as the field used on InvoiceVatSummary but holds a different
            // posting type.
            b.Navigation("_postings");
        });
#pragma warning restore 612, 618
    }
}
