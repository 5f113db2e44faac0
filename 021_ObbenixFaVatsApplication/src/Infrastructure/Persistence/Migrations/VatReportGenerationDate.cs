/*
 * Adds a required GenerationDate column to vat.VatReports and describes the full database model as
 * it stands once that column exists. Up runs when the migration is applied and Down when it is
 * reverted; they undo each other only in schema, because Down throws away the stored dates.
 * BuildTargetModel declares each entity, complex property and owned type of VatDbContext with its
 * table, column types and keys. It works in two passes: scalar columns and keys for the four
 * entities first, then the owned collections that InvoiceVatSummary, VatReport and VatSummary keep
 * in child tables.
 */
using System;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#nullable disable

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(VatDbContext))]
    [Migration("20240213140038_VatReportGenerationDate")]
    public class VatReportGenerationDate : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is NOT NULL, so rows already in VatReports need a value when it is added,
            // and the default supplies year 1, January 1, midnight. datetime2 can hold that value,
            // which the older datetime type could not. After Up, every report saved before this
            // step reads back with GenerationDate 0001-01-01 00:00:00. Code that shows, sorts or
            // compares generation dates sees that value for all of those reports. DateTimeKind is
            // not stored in datetime2, so Unspecified here only shapes the literal.
            migrationBuilder.AddColumn<DateTime>(
                name: "GenerationDate",
                schema: "vat",
                table: "VatReports",
                type: "datetime2",
                nullable: false,
                defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards every stored generation date. Running Up again
            // recreates the column with the year-1 default, not the earlier values. Only this one
            // column is touched, so other VatReports columns and all other tables keep their data.
            migrationBuilder.DropColumn(
                name: "GenerationDate",
                schema: "vat",
                table: "VatReports");
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // MaxIdentifierLength records SQL Server's 128-character limit on identifiers.
            // Constraint and key names that EF builds from table and column names are shortened to
            // fit within it.
            modelBuilder
                .HasAnnotation("ProductVersion", "8.0.1")
                .HasAnnotation("Relational:MaxIdentifierLength", 128);

            // This sets SQL Server IDENTITY as the default way to generate integer keys on add.
            // Each owned collection below also calls UseIdentityColumn on its own Id, so its row
            // numbers come from the database during insert.
            SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder);

            // First pass on InvoiceVatSummary: scalar columns, the complex total and the keys. A
            // second Entity call for the same type further down adds the owned posting and payment
            // collections; both calls build one entity type.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.InvoiceVatSummary", b =>
                {
                    // The key column is named lowercase id here and in VatSummary, while VatReport
                    // uses Id. No value generation is configured for this Guid, so the value the
                    // code assigns before saving is the one stored.
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("id");

                    // InvoiceNumber and PersonRole are plain int columns. Together with TenantId
                    // they make up the alternate key below, so their values identify a summary
                    // alongside its Guid.
                    b.Property<int>("InvoiceNumber")
                        .HasColumnType("int");

                    b.Property<int>("PersonRole")
                        .HasColumnType("int");

                    // TenantId leads the alternate key, so summaries of different tenants never
                    // clash on the same invoice number and role.
                    b.Property<Guid>("TenantId")
                        .HasColumnType("uniqueidentifier");

                    // The complex property maps the private field _invoiceTotalAmount to columns
                    // inside InvoiceVatSummaries itself, with no table or key of its own. The
                    // dictionary type and the name after the hash describe the CurrencyAmount
                    // shape by name only.
                    b.ComplexProperty<Dictionary<string, object>>("_invoiceTotalAmount", "Obbenix.Fa.Vats.Application.Domain.InvoiceVatSummary._invoiceTotalAmount#CurrencyAmount", b1 =>
                        {
                            // A required complex value must be present; a summary whose total
                            // amount is null cannot be saved.
                            b1.IsRequired();

                            // decimal(18,2) allows at most 16 digits before the point and two
                            // after, so the largest amount it can store is 9999999999999999.99.
                            // FcValue and Value share this limit, as does every other decimal
                            // column in this model.
                            b1.Property<decimal>("FcValue")
                                .HasPrecision(18, 2)
                                .HasColumnType("decimal(18,2)");

                            b1.Property<decimal>("Value")
                                .HasPrecision(18, 2)
                                .HasColumnType("decimal(18,2)");
                        });

                    // Id is the primary key; the alternate key on the next line adds a second
                    // identity that must also be unique.
                    b.HasKey("Id");

                    // The alternate key becomes a unique constraint over TenantId, InvoiceNumber
                    // and PersonRole, so a tenant has at most one summary per invoice number and
                    // role. If tenant T already has a row for invoice 1001 and role 1, a second
                    // insert with those values fails with a constraint violation. As key parts,
                    // these three values cannot be changed on a tracked summary once it has been
                    // saved.
                    b.HasAlternateKey("TenantId", "InvoiceNumber", "PersonRole");

                    // Every table in this model, including the child tables of the owned
                    // collections, lives in the vat schema.
                    b.ToTable("InvoiceVatSummaries", "vat");
                });

            // TenantId is the only key of PostingCheckpoint, so there is at most one checkpoint
            // row per tenant, and it holds a single datetime2 Value.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.PostingCheckpoint", b =>
                {
                    // ValueGeneratedOnAdd on a Guid key lets EF create a new Guid when a
                    // checkpoint is added with TenantId left at Guid.Empty. A TenantId already set
                    // by the code is kept.
                    b.Property<Guid>("TenantId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uniqueidentifier");

                    // datetime2 stores no offset or kind, so a Value read back always comes as
                    // Unspecified, whatever kind it had when it was saved.
                    b.Property<DateTime>("Value")
                        .HasColumnType("datetime2");

                    b.HasKey("TenantId");

                    b.ToTable("PostingCheckpoints", "vat");
                });

            // VatReport maps private fields to columns through explicit names, such as _dateFrom
            // to DateFrom. Renaming a field changes the property name in the model, but the
            // HasColumnName calls keep the table columns as they are.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.VatReport", b =>
                {
                    // As with the other Guid keys here, no generation is configured, so the report
                    // Id comes from the code that creates the report.
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("Id");

                    // DateOnly maps to the SQL date type, which stores no time part. _dateFrom and
                    // _dateUntil are independent columns, and this model places no check between
                    // them.
                    b.Property<DateOnly>("_dateFrom")
                        .HasColumnType("date")
                        .HasColumnName("DateFrom");

                    b.Property<DateOnly>("_dateUntil")
                        .HasColumnType("date")
                        .HasColumnName("DateUntil");

                    // This is the model side of the column that Up adds: same name,
                    // GenerationDate, and same type, datetime2. It keeps the model and the
                    // database schema matching after this step. A model without this property
                    // would no longer describe that column.
                    b.Property<DateTime>("_generationDate")
                        .HasColumnType("datetime2")
                        .HasColumnName("GenerationDate");

                    // bool maps to bit, with 1 for true and 0 for false. Both flags are
                    // non-nullable because their CLR type is bool.
                    b.Property<bool>("_isPaymentBased")
                        .HasColumnType("bit")
                        .HasColumnName("IsPaymentBased");

                    b.Property<bool>("_isSimplified")
                        .HasColumnType("bit")
                        .HasColumnName("IsSimplified");

                    // The report's tenant sits in a private field mapped to TenantId. VatReport
                    // has no alternate key, so several reports with the same tenant and the same
                    // dates can coexist.
                    b.Property<Guid>("_tenantId")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("TenantId");

                    b.HasKey("Id");

                    b.ToTable("VatReports", "vat");
                });

            // First pass on VatSummary: seven scalar columns, a nested complex total and the keys.
            // Its postings are added in a later Entity call.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.VatSummary", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("id");

                    // AccountId and AmountType are int columns. Together with TenantId, VatId,
                    // VatRate, VatQuote and Date they form the seven-part alternate key below.
                    b.Property<int>("AccountId")
                        .HasColumnType("int");

                    b.Property<int>("AmountType")
                        .HasColumnType("int");

                    // Date is a date column with no time part, so within the alternate key two
                    // summaries can differ by calendar day but not by time of day.
                    b.Property<DateOnly>("Date")
                        .HasColumnType("date");

                    b.Property<Guid>("TenantId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<int>("VatId")
                        .HasColumnType("int");

                    // VatQuote and VatRate are key columns stored at two decimal places. Their
                    // stored values are what the unique constraint compares.
                    b.Property<decimal>("VatQuote")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(18,2)");

                    b.Property<decimal>("VatRate")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(18,2)");

                    // _totalAmount nests two complex values, NetAmount and VatAmount, each with an
                    // FcValue and a Value. That gives four decimal(18,2) columns inside
                    // VatSummaries and no extra table.
                    b.ComplexProperty<Dictionary<string, object>>("_totalAmount", "Obbenix.Fa.Vats.Application.Domain.VatSummary._totalAmount#Amount", b1 =>
                        {
                            b1.IsRequired();

                            // Each nested part is required as well, so a total missing either its
                            // net or its VAT part cannot be saved.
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

                    // Uniqueness spans seven columns. For one tenant, a second summary with the
                    // same VatId, VatRate, VatQuote, AccountId, AmountType and Date is rejected.
                    // Changing only Date, for example from the 1st to the 2nd of a month, gives a
                    // separate, allowed row. All seven columns are key parts and cannot change on
                    // a tracked summary after it is saved.
                    b.HasAlternateKey("TenantId", "VatId", "VatRate", "VatQuote", "AccountId", "AmountType", "Date");

                    b.ToTable("VatSummaries", "vat");
                });

            // Second pass on InvoiceVatSummary: it owns two collections, each in its own child
            // table. As owned data, they are loaded with the summary and deleted with it.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.InvoiceVatSummary", b =>
                {
                    // _postings maps to InvoicePostings. Every owned reference inside a posting is
                    // written into the same row, so one InvoicePostings row holds the posting with
                    // its account, amounts, date, debit/credit flag, text, transaction and VAT
                    // data.
                    b.OwnsMany("Obbenix.Fa.Vats.Application.Domain.InvoicePosting", "_postings", b1 =>
                        {
                            // InvoiceVatSummaryId points each posting row at its owning summary
                            // and is the first half of the composite key.
                            b1.Property<Guid>("InvoiceVatSummaryId")
                                .HasColumnType("uniqueidentifier");

                            // The posting Id is an IDENTITY column, numbered across the whole
                            // table rather than per summary. If summary A saves two postings and
                            // summary B then saves one, they get 1, 2 and 3, with keys (A,1),
                            // (A,2) and (B,3).
                            b1.Property<int>("Id")
                                .ValueGeneratedOnAdd()
                                .HasColumnType("int");

                            SqlServerPropertyBuilderExtensions.UseIdentityColumn(b1.Property<int>("Id"));

                            // The key pairs owner and number, so a posting is always reached
                            // through its summary.
                            b1.HasKey("InvoiceVatSummaryId", "Id");

                            b1.ToTable("InvoicePostings", "vat");

                            // Because the foreign key points at the owner, removing a summary also
                            // removes its posting rows.
                            b1.WithOwner()
                                .HasForeignKey("InvoiceVatSummaryId");

                            // Account is an owned reference stored in the posting's own row. Its
                            // key is the posting's two key values, so it adds columns to that row
                            // but no new row or table.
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

                            // Amount has no value columns of its own here; only its NetAmount and
                            // VatAmount parts below carry an FcValue and Value pair each, so a
                            // posting row holds four amount columns.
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

                                    // The longer key names built up through Amount and
                                    // InvoicePosting refer to the same two values as the posting's
                                    // key, since every part shares the InvoicePostings row.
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

                                    // Both parts are marked required. Without this, EF would treat
                                    // a part whose columns are all null as missing, and load it as
                                    // null.
                                    b2.Navigation("NetAmount")
                                        .IsRequired();

                                    b2.Navigation("VatAmount")
                                        .IsRequired();
                                });

                            // Date wraps one DateOnly value, stored as a date column in the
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

                            // DebitCredit holds a single bool in a bit column of the posting row.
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

                            // Text is required and stored as nvarchar(max), so any length is
                            // accepted but null is not. An empty string still counts as a value.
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

                            // A transaction is identified by an int DocumentNumber and a Guid Id,
                            // two columns in the posting row with no foreign key to another table.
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

                            // VAT data is stored as an int Id plus Quote and Rate at two decimal
                            // places, all inside the posting row and with no foreign key to
                            // another table.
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

                            // Each of the seven owned references of a posting is required, so a
                            // posting saved without one of them is rejected, and each one is
                            // loaded whenever the posting is loaded.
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

                    // _payments maps to PaymentPostings with the same key scheme as postings:
                    // owner Id plus an identity number. A payment has a single CurrencyAmount
                    // rather than a net and VAT pair, and it has no account or VAT data.
                    b.OwnsMany("Obbenix.Fa.Vats.Application.Domain.PaymentPosting", "_payments", b1 =>
                        {
                            b1.Property<Guid>("InvoiceVatSummaryId")
                                .HasColumnType("uniqueidentifier");

                            b1.Property<int>("Id")
                                .ValueGeneratedOnAdd()
                                .HasColumnType("int");

                            // Payment numbers come from the table's IDENTITY column, so, as with
                            // postings, they rise across all summaries rather than starting over
                            // for each one.
                            SqlServerPropertyBuilderExtensions.UseIdentityColumn(b1.Property<int>("Id"));

                            b1.HasKey("InvoiceVatSummaryId", "Id");

                            b1.ToTable("PaymentPostings", "vat");

                            // The owner foreign key means a summary's payment rows are deleted
                            // along with it.
                            b1.WithOwner()
                                .HasForeignKey("InvoiceVatSummaryId");

                            // This CurrencyAmount adds exactly one FcValue and Value pair to the
                            // payment row, unlike the two-part Amount used for postings.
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

                            // The payment date is a date column, and like the other parts it
                            // shares the payment's two key values.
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

                            // The payment text is required and nvarchar(max), the same rules as
                            // the posting text.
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

                            // All five owned parts of a payment are required, so every payment row
                            // must carry an amount, a date, a debit/credit flag, a text and a
                            // transaction.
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

                    // The navigations are registered under their field names, so EF fills the
                    // private _payments and _postings collections itself when a summary is loaded.
                    b.Navigation("_payments");

                    b.Navigation("_postings");
                });

            // Second pass on VatReport: its VAT groups live in VatGroupAmounts, one row per group,
            // and they are loaded and deleted together with the report.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.VatReport", b =>
                {
                    b.OwnsMany("Obbenix.Fa.Vats.Application.Domain.VatGroupAmount", "_vatGroups", b1 =>
                        {
                            b1.Property<Guid>("VatReportId")
                                .HasColumnType("uniqueidentifier");

                            // The group Id is an IDENTITY value numbered across the whole
                            // VatGroupAmounts table. Paired with VatReportId, it forms the key.
                            b1.Property<int>("Id")
                                .ValueGeneratedOnAdd()
                                .HasColumnType("int");

                            SqlServerPropertyBuilderExtensions.UseIdentityColumn(b1.Property<int>("Id"));

                            // Code is required and unbounded. Like Rate, it has an explicit column
                            // name, so the column keeps that name even if the property is renamed.
                            b1.Property<string>("Code")
                                .IsRequired()
                                .HasColumnType("nvarchar(max)")
                                .HasColumnName("Code");

                            // Rate is stored at two decimal places; a group rate with more
                            // decimals does not keep them once saved.
                            b1.Property<decimal>("Rate")
                                .HasPrecision(18, 2)
                                .HasColumnType("decimal(18,2)")
                                .HasColumnName("Rate");

                            b1.HasKey("VatReportId", "Id");

                            b1.ToTable("VatGroupAmounts", "vat");

                            // Through the owner foreign key, deleting a report removes its group
                            // rows.
                            b1.WithOwner()
                                .HasForeignKey("VatReportId");

                            // The group's Amount splits into NetAmount and VatAmount, each an
                            // FcValue and Value pair, giving four decimal columns in the group
                            // row.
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

                                    // Net and VAT parts are both required, so a group's amount
                                    // always comes back complete when loaded.
                                    b2.Navigation("NetAmount")
                                        .IsRequired();

                                    b2.Navigation("VatAmount")
                                        .IsRequired();
                                });

                            // A group without an Amount cannot be saved.
                            b1.Navigation("Amount")
                                .IsRequired();
                        });

                    // The report's groups are reached through the private _vatGroups field, which
                    // EF fills directly.
                    b.Navigation("_vatGroups");
                });

            // Second pass on VatSummary: its postings are stored in VatPostings.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.VatSummary", b =>
                {
                    // A VatPosting has amount, debit/credit, text and transaction parts but no
                    // date, account or VAT data. The owning VatSummary keeps Date, AccountId,
                    // VatId, VatRate and VatQuote as its own columns.
                    b.OwnsMany("Obbenix.Fa.Vats.Application.Domain.VatPosting", "_postings", b1 =>
                        {
                            b1.Property<Guid>("VatSummaryId")
                                .HasColumnType("uniqueidentifier");

                            b1.Property<int>("Id")
                                .ValueGeneratedOnAdd()
                                .HasColumnType("int");

                            // Identity numbering works as for invoice postings: one sequence
                            // across the whole table, combined with VatSummaryId in the key.
                            SqlServerPropertyBuilderExtensions.UseIdentityColumn(b1.Property<int>("Id"));

                            b1.HasKey("VatSummaryId", "Id");

                            b1.ToTable("VatPostings", "vat");

                            // Removing a summary removes its VatPostings rows.
                            b1.WithOwner()
                                .HasForeignKey("VatSummaryId");

                            // Amount again holds only NetAmount and VatAmount, each with its
                            // FcValue and Value, all stored in the VatPostings row.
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

                            // The transaction's DocumentNumber and Guid Id are stored in the
                            // posting row with no foreign key to another table.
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

                            // All four owned parts of a VatPosting are required, so each row must
                            // carry all of them.
                            b1.Navigation("Amount")
                                .IsRequired();

                            b1.Navigation("DebitCredit")
                                .IsRequired();

                            b1.Navigation("Text")
                                .IsRequired();

                            b1.Navigation("Transaction")
                                .IsRequired();
                        });

                    // VatSummary exposes its postings through the private _postings field, which
                    // EF fills directly on load.
                    b.Navigation("_postings");
                });
#pragma warning restore 612, 618
        }
    }
}
