/*
 * Adds three required party columns to vat.VatPostings and removes them on rollback.
 * BuildTargetModel records the full EF Core model as it stands right after this migration, and EF
 * Core compares it with later models when it builds migrations. It therefore has no columns from
 * the migrations here whose ids sort later, such as SubtractPreviousVatReports or CalculatedTax.
 * The model covers the outbox messages, VAT postings and summaries, per-tenant posting checkpoints
 * and VAT reports. A report's owned group amounts, together with their nested net and VAT amounts,
 * are all flattened into one VatGroupAmounts table.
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
    [Migration("20260505102622_AddPartyInfoToVatPosting")]
    public class AddPartyInfoToVatPosting : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Existing postings get an empty string, because the column is required and has no
            // other source of data. The 70-character limit is enforced both by the column type and
            // by maxLength.
            migrationBuilder.AddColumn<string>(
                name: "PartyName",
                schema: "vat",
                table: "VatPostings",
                type: "nvarchar(70)",
                maxLength: 70,
                nullable: false,
                defaultValue: "");

            // Required int, so postings that already exist get party number 0.
            migrationBuilder.AddColumn<int>(
                name: "PartyNumber",
                schema: "vat",
                table: "VatPostings",
                type: "int",
                nullable: false,
                defaultValue: 0);

            // Same pattern as PartyName, with a tighter 22-character limit; existing rows get an
            // empty string.
            migrationBuilder.AddColumn<string>(
                name: "PartyShortName",
                schema: "vat",
                table: "VatPostings",
                type: "nvarchar(22)",
                maxLength: 22,
                nullable: false,
                defaultValue: "");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down drops all three columns, so the party data is lost, and a new Up gives back
            // only the empty or zero defaults.
            migrationBuilder.DropColumn(
                name: "PartyName",
                schema: "vat",
                table: "VatPostings");

            migrationBuilder.DropColumn(
                name: "PartyNumber",
                schema: "vat",
                table: "VatPostings");

            migrationBuilder.DropColumn(
                name: "PartyShortName",
                schema: "vat",
                table: "VatPostings");
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // Relational:MaxIdentifierLength 128 is the SQL Server limit on identifier length,
            // which EF Core uses when it builds long key and index names.
            modelBuilder
                .HasAnnotation("ProductVersion", "8.0.20")
                .HasAnnotation("Relational:MaxIdentifierLength", 128);

            // Makes SQL Server IDENTITY the default value generation for integer keys in this
            // model. The owned VatGroupAmount Id relies on it.
            SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder);

            // The base outbox message row. Subtypes share the OutboxMessages table through a
            // discriminator column (table-per-hierarchy).
            modelBuilder.Entity("Obbenix.Fa.BuildingBlocks.Application.Outbox.OutboxMessage", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier");

                    b.Property<string>("Data")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    // The discriminator column holds at most 21 characters. "TenantOutboxMessage"
                    // has 19 and "OutboxMessage" has 13, so both stored values fit.
                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(21)
                        .HasColumnType("nvarchar(21)");

                    b.Property<DateTime>("OccurredOn")
                        .HasColumnType("datetime2");

                    b.Property<DateTime?>("ProcessedDate")
                        .HasColumnType("datetime2");

                    b.Property<string>("Type")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    b.HasKey("Id");

                    b.ToTable("OutboxMessages", "vat");

                    // Rows written for the base type itself carry "OutboxMessage" in the
                    // discriminator column.
                    b.HasDiscriminator().HasValue("OutboxMessage");

                    // Table-per-hierarchy: subtypes add nullable columns to OutboxMessages rather
                    // than getting tables of their own.
                    b.UseTphMappingStrategy();
                });

            // Posting rows are mapped from a persistence model, not from a domain entity, and each
            // one belongs to a VatSummaryModel through VatSummaryId.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Models.VatPostingModel", b =>
                {
                    // SourcePostingId and LinkedPostingId get no value generation here. Together
                    // they form the key, so the application must set both.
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

                    // The column type decimal(19,4) is what the database gets. The same pairing
                    // appears on every amount below.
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

                    // The composite key allows only one row per source and linked posting pair;
                    // saving the same pair twice is a key violation.
                    b.HasKey("SourcePostingId", "LinkedPostingId");

                    // Indexes the foreign key, so loading or cascade-deleting a summary's postings
                    // does not scan the table.
                    b.HasIndex("VatSummaryId");

                    b.ToTable("VatPostings", "vat");
                });

            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Models.VatSummaryModel", b =>
                {
                    // Unlike the posting keys, the summary Id is generated on add, so a new
                    // summary can be saved with no Id set.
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

                    b.Property<decimal>("VatQuote")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(15,4)");

                    b.Property<decimal>("VatRate")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(15,4)");

                    b.HasKey("Id");

                    // The eight-column alternate key makes each combination unique. Two summaries
                    // for the same tenant, VAT id, rate, quote, acquisition flag, account, amount
                    // type and date cannot coexist, so each such group has exactly one summary
                    // row.
                    b.HasAlternateKey("TenantId", "VatId", "VatRate", "VatQuote", "IsAcquisitionVat", "AccountId", "AmountType", "Date");

                    b.ToTable("VatSummaries", "vat");
                });

            // Keyed by TenantId alone, so there is at most one checkpoint row per tenant.
            modelBuilder.Entity("Obbenix.Fa.Vats.Domain.Write.Entities.PostingCheckpoint", b =>
                {
                    b.Property<Guid>("TenantId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uniqueidentifier");

                    // The Error property is stored in a column named Message; queries in raw SQL
                    // must use that column name.
                    b.Property<string>("Error")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("Message");

                    b.Property<int>("State")
                        .HasColumnType("int")
                        .HasColumnName("State");

                    // Value and State have no key or index role; they are plain columns on the
                    // tenant's single row.
                    b.Property<int>("Value")
                        .HasColumnType("int");

                    b.HasKey("TenantId");

                    b.ToTable("PostingCheckpoints", "vat");
                });

            // VatReport is a domain entity. Several of its values are private fields
            // (_generationDate, _isPaymentBased, _isSimplified) that EF Core reads and writes
            // directly, under column names without the underscore.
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

                    // The field name and the column name differ, so renaming the field means
                    // changing its mapping as well, or the column link is lost.
                    b.Property<DateTime>("_generationDate")
                        .HasColumnType("datetime2")
                        .HasColumnName("GenerationDate");

                    b.Property<bool>("_isPaymentBased")
                        .HasColumnType("bit")
                        .HasColumnName("IsPaymentBased");

                    b.Property<bool>("_isSimplified")
                        .HasColumnType("bit")
                        .HasColumnName("IsSimplified");

                    b.HasKey("Id");

                    b.ToTable("VatReports", "vat");
                });

            // TenantOutboxMessage shares the OutboxMessages table and adds a TenantId column
            // there.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Infrastructure.Outbox.TenantOutboxMessage", b =>
                {
                    // Because of the base type, TenantOutboxMessage rows reuse the base Id key and
                    // columns instead of declaring their own.
                    b.HasBaseType("Obbenix.Fa.BuildingBlocks.Application.Outbox.OutboxMessage");

                    b.Property<Guid>("TenantId")
                        .HasColumnType("uniqueidentifier");

                    // The value stored in Discriminator is how EF Core materializes a row as this
                    // subtype rather than the base message.
                    b.HasDiscriminator().HasValue("TenantOutboxMessage");
                });

            // Relationships are configured in a second pass, after all entity types have been
            // declared above.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Models.VatPostingModel", b =>
                {
                    // Required with cascade delete: deleting a summary deletes all its postings in
                    // the database, and a posting cannot exist without a summary.
                    b.HasOne("Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Models.VatSummaryModel", null)
                        .WithMany()
                        .HasForeignKey("VatSummaryId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // The report's group amounts are owned values with no identity outside the report,
            // stored in their own table.
            modelBuilder.Entity("Obbenix.Fa.Vats.Domain.Write.Entities.VatReport", b =>
                {
                    // Mapped through the private collection field _vatGroups. Rows are keyed by
                    // the report id plus a per-row Id.
                    b.OwnsMany("Obbenix.Fa.Vats.Domain.Common.ValueObjects.VatGroupAmount", "_vatGroups", b1 =>
                        {
                            b1.Property<Guid>("VatReportId")
                                .HasColumnType("uniqueidentifier");

                            // An IDENTITY column gives each group row a distinct Id, even though
                            // the primary key also includes VatReportId.
                            b1.Property<int>("Id")
                                .ValueGeneratedOnAdd()
                                .HasColumnType("int");

                            // Explicitly marks this key part as a SQL Server IDENTITY, since
                            // generated values are otherwise unusual in a composite key.
                            SqlServerPropertyBuilderExtensions.UseIdentityColumn(b1.Property<int>("Id"));

                            b1.Property<string>("Code")
                                .IsRequired()
                                .HasColumnType("nvarchar(max)")
                                .HasColumnName("Code");

                            b1.Property<decimal>("Rate")
                                .HasPrecision(18, 2)
                                .HasColumnType("decimal(18,2)")
                                .HasColumnName("Rate");

                            // The key is (VatReportId, Id), and VatReportId is also the foreign
                            // key to the owning report, so group rows exist only under a report.
                            b1.HasKey("VatReportId", "Id");

                            b1.ToTable("VatGroupAmounts", "vat");

                            // Ties the group rows to their report through VatReportId; EF Core
                            // treats them as part of the report aggregate.
                            b1.WithOwner()
                                .HasForeignKey("VatReportId");

                            // Amount is owned one-to-one and mapped to the same VatGroupAmounts
                            // table (table splitting). Its key repeats the owner's two key
                            // columns, so no extra columns are added.
                            b1.OwnsOne("Obbenix.Fa.Vats.Domain.Common.ValueObjects.Amount", "Amount", b2 =>
                                {
                                    b2.Property<Guid>("VatGroupAmountVatReportId")
                                        .HasColumnType("uniqueidentifier");

                                    b2.Property<int>("VatGroupAmountId")
                                        .HasColumnType("int");

                                    // The shadow key properties (VatGroupAmountVatReportId,
                                    // VatGroupAmountId) map onto the owner's key columns in the
                                    // same row.
                                    b2.HasKey("VatGroupAmountVatReportId", "VatGroupAmountId");

                                    b2.ToTable("VatGroupAmounts", "vat");

                                    b2.WithOwner()
                                        .HasForeignKey("VatGroupAmountVatReportId", "VatGroupAmountId");

                                    // The nested NetAmount value is also split into the same row.
                                    // FcValue goes to NetFcAmount and Value goes to NetAmount, so
                                    // one group row holds all four amounts side by side.
                                    b2.OwnsOne("Obbenix.Fa.Vats.Domain.Common.ValueObjects.CurrencyAmount", "NetAmount", b3 =>
                                        {
                                            b3.Property<Guid>("AmountVatGroupAmountVatReportId")
                                                .HasColumnType("uniqueidentifier");

                                            b3.Property<int>("AmountVatGroupAmountId")
                                                .HasColumnType("int");

                                            // Explicit column names stop EF Core from building
                                            // long prefixed names from the owned-type path.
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

                                    // Same layout as NetAmount; its values go to the VatFcAmount
                                    // and VatAmount columns.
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

                                    // Both nested amounts are required, so a group row always
                                    // materializes with both net and VAT amounts present, never
                                    // null.
                                    b2.Navigation("NetAmount")
                                        .IsRequired();

                                    b2.Navigation("VatAmount")
                                        .IsRequired();
                                });

                            b1.Navigation("Amount")
                                .IsRequired();
                        });

                    // Registers the _vatGroups navigation on VatReport so EF Core loads and saves
                    // the groups along with the report.
                    b.Navigation("_vatGroups");
                });
#pragma warning restore 612, 618
        }
    }
}
