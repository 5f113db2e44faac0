/*
 * Adds three required columns to the vat.InvoicePostings table so that each invoice posting row
 * can hold a text and a transaction reference, and removes them again on rollback. Up and Down
 * mirror each other column by column, so running Down after Up leaves InvoicePostings with the
 * columns it had before. BuildTargetModel describes the whole VAT model as it stands once Up has
 * run: four root entities, their complex and owned value types, and the owned posting collections
 * that sit in tables of their own. EF Core keeps this model as the migration's target model, the
 * schema the database is expected to match after Up.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.SqlServer;
using Microsoft.EntityFrameworkCore.ChangeTracking;
using System;
using System.Collections.Generic;

#nullable disable

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(VatDbContext))]
    [Migration("20240206122433_InvoiceSummaryAddTextAndTransaction")]
    public class InvoiceSummaryAddTextAndTransaction : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Column for the Value property of the owned Text type on each invoice posting, named
            // by EF Core's NavigationName_PropertyName rule for owned types, so it lines up with
            // the Text mapping further down. The column is NOT NULL, and SQL Server won't add such
            // a column to a table that already has rows unless a default is given, so every
            // existing posting gets the default here.
            migrationBuilder.AddColumn<string>(
                name: "Text_Value",
                schema: "vat",
                table: "InvoicePostings",
                type: "nvarchar(max)",
                nullable: false,
                defaultValue: "");

            // Holds the DocumentNumber of the owned TransactionId on each invoice posting. Like
            // the text column it is NOT NULL, so the default is written into every row that exists
            // when Up runs, and nothing here fills in real document numbers.
            migrationBuilder.AddColumn<int>(
                name: "Transaction_DocumentNumber",
                schema: "vat",
                table: "InvoicePostings",
                type: "int",
                nullable: false,
                defaultValue: 0);

            // Holds the Id of the owned TransactionId, matching the Guid property of that type in
            // the model below. Rows that exist before Up all get the same default value, so this
            // column can't tell old postings apart until the application rewrites them.
            migrationBuilder.AddColumn<Guid>(
                name: "Transaction_Id",
                schema: "vat",
                table: "InvoicePostings",
                type: "uniqueidentifier",
                nullable: false,
                defaultValue: new Guid("00000000-0000-0000-0000-000000000000"));
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Drops the three columns in the order Up added them; none of them carries a key,
            // index or constraint in the model below, so the order doesn't matter. Dropping them
            // discards whatever text and transaction data was stored, and running Up again brings
            // back only the defaults.
            migrationBuilder.DropColumn(
                name: "Text_Value",
                schema: "vat",
                table: "InvoicePostings");

            // Dropping the document number also drops half of the transaction reference; the Guid
            // part goes with the next call, so the pair is always removed together.
            migrationBuilder.DropColumn(
                name: "Transaction_DocumentNumber",
                schema: "vat",
                table: "InvoicePostings");

            // Last of the three drops; after this InvoicePostings has the same column set as
            // before Up ran.
            migrationBuilder.DropColumn(
                name: "Transaction_Id",
                schema: "vat",
                table: "InvoicePostings");
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "8.0.1")
                .HasAnnotation("Relational:MaxIdentifierLength", 128);

            // Makes SQL Server identity columns the default value-generation strategy for integer
            // keys in this model; each owned collection below still asks for identity on its Id
            // explicitly.
            SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder);

            // InvoiceVatSummary is a root entity in vat.InvoiceVatSummaries. Its scalar columns
            // are configured in this block and its owned collections in a second block for the
            // same entity name further down; EF Core merges both into one entity type.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.InvoiceVatSummary", b =>
            {
                // The Guid key is stored in a lower-case "id" column; queries or raw SQL against
                // this table must use that spelling, unlike the Id column of VatReports.
                b.Property<Guid>("Id")
                    .HasColumnType("uniqueidentifier")
                    .HasColumnName("id");

                b.Property<int>("InvoiceNumber")
                    .HasColumnType("int");

                b.Property<int>("PersonRole")
                    .HasColumnType("int");

                b.Property<Guid>("TenantId")
                    .HasColumnType("uniqueidentifier");

                // A complex property: CurrencyAmount has no key or table of its own, and its two
                // decimals are stored as extra columns of the InvoiceVatSummaries row. The second
                // argument is the internal name EF Core uses for this complex type, built from
                // owner, field and type name.
                b.ComplexProperty<Dictionary<string, object>>("_invoiceTotalAmount", "Obbenix.Fa.Vats.Application.Domain.InvoiceVatSummary._invoiceTotalAmount#CurrencyAmount", b1 =>
                {
                    // Marks the complex value as required, so EF Core expects an instance whenever
                    // a summary is saved and always builds one when a row is read.
                    b1.IsRequired();

                    // decimal(18,2) allows 16 digits before the point and two after, so values run
                    // up to 9999999999999999.99; SQL Server rounds extra places on conversion,
                    // e.g. 12.345 is stored as 12.35.
                    b1.Property<decimal>("FcValue")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(18,2)");

                    b1.Property<decimal>("Value")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(18,2)");
                });

                b.HasKey("Id");

                // The alternate key becomes a unique constraint on TenantId, InvoiceNumber and
                // PersonRole, so a tenant can have at most one summary per invoice number and
                // role; inserting a second one fails in the database.
                b.HasAlternateKey("TenantId", "InvoiceNumber", "PersonRole");

                b.ToTable("InvoiceVatSummaries", "vat");
            });

            // PostingCheckpoint is keyed by TenantId alone, so each tenant has at most one
            // checkpoint row holding a single datetime2 value.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.PostingCheckpoint", b =>
            {
                // ValueGeneratedOnAdd on a Guid key lets EF Core create a new Guid on the client
                // when an entity is added with the key left at its default; a caller that sets
                // TenantId keeps its own value.
                b.Property<Guid>("TenantId")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("uniqueidentifier");

                b.Property<DateTime>("Value")
                    .HasColumnType("datetime2");

                b.HasKey("TenantId");

                b.ToTable("PostingCheckpoints", "vat");
            });

            // VatReport maps private fields, whose names begin with an underscore, to columns
            // named without it, e.g. _dateFrom to DateFrom; only HasColumnName links the field to
            // the column.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.VatReport", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uniqueidentifier")
                    .HasColumnName("Id");

                // DateOnly values map to SQL Server date, which stores no time of day, so DateFrom
                // and DateUntil cover whole days.
                b.Property<DateOnly>("_dateFrom")
                    .HasColumnType("date")
                    .HasColumnName("DateFrom");

                b.Property<DateOnly>("_dateUntil")
                    .HasColumnType("date")
                    .HasColumnName("DateUntil");

                // The boolean is stored as bit, where 1 is true and 0 is false.
                b.Property<bool>("_isPaymentBased")
                    .HasColumnType("bit")
                    .HasColumnName("IsPaymentBased");

                b.Property<Guid>("_tenantId")
                    .HasColumnType("uniqueidentifier")
                    .HasColumnName("TenantId");

                b.HasKey("Id");

                b.ToTable("VatReports", "vat");
            });

            // VatSummary is a root entity in vat.VatSummaries; like InvoiceVatSummary its key is
            // stored in a lower-case "id" column.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.VatSummary", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uniqueidentifier")
                    .HasColumnName("id");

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

                // VatQuote and VatRate are decimal(18,2) and also take part in the alternate key
                // below, so two summaries that differ only in the third decimal place of a rate
                // are rounded into the same key and collide.
                b.Property<decimal>("VatQuote")
                    .HasPrecision(18, 2)
                    .HasColumnType("decimal(18,2)");

                b.Property<decimal>("VatRate")
                    .HasPrecision(18, 2)
                    .HasColumnType("decimal(18,2)");

                // Nested complex types: the Amount type holds a NetAmount and a VatAmount, each a
                // CurrencyAmount with FcValue and Value, so one summary row carries four decimal
                // columns for its total and no extra table or join is involved.
                b.ComplexProperty<Dictionary<string, object>>("_totalAmount", "Obbenix.Fa.Vats.Application.Domain.VatSummary._totalAmount#Amount", b1 =>
                {
                    b1.IsRequired();

                    // Each nested CurrencyAmount gets its own internal type name in the second
                    // argument, so NetAmount and VatAmount are told apart although they share the
                    // same CLR type.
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

                // The unique constraint spans seven columns: a tenant can have one summary per
                // combination of VAT id, rate, quote, account, amount type and date, and a second
                // insert with the same combination fails.
                b.HasAlternateKey("TenantId", "VatId", "VatRate", "VatQuote", "AccountId", "AmountType", "Date");

                b.ToTable("VatSummaries", "vat");
            });

            // Second configuration block for InvoiceVatSummary, holding only its owned collections
            // and their value types; EF Core adds it to the entity described earlier rather than
            // creating a new one.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.InvoiceVatSummary", b =>
            {
                // Invoice postings are an owned collection in their own table,
                // vat.InvoicePostings, which is the table Up extends. Each row is keyed by the
                // owning summary's id plus its own Id, and because the postings are owned they are
                // loaded, saved and deleted through the summary, never on their own.
                b.OwnsMany("Obbenix.Fa.Vats.Application.Domain.InvoicePosting", "_postings", b1 =>
                {
                    b1.Property<Guid>("InvoiceVatSummaryId")
                        .HasColumnType("uniqueidentifier");

                    b1.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    // Id is an identity column, so SQL Server assigns it on insert; combined with
                    // InvoiceVatSummaryId it forms the composite key, which keeps each posting
                    // unique within and across summaries.
                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b1.Property<int>("Id"));

                    b1.HasKey("InvoiceVatSummaryId", "Id");

                    b1.ToTable("InvoicePostings", "vat");

                    // The owner's Guid is the foreign key back to InvoiceVatSummaries; deleting a
                    // summary removes its postings as well, since owned entities cannot exist
                    // without their owner.
                    b1.WithOwner()
                        .HasForeignKey("InvoiceVatSummaryId");

                    // Account is an owned single value stored in the posting's own row (table
                    // splitting): its key is the posting's composite key, and its Id property
                    // becomes a column named in the Account_Id style, so reading a posting needs
                    // no join.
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

                    // Amount is owned by the posting and itself owns NetAmount and VatAmount; all
                    // three levels share the InvoicePostings row, so the net value is stored in a
                    // column such as Amount_NetAmount_Value next to the posting's other columns.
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
                            // Nested owned types repeat the owner's key under a longer name; these
                            // two properties are the same InvoicePostings key columns, so no extra
                            // columns or rows are added.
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

                        // Marking the nested navigations required tells EF Core that NetAmount and
                        // VatAmount always exist with their Amount; without it an owned value
                        // whose columns all hold null would be read back as no value at all.
                        b2.Navigation("NetAmount")
                            .IsRequired();

                        b2.Navigation("VatAmount")
                            .IsRequired();
                    });

                    // Date wraps a single DateOnly and is stored as a date column in the posting
                    // row, named in the Date_Value style.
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

                    // DebitCredit wraps a single boolean stored as bit; which of true or false
                    // means debit is decided by the domain type, not here.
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

                    // The Text value type whose Value becomes the Text_Value column added by Up.
                    // IsRequired on Value makes that column NOT NULL, which is why Up has to
                    // supply a default for existing rows.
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

                    // TransactionId holds a document number and a Guid, which map to the
                    // Transaction_DocumentNumber and Transaction_Id columns that Up adds; both are
                    // non-nullable value types, hence the defaults there.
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

                    // The Vat value on an invoice posting stores an integer Id plus Quote and Rate
                    // as decimal(18,2), the same precision used for the VatQuote and VatRate
                    // columns of VatSummaries.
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

                    // All seven owned values of an invoice posting are required, so each one is
                    // always materialized with the posting and its columns follow the nullability
                    // of its own properties rather than all becoming nullable.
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

                // Payment postings are a second owned collection of InvoiceVatSummary, in
                // vat.PaymentPostings, with the same composite key pattern and identity Id as
                // invoice postings. Unlike those, they carry no Account or Vat value, and their
                // Amount is a single CurrencyAmount rather than a net and VAT pair.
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

                    // Amount here is a CurrencyAmount directly, so a payment row has just one
                    // FcValue and one Value column for its amount, both decimal(18,2).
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

                        // A payment posting's text is also required, so its column is NOT NULL
                        // like Text_Value on invoice postings.
                        b2.Property<string>("Value")
                            .IsRequired()
                            .HasColumnType("nvarchar(max)");

                        b2.HasKey("PaymentPostingInvoiceVatSummaryId", "PaymentPostingId");

                        b2.ToTable("PaymentPostings", "vat");

                        b2.WithOwner()
                            .HasForeignKey("PaymentPostingInvoiceVatSummaryId", "PaymentPostingId");
                    });

                    // Payment postings store the same two-part transaction reference, a document
                    // number and a Guid, in their own table.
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

                    // Five required owned values on a payment posting; as with invoice postings,
                    // each is always created when a payment is read.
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

                // Declares the two owned collections as navigations of InvoiceVatSummary by the
                // names given in OwnsMany; EF Core uses these names to load and track them.
                b.Navigation("_payments");

                b.Navigation("_postings");
            });

            // Second block for VatReport, configuring the owned collection of VAT group amounts
            // kept in vat.VatGroupAmounts.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.VatReport", b =>
            {
                // Each group amount row is keyed by the report's Id plus its own identity Id, and
                // the rows are saved and deleted together with their report.
                b.OwnsMany("Obbenix.Fa.Vats.Application.Domain.VatGroupAmount", "_vatGroups", b1 =>
                {
                    b1.Property<Guid>("VatReportId")
                        .HasColumnType("uniqueidentifier");

                    b1.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b1.Property<int>("Id"));

                    // Code is a required nvarchar(max) column, and both Code and Rate are given
                    // column names equal to their property names.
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

                    // The group's Amount owns a NetAmount and a VatAmount, all stored in the
                    // VatGroupAmounts row in the same way as the amounts of invoice postings.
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

                        // Both nested amounts are required, so a group amount is always read back
                        // with a net value and a VAT value.
                        b2.Navigation("NetAmount")
                            .IsRequired();

                        b2.Navigation("VatAmount")
                            .IsRequired();
                    });

                    // The group's Amount is required as well, so all three levels are always
                    // present together.
                    b1.Navigation("Amount")
                        .IsRequired();
                });

                // Declares _vatGroups as the navigation through which EF Core loads and tracks a
                // report's group amounts.
                b.Navigation("_vatGroups");
            });

            // Final block: VatSummary owns its postings, stored in vat.VatPostings. The navigation
            // has the same name, _postings, as the one on InvoiceVatSummary, but the owned type
            // and table differ.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.VatSummary", b =>
            {
                // Each VatPostings row is keyed by the summary's id plus an identity Id, and
                // postings are deleted with their summary.
                b.OwnsMany("Obbenix.Fa.Vats.Application.Domain.VatPosting", "_postings", b1 =>
                {
                    b1.Property<Guid>("VatSummaryId")
                        .HasColumnType("uniqueidentifier");

                    b1.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b1.Property<int>("Id"));

                    b1.HasKey("VatSummaryId", "Id");

                    b1.ToTable("VatPostings", "vat");

                    b1.WithOwner()
                        .HasForeignKey("VatSummaryId");

                    // Amount again carries a NetAmount and a VatAmount, flattened into the
                    // VatPostings row as four decimal(18,2) columns.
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

                    // DebitCredit is one bit column in the posting row.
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

                    // The text of a VAT posting is required, giving VatPostings its own NOT NULL
                    // text column.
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

                    // VAT postings carry the same transaction reference pair, a document number
                    // and a Guid, as invoice and payment postings.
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

                    // VAT postings have four required owned values, and no Account, Date or Vat
                    // value of their own.
                    b1.Navigation("Amount")
                        .IsRequired();

                    b1.Navigation("DebitCredit")
                        .IsRequired();

                    b1.Navigation("Text")
                        .IsRequired();

                    b1.Navigation("Transaction")
                        .IsRequired();
                });

                // Declares _postings as VatSummary's navigation to its owned VAT postings.
                b.Navigation("_postings");
            });
#pragma warning restore 612, 618
        }
    }
}
