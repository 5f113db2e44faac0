/*
 * Adds a required HasDocument flag to the VAT posting table and records the full EF Core model as
 * it stands once that column exists. Up creates the column with a default so existing rows stay
 * valid, and Down drops it again. BuildTargetModel does not touch the database; EF Core compares
 * it with later migrations to work out what changed. The model covers postings grouped under VAT
 * summaries, a tenant-aware outbox, per-tenant posting checkpoints and VAT reports with their
 * owned group amounts, all in the "vat" schema.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Migrations;

/// <summary>
/// The DbContext attribute ties this migration to VatDbContext only, and the Migration id string
/// sets where it runs among the other migrations of that context.
/// </summary>
[DbContext(typeof(VatDbContext))]
[Migration("20260428103000_AddHasDocumentToVatPosting")]
public class AddHasDocumentToVatPosting : Migration
{
    /// <summary>
    /// Runs when the database is moved forward past this migration.
    /// </summary>
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // Because the column is non-nullable, SQL Server needs a value for rows already in
        // VatPostings, so every existing posting gets false; new inserts from EF Core write the
        // model's own value.
        migrationBuilder.AddColumn<bool>(
            name: "HasDocument",
            schema: "vat",
            table: "VatPostings",
            type: "bit",
            nullable: false,
            defaultValue: false);
    }

    /// <summary>
    /// Runs when the database is rolled back past this migration.
    /// </summary>
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // Dropping the column discards every stored HasDocument value, so a later Up starts all
        // rows at false again.
        migrationBuilder.DropColumn(
            name: "HasDocument",
            schema: "vat",
            table: "VatPostings");
    }

    /// <summary>
    /// Builds the target model in memory; changing it alters no tables, but it must stay in line
    /// with what Up produces.
    /// </summary>
    protected override void BuildTargetModel(ModelBuilder modelBuilder)
    {
        // 128 is the SQL Server limit on identifier length, so EF Core shortens longer generated
        // key, index and constraint names to fit.
        modelBuilder
            .HasAnnotation("ProductVersion", "8.0.20")
            .HasAnnotation("Relational:MaxIdentifierLength", 128);

        // Makes SQL Server identity the default value strategy for integer keys, which the
        // VatGroupAmount Id below relies on.
        SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder);

        // Base type of a table-per-hierarchy mapping: OutboxMessage and TenantOutboxMessage rows
        // share one OutboxMessages table.
        modelBuilder.Entity("Obbenix.Fa.BuildingBlocks.Application.Outbox.OutboxMessage", b =>
        {
            b.Property<Guid>("Id")
                .HasColumnType("uniqueidentifier");

            b.Property<string>("Data")
                .IsRequired()
                .HasColumnType("nvarchar(max)");

            // Holds the CLR type name of each row, either "OutboxMessage" or
            // "TenantOutboxMessage", capped at 21 characters.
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

            b.HasDiscriminator().HasValue("OutboxMessage");

            b.UseTphMappingStrategy();
        });

        // One row links a source posting to a linked posting, and each such pair belongs to
        // exactly one VAT summary.
        modelBuilder.Entity("Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Models.VatPostingModel", b =>
        {
            b.Property<Guid>("SourcePostingId")
                .HasColumnType("uniqueidentifier");

            b.Property<Guid>("LinkedPostingId")
                .HasColumnType("uniqueidentifier");

            b.Property<bool>("DebitCredit")
                .HasColumnType("bit");

            // Mirrors the column added by Up, so later migrations see HasDocument as already
            // present.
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

            // The composite key allows a source posting to appear many times, but only once per
            // linked posting.
            b.HasKey("SourcePostingId", "LinkedPostingId");

            // Lets the summary foreign key be looked up without scanning VatPostings, for example
            // during the cascade delete set up further down.
            b.HasIndex("VatSummaryId");

            b.ToTable("VatPostings", "vat");
        });

        modelBuilder.Entity("Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Models.VatSummaryModel", b =>
        {
            // Marked as generated on add, so EF Core creates the Guid itself when an entity is
            // inserted with an empty Id.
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

            // Each combination of these eight values can occur in only one summary row. For
            // example, two summaries for the same tenant, VAT id, rate, quote, acquisition flag,
            // account, amount type and date are rejected.
            b.HasAlternateKey("TenantId", "VatId", "VatRate", "VatQuote", "IsAcquisitionVat", "AccountId", "AmountType", "Date");

            b.ToTable("VatSummaries", "vat");
        });

        // Keyed on TenantId alone, so each tenant has a single checkpoint row holding its Value
        // and State.
        modelBuilder.Entity("Obbenix.Fa.Vats.Domain.Write.Entities.PostingCheckpoint", b =>
        {
            b.Property<Guid>("TenantId")
                .ValueGeneratedOnAdd()
                .HasColumnType("uniqueidentifier");

            // The Error property is stored in a column named "Message", so queries against the
            // table must use that name.
            b.Property<string>("Error")
                .IsRequired()
                .HasColumnName("Message")
                .HasColumnType("nvarchar(max)");

            b.Property<int>("State")
                .HasColumnName("State")
                .HasColumnType("int");

            b.Property<int>("Value")
                .HasColumnType("int");

            b.HasKey("TenantId");

            b.ToTable("PostingCheckpoints", "vat");
        });

        // Reports keep some state in private fields, and EF Core reads and writes those fields
        // directly instead of going through properties.
        modelBuilder.Entity("Obbenix.Fa.Vats.Domain.Write.Entities.VatReport", b =>
        {
            b.Property<Guid>("Id")
                .HasColumnName("Id")
                .HasColumnType("uniqueidentifier");

            b.Property<DateOnly>("DateFrom")
                .HasColumnName("DateFrom")
                .HasColumnType("date");

            b.Property<DateOnly>("DateUntil")
                .HasColumnName("DateUntil")
                .HasColumnType("date");

            b.Property<bool>("IsReconciliation")
                .HasColumnName("IsReconciliation")
                .HasColumnType("bit");

            b.Property<Guid>("TenantId")
                .HasColumnName("TenantId")
                .HasColumnType("uniqueidentifier");

            // The leading underscore marks a backing field; its column is named GenerationDate.
            b.Property<DateTime>("_generationDate")
                .HasColumnName("GenerationDate")
                .HasColumnType("datetime2");

            b.Property<bool>("_isPaymentBased")
                .HasColumnName("IsPaymentBased")
                .HasColumnType("bit");

            b.Property<bool>("_isSimplified")
                .HasColumnName("IsSimplified")
                .HasColumnType("bit");

            b.HasKey("Id");

            b.ToTable("VatReports", "vat");
        });

        // Adds a TenantId column to the shared outbox table; rows of the base type leave it null,
        // since the column is shared with them.
        modelBuilder.Entity("Obbenix.Fa.Vats.Application.Infrastructure.Outbox.TenantOutboxMessage", b =>
        {
            b.HasBaseType("Obbenix.Fa.BuildingBlocks.Application.Outbox.OutboxMessage");

            b.Property<Guid>("TenantId")
                .HasColumnType("uniqueidentifier");

            b.HasDiscriminator().HasValue("TenantOutboxMessage");
        });

        modelBuilder.Entity("Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Models.VatPostingModel", b =>
        {
            // Every posting must reference an existing summary, and deleting a summary deletes all
            // of its postings in the database.
            b.HasOne("Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Models.VatSummaryModel", null)
                .WithMany()
                .HasForeignKey("VatSummaryId")
                .OnDelete(DeleteBehavior.Cascade)
                .IsRequired();
        });

        modelBuilder.Entity("Obbenix.Fa.Vats.Domain.Write.Entities.VatReport", b =>
        {
            // The report owns its group amounts: they live in their own VatGroupAmounts table, are
            // loaded with the report and have no identity outside it.
            b.OwnsMany("Obbenix.Fa.Vats.Domain.Common.ValueObjects.VatGroupAmount", "_vatGroups", b1 =>
            {
                b1.Property<Guid>("VatReportId")
                    .HasColumnType("uniqueidentifier");

                b1.Property<int>("Id")
                    .ValueGeneratedOnAdd()
                    .HasColumnType("int");

                // Each group row gets a SQL Server identity Id, which together with VatReportId
                // forms the key on the next line.
                SqlServerPropertyBuilderExtensions.UseIdentityColumn(b1.Property<int>("Id"));

                b1.Property<string>("Code")
                    .IsRequired()
                    .HasColumnName("Code")
                    .HasColumnType("nvarchar(max)");

                b1.Property<decimal>("Rate")
                    .HasPrecision(18, 2)
                    .HasColumnName("Rate")
                    .HasColumnType("decimal(18,2)");

                // The composite key allows the same identity value to sit under different reports
                // without conflict.
                b1.HasKey("VatReportId", "Id");

                b1.ToTable("VatGroupAmounts", "vat");

                b1.WithOwner()
                    .HasForeignKey("VatReportId");

                // Amount and its two CurrencyAmount parts are mapped into the same VatGroupAmounts
                // row (table splitting), so their keys repeat the owner's key instead of adding
                // new columns.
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

                    // NetAmount and VatAmount both use CurrencyAmount with FcValue and Value
                    // members, so each maps them to its own column names; without that they would
                    // clash in the one shared table.
                    b2.OwnsOne("Obbenix.Fa.Vats.Domain.Common.ValueObjects.CurrencyAmount", "NetAmount", b3 =>
                    {
                        b3.Property<Guid>("AmountVatGroupAmountVatReportId")
                            .HasColumnType("uniqueidentifier");

                        b3.Property<int>("AmountVatGroupAmountId")
                            .HasColumnType("int");

                        // FcValue is stored as NetFcAmount; the VatAmount mapping below stores its
                        // FcValue as VatFcAmount.
                        b3.Property<decimal>("FcValue")
                            .HasPrecision(18, 2)
                            .HasColumnName("NetFcAmount")
                            .HasColumnType("decimal(19,4)");

                        b3.Property<decimal>("Value")
                            .HasPrecision(18, 2)
                            .HasColumnName("NetAmount")
                            .HasColumnType("decimal(19,4)");

                        b3.HasKey("AmountVatGroupAmountVatReportId", "AmountVatGroupAmountId");

                        b3.ToTable("VatGroupAmounts", "vat");

                        b3.WithOwner()
                            .HasForeignKey("AmountVatGroupAmountVatReportId", "AmountVatGroupAmountId");
                    });

                    b2.OwnsOne("Obbenix.Fa.Vats.Domain.Common.ValueObjects.CurrencyAmount", "VatAmount", b3 =>
                    {
                        b3.Property<Guid>("AmountVatGroupAmountVatReportId")
                            .HasColumnType("uniqueidentifier");

                        b3.Property<int>("AmountVatGroupAmountId")
                            .HasColumnType("int");

                        b3.Property<decimal>("FcValue")
                            .HasPrecision(18, 2)
                            .HasColumnName("VatFcAmount")
                            .HasColumnType("decimal(19,4)");

                        b3.Property<decimal>("Value")
                            .HasPrecision(18, 2)
                            .HasColumnName("VatAmount")
                            .HasColumnType("decimal(19,4)");

                        b3.HasKey("AmountVatGroupAmountVatReportId", "AmountVatGroupAmountId");

                        b3.ToTable("VatGroupAmounts", "vat");

                        b3.WithOwner()
                            .HasForeignKey("AmountVatGroupAmountVatReportId", "AmountVatGroupAmountId");
                    });

                    // Required navigations mean EF Core expects both amounts to exist for every
                    // group row and never materialises them as null.
                    b2.Navigation("NetAmount")
                        .IsRequired();

                    b2.Navigation("VatAmount")
                        .IsRequired();
                });

                b1.Navigation("Amount")
                    .IsRequired();
            });

            // Points the owned collection at the _vatGroups field, so EF Core fills that private
            // list when it loads a report.
            b.Navigation("_vatGroups");
        });
    }
}
