/*
 * An Entity Framework Core migration for SQL Server that gives VatPostings its own TenantId column
 * and makes tenant the leading column of the keys on both VAT posting tables. Up adds and
 * backfills TenantId, then drops and rebuilds keys in an order set by their dependencies. The
 * foreign key from VatPostings to VatSummaries must be gone before VatSummaries loses its primary
 * key, and it comes back only once a key on Id exists again. VatSummaries ends up clustered on a
 * unique (TenantId, Id) index with a nonclustered primary key on Id, and lock escalation is turned
 * off on both tables. Down undoes these steps in roughly reverse order, and BuildTargetModel
 * records the full model as it stands after Up.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.Vats.Application.Infrastructure.Persistence;
using Microsoft.EntityFrameworkCore.Infrastructure;
#nullable disable

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Migrations;

[DbContext(typeof(VatDbContext))]
[Migration("20260903234419_ClusterVatTablesByTenant")]
public partial class ClusterVatTablesByTenant : Migration
{
    /// <summary>
    /// Shared by Up and Down so the foreign key is dropped and re-created under one name; a
    /// different name in either place would make DropForeignKey fail or leave a second constraint
    /// behind.
    /// </summary>
    private const string FK_NAME = "FK_VatPostings_VatSummaries_VatSummaryId";

    /// <summary>
    /// The steps depend on each other, so reordering them can make SQL Server reject a key or index
    /// change. The raw SQL steps pass suppressTransaction false, so they stay in the transaction EF
    /// Core uses for the other operations instead of running on their own.
    /// </summary>
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // The column is non-nullable, so existing rows need a value when it is created; 0 only
        // holds the place until the backfill overwrites it. The foreign key still exists at that
        // point, so each posting has a parent summary and the join matches every row. For example,
        // a posting whose VatSummaryId points at a summary with TenantId 7 ends up with TenantId
        // 7.
        migrationBuilder.AddColumn<int>(
            name: "TenantId",
            schema: "vat",
            table: "VatPostings",
            type: "int",
            nullable: false,
            defaultValue: 0);

        // Backfill from the parent VatSummaries row before rebuilding the
        // primary keys.
        migrationBuilder.Sql(
            """
            UPDATE p
            SET p.TenantId = s.TenantId
            FROM [vat].[VatPostings] p
            JOIN [vat].[VatSummaries] s ON s.Id = p.VatSummaryId;
            """,
            suppressTransaction: false);

        // Must come before PK_VatSummaries is dropped, because SQL Server refuses to drop a
        // primary key that a foreign key still references.
        migrationBuilder.DropForeignKey(
            name: FK_NAME,
            schema: "vat",
            table: "VatPostings");

        // The old key on (SourcePostingId, LinkedPostingId) is dropped and rebuilt rather than
        // altered, since SQL Server cannot add a column to an existing primary key constraint.
        migrationBuilder.DropPrimaryKey(
            name: "PK_VatPostings",
            schema: "vat",
            table: "VatPostings");

        // With TenantId leading the key, the same pair of posting ids may appear once per tenant;
        // (3, A, B) and (5, A, B) are distinct rows. Because this runs after the backfill, the key
        // is built over real tenant values rather than the 0 default.
        migrationBuilder.AddPrimaryKey(
            name: "PK_VatPostings",
            schema: "vat",
            table: "VatPostings",
            columns: new[] { "TenantId", "SourcePostingId", "LinkedPostingId" });

        // Dropping this key first leaves room for the clustered index created next, since SQL
        // Server permits only one clustered index per table.
        migrationBuilder.DropPrimaryKey(
            name: "PK_VatSummaries",
            schema: "vat",
            table: "VatSummaries");

        // The SqlServer:Clustered annotation makes this the table's clustered index, so rows are
        // stored ordered by TenantId and then Id, and each tenant's summaries lie together: all
        // TenantId 7 rows form one contiguous range. Adding Id makes the pair unique even when a
        // tenant has many summaries.
        migrationBuilder.CreateIndex(
            name: "IX_VatSummaries_TenantId_Id",
            schema: "vat",
            table: "VatSummaries",
            columns: new[] { "TenantId", "Id" },
            unique: true)
            .Annotation("SqlServer:Clustered", true);

        // Keyed on Id so the VatPostings FK still resolves; non-clustered so it
        // does not fight the cluster index as the clustering key.
        migrationBuilder.AddPrimaryKey(
            name: "PK_VatSummaries",
            schema: "vat",
            table: "VatSummaries",
            column: "Id")
            .Annotation("SqlServer:Clustered", false);

        // Dropped only after the new index exists. The (TenantId, Id) index leads with TenantId,
        // so it can serve the lookups that the single-column index served.
        migrationBuilder.DropIndex(
            name: "IX_VatSummaries_TenantId",
            schema: "vat",
            table: "VatSummaries");

        // Re-created only now, because the principal column Id has its primary key again. Through
        // the cascade, deleting a summary deletes its postings.
        migrationBuilder.AddForeignKey(
            name: FK_NAME,
            schema: "vat",
            table: "VatPostings",
            column: "VatSummaryId",
            principalSchema: "vat",
            principalTable: "VatSummaries",
            principalColumn: "Id",
            onDelete: ReferentialAction.Cascade);

        // LOCK_ESCALATION DISABLE keeps SQL Server, in most cases, from turning many row or page
        // locks on this table into a single table lock. Work on one tenant's rows then does not
        // block other tenants' rows through escalation.
        migrationBuilder.Sql(
            "ALTER TABLE [vat].[VatPostings] SET (LOCK_ESCALATION = DISABLE);",
            suppressTransaction: false);
        // Same setting for VatSummaries, so both tables touched by posting work behave alike.
        migrationBuilder.Sql(
            "ALTER TABLE [vat].[VatSummaries] SET (LOCK_ESCALATION = DISABLE);",
            suppressTransaction: false);
    }

    /// <summary>
    /// Lock escalation is reset first. The foreign key is dropped before any key on VatSummaries
    /// changes, for the same dependency reason as in Up.
    /// </summary>
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // TABLE is SQL Server's default escalation mode, so this returns the table to that
        // default.
        migrationBuilder.Sql(
            "ALTER TABLE [vat].[VatPostings] SET (LOCK_ESCALATION = TABLE);",
            suppressTransaction: false);
        migrationBuilder.Sql(
            "ALTER TABLE [vat].[VatSummaries] SET (LOCK_ESCALATION = TABLE);",
            suppressTransaction: false);

        // Must precede dropping PK_VatSummaries, because that key is the principal this constraint
        // references.
        migrationBuilder.DropForeignKey(
            name: FK_NAME,
            schema: "vat",
            table: "VatPostings");

        // Re-created while the clustered (TenantId, Id) index still exists, so tenant lookups keep
        // an index for the whole rollback.
        migrationBuilder.CreateIndex(
            name: "IX_VatSummaries_TenantId",
            schema: "vat",
            table: "VatSummaries",
            column: "TenantId");

        // The key is removed while the clustered index still occupies the table; it is re-added
        // below once that index is gone.
        migrationBuilder.DropPrimaryKey(
            name: "PK_VatSummaries",
            schema: "vat",
            table: "VatSummaries");

        // Dropping this leaves VatSummaries with no clustered index.
        migrationBuilder.DropIndex(
            name: "IX_VatSummaries_TenantId_Id",
            schema: "vat",
            table: "VatSummaries");

        // No Clustered annotation is given, so SQL Server builds this primary key as clustered by
        // default now that the table has no clustered index.
        migrationBuilder.AddPrimaryKey(
            name: "PK_VatSummaries",
            schema: "vat",
            table: "VatSummaries",
            column: "Id");

        // The key must go before TenantId is dropped, since SQL Server will not drop a column that
        // belongs to a primary key.
        migrationBuilder.DropPrimaryKey(
            name: "PK_VatPostings",
            schema: "vat",
            table: "VatPostings");

        // Dropping the column discards the tenant values copied in by Up. The tenant stays
        // reachable on VatSummaries through VatSummaryId.
        migrationBuilder.DropColumn(
            name: "TenantId",
            schema: "vat",
            table: "VatPostings");

        // Restores the two-column key. This succeeds only if no (SourcePostingId, LinkedPostingId)
        // pair occurs under more than one tenant, since TenantId no longer tells such rows apart.
        migrationBuilder.AddPrimaryKey(
            name: "PK_VatPostings",
            schema: "vat",
            table: "VatPostings",
            columns: new[] { "SourcePostingId", "LinkedPostingId" });

        // Re-added last, once PK_VatSummaries on Id exists again to serve as its principal.
        migrationBuilder.AddForeignKey(
            name: FK_NAME,
            schema: "vat",
            table: "VatPostings",
            column: "VatSummaryId",
            principalSchema: "vat",
            principalTable: "VatSummaries",
            principalColumn: "Id",
            onDelete: ReferentialAction.Cascade);
    }

    /// <summary>
    /// Describes the whole model as it stands after Up. It only builds metadata and issues no
    /// database commands, so changing it alters no table.
    /// </summary>
    protected override void BuildTargetModel(ModelBuilder modelBuilder)
    {
#pragma warning disable 612, 618
        // 128 is SQL Server's limit on identifier length, which bounds the names EF Core generates
        // for constraints and indexes.
        modelBuilder
            .HasAnnotation("ProductVersion", "10.0.11")
            .HasAnnotation("Relational:MaxIdentifierLength", 128);

        // Integer keys generated on add use IDENTITY columns by default, as VatGroupAmounts.Id
        // does further down.
        SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder);

        // Outbox rows keyed by a Guid Id and indexed by both the int TenantId and the Guid
        // ExternalTenantId. ProcessedDate is the only nullable column.
        modelBuilder.Entity("Obbenix.Fa.Vats.Application.Infrastructure.Outbox.TenantOutboxMessage", b =>
            {
                b.Property<Guid>("Id")
                    .HasColumnType("uniqueidentifier");

                b.Property<string>("Data")
                    .IsRequired()
                    .HasColumnType("nvarchar(max)");

                b.Property<Guid>("ExternalTenantId")
                    .HasColumnType("uniqueidentifier");

                b.Property<DateTime>("OccurredOn")
                    .HasColumnType("datetime2");

                b.Property<DateTime?>("ProcessedDate")
                    .HasColumnType("datetime2");

                b.Property<int>("TenantId")
                    .HasColumnType("int");

                b.Property<string>("Type")
                    .IsRequired()
                    .HasColumnType("nvarchar(max)");

                b.HasKey("Id");

                b.HasIndex("ExternalTenantId");

                b.HasIndex("TenantId");

                b.ToTable("OutboxMessages", "vat");
            });

        // Matches what Up creates: TenantId is the first of three key columns, and VatSummaryId
        // has its own index for the foreign key. For the money columns, the explicit column type
        // decimal(19,4) is what the database column uses.
        modelBuilder.Entity("Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Models.VatPostingModel", b =>
            {
                b.Property<int>("TenantId")
                    .HasColumnType("int");

                b.Property<Guid>("SourcePostingId")
                    .HasColumnType("uniqueidentifier");

                b.Property<Guid>("LinkedPostingId")
                    .HasColumnType("uniqueidentifier");

                b.Property<bool>("DebitCredit")
                    .HasColumnType("bit");

                // The only length-capped string here; values longer than 64 characters do not fit
                // the nvarchar(64) column.
                b.Property<string>("FreeInvoiceNumber")
                    .IsRequired()
                    .HasMaxLength(64)
                    .HasColumnType("nvarchar(64)");

                b.Property<bool>("HasDocument")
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

                b.Property<int>("PartyId")
                    .HasColumnType("int");

                b.Property<int>("PostingType")
                    .HasColumnType("int");

                b.Property<string>("Text")
                    .IsRequired()
                    .HasColumnType("nvarchar(max)");

                b.Property<int>("TransactionDocumentNumber")
                    .HasColumnType("int");

                b.Property<Guid>("TransactionId")
                    .HasColumnType("uniqueidentifier");

                b.Property<DateOnly>("ValueDate")
                    .HasColumnType("date");

                b.Property<decimal>("VatAmount")
                    .HasPrecision(18, 2)
                    .HasColumnType("decimal(19,4)");

                b.Property<decimal>("VatFcAmount")
                    .HasPrecision(18, 2)
                    .HasColumnType("decimal(19,4)");

                b.Property<Guid>("VatSummaryId")
                    .HasColumnType("uniqueidentifier");

                b.HasKey("TenantId", "SourcePostingId", "LinkedPostingId");

                b.HasIndex("VatSummaryId");

                b.ToTable("VatPostings", "vat");
            });

        // Mapped to neither a table nor a view, so migrations create no schema object for it. EF
        // Core can fill it only from queries that return posting columns alongside the
        // Summary-prefixed columns of the parent summary. No key is declared for it here.
        modelBuilder.Entity("Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Models.VatPostingWithSummaryModel", b =>
            {
                b.Property<bool>("DebitCredit")
                    .HasColumnType("bit");

                b.Property<string>("FreeInvoiceNumber")
                    .IsRequired()
                    .HasColumnType("nvarchar(max)");

                b.Property<bool>("HasDocument")
                    .HasColumnType("bit");

                b.Property<int>("InvoiceNumber")
                    .HasColumnType("int");

                b.Property<int>("InvoicePersonRole")
                    .HasColumnType("int");

                b.Property<Guid>("LinkedPostingId")
                    .HasColumnType("uniqueidentifier");

                b.Property<DateTime>("ModifyDate")
                    .HasColumnType("datetime2");

                // Unlike the tables, this type declares its decimals as decimal(18,2), so values
                // read into it are described at two decimal places.
                b.Property<decimal>("NetAmount")
                    .HasPrecision(18, 2)
                    .HasColumnType("decimal(18,2)");

                b.Property<decimal>("NetFcAmount")
                    .HasPrecision(18, 2)
                    .HasColumnType("decimal(18,2)");

                b.Property<int>("PartyId")
                    .HasColumnType("int");

                b.Property<int>("PostingType")
                    .HasColumnType("int");

                b.Property<Guid>("SourcePostingId")
                    .HasColumnType("uniqueidentifier");

                b.Property<int>("SummaryAccountId")
                    .HasColumnType("int");

                b.Property<int>("SummaryAmountType")
                    .HasColumnType("int");

                b.Property<DateOnly>("SummaryDate")
                    .HasColumnType("date");

                b.Property<bool>("SummaryIsVatAquisition")
                    .HasColumnType("bit");

                b.Property<int>("SummaryTenantId")
                    .HasColumnType("int");

                b.Property<int>("SummaryVatId")
                    .HasColumnType("int");

                b.Property<decimal>("SummaryVatQuote")
                    .HasPrecision(18, 2)
                    .HasColumnType("decimal(18,2)");

                b.Property<decimal>("SummaryVatRate")
                    .HasPrecision(18, 2)
                    .HasColumnType("decimal(18,2)");

                b.Property<string>("Text")
                    .IsRequired()
                    .HasColumnType("nvarchar(max)");

                b.Property<int>("TransactionDocumentNumber")
                    .HasColumnType("int");

                b.Property<Guid>("TransactionId")
                    .HasColumnType("uniqueidentifier");

                b.Property<decimal>("VatAmount")
                    .HasPrecision(18, 2)
                    .HasColumnType("decimal(18,2)");

                b.Property<decimal>("VatFcAmount")
                    .HasPrecision(18, 2)
                    .HasColumnType("decimal(18,2)");

                b.Property<Guid>("VatSummaryId")
                    .HasColumnType("uniqueidentifier");

                b.ToTable((string)null);

                b.ToView((string)null, (string)null);
            });

        // Matches the VatSummaries layout that Up builds: a Guid Id generated on add, amounts as
        // decimal(19,4), and VatQuote and VatRate as decimal(15,4).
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

                b.Property<int>("TenantId")
                    .HasColumnType("int");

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

                // HasKey on Id appears twice; the second call adds IsClustered(false), matching
                // the nonclustered primary key that Up re-adds.
                b.HasKey("Id");

                b.HasKey("Id")
                    .IsClustered(false);

                // This eight-column alternate key is a unique constraint. No two summaries of one
                // tenant can share the same VatId, rate, quote, acquisition flag, account, amount
                // type and date; this migration leaves the constraint untouched.
                b.HasAlternateKey("TenantId", "VatId", "VatRate", "VatQuote", "IsAcquisitionVat", "AccountId", "AmountType", "Date");

                // Matches IX_VatSummaries_TenantId_Id in Up, both unique and clustered.
                b.HasIndex("TenantId", "Id")
                    .IsUnique()
                    .IsClustered();

                b.ToTable("VatSummaries", "vat");
            });

        // Keyed by TenantId alone, so the table holds at most one checkpoint row per tenant. The
        // Error property is stored in a column named Message.
        modelBuilder.Entity("Obbenix.Fa.Vats.Domain.Write.Entities.PostingCheckpoint", b =>
            {
                b.Property<int>("TenantId")
                    .HasColumnType("int");

                b.Property<string>("Error")
                    .IsRequired()
                    .HasColumnType("nvarchar(max)")
                    .HasColumnName("Message");

                b.Property<DateTime>("LastPostingModifyDate")
                    .HasColumnType("datetime2")
                    .HasColumnName("LastPostingModifyDate");

                b.Property<DateTime>("ModifyDate")
                    .HasColumnType("datetime2")
                    .HasColumnName("ModifyDate");

                b.Property<int>("State")
                    .HasColumnType("int")
                    .HasColumnName("State");

                b.Property<int>("Value")
                    .HasColumnType("int");

                b.HasKey("TenantId");

                b.ToTable("PostingCheckpoints", "vat");
            });

        // Several properties map underscore-prefixed members to plain column names, for example
        // _generationDate to GenerationDate. _linkedTransactionId is the only nullable one.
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

                b.Property<bool>("IsEmpty")
                    .HasColumnType("bit")
                    .HasColumnName("IsEmpty");

                b.Property<bool>("IsReconciliation")
                    .HasColumnType("bit")
                    .HasColumnName("IsReconciliation");

                b.Property<int>("TenantId")
                    .HasColumnType("int");

                b.Property<DateTime>("_generationDate")
                    .HasColumnType("datetime2")
                    .HasColumnName("GenerationDate");

                b.Property<bool>("_isLinkedInvoicePaid")
                    .HasColumnType("bit")
                    .HasColumnName("IsLinkedInvoicePaid");

                b.Property<bool>("_isPaymentBased")
                    .HasColumnType("bit")
                    .HasColumnName("IsPaymentBased");

                b.Property<bool>("_isSimplified")
                    .HasColumnType("bit")
                    .HasColumnName("IsSimplified");

                b.Property<Guid?>("_linkedTransactionId")
                    .HasColumnType("uniqueidentifier")
                    .HasColumnName("LinkedTransactionId");

                b.Property<bool>("_subtractPreviousVatReports")
                    .HasColumnType("bit")
                    .HasColumnName("SubtractPreviousVatReports");

                b.HasKey("Id");

                b.HasIndex("TenantId");

                b.ToTable("VatReports", "vat");
            });

        // The relationship sits in a second Entity block for the same type. Each posting needs a
        // VatSummaries row, and deleting that row deletes its postings, the same rule as FK_NAME
        // in Up and Down; no navigation property is named.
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
                // _vatGroups is a collection of owned VatGroupAmount values in VatGroupAmounts.
                // Each is keyed by the owning report's Id plus an IDENTITY Id and points back to
                // its report through VatReportId.
                b.OwnsMany("Obbenix.Fa.Vats.Domain.Common.ValueObjects.VatGroupAmount", "_vatGroups", b1 =>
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

                        b1.HasKey("VatReportId", "Id");

                        b1.ToTable("VatGroupAmounts", "vat");

                        b1.WithOwner()
                            .HasForeignKey("VatReportId");

                        // Amount and its two CurrencyAmount parts map to the same VatGroupAmounts
                        // table. Each group row therefore carries Code, Rate and four amount
                        // columns. The nested owners repeat the row's (VatReportId, Id) key under
                        // longer shadow names.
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

                                // FcValue and Value are stored as NetFcAmount and NetAmount, the
                                // same column names the posting and summary tables use.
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

                                // Same shape as NetAmount, with FcValue and Value stored as
                                // VatFcAmount and VatAmount.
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

                                // Both parts are marked required, so EF Core expects a NetAmount
                                // and a VatAmount on every Amount rather than treating all-null
                                // columns as an absent value.
                                b2.Navigation("NetAmount")
                                    .IsRequired();

                                b2.Navigation("VatAmount")
                                    .IsRequired();
                            });

                        // Amount is required too, so every VatGroupAmount row carries its amounts.
                        b1.Navigation("Amount")
                            .IsRequired();
                    });

                // The report reaches its groups only through the _vatGroups member configured
                // above.
                b.Navigation("_vatGroups");
            });
#pragma warning restore 612, 618
    }
}
