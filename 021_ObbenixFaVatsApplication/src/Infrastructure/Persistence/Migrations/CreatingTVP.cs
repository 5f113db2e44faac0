/*
 * Replaces the two permanent filtering-key tables in the vat schema with two SQL Server
 * user-defined table types. Up creates the types, each only if no table type of that name exists
 * in vat yet, and then drops the tables. Down recreates the two tables with composite primary keys
 * that span all of their columns. BuildTargetModel records the entity model as it stands after Up,
 * and that model no longer contains either filtering-key table. The Migration base class invokes
 * these overrides; none of them calls another.
 */
#nullable disable

using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(VatDbContext))]
    [Migration("20250929144443_CreatingTVP")]
    public class CreatingTVP : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Each CREATE TYPE is guarded by a lookup in sys.types joined to sys.schemas, filtered
            // to table types in the vat schema, so a database that already has the type skips the
            // statement instead of failing on a duplicate name. The VatSummaryFilteringKeyType
            // columns match VatSummaryModel's alternate key, with AmountTypeId standing for
            // AmountType. suppressTransaction: false keeps this SQL inside the migration's
            // transaction, so a failure in the drops below rolls the type creation back as well.
            migrationBuilder.Sql(
            @"IF NOT EXISTS (
    SELECT 1
    FROM sys.types t
       INNER JOIN sys.schemas s ON t.schema_id = s.schema_id
    WHERE t.is_table_type = 1
          AND t.name = N'VatSummaryFilteringKeyType'
          AND s.name = N'vat'
)
EXEC('CREATE TYPE [vat].[VatSummaryFilteringKeyType] AS TABLE
(
    [TenantId] uniqueidentifier NOT NULL,
    [VatId] int NOT NULL,
    [VatRate] decimal(15,4) NOT NULL,
    [VatQuote] decimal(15,4) NOT NULL,
    [AccountId] int NOT NULL,
    [AmountTypeId] int NOT NULL,
    [Date] date NOT NULL
);');

IF NOT EXISTS (
    SELECT 1
    FROM sys.types t
        INNER JOIN sys.schemas s ON t.schema_id = s.schema_id
    WHERE t.is_table_type = 1
          AND t.name = N'VatInvoiceSummaryFilteringKeyType'
          AND s.name = N'vat'
)
EXEC('CREATE TYPE [vat].[VatInvoiceSummaryFilteringKeyType] AS TABLE
(
    [TenantId] uniqueidentifier NOT NULL,
    [InvoiceNumber] int NOT NULL,
    [PersonRole] int NOT NULL
);');", suppressTransaction: false);


            // The tables are dropped only after both types exist, and this runs in the same
            // transaction as the SQL above, so the database ends up with either both types and no
            // tables or its earlier state.
            migrationBuilder.DropTable(
                name: "VatInvoiceSummaryFilteringKeys",
                schema: "vat");

            migrationBuilder.DropTable(
                name: "VatSummaryFilteringKeys",
                schema: "vat");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down brings back the invoice key table with the same three columns that
            // VatInvoiceSummaryFilteringKeyType declares.
            migrationBuilder.CreateTable(
                name: "VatInvoiceSummaryFilteringKeys",
                schema: "vat",
                columns: table => new
                {
                    TenantId = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                    InvoiceNumber = table.Column<int>(type: "int", nullable: false),
                    PersonRole = table.Column<int>(type: "int", nullable: false)
                },
                constraints: table =>
                {
                    // The primary key spans every column, so a given TenantId, InvoiceNumber and
                    // PersonRole combination can be stored once; inserting the same triple twice
                    // fails with a key violation.
                    table.PrimaryKey("PK_VatInvoiceSummaryFilteringKeys", x => new { x.TenantId, x.InvoiceNumber, x.PersonRole });
                });


            // Down recreates the summary key table with the seven columns that
            // VatSummaryFilteringKeyType declares.
            migrationBuilder.CreateTable(
                name: "VatSummaryFilteringKeys",
                schema: "vat",
                columns: table => new
                {
                    TenantId = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                    VatId = table.Column<int>(type: "int", nullable: false),
                    VatRate = table.Column<decimal>(type: "decimal(15,4)", precision: 18, scale: 2, nullable: false),
                    VatQuote = table.Column<decimal>(type: "decimal(15,4)", precision: 18, scale: 2, nullable: false),
                    AccountId = table.Column<int>(type: "int", nullable: false),
                    AmountTypeId = table.Column<int>(type: "int", nullable: false),
                    Date = table.Column<DateOnly>(type: "date", nullable: false)
                },
                constraints: table =>
                {
                    // As with the invoice keys, the key covers all seven columns, so the table
                    // holds each distinct combination at most once.
                    table.PrimaryKey("PK_VatSummaryFilteringKeys", x => new { x.TenantId, x.VatId, x.VatRate, x.VatQuote, x.AccountId, x.AmountTypeId, x.Date });
                });
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // The annotations describe the target model for SQL Server, where 128 is the maximum
            // identifier length.
            modelBuilder
                .HasAnnotation("ProductVersion", "9.0.9")
                .HasAnnotation("Relational:MaxIdentifierLength", 128);

            // Makes IDENTITY the default value-generation strategy for integer keys in this model,
            // which the owned VatGroupAmount Id relies on further down.
            SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder);

            // OutboxMessage is the root of a table-per-hierarchy mapping: it and
            // TenantOutboxMessage share the vat.OutboxMessages table, and each row is told apart
            // by its Discriminator value.
            modelBuilder.Entity("Obbenix.Fa.BuildingBlocks.Application.Outbox.OutboxMessage", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier");

                    b.Property<string>("Data")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    // Holds the concrete type name of each row, either OutboxMessage or
                    // TenantOutboxMessage, as set by the HasValue calls.
                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(21)
                        .HasColumnType("nvarchar(21)");

                    b.Property<DateTime>("OccurredOn")
                        .HasColumnType("datetime2");

                    // ProcessedDate is the only nullable DateTime here, so a row can exist without
                    // a processing time.
                    b.Property<DateTime?>("ProcessedDate")
                        .HasColumnType("datetime2");

                    b.Property<string>("Type")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    b.HasKey("Id");

                    b.ToTable("OutboxMessages", "vat");

                    b.HasDiscriminator().HasValue("OutboxMessage");

                    // Table-per-hierarchy puts properties of derived types into the same table;
                    // TenantId from TenantOutboxMessage becomes a column of OutboxMessages.
                    b.UseTphMappingStrategy();
                });

            // VatPostingModel rows live in vat.VatPostings and each belongs to one VatSummaryModel
            // through VatSummaryId, as configured in the relationship block further down.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Models.VatPostingModel", b =>
                {
                    b.Property<Guid>("SourcePostingId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<Guid>("LinkedPostingId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<bool>("DebitCredit")
                        .HasColumnType("bit");

                    b.Property<int>("InvoiceNumber")
                        .HasColumnType("int");

                    b.Property<int>("InvoicePersonRole")
                        .HasColumnType("int");

                    b.Property<DateTime>("ModifyDate")
                        .HasColumnType("datetime2");

                    b.Property<decimal>("NetAmount")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(19,4)");

                    b.Property<decimal>("NetFcAmount")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(19,4)");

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

                    // The composite key means one row per pair of source and linked posting; the
                    // same pair cannot be stored twice.
                    b.HasKey("SourcePostingId", "LinkedPostingId");

                    // Indexes the foreign key column, so loading or cascading deletes of the
                    // postings of one summary can use an index.
                    b.HasIndex("VatSummaryId");

                    b.ToTable("VatPostings", "vat");
                });

            // VatSummaryModel has a surrogate Guid key plus a seven-column alternate key that
            // makes the business combination unique per table.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Models.VatSummaryModel", b =>
                {
                    // ValueGeneratedOnAdd on the Guid key lets Entity Framework Core supply the Id
                    // when a new summary is added without one.
                    b.Property<Guid>("Id")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uniqueidentifier");

                    b.Property<int>("AccountId")
                        .HasColumnType("int");

                    b.Property<int>("AmountType")
                        .HasColumnType("int");

                    b.Property<DateOnly>("Date")
                        .HasColumnType("date");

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

                    // The alternate key requires each combination of TenantId, VatId, VatRate,
                    // VatQuote, AccountId, AmountType and Date to appear on at most one summary; a
                    // second row with the same seven values is rejected by the database.
                    b.HasAlternateKey("TenantId", "VatId", "VatRate", "VatQuote", "AccountId", "AmountType", "Date");

                    b.ToTable("VatSummaries", "vat");
                });

            // PostingCheckpoint is keyed by TenantId alone, so vat.PostingCheckpoints holds at
            // most one checkpoint row per tenant.
            modelBuilder.Entity("Obbenix.Fa.Vats.Domain.Write.Entities.PostingCheckpoint", b =>
                {
                    b.Property<Guid>("TenantId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uniqueidentifier");

                    // The Error property is stored in a column named Message, so SQL against the
                    // table must use Message, not Error.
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

            // VatReport maps private backing fields, named with a leading underscore, to plainly
            // named columns through HasColumnName; the fields, not public properties, carry the
            // stored values.
            modelBuilder.Entity("Obbenix.Fa.Vats.Domain.Write.Entities.VatReport", b =>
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

            // TenantOutboxMessage extends OutboxMessage with a TenantId and is stored in the
            // parent's table under the discriminator value TenantOutboxMessage.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Infrastructure.Outbox.TenantOutboxMessage", b =>
                {
                    b.HasBaseType("Obbenix.Fa.BuildingBlocks.Application.Outbox.OutboxMessage");

                    b.Property<Guid>("TenantId")
                        .HasColumnType("uniqueidentifier");

                    b.HasDiscriminator().HasValue("TenantOutboxMessage");
                });

            // Each posting must reference an existing summary; deleting a VatSummaryModel row
            // deletes all of its VatPostingModel rows through the cascade.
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
                    // The _vatGroups collection is owned by VatReport and stored in
                    // vat.VatGroupAmounts, with VatReportId pointing back to the owning report;
                    // group rows exist only as part of a report.
                    b.OwnsMany("Obbenix.Fa.Vats.Domain.Common.ValueObjects.VatGroupAmount", "_vatGroups", b1 =>
                        {
                            b1.Property<Guid>("VatReportId")
                                .HasColumnType("uniqueidentifier");

                            b1.Property<int>("Id")
                                .ValueGeneratedOnAdd()
                                .HasColumnType("int");

                            // The owned row's Id is an IDENTITY column, so the database numbers
                            // the groups and the composite key of VatReportId and Id stays unique.
                            SqlServerPropertyBuilderExtensions.UseIdentityColumn(b1.Property<int>("Id"));

                            b1.Property<string>("Code")
                                .IsRequired()
                                .HasColumnType("nvarchar(max)")
                                .HasColumnName("Code");

                            b1.Property<decimal>("Rate")
                                .HasPrecision(18, 2)
                                .HasColumnType("decimal(18,2)")
                                .HasColumnName("Rate");

                            // The key pairs the owner's Id with the identity value, for example
                            // report A with group 1 and report A with group 2.
                            b1.HasKey("VatReportId", "Id");

                            b1.ToTable("VatGroupAmounts", "vat");

                            b1.WithOwner()
                                .HasForeignKey("VatReportId");

                            // Amount is owned by VatGroupAmount and mapped to the same
                            // VatGroupAmounts table, so it adds columns to the group row instead
                            // of its own table; its key columns are the group's key.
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

                                    // NetAmount's Value and FcValue land in the NetAmount and
                                    // NetFcAmount columns of the group row.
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

                                    // VatAmount follows the same pattern in the VatAmount and
                                    // VatFcAmount columns, so one group row carries Code, Rate and
                                    // all four amount columns.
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

                                    // Both currency amounts are required navigations, so a loaded
                                    // Amount always has a NetAmount and a VatAmount instance, even
                                    // when their values are zero.
                                    b2.Navigation("NetAmount")
                                        .IsRequired();

                                    b2.Navigation("VatAmount")
                                        .IsRequired();
                                });

                            b1.Navigation("Amount")
                                .IsRequired();
                        });

                    // Registers the backing-field collection as the navigation through which
                    // VatReport reaches its owned groups.
                    b.Navigation("_vatGroups");
                });
#pragma warning restore 612, 618
        }
    }
}
