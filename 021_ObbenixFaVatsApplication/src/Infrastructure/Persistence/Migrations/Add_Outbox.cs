/*
 * Adds the vat.OutboxMessages table on SQL Server and records the entity model that the VAT
 * database context is expected to match once that table exists. Up creates the table with a
 * primary key on Id. Its single row shape serves both a base message type and a tenant-scoped
 * subtype, which the Discriminator column tells apart. Down drops the table again, rows included.
 * BuildTargetModel describes the whole context: the outbox hierarchy, invoice and plain VAT
 * summaries with their owned posting collections, reports with grouped amounts, and per-tenant
 * checkpoints. Up touches only OutboxMessages, so none of the other tables in that model are
 * created or changed here.
 */
using System;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;
using Microsoft.EntityFrameworkCore.Migrations;
using Obbenix.Fa.Vats.Application.Infrastructure.Persistence;

#nullable disable

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Migrations
{
    /// <summary>
    /// Ties this migration to VatDbContext, so migration commands run against that context pick it
    /// up. The ID in the Migration attribute orders this migration among the context's migrations.
    /// It is also the key written to the migrations history table once the migration is applied.
    /// Renaming the ID would make an already migrated database see this as a pending migration, and
    /// running Up again would then fail because the table already exists.
    /// </summary>
    [DbContext(typeof(VatDbContext))]
    [Migration("20240305113728_Add_Outbox")]
    /// <inheritdoc />
    public class Add_Outbox : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Creates the outbox table in the vat schema. The column types and nullability match
            // the OutboxMessage and TenantOutboxMessage entries in BuildTargetModel; changing one
            // side without the other leaves the database and the described model out of step. Both
            // text payload columns are nvarchar(max), so they have no length limit. OccurredOn is
            // required, while ProcessedDate may be null. TenantId is nullable because base-type
            // rows in the shared table carry no tenant.
            migrationBuilder.CreateTable(
                name: "OutboxMessages",
                schema: "vat",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                    OccurredOn = table.Column<DateTime>(type: "datetime2", nullable: false),
                    Type = table.Column<string>(type: "nvarchar(max)", nullable: false),
                    Data = table.Column<string>(type: "nvarchar(max)", nullable: false),
                    ProcessedDate = table.Column<DateTime>(type: "datetime2", nullable: true),
                    Discriminator = table.Column<string>(type: "nvarchar(21)", maxLength: 21, nullable: false),
                    TenantId = table.Column<Guid>(type: "uniqueidentifier", nullable: true)
                },
                constraints: table =>
                {
                    // No database default is declared for Id, so each insert must carry its own
                    // Guid. A second row with the same Id fails with a primary-key violation.
                    table.PrimaryKey("PK_OutboxMessages", x => x.Id);
                });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Removes the table created by Up, together with every message still stored in it.
            // Nothing is copied out first, so rolling back past this migration discards those
            // rows.
            migrationBuilder.DropTable(
                name: "OutboxMessages",
                schema: "vat");
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // Model-wide annotations. A maximum identifier length of 128 matches SQL Server's name
            // limit, and EF Core shortens generated names for keys, constraints and indexes that
            // would be longer.
            modelBuilder
                .HasAnnotation("ProductVersion", "8.0.1")
                .HasAnnotation("Relational:MaxIdentifierLength", 128);

            // Makes IDENTITY the default value-generation strategy for integer keys marked as
            // generated on add. The owned posting and group-amount collections below rely on this
            // for their int Id, and they also request it explicitly.
            SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder);

            // Entities are named by full type-name strings rather than CLR types. This keeps the
            // description self-contained: it holds the shape recorded here regardless of how the
            // classes themselves look.
            modelBuilder.Entity("Obbenix.Fa.BuildingBlocks.Application.Outbox.OutboxMessage", b =>
                {
                    // Key property with no value-generation setting recorded here, matching the
                    // column in Up that has no default.
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier");

                    // Required, so saving a message whose Data is null is rejected before it
                    // reaches the database.
                    b.Property<string>("Data")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    // Stores which type in the hierarchy a row belongs to. Both mapped values fit
                    // within 21 characters: "OutboxMessage" has 13 and "TenantOutboxMessage" has
                    // 19. A longer type value added later would not fit this column as sized.
                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(21)
                        .HasColumnType("nvarchar(21)");

                    // datetime2 keeps a date and time with no offset or zone. A DateTime read back
                    // from this column therefore does not carry whether it was UTC or local when
                    // written.
                    b.Property<DateTime>("OccurredOn")
                        .HasColumnType("datetime2");

                    // Nullable DateTime, so a row can exist with no processed date at all.
                    b.Property<DateTime?>("ProcessedDate")
                        .HasColumnType("datetime2");

                    // Required text with no length limit, like Data.
                    b.Property<string>("Type")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    // The primary key is the Guid Id alone, shared by rows of both types in the
                    // hierarchy.
                    b.HasKey("Id");

                    // Same table and schema as created in Up, so the migration and the model agree
                    // on where messages live.
                    b.ToTable("OutboxMessages", "vat");

                    // Rows of the base type carry "OutboxMessage" in Discriminator. Queries for a
                    // subtype filter on this column. A row holding a value that maps to no type
                    // cannot be materialized.
                    b.HasDiscriminator<string>("Discriminator").HasValue("OutboxMessage");

                    // Table-per-hierarchy: base and derived types share one table. For this reason
                    // any column that only the derived type uses must be nullable in the database.
                    b.UseTphMappingStrategy();
                });

            // Invoice-level VAT summary. Its scalar columns and one complex value are configured
            // here; its two owned posting collections are configured in the second block for this
            // type further down.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.InvoiceVatSummary", b =>
                {
                    // The column is named lowercase "id" rather than the property name, unlike
                    // VatReport below, so raw SQL must use the column name.
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("id");

                    // Plain int column, and one part of the alternate key below.
                    b.Property<int>("InvoiceNumber")
                        .HasColumnType("int");

                    // Stored as a plain int and also part of the alternate key; the number itself
                    // is what the database compares.
                    b.Property<int>("PersonRole")
                        .HasColumnType("int");

                    // Non-nullable tenant column that leads the alternate key.
                    b.Property<Guid>("TenantId")
                        .HasColumnType("uniqueidentifier");

                    // A complex property has no key and no table of its own. Its FcValue and Value
                    // are stored as columns in the InvoiceVatSummaries row itself. The dictionary
                    // type argument is the shared-type placeholder, and the second string names
                    // the complex type instance being described.
                    b.ComplexProperty<Dictionary<string, object>>("_invoiceTotalAmount", "Obbenix.Fa.Vats.Application.Domain.InvoiceVatSummary._invoiceTotalAmount#CurrencyAmount", b1 =>
                        {
                            // The complex value as a whole may not be null. A summary saved
                            // without it is rejected, and both of its amount columns are
                            // non-nullable.
                            b1.IsRequired();

                            // decimal(18,2) allows 16 digits before the point and 2 after, so the
                            // largest magnitude is 9999999999999999.99. A value such as 12.345
                            // does not keep its third decimal, and anything larger than that
                            // magnitude fails on save.
                            b1.Property<decimal>("FcValue")
                                .HasPrecision(18, 2)
                                .HasColumnType("decimal(18,2)");

                            // Same precision and limits as FcValue, within the same complex value.
                            b1.Property<decimal>("Value")
                                .HasPrecision(18, 2)
                                .HasColumnType("decimal(18,2)");
                        });

                    // The Guid Id is the primary key, and the owned posting tables use it as their
                    // foreign key.
                    b.HasKey("Id");

                    // Alternate key: no two summaries may share the same tenant, invoice number
                    // and person role, so a second insert with an existing triple fails. Because
                    // these three properties form a key, EF Core does not allow them to change
                    // once the entity has been saved.
                    b.HasAlternateKey("TenantId", "InvoiceNumber", "PersonRole");

                    // Table for invoice summaries in the vat schema.
                    b.ToTable("InvoiceVatSummaries", "vat");
                });

            // Checkpoint keyed by tenant, so the table holds at most one row per tenant.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.PostingCheckpoint", b =>
                {
                    // The tenant Guid is the key itself. Marked as generated on add, so EF Core
                    // may supply a value when a checkpoint is inserted without one.
                    b.Property<Guid>("TenantId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uniqueidentifier");

                    // The checkpoint's single stored value is a datetime2, with the same lack of
                    // offset as the other DateTime columns.
                    b.Property<DateTime>("Value")
                        .HasColumnType("datetime2");

                    // Keying on TenantId means that adding a second checkpoint for a tenant fails
                    // with a primary-key violation instead of creating a duplicate.
                    b.HasKey("TenantId");

                    // Table for checkpoints in the vat schema.
                    b.ToTable("PostingCheckpoints", "vat");
                });

            // VAT report whose scalar data is mapped from private fields. Each field gets an
            // explicit column name without the leading underscore.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.VatReport", b =>
                {
                    // Explicit column name equal to the property name. This differs from the
                    // lowercase "id" used by the two summary types.
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("Id");

                    // DateOnly stored as SQL date, so no time part is kept.
                    b.Property<DateOnly>("_dateFrom")
                        .HasColumnType("date")
                        .HasColumnName("DateFrom");

                    // Second DateOnly bound of the report, also stored as date without time.
                    b.Property<DateOnly>("_dateUntil")
                        .HasColumnType("date")
                        .HasColumnName("DateUntil");

                    // Mapped from a private field to the GenerationDate column; datetime2 with no
                    // offset.
                    b.Property<DateTime>("_generationDate")
                        .HasColumnType("datetime2")
                        .HasColumnName("GenerationDate");

                    // Private bool stored as bit in IsPaymentBased.
                    b.Property<bool>("_isPaymentBased")
                        .HasColumnType("bit")
                        .HasColumnName("IsPaymentBased");

                    // Private bool stored as bit in IsReconciliation.
                    b.Property<bool>("_isReconciliation")
                        .HasColumnType("bit")
                        .HasColumnName("IsReconciliation");

                    // Private bool stored as bit in IsSimplified.
                    b.Property<bool>("_isSimplified")
                        .HasColumnType("bit")
                        .HasColumnName("IsSimplified");

                    // The tenant Guid comes from a private field and is stored as TenantId. No key
                    // or index on it is declared in this block.
                    b.Property<Guid>("_tenantId")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("TenantId");

                    // The primary key is the Guid Id, which the VatGroupAmounts rows reference.
                    b.HasKey("Id");

                    // Table for reports in the vat schema.
                    b.ToTable("VatReports", "vat");
                });

            // Summary per tenant, VAT code, rate, quote, account, amount type and date. Its
            // complex values are configured here, and its owned postings in the last block for
            // this type.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.VatSummary", b =>
                {
                    // Like InvoiceVatSummary, the Id column is named lowercase "id".
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("id");

                    // Int account number, part of the seven-column alternate key.
                    b.Property<int>("AccountId")
                        .HasColumnType("int");

                    // Stored as a plain int and part of the alternate key.
                    b.Property<int>("AmountType")
                        .HasColumnType("int");

                    // DateOnly stored as date; part of the alternate key, so summaries are
                    // distinct per calendar day.
                    b.Property<DateOnly>("Date")
                        .HasColumnType("date");

                    // Non-nullable tenant column that leads the alternate key.
                    b.Property<Guid>("TenantId")
                        .HasColumnType("uniqueidentifier");

                    // Int VAT identifier, part of the alternate key.
                    b.Property<int>("VatId")
                        .HasColumnType("int");

                    // Because this decimal is stored with two decimals and is part of the
                    // alternate key, inputs such as 19.001 and 19.004 both end up as 19.00 and
                    // collide as the same key.
                    b.Property<decimal>("VatQuote")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(18,2)");

                    // Same two-decimal storage as VatQuote and also part of the key, so rates that
                    // differ only past the second decimal cannot coexist for otherwise equal
                    // summaries.
                    b.Property<decimal>("VatRate")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(18,2)");

                    // Complex value with a single datetime2 Value, stored as a column of the
                    // VatSummaries row. It is required, so a summary cannot be saved without it.
                    b.ComplexProperty<Dictionary<string, object>>("_modifyDate", "Obbenix.Fa.Vats.Application.Domain.VatSummary._modifyDate#ModifyDate", b1 =>
                        {
                            b1.IsRequired();

                            b1.Property<DateTime>("Value")
                                .HasColumnType("datetime2");
                        });

                    // Nested complex value: NetAmount and VatAmount are each a pair of FcValue and
                    // Value. That gives four decimal(18,2) columns in the VatSummaries row and no
                    // separate table.
                    b.ComplexProperty<Dictionary<string, object>>("_totalAmount", "Obbenix.Fa.Vats.Application.Domain.VatSummary._totalAmount#Amount", b1 =>
                        {
                            b1.IsRequired();

                            // Net part of the total; required, so neither of its two decimals may
                            // be null.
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

                            // VAT part of the total, with the same shape and precision as the net
                            // part.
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

                    // The primary key is the Guid Id, which the VatPostings rows reference.
                    b.HasKey("Id");

                    // Seven-column alternate key: one summary per combination of tenant, VAT id,
                    // rate, quote, account, amount type and date. An insert repeating a
                    // combination fails, and these properties cannot be modified after the summary
                    // is saved.
                    b.HasAlternateKey("TenantId", "VatId", "VatRate", "VatQuote", "AccountId", "AmountType", "Date");

                    // Table for VAT summaries in the vat schema.
                    b.ToTable("VatSummaries", "vat");
                });

            // Tenant-scoped outbox message, stored in the same OutboxMessages table as its base
            // type.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Infrastructure.Outbox.TenantOutboxMessage", b =>
                {
                    // Inherits Id, payload, type and date columns from OutboxMessage, so it has no
                    // table or key of its own.
                    b.HasBaseType("Obbenix.Fa.BuildingBlocks.Application.Outbox.OutboxMessage");

                    // Non-nullable Guid on this type, yet stored in the nullable TenantId column.
                    // Rows of this type always carry a value there, while base-type rows leave it
                    // null.
                    b.Property<Guid>("TenantId")
                        .HasColumnType("uniqueidentifier");

                    // Rows of this type carry "TenantOutboxMessage" in Discriminator, which is how
                    // EF Core picks this type when reading.
                    b.HasDiscriminator().HasValue("TenantOutboxMessage");
                });

            // Second block for InvoiceVatSummary. EF Core merges the calls from both blocks into
            // one entity, and this block adds the owned collections.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.InvoiceVatSummary", b =>
                {
                    // Owned collection stored in its own InvoicePostings table and reached through
                    // the private _postings field. Owned rows live and die with their summary:
                    // removing an item from the collection deletes its row, and deleting the
                    // summary deletes all of its postings.
                    b.OwnsMany("Obbenix.Fa.Vats.Application.Domain.InvoicePosting", "_postings", b1 =>
                        {
                            // Shadow foreign key to the owning summary. It has no property on the
                            // posting class and exists only in the model.
                            b1.Property<Guid>("InvoiceVatSummaryId")
                                .HasColumnType("uniqueidentifier");

                            // Int Id generated by the database on insert, so new postings are
                            // saved without one.
                            b1.Property<int>("Id")
                                .ValueGeneratedOnAdd()
                                .HasColumnType("int");

                            // Requests an IDENTITY column for Id explicitly, matching the
                            // model-wide default set earlier.
                            SqlServerPropertyBuilderExtensions.UseIdentityColumn(b1.Property<int>("Id"));

                            // Composite key of owner Id and identity Id. Postings are therefore
                            // addressed within their summary, and the identity value makes each
                            // pair distinct.
                            b1.HasKey("InvoiceVatSummaryId", "Id");

                            // Table for invoice postings; the owned single values below are stored
                            // in these same rows.
                            b1.ToTable("InvoicePostings", "vat");

                            // Links each posting to its summary through the shadow
                            // InvoiceVatSummaryId.
                            b1.WithOwner()
                                .HasForeignKey("InvoiceVatSummaryId");

                            // Owned single value stored in the InvoicePostings row itself, a table
                            // split. Its key is the posting's own two-part key.
                            b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.AccountId", "Account", b2 =>
                                {
                                    // Shadow key properties named after the owner type and its
                                    // key. Because the table is shared, they map onto the
                                    // posting's own key columns rather than adding new ones.
                                    b2.Property<Guid>("InvoicePostingInvoiceVatSummaryId")
                                        .HasColumnType("uniqueidentifier");

                                    b2.Property<int>("InvoicePostingId")
                                        .HasColumnType("int");

                                    // The account's int number, stored as a column of the posting
                                    // row.
                                    b2.Property<int>("Id")
                                        .HasColumnType("int");

                                    // Same two-part key as the owning posting, which is what
                                    // allows the value to share its row.
                                    b2.HasKey("InvoicePostingInvoiceVatSummaryId", "InvoicePostingId");

                                    // Same table as the posting; this is what makes the value a
                                    // split of that row instead of a separate table.
                                    b2.ToTable("InvoicePostings", "vat");

                                    // Ties the value to exactly one posting through the shared
                                    // two-part key.
                                    b2.WithOwner()
                                        .HasForeignKey("InvoicePostingInvoiceVatSummaryId", "InvoicePostingId");
                                });

                            // Owned amount with no scalar column of its own. Its content is the
                            // nested NetAmount and VatAmount below, each stored in the posting
                            // row.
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

                                    // Nested owned value for the net part, stored as two
                                    // decimal(18,2) columns in InvoicePostings.
                                    b2.OwnsOne("Obbenix.Fa.Vats.Application.Domain.CurrencyAmount", "NetAmount", b3 =>
                                        {
                                            // Shadow key names are prefixed with "Amount", the
                                            // owning navigation, because this value is owned by
                                            // Amount, which in turn is owned by the posting.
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

                                    // VAT part of the amount, with the same two-decimal shape as
                                    // NetAmount and stored in the same row.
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

                                    // Marking both nested parts required means a posting whose
                                    // amount lacks either part cannot be saved. On reading, both
                                    // parts are always created, even if their columns hold only
                                    // zeros.
                                    b2.Navigation("NetAmount")
                                        .IsRequired();

                                    b2.Navigation("VatAmount")
                                        .IsRequired();
                                });

                            // Owned date value; its DateOnly is stored as SQL date in the posting
                            // row.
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

                            // Owned value holding a single bool, stored as bit.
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

                            // Owned value with a datetime2 Value in the posting row.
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

                            // Owned value wrapping a Guid, stored as uniqueidentifier in the
                            // posting row.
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

                            // Owned text value. Its string is required, so a posting with null
                            // text is rejected; its length is not limited.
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

                            // Owned transaction reference with two columns, an int DocumentNumber
                            // and a Guid Id, both in the posting row.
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

                            // Owned VAT reference: an int Id plus Quote and Rate, both
                            // decimal(18,2), so rates and quotes keep two decimals.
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

                            // All nine owned values of an invoice posting are marked required. A
                            // posting missing any of them is rejected on save, and each is always
                            // materialized when a posting is read.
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

                    // Second owned collection of the invoice summary, stored in PaymentPostings
                    // through the private _payments field. It follows the same cascade rules as
                    // _postings.
                    b.OwnsMany("Obbenix.Fa.Vats.Application.Domain.PaymentPosting", "_payments", b1 =>
                        {
                            // Shadow foreign key to the owning summary, as for invoice postings.
                            b1.Property<Guid>("InvoiceVatSummaryId")
                                .HasColumnType("uniqueidentifier");

                            // Database-generated int Id, combined with the owner key to form the
                            // row key.
                            b1.Property<int>("Id")
                                .ValueGeneratedOnAdd()
                                .HasColumnType("int");

                            // Explicit IDENTITY for the payment posting Id.
                            SqlServerPropertyBuilderExtensions.UseIdentityColumn(b1.Property<int>("Id"));

                            // Composite key of owner Id and identity Id.
                            b1.HasKey("InvoiceVatSummaryId", "Id");

                            // Table for payment postings; the owned values below are stored in
                            // these rows.
                            b1.ToTable("PaymentPostings", "vat");

                            // Links each payment posting to its summary.
                            b1.WithOwner()
                                .HasForeignKey("InvoiceVatSummaryId");

                            // Unlike the invoice posting's Amount, this is a single
                            // CurrencyAmount: one FcValue and one Value, with no net and VAT
                            // split.
                            b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.CurrencyAmount", "Amount", b2 =>
                                {
                                    // Shadow key names are derived from PaymentPosting and map
                                    // onto the payment posting's own key columns.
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

                                    // The key equals the owning payment posting's key, so the
                                    // amount shares its row.
                                    b2.HasKey("PaymentPostingInvoiceVatSummaryId", "PaymentPostingId");

                                    b2.ToTable("PaymentPostings", "vat");

                                    b2.WithOwner()
                                        .HasForeignKey("PaymentPostingInvoiceVatSummaryId", "PaymentPostingId");
                                });

                            // Owned date stored as SQL date in the payment posting row.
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

                            // Owned bool value stored as bit.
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

                            // Owned modification timestamp stored as datetime2.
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

                            // Owned Guid identifier stored as uniqueidentifier.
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

                            // Required text value with no length limit.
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

                            // Owned transaction reference with DocumentNumber and Id.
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

                            // All seven owned values of a payment posting are required, with the
                            // same save and read consequences as for invoice postings.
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

                    // Records that the owned collection is reached through the _payments field.
                    b.Navigation("_payments");

                    // Records that the owned collection is reached through the _postings field.
                    b.Navigation("_postings");
                });

            // Second block for VatReport, adding its owned group amounts to the scalar mapping
            // above.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.VatReport", b =>
                {
                    // Owned collection stored in VatGroupAmounts through the private _vatGroups
                    // field. Deleting a report deletes its group amounts, and removing an item
                    // from the collection deletes its row.
                    b.OwnsMany("Obbenix.Fa.Vats.Application.Domain.VatGroupAmount", "_vatGroups", b1 =>
                        {
                            // Shadow foreign key to the owning report.
                            b1.Property<Guid>("VatReportId")
                                .HasColumnType("uniqueidentifier");

                            // Database-generated int Id for each group amount.
                            b1.Property<int>("Id")
                                .ValueGeneratedOnAdd()
                                .HasColumnType("int");

                            // Explicit IDENTITY for the group amount Id.
                            SqlServerPropertyBuilderExtensions.UseIdentityColumn(b1.Property<int>("Id"));

                            // Required code with an explicit column name and no length limit; a
                            // null code is rejected on save.
                            b1.Property<string>("Code")
                                .IsRequired()
                                .HasColumnType("nvarchar(max)")
                                .HasColumnName("Code");

                            // Two-decimal rate stored in the Rate column.
                            b1.Property<decimal>("Rate")
                                .HasPrecision(18, 2)
                                .HasColumnType("decimal(18,2)")
                                .HasColumnName("Rate");

                            // Composite key of report Id and identity Id.
                            b1.HasKey("VatReportId", "Id");

                            // Table for group amounts; the Amount value below shares these rows.
                            b1.ToTable("VatGroupAmounts", "vat");

                            // Links each group amount to its report.
                            b1.WithOwner()
                                .HasForeignKey("VatReportId");

                            // Owned amount split into NetAmount and VatAmount, both stored in the
                            // group amount row.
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

                                    // Net part: two decimal(18,2) columns.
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

                                    // VAT part with the same shape as the net part.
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

                                    // Both parts are required, so a group amount cannot be saved
                                    // with either part missing.
                                    b2.Navigation("NetAmount")
                                        .IsRequired();

                                    b2.Navigation("VatAmount")
                                        .IsRequired();
                                });

                            // The amount itself is required on each group amount.
                            b1.Navigation("Amount")
                                .IsRequired();
                        });

                    // Records that the collection is reached through the _vatGroups field.
                    b.Navigation("_vatGroups");
                });

            // Second block for VatSummary, adding its owned postings.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.VatSummary", b =>
                {
                    // Owned collection stored in VatPostings through the private _postings field,
                    // with the same cascade behaviour as the other owned collections.
                    b.OwnsMany("Obbenix.Fa.Vats.Application.Domain.VatPosting", "_postings", b1 =>
                        {
                            // Shadow foreign key to the owning VAT summary.
                            b1.Property<Guid>("VatSummaryId")
                                .HasColumnType("uniqueidentifier");

                            // Database-generated int Id for each VAT posting.
                            b1.Property<int>("Id")
                                .ValueGeneratedOnAdd()
                                .HasColumnType("int");

                            // Explicit IDENTITY for the VAT posting Id.
                            SqlServerPropertyBuilderExtensions.UseIdentityColumn(b1.Property<int>("Id"));

                            // Composite key of summary Id and identity Id.
                            b1.HasKey("VatSummaryId", "Id");

                            // Table for VAT postings; every owned value below shares these rows.
                            b1.ToTable("VatPostings", "vat");

                            // Links each VAT posting to its summary.
                            b1.WithOwner()
                                .HasForeignKey("VatSummaryId");

                            // Owned amount with net and VAT parts, like the invoice posting's
                            // amount.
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

                                    // Net part: two decimal(18,2) columns in the VAT posting row.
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

                                    // VAT part, with the same shape as the net part.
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

                                    // Both parts are required.
                                    b2.Navigation("NetAmount")
                                        .IsRequired();

                                    b2.Navigation("VatAmount")
                                        .IsRequired();
                                });

                            // Owned bool value stored as bit.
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

                            // Owned timestamp stored as datetime2.
                            b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.ModifyDate", "ModifyDate", b2 =>
                                {
                                    b2.Property<Guid>("VatPostingVatSummaryId")
                                        .HasColumnType("uniqueidentifier");

                                    b2.Property<int>("VatPostingId")
                                        .HasColumnType("int");

                                    b2.Property<DateTime>("Value")
                                        .HasColumnType("datetime2");

                                    b2.HasKey("VatPostingVatSummaryId", "VatPostingId");

                                    b2.ToTable("VatPostings", "vat");

                                    b2.WithOwner()
                                        .HasForeignKey("VatPostingVatSummaryId", "VatPostingId");
                                });

                            // Owned Guid identifier.
                            b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.PostingId", "PostingId", b2 =>
                                {
                                    b2.Property<Guid>("VatPostingVatSummaryId")
                                        .HasColumnType("uniqueidentifier");

                                    b2.Property<int>("VatPostingId")
                                        .HasColumnType("int");

                                    b2.Property<Guid>("Value")
                                        .HasColumnType("uniqueidentifier");

                                    b2.HasKey("VatPostingVatSummaryId", "VatPostingId");

                                    b2.ToTable("VatPostings", "vat");

                                    b2.WithOwner()
                                        .HasForeignKey("VatPostingVatSummaryId", "VatPostingId");
                                });

                            // Required text value with no length limit.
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

                            // Owned transaction reference with DocumentNumber and Id.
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

                            // Unlike invoice postings, VAT postings own no date, account or VAT
                            // reference. Each of their six owned values is required.
                            b1.Navigation("Amount")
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

                    // Records that the owned collection is reached through the _postings field.
                    b.Navigation("_postings");
                });
#pragma warning restore 612, 618
        }
    }
}
