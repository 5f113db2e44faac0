/*
 * Adds a required Message text column and a required integer State column to the
 * vat.PostingCheckpoints table, and removes both again on rollback. Up gives each column a
 * default, so rows already in the table satisfy the NOT NULL constraint as the columns appear.
 * Down drops the columns along with whatever they hold. BuildTargetModel describes the whole vat
 * schema as EF Core sees it once Up has run, including the PostingCheckpoint backing fields _error
 * and _state that map onto the two new columns. The class attributes bind the migration to
 * VatDbContext and give it the ID that EF Core uses to order migrations and to record which ones
 * are applied.
 */
using System;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Obbenix.Fa.Vats.Application.Infrastructure.Persistence;

#nullable disable

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Migrations
{
    /// <summary>
    /// EF Core offers this migration only for VatDbContext. The Migration attribute's ID sorts it
    /// among that context's migrations, and the same ID is written to the migrations history table
    /// once Up has run.
    /// </summary>
    [DbContext(typeof(VatDbContext))]
    [Migration("20250504124820_AddCheckpointState")]
    public class AddCheckpointState : Migration
    {
        /// <summary>
        /// Both columns are declared nullable: false. SQL Server refuses to add a NOT NULL column
        /// to a table that already has rows unless the column has a default. The defaultValue
        /// arguments therefore fill every existing checkpoint row, and the ALTER succeeds whether
        /// the table is empty or not.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The nvarchar(max) type and the NOT NULL setting match the _error property in
            // BuildTargetModel, which is IsRequired and mapped to the column name Message.
            // Existing rows receive the given default text.
            migrationBuilder.AddColumn<string>(
                name: "Message",
                schema: "vat",
                table: "PostingCheckpoints",
                type: "nvarchar(max)",
                nullable: false,
                defaultValue: "");

            // The model in BuildTargetModel declares no default or value generation for _state. EF
            // Core therefore writes the entity's own value on each insert, and the database
            // default of 1 matters mainly for rows that already exist when the column is added.
            migrationBuilder.AddColumn<int>(
                name: "State",
                schema: "vat",
                table: "PostingCheckpoints",
                type: "int",
                nullable: false,
                defaultValue: 1);
        }

        /// <summary>
        /// Dropping the columns discards their data. Afterwards the _error and _state mappings no
        /// longer have columns to read, so queries on PostingCheckpoint fail until the entity
        /// mapping is reverted as well.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Each drop names the vat schema, just as Up does. Without it the statement would
            // target a PostingCheckpoints table in the connection's default schema. The two drops
            // are independent, so their order does not matter.
            migrationBuilder.DropColumn(
                name: "Message",
                schema: "vat",
                table: "PostingCheckpoints");

            migrationBuilder.DropColumn(
                name: "State",
                schema: "vat",
                table: "PostingCheckpoints");
        }

        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // The 128 limit is SQL Server's maximum identifier length. EF Core shortens longer
            // constraint and index names to fit.
            modelBuilder
                .HasAnnotation("ProductVersion", "9.0.4")
                .HasAnnotation("Relational:MaxIdentifierLength", 128);

            // Makes SQL Server IDENTITY the default strategy for integer keys that are generated
            // on add. The owned collections below also set UseIdentityColumn on their int Id
            // explicitly.
            SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder);

            // Root of a table-per-hierarchy mapping. This type and TenantOutboxMessage share the
            // OutboxMessages table, and the Discriminator column tells their rows apart.
            modelBuilder.Entity("Obbenix.Fa.BuildingBlocks.Application.Outbox.OutboxMessage", b =>
            {
                // Unlike PostingCheckpoint.TenantId, this Id carries no ValueGeneratedOnAdd. EF
                // Core creates no value for it, so the caller sets it before saving.
                b.Property<Guid>("Id")
                    .HasColumnType("uniqueidentifier");

                b.Property<string>("Data")
                    .IsRequired()
                    .HasColumnType("nvarchar(max)");

                // Discriminator values are capped at 21 characters. Both values used here fit:
                // OutboxMessage has 13 and TenantOutboxMessage has 19. A new subtype with a longer
                // name would need a wider column.
                b.Property<string>("Discriminator")
                    .IsRequired()
                    .HasMaxLength(21)
                    .HasColumnType("nvarchar(21)");

                b.Property<DateTime>("OccurredOn")
                    .HasColumnType("datetime2");

                // ProcessedDate is the only nullable property on the base type. A row can be
                // stored before this value is known.
                b.Property<DateTime?>("ProcessedDate")
                    .HasColumnType("datetime2");

                b.Property<string>("Type")
                    .IsRequired()
                    .HasColumnType("nvarchar(max)");

                b.HasKey("Id");

                b.ToTable("OutboxMessages", "vat");

                // Rows of the base type itself store OutboxMessage in Discriminator. When EF Core
                // loads a row, it uses this value to pick which CLR type to create.
                b.HasDiscriminator().HasValue("OutboxMessage");

                b.UseTphMappingStrategy();
            });

            // The key column is named lowercase id here and in VatSummaries, while VatReports uses
            // Id. Raw SQL has to use the name given for each table.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.InvoiceVatSummary", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uniqueidentifier")
                    .HasColumnName("id");

                b.Property<int>("InvoiceNumber")
                    .HasColumnType("int");

                b.Property<int>("PersonRole")
                    .HasColumnType("int");

                b.Property<Guid>("TenantId")
                    .HasColumnType("uniqueidentifier");

                // A complex property has no key and no table of its own. Its FcValue and Value
                // columns sit inline in the InvoiceVatSummaries row. IsRequired makes the whole
                // value non-nullable, and both decimals hold at most two fractional digits.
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

                // The alternate key becomes a unique constraint over the three columns, so a
                // second summary with the same TenantId, InvoiceNumber and PersonRole is rejected
                // on save. EF Core also treats these properties as key values that cannot be
                // changed on a tracked entity once it is saved.
                b.HasAlternateKey("TenantId", "InvoiceNumber", "PersonRole");

                b.ToTable("InvoiceVatSummaries", "vat");
            });

            // Keyed by TenantId alone, so the table holds at most one checkpoint per tenant.
            // ValueGeneratedOnAdd lets EF Core supply a Guid when an entity is added without one,
            // and a value that is set explicitly is kept.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.PostingCheckpoint", b =>
            {
                b.Property<Guid>("TenantId")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("uniqueidentifier");

                b.Property<int>("Value")
                    .HasColumnType("int");

                // Maps the private field _error to the Message column that Up adds. IsRequired
                // matches the NOT NULL column, so a null _error is rejected by the database on
                // save.
                b.Property<string>("_error")
                    .IsRequired()
                    .HasColumnType("nvarchar(max)")
                    .HasColumnName("Message");

                // Maps the private field _state to the State column that Up adds. The column is
                // int and not null, and rows that existed before the migration start at the
                // default given in Up.
                b.Property<int>("_state")
                    .HasColumnType("int")
                    .HasColumnName("State");

                b.HasKey("TenantId");

                b.ToTable("PostingCheckpoints", "vat");
            });

            // A link row between two postings. The composite key on SourcePostingId and
            // LinkedPostingId allows one row per ordered pair. The same source can appear with
            // many linked postings, but the same pair cannot appear twice.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.VatPosting", b =>
            {
                b.Property<Guid>("SourcePostingId")
                    .HasColumnType("uniqueidentifier");

                b.Property<Guid>("LinkedPostingId")
                    .HasColumnType("uniqueidentifier");

                b.Property<Guid>("VatSummaryId")
                    .HasColumnType("uniqueidentifier");

                b.HasKey("SourcePostingId", "LinkedPostingId");

                // The index on VatSummaryId supports the required foreign key configured further
                // down. It speeds both lookups by summary and the cascade delete from
                // VatSummaries.
                b.HasIndex("VatSummaryId");

                b.ToTable("VatPostings", "vat");
            });

            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.VatReport", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uniqueidentifier")
                    .HasColumnName("Id");

                // Every scalar of VatReport is mapped through a private field with an explicit
                // column name. EF Core reads and writes the fields directly, and renaming a field
                // without updating HasColumnName changes the expected column. DateOnly values are
                // stored as SQL date, with no time part.
                b.Property<DateOnly>("_dateFrom")
                    .HasColumnType("date")
                    .HasColumnName("DateFrom");

                b.Property<DateOnly>("_dateUntil")
                    .HasColumnType("date")
                    .HasColumnName("DateUntil");

                b.Property<DateTime>("_generationDate")
                    .HasColumnType("datetime2")
                    .HasColumnName("GenerationDate");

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

            // Aggregated VAT figures per tenant. It is keyed by a Guid column named id and kept
            // unique by the seven-column alternate key below.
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

                // VatQuote and VatRate are part of the alternate key and hold two fractional
                // digits. For example, 7.7 and 7.70 are the same stored value and so count as the
                // same key component.
                b.Property<decimal>("VatQuote")
                    .HasPrecision(18, 2)
                    .HasColumnType("decimal(18,2)");

                b.Property<decimal>("VatRate")
                    .HasPrecision(18, 2)
                    .HasColumnType("decimal(18,2)");

                // _modifyDate is a complex property stored inline as a single datetime2 value in
                // the VatSummaries row.
                b.ComplexProperty<Dictionary<string, object>>("_modifyDate", "Obbenix.Fa.Vats.Application.Domain.VatSummary._modifyDate#ModifyDate", b1 =>
                {
                    b1.IsRequired();

                    b1.Property<DateTime>("Value")
                        .HasColumnType("datetime2");
                });

                // Nested complex properties. _totalAmount holds NetAmount and VatAmount, each with
                // FcValue and Value, so four decimal(18,2) columns sit inline in the row. Every
                // level is IsRequired, so none of these parts can be null.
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

                // The unique constraint spans TenantId, VatId, VatRate, VatQuote, AccountId,
                // AmountType and Date. Two summaries that differ only in Date are separate rows,
                // while a second summary matching all seven values fails on save. As with any key,
                // EF Core does not allow these properties to change once the entity is saved.
                b.HasAlternateKey("TenantId", "VatId", "VatRate", "VatQuote", "AccountId", "AmountType", "Date");

                b.ToTable("VatSummaries", "vat");
            });

            // Derived type in the OutboxMessages hierarchy. It adds a TenantId column to the
            // shared table and writes TenantOutboxMessage into Discriminator. Rows of the base
            // type have no value for this column.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Infrastructure.Outbox.TenantOutboxMessage", b =>
            {
                b.HasBaseType("Obbenix.Fa.BuildingBlocks.Application.Outbox.OutboxMessage");

                b.Property<Guid>("TenantId")
                    .HasColumnType("uniqueidentifier");

                b.HasDiscriminator().HasValue("TenantOutboxMessage");
            });

            // A second Entity call for InvoiceVatSummary. EF Core merges it with the first one,
            // and this block adds the two owned collections.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.InvoiceVatSummary", b =>
            {
                // Each item in _postings is an owned entity stored in its own InvoicePostings
                // table. Items are loaded and saved only through their summary, and removing an
                // item from the collection deletes its row on save.
                b.OwnsMany("Obbenix.Fa.Vats.Application.Domain.InvoicePosting", "_postings", b1 =>
                {
                    b1.Property<Guid>("InvoiceVatSummaryId")
                        .HasColumnType("uniqueidentifier");

                    b1.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    // SQL Server assigns Id as an IDENTITY value, so it is unique across the whole
                    // table. The key still pairs it with InvoiceVatSummaryId.
                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b1.Property<int>("Id"));

                    // The composite key starts with the owner's id, which is also the foreign key
                    // set by WithOwner. Every posting row is therefore tied to exactly one
                    // summary.
                    b1.HasKey("InvoiceVatSummaryId", "Id");

                    b1.ToTable("InvoicePostings", "vat");

                    b1.WithOwner()
                        .HasForeignKey("InvoiceVatSummaryId");

                    // OwnsOne with the same ToTable shares the InvoicePostings row with its owner.
                    // The shadow key properties repeat the posting's composite key, and by EF
                    // Core's naming convention the Id value lands in a column called Account_Id.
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

                    // Amount is itself owned and in turn owns NetAmount and VatAmount. All of
                    // their columns nest into the posting row, for example
                    // Amount_NetAmount_FcValue and Amount_VatAmount_Value.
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

                        // The shadow keys carry the Amount prefix because this type is owned by
                        // Amount, which is owned by the posting. All three levels resolve to the
                        // same InvoicePostings row.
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

                        // Owned types that share a table are optional by default. IsRequired makes
                        // EF Core expect NetAmount and VatAmount to be present whenever Amount is
                        // loaded or saved.
                        b2.Navigation("NetAmount")
                            .IsRequired();

                        b2.Navigation("VatAmount")
                            .IsRequired();
                    });

                    // Date wraps a DateOnly and is stored in a date column, while ModifyDate below
                    // wraps a DateTime stored as datetime2.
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

                    // DebitCredit stores a single bool as a bit column. Its meaning for true and
                    // false is defined by the domain type, not by the mapping.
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

                    // Text.Value is IsRequired and stored as nvarchar(max), so a posting cannot be
                    // saved with null text.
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

                    // The Transaction value pairs an int DocumentNumber with a Guid Id. Both are
                    // stored in the posting row.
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

                    // The Vat value carries an int Id plus Quote and Rate, each limited to two
                    // fractional digits.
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

                    // Every owned part of an InvoicePosting is marked required. Loading a posting
                    // always builds all nine value objects, and saving one without any of them is
                    // rejected.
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

                // Payment postings get their own PaymentPostings table, with the same composite
                // key and identity scheme as _postings. They own fewer parts, with no Account or
                // Vat, and Amount is a single CurrencyAmount rather than a net and VAT pair.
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

                    // Here Amount is a plain CurrencyAmount, so only Amount_FcValue and
                    // Amount_Value appear in the payment row.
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

                    // All seven owned parts of a PaymentPosting are required, just as the nine
                    // parts of an InvoicePosting are.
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

                // Both collections are reached through the private fields _payments and _postings.
                // EF Core fills and reads the fields directly when it loads or saves a summary.
                b.Navigation("_payments");

                b.Navigation("_postings");
            });

            // A second Entity call for VatPosting adds the relationship to VatSummary and the
            // owned value objects.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.VatPosting", b =>
            {
                // The null navigation means VatPosting has no property pointing back to its
                // summary, and only the VatSummaryId column links them. The relationship is
                // required, and cascade delete means removing a VatSummary also deletes every
                // VatPosting that references it.
                b.HasOne("Obbenix.Fa.Vats.Application.Domain.VatSummary", null)
                    .WithMany()
                    .HasForeignKey("VatSummaryId")
                    .OnDelete(DeleteBehavior.Cascade)
                    .IsRequired();

                // Amount with nested NetAmount and VatAmount is stored inline in the VatPostings
                // row. Its shadow keys repeat the SourcePostingId and LinkedPostingId pair rather
                // than an int id.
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

                // DebitCredit, ModifyDate, Text and Transaction follow the same pattern. Each one
                // is owned, shares the VatPostings row and is keyed by the composite pair.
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

                // All five owned parts of a VatPosting are required, so each one must be present
                // when the posting is saved.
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

            // A second Entity call for VatReport adds the owned _vatGroups collection.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.VatReport", b =>
            {
                // Group amounts live in VatGroupAmounts, keyed by VatReportId together with an
                // IDENTITY Id, and are deleted when they are removed from _vatGroups.
                b.OwnsMany("Obbenix.Fa.Vats.Application.Domain.VatGroupAmount", "_vatGroups", b1 =>
                {
                    b1.Property<Guid>("VatReportId")
                        .HasColumnType("uniqueidentifier");

                    b1.Property<int>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("int");

                    SqlServerPropertyBuilderExtensions.UseIdentityColumn(b1.Property<int>("Id"));

                    // Code and Rate have explicit column names that match their property names.
                    // Code is required text, and Rate holds two fractional digits.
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

                    // Each group's Amount, with its nested NetAmount and VatAmount, is stored
                    // inline in the VatGroupAmounts row. That gives four decimal(18,2) columns per
                    // group.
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

                    // Amount is required, so every group amount carries both its net and its VAT
                    // figures.
                    b1.Navigation("Amount")
                        .IsRequired();
                });

                // The collection is reached through the private field _vatGroups, which EF Core
                // fills and reads when it loads or saves a report.
                b.Navigation("_vatGroups");
            });
#pragma warning restore 612, 618
        }
    }
}
