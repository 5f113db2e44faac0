/*
 * Adds a non-null bit column IsAcquisitionVat to vat.VatSummaries, sets it to false on existing
 * rows, and replaces the table's unique key with one that includes the flag. Up first rebuilds the
 * vat.VatSummaryFilteringKeyType table type with the new column, then drops the old constraint,
 * adds the column and adds the widened constraint. Down undoes the same steps in the opposite
 * order. BuildTargetModel records the EF Core model as it stands after Up, including the widened
 * alternate key on VatSummaryModel.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

#nullable disable

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Migrations
{
    /// <summary>
    /// EF Core stores the Migration id in its history table and sorts migrations by it, so the id
    /// must not change once this migration has been applied anywhere.
    /// </summary>
    [DbContext(typeof(VatDbContext))]
    [Migration("20260402140141_AddAcquisitionVat")]
    public class AddAcquisitionVat : Migration
    {
        /// <summary>
        /// The script checks sys.types joined to sys.schemas, so it drops the table type only when
        /// one with that name exists in schema vat. Without that guard, DROP TYPE would fail on a
        /// database that never had the type. SQL Server also refuses DROP TYPE while a module or
        /// parameter still uses the type. The CREATE body sits inside an EXEC string literal, so
        /// any single quote added to it must be doubled. With suppressTransaction false, the script
        /// runs inside the migration's transaction.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {

            // Ensure IsAcquisitionVat is part of the table type before adding the uniqueness constraint.
            migrationBuilder.Sql(@"IF EXISTS (
    SELECT 1
    FROM sys.types t
    INNER JOIN sys.schemas s ON t.schema_id = s.schema_id
    WHERE t.is_table_type = 1
          AND t.name = N'VatSummaryFilteringKeyType'
          AND s.name = N'vat'
)
BEGIN
    DROP TYPE [vat].[VatSummaryFilteringKeyType];
END

EXEC('CREATE TYPE [vat].[VatSummaryFilteringKeyType] AS TABLE
(
    [TenantId] uniqueidentifier NOT NULL,
    [VatId] int NOT NULL,
    [VatRate] decimal(15,4) NOT NULL,
    [VatQuote] decimal(15,4) NOT NULL,
    [IsAcquisitionVat] bit NOT NULL,
    [AccountId] int NOT NULL,
    [AmountTypeId] int NOT NULL,
    [Date] date NOT NULL
);');",
                suppressTransaction: false);

            // The old key has to go before the flag can tell rows apart. While it exists, two rows
            // that match on all seven old columns but differ only in IsAcquisitionVat would still
            // violate it.
            migrationBuilder.DropUniqueConstraint(
                name: "AK_VatSummaries_TenantId_VatId_VatRate_VatQuote_AccountId_AmountType_Date",
                table: "VatSummaries",
                schema: "vat");

            // Every existing row gets false. The old key already made those rows unique, and
            // adding the same value to each of them keeps them unique, so the AddUniqueConstraint
            // that follows cannot fail on existing data.
            migrationBuilder.AddColumn<bool>(
                name: "IsAcquisitionVat",
                schema: "vat",
                table: "VatSummaries",
                type: "bit",
                nullable: false,
                defaultValue: false);

            // The column order matches HasAlternateKey in BuildTargetModel. Two rows that share
            // TenantId, VatId, VatRate, VatQuote, AccountId, AmountType and Date can now both
            // exist, for example one with IsAcquisitionVat false and one with true.
            migrationBuilder.AddUniqueConstraint(
                name: "AK_VatSummaries_TenantId_VatId_VatRate_VatQuote_IsAcquisitionVat_AccountId_AmountType_Date",
                schema: "vat",
                table: "VatSummaries",
                columns: new[] { "TenantId", "VatId", "VatRate", "VatQuote", "IsAcquisitionVat", "AccountId", "AmountType", "Date" });
        }

        /// <summary>
        /// Reverses Up in reverse order. Once the flag is dropped, two rows that differ only by
        /// IsAcquisitionVat collide on the old key, so AddUniqueConstraint fails while such pairs
        /// exist. The table type is rebuilt last, without IsAcquisitionVat.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The constraint is dropped first because SQL Server will not drop a column that a
            // constraint still references.
            migrationBuilder.DropUniqueConstraint(
                name: "AK_VatSummaries_TenantId_VatId_VatRate_VatQuote_IsAcquisitionVat_AccountId_AmountType_Date",
                schema: "vat",
                table: "VatSummaries");

            // Any stored acquisition flags are lost here and are not restored if Up runs again;
            // they come back as false.
            migrationBuilder.DropColumn(
                name: "IsAcquisitionVat",
                schema: "vat",
                table: "VatSummaries");

            // The name and column list match what Up drops, so running Up again finds this exact
            // constraint by name.
            migrationBuilder.AddUniqueConstraint(
                name: "AK_VatSummaries_TenantId_VatId_VatRate_VatQuote_AccountId_AmountType_Date",
                schema: "vat",
                table: "VatSummaries",
                columns: new[] { "TenantId", "VatId", "VatRate", "VatQuote", "AccountId", "AmountType", "Date" });

            // Restores the table type to its shape without IsAcquisitionVat.
            migrationBuilder.Sql(@"IF EXISTS (
    SELECT 1
    FROM sys.types t
    INNER JOIN sys.schemas s ON t.schema_id = s.schema_id
    WHERE t.is_table_type = 1
          AND t.name = N'VatSummaryFilteringKeyType'
          AND s.name = N'vat'
)
BEGIN
    DROP TYPE [vat].[VatSummaryFilteringKeyType];
END

EXEC('CREATE TYPE [vat].[VatSummaryFilteringKeyType] AS TABLE
(
    [TenantId] uniqueidentifier NOT NULL,
    [VatId] int NOT NULL,
    [VatRate] decimal(15,4) NOT NULL,
    [VatQuote] decimal(15,4) NOT NULL,
    [AccountId] int NOT NULL,
    [AmountTypeId] int NOT NULL,
    [Date] date NOT NULL
);');",
                suppressTransaction: false);
        }

        /// <summary>
        /// This model is never executed against the database. EF Core compares it with the current
        /// model to decide what the next migration must change.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // 128 is the SQL Server limit for identifier length, so names generated for
            // constraints and indexes are kept within it.
            modelBuilder
                .HasAnnotation("ProductVersion", "8.0.20")
                .HasAnnotation("Relational:MaxIdentifierLength", 128);

            // Identity is set as the model-wide default strategy for integer keys generated on
            // add, such as VatGroupAmount.Id further down.
            SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder);

            // This is the base of a table-per-hierarchy mapping. OutboxMessage rows and
            // TenantOutboxMessage rows share the table vat.OutboxMessages, and the Discriminator
            // column tells them apart.
            modelBuilder.Entity("Obbenix.Fa.BuildingBlocks.Application.Outbox.OutboxMessage", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier");

                    b.Property<string>("Data")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    // The 21-character limit holds both discriminator values: "OutboxMessage" has
                    // 13 characters and "TenantOutboxMessage" has 19.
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

            // No value here is generated on add, so the writer supplies both parts of the
            // composite key.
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

                    // A posting pair (SourcePostingId, LinkedPostingId) identifies one row, so the
                    // same pair cannot be stored twice.
                    b.HasKey("SourcePostingId", "LinkedPostingId");

                    // This index on the foreign key serves the join to VatSummaries and the
                    // cascade delete declared further down.
                    b.HasIndex("VatSummaryId");

                    b.ToTable("VatPostings", "vat");
                });

            // A Guid key marked ValueGeneratedOnAdd gets its value from EF Core on insert when the
            // entity leaves it unset.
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

                    // This entry is what makes the snapshot match the column that Up adds. Without
                    // it, the next migration would try to add the column again.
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

                    // VatQuote and VatRate use decimal(15,4), the same type the table type
                    // declares, so values copied between the two keep their scale.
                    b.Property<decimal>("VatQuote")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(15,4)");

                    b.Property<decimal>("VatRate")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(15,4)");

                    b.HasKey("Id");

                    // The alternate key lists the same eight columns, in the same order, as the
                    // constraint added in Up. Changing the list here would make EF Core generate a
                    // constraint swap in the next migration.
                    b.HasAlternateKey("TenantId", "VatId", "VatRate", "VatQuote", "IsAcquisitionVat", "AccountId", "AmountType", "Date");

                    b.ToTable("VatSummaries", "vat");
                });

            // TenantId is the only key, so the table holds at most one checkpoint row per tenant.
            modelBuilder.Entity("Obbenix.Fa.Vats.Domain.Write.Entities.PostingCheckpoint", b =>
                {
                    b.Property<Guid>("TenantId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uniqueidentifier");

                    // The property Error is stored in a column named Message. Code refers to the
                    // property name, while SQL refers to the column name.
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

            // The underscored names below are fields that EF Core reads and writes directly. Their
            // column names drop the underscore.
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

            // Derived properties in a table-per-hierarchy mapping go into the shared table.
            // TenantId is therefore a column of OutboxMessages, and rows of the base type carry no
            // value for it.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Infrastructure.Outbox.TenantOutboxMessage", b =>
                {
                    b.HasBaseType("Obbenix.Fa.BuildingBlocks.Application.Outbox.OutboxMessage");

                    b.Property<Guid>("TenantId")
                        .HasColumnType("uniqueidentifier");

                    b.HasDiscriminator().HasValue("TenantOutboxMessage");
                });

            // Relationships are declared in this second pass, after every entity has been defined,
            // so both ends exist when they are linked.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Models.VatPostingModel", b =>
                {
                    // Deleting a VatSummaries row also deletes every VatPostings row that points
                    // to it. IsRequired makes VatSummaryId mandatory, so a posting cannot exist
                    // without its summary.
                    b.HasOne("Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Models.VatSummaryModel", null)
                        .WithMany()
                        .HasForeignKey("VatSummaryId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            modelBuilder.Entity("Obbenix.Fa.Vats.Domain.Write.Entities.VatReport", b =>
                {
                    // The VatGroupAmount items are owned by VatReport and stored through the field
                    // _vatGroups in their own table. Each row is identified by the report id
                    // together with its own identity Id, and has no existence apart from its
                    // report.
                    b.OwnsMany("Obbenix.Fa.Vats.Domain.Common.ValueObjects.VatGroupAmount", "_vatGroups", b1 =>
                        {
                            b1.Property<Guid>("VatReportId")
                                .HasColumnType("uniqueidentifier");

                            b1.Property<int>("Id")
                                .ValueGeneratedOnAdd()
                                .HasColumnType("int");

                            // Id is an identity column, so SQL Server numbers the rows and the
                            // composite key (VatReportId, Id) stays unique even when one report
                            // holds several groups.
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

                            // Amount maps to the same table, VatGroupAmounts, so one row holds a
                            // group together with its amount. The shadow key columns mirror the
                            // owner's key, which is how EF Core matches the parts of each row.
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

                                    // CurrencyAmount is owned twice, and each copy has its own
                                    // Value and FcValue. The explicit column names keep the two
                                    // copies in separate columns: NetAmount and NetFcAmount here,
                                    // VatAmount and VatFcAmount in the block below.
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

                                    // Both currency parts are required, so EF Core expects the net
                                    // and VAT columns of every group row to be filled, and the
                                    // Amount part is required in the same way.
                                    b2.Navigation("NetAmount")
                                        .IsRequired();

                                    b2.Navigation("VatAmount")
                                        .IsRequired();
                                });

                            b1.Navigation("Amount")
                                .IsRequired();
                        });

                    // The navigation goes through the backing field _vatGroups, so EF Core loads
                    // and tracks the groups without a public property.
                    b.Navigation("_vatGroups");
                });
#pragma warning restore 612, 618
        }
    }
}
