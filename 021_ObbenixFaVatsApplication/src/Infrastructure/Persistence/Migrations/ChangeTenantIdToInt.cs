/*
 * Switches the tenant identifier on the VAT tables in the vat schema from uniqueidentifier to int,
 * and Down switches it back to uniqueidentifier. Stored Guid tenant values cannot be carried into
 * an int column, so both directions first empty every affected table. They then drop the
 * constraints and indexes that cover TenantId, replace the column, and recreate those objects
 * along with the two table types whose first column is TenantId. Up also removes the outbox
 * Discriminator column and adds ExternalTenantId and VatReports.IsEmpty if they are absent.
 * BuildTargetModel records the entity model that these tables should match once Up has run.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Storage.ValueConversion;

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Migrations
{
    /// <summary>
    /// DbContext binds this migration to VatDbContext. The Migration identifier is the key EF
    /// writes to its history table to record that Up has run, and pending migrations are applied in
    /// order of that identifier.
    /// </summary>
    [DbContext(typeof(VatDbContext))]
    [Migration("20260701110858_ChangeTenantIdToInt")]
    public class ChangeTenantIdToInt : Migration
    {
        /// <summary>
        /// Order matters here: delete the data, drop what references TenantId, swap the column,
        /// then rebuild. SQL Server refuses to drop a column that an index, primary key or unique
        /// constraint still uses. A NOT NULL column added without a default can only be added to a
        /// table that has no rows.
        /// </summary>
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Child rows go first. VatPostings reference VatSummaries through VatSummaryId, and
            // VatGroupAmounts hang off VatReports through VatReportId, so emptying them before
            // their parents means no foreign key stands in the way of the later deletes.
            migrationBuilder.Sql("DELETE FROM [vat].[VatPostings]");
            migrationBuilder.Sql("DELETE FROM [vat].[VatGroupAmounts]");

            // All tenant-scoped data is discarded rather than converted. Tenant Guids have no
            // mapping to int in this code, so after Up these tables start empty and are expected
            // to be filled again under the new int ids.
            migrationBuilder.Sql("DELETE FROM [vat].[VatSummaries]");
            migrationBuilder.Sql("DELETE FROM [vat].[VatReports]");
            migrationBuilder.Sql("DELETE FROM [vat].[PostingCheckpoints]");
            migrationBuilder.Sql("DELETE FROM [vat].[OutboxMessages]");

            // The unique constraint's first column is TenantId, so it must go before that column
            // can be dropped. IF EXISTS lets the statement succeed on a database where the
            // constraint was never created or has already been removed.
            migrationBuilder.Sql(
                "ALTER TABLE [vat].[VatSummaries] DROP CONSTRAINT IF EXISTS " +
                "[AK_VatSummaries_TenantId_VatId_VatRate_VatQuote_IsAcquisitionVat_AccountId_AmountType_Date]");

            // PostingCheckpoints is keyed on TenantId alone. Its primary key is dropped here so
            // the column can be replaced, and it is recreated further down on the new int column.
            migrationBuilder.Sql(
                "ALTER TABLE [vat].[PostingCheckpoints] DROP CONSTRAINT IF EXISTS [PK_PostingCheckpoints]");

            // Each of these indexes covers TenantId and would block DropColumn. IF EXISTS keeps
            // the step from failing when an index is already missing.
            migrationBuilder.Sql(
                "DROP INDEX IF EXISTS [IX_VatSummaries_TenantId] ON [vat].[VatSummaries]");
            migrationBuilder.Sql(
                "DROP INDEX IF EXISTS [IX_VatReports_TenantId] ON [vat].[VatReports]");
            migrationBuilder.Sql(
                "DROP INDEX IF EXISTS [IX_OutboxMessages_TenantId] ON [vat].[OutboxMessages]");

            // The target model for the outbox entity defines no Discriminator property, so the
            // column is removed. Down adds it back.
            migrationBuilder.Sql(
                "ALTER TABLE [vat].[OutboxMessages] DROP COLUMN IF EXISTS [Discriminator]");

            // The column is dropped and added again, not altered, so no conversion from
            // uniqueidentifier to int is attempted. The new int column is NOT NULL and has no
            // default, which works only because the table was emptied above.
            migrationBuilder.DropColumn(
                name: "TenantId",
                table: "VatSummaries",
                schema: "vat");

            migrationBuilder.AddColumn<int>(
                name: "TenantId",
                table: "VatSummaries",
                schema: "vat",
                type: "int",
                nullable: false);

            // Same drop-and-add for VatReports. Its index on TenantId was already dropped above.
            migrationBuilder.DropColumn(
                name: "TenantId",
                table: "VatReports",
                schema: "vat");

            migrationBuilder.AddColumn<int>(
                name: "TenantId",
                table: "VatReports",
                schema: "vat",
                type: "int",
                nullable: false);

            // For PostingCheckpoints the dropped column was also the whole primary key. That is
            // why PK_PostingCheckpoints had to be removed earlier in this method.
            migrationBuilder.DropColumn(
                name: "TenantId",
                table: "PostingCheckpoints",
                schema: "vat");

            // The new int TenantId becomes the sole primary key column again further down. That
            // key allows one checkpoint row per tenant.
            migrationBuilder.AddColumn<int>(
                name: "TenantId",
                table: "PostingCheckpoints",
                schema: "vat",
                type: "int",
                nullable: false);

            migrationBuilder.DropColumn(
                name: "TenantId",
                table: "OutboxMessages",
                schema: "vat");

            // OutboxMessages gets a NOT NULL int TenantId here. Down restores it as a nullable
            // uniqueidentifier instead, so the two directions differ in nullability for this
            // table.
            migrationBuilder.AddColumn<int>(
                name: "TenantId",
                table: "OutboxMessages",
                schema: "vat",
                type: "int",
                nullable: false);

            // COL_LENGTH returns NULL when the column does not exist, so ExternalTenantId is added
            // only if it is missing. NOT NULL without a default works only because OutboxMessages
            // was emptied above. This column keeps a Guid tenant reference next to the new int
            // TenantId.
            migrationBuilder.Sql(
                "IF COL_LENGTH('[vat].[OutboxMessages]', 'ExternalTenantId') IS NULL " +
                "ALTER TABLE [vat].[OutboxMessages] ADD [ExternalTenantId] uniqueidentifier NOT NULL");

            // The guard skips the add if IsEmpty already exists. DEFAULT 0 would set false on any
            // row present when the column is added.
            migrationBuilder.Sql(
                "IF COL_LENGTH('[vat].[VatReports]', 'IsEmpty') IS NULL " +
                "ALTER TABLE [vat].[VatReports] ADD [IsEmpty] bit NOT NULL DEFAULT 0");

            // The primary key is restored on the new int column. Because the table was emptied, no
            // duplicate TenantId values can stop the key from being created.
            migrationBuilder.Sql(
                "ALTER TABLE [vat].[PostingCheckpoints] ADD CONSTRAINT [PK_PostingCheckpoints] PRIMARY KEY ([TenantId])");

            // Recreates the eight-column unique key on VatSummaries, now with int TenantId first.
            // It matches the HasAlternateKey declared for VatSummaryModel below, and no two
            // summaries may share all eight values.
            migrationBuilder.Sql(
                "ALTER TABLE [vat].[VatSummaries] ADD CONSTRAINT " +
                "[AK_VatSummaries_TenantId_VatId_VatRate_VatQuote_IsAcquisitionVat_AccountId_AmountType_Date] " +
                "UNIQUE ([TenantId], [VatId], [VatRate], [VatQuote], [IsAcquisitionVat], [AccountId], [AmountType], [Date])");

            // The three TenantId indexes are rebuilt on the new int columns. They match the
            // HasIndex("TenantId") calls in the target model.
            migrationBuilder.Sql(
                "CREATE INDEX [IX_VatSummaries_TenantId] ON [vat].[VatSummaries] ([TenantId])");
            migrationBuilder.Sql(
                "CREATE INDEX [IX_VatReports_TenantId] ON [vat].[VatReports] ([TenantId])");
            migrationBuilder.Sql(
                "CREATE INDEX [IX_OutboxMessages_TenantId] ON [vat].[OutboxMessages] ([TenantId])");
            // This index is new in Up and covers the ExternalTenantId column added above. It
            // matches HasIndex("ExternalTenantId") on the outbox entity.
            migrationBuilder.Sql(
                "CREATE INDEX [IX_OutboxMessages_ExternalTenantId] ON [vat].[OutboxMessages] ([ExternalTenantId])");

            // SQL Server cannot alter a user-defined table type in place, so it is dropped and
            // created again. TYPE_ID returns NULL when the type is absent, which makes the drop
            // conditional.
            migrationBuilder.Sql(
                "IF TYPE_ID(N'vat.VatSummaryFilteringKeyType') IS NOT NULL " +
                "DROP TYPE [vat].[VatSummaryFilteringKeyType]");

            // The table type mirrors the VatSummaries unique key, now with int TenantId. VatRate
            // and VatQuote use decimal(15,4) to match their columns. The column here is named
            // AmountTypeId, whereas the table column is AmountType.
            migrationBuilder.Sql(
                "CREATE TYPE [vat].[VatSummaryFilteringKeyType] AS TABLE\r\n" +
                "(\r\n" +
                "    [TenantId] int NOT NULL,\r\n" +
                "    [VatId] int NOT NULL,\r\n" +
                "    [VatRate] decimal(15,4) NOT NULL,\r\n" +
                "    [VatQuote] decimal(15,4) NOT NULL,\r\n" +
                "    [IsAcquisitionVat] bit NOT NULL,\r\n" +
                "    [AccountId] int NOT NULL,\r\n" +
                "    [AmountTypeId] int NOT NULL,\r\n" +
                "    [Date] date NOT NULL\r\n" +
                ")");

            // The same conditional drop before recreating the invoice key type.
            migrationBuilder.Sql(
                "IF TYPE_ID(N'vat.VatInvoiceSummaryFilteringKeyType') IS NOT NULL " +
                "DROP TYPE [vat].[VatInvoiceSummaryFilteringKeyType]");

            // The invoice key type carries TenantId plus invoice number and person role. Its
            // TenantId is switched to int so it matches the tables it is used against.
            migrationBuilder.Sql(
                "CREATE TYPE [vat].[VatInvoiceSummaryFilteringKeyType] AS TABLE\r\n" +
                "(\r\n" +
                "    [TenantId] int NOT NULL,\r\n" +
                "    [InvoiceNumber] int NOT NULL,\r\n" +
                "    [PersonRole] int NOT NULL\r\n" +
                ")");
        }

        /// <summary>
        /// Reverses Up by following the same pattern: delete data, drop objects that use TenantId,
        /// swap the column back to uniqueidentifier, and rebuild keys and table types. The int
        /// tenant ids are lost, just as the Guids were lost in Up.
        /// </summary>
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The data is cleared again because int tenant values cannot become Guids. Child
            // tables are emptied before their parents, in the same order as in Up.
            migrationBuilder.Sql("DELETE FROM [vat].[VatPostings]");
            migrationBuilder.Sql("DELETE FROM [vat].[VatGroupAmounts]");

            migrationBuilder.Sql("DELETE FROM [vat].[VatSummaries]");
            migrationBuilder.Sql("DELETE FROM [vat].[VatReports]");
            migrationBuilder.Sql("DELETE FROM [vat].[PostingCheckpoints]");
            migrationBuilder.Sql("DELETE FROM [vat].[OutboxMessages]");

            // Down also drops IX_OutboxMessages_ExternalTenantId. That index must be gone before
            // the ExternalTenantId column it covers can be dropped below.
            migrationBuilder.Sql(
                "DROP INDEX IF EXISTS [IX_VatSummaries_TenantId] ON [vat].[VatSummaries]");
            migrationBuilder.Sql(
                "DROP INDEX IF EXISTS [IX_VatReports_TenantId] ON [vat].[VatReports]");
            migrationBuilder.Sql(
                "DROP INDEX IF EXISTS [IX_OutboxMessages_TenantId] ON [vat].[OutboxMessages]");
            migrationBuilder.Sql(
                "DROP INDEX IF EXISTS [IX_OutboxMessages_ExternalTenantId] ON [vat].[OutboxMessages]");

            // The unique key and the checkpoint primary key are removed before TenantId is
            // dropped, for the same reason as in Up.
            migrationBuilder.Sql(
                "ALTER TABLE [vat].[VatSummaries] DROP CONSTRAINT IF EXISTS " +
                "[AK_VatSummaries_TenantId_VatId_VatRate_VatQuote_IsAcquisitionVat_AccountId_AmountType_Date]");

            migrationBuilder.Sql(
                "ALTER TABLE [vat].[PostingCheckpoints] DROP CONSTRAINT IF EXISTS [PK_PostingCheckpoints]");

            // ExternalTenantId is removed in Down. IsEmpty is left in place.
            migrationBuilder.Sql(
                "ALTER TABLE [vat].[OutboxMessages] DROP COLUMN IF EXISTS [ExternalTenantId]");

            migrationBuilder.DropColumn(
                name: "TenantId",
                table: "VatSummaries",
                schema: "vat");

            // Each table's TenantId returns to a NOT NULL uniqueidentifier. This works on the
            // emptied tables without needing a default.
            migrationBuilder.AddColumn<Guid>(
                name: "TenantId",
                table: "VatSummaries",
                schema: "vat",
                type: "uniqueidentifier",
                nullable: false);

            migrationBuilder.DropColumn(
                name: "TenantId",
                table: "VatReports",
                schema: "vat");

            migrationBuilder.AddColumn<Guid>(
                name: "TenantId",
                table: "VatReports",
                schema: "vat",
                type: "uniqueidentifier",
                nullable: false);

            migrationBuilder.DropColumn(
                name: "TenantId",
                table: "PostingCheckpoints",
                schema: "vat");

            migrationBuilder.AddColumn<Guid>(
                name: "TenantId",
                table: "PostingCheckpoints",
                schema: "vat",
                type: "uniqueidentifier",
                nullable: false);

            migrationBuilder.DropColumn(
                name: "TenantId",
                table: "OutboxMessages",
                schema: "vat");

            // Here TenantId on OutboxMessages is restored as nullable, unlike the other three
            // tables.
            migrationBuilder.AddColumn<Guid>(
                name: "TenantId",
                table: "OutboxMessages",
                schema: "vat",
                type: "uniqueidentifier",
                nullable: true);

            // Restores the Discriminator column that Up dropped. DEFAULT '' satisfies NOT NULL for
            // any row present when it is added.
            migrationBuilder.Sql(
                "ALTER TABLE [vat].[OutboxMessages] ADD [Discriminator] nvarchar(21) NOT NULL DEFAULT ''");

            // Rebuilds the checkpoint primary key on the Guid TenantId column.
            migrationBuilder.Sql(
                "ALTER TABLE [vat].[PostingCheckpoints] ADD CONSTRAINT [PK_PostingCheckpoints] PRIMARY KEY ([TenantId])");

            // Rebuilds the eight-column unique key with the Guid TenantId first.
            migrationBuilder.Sql(
                "ALTER TABLE [vat].[VatSummaries] ADD CONSTRAINT " +
                "[AK_VatSummaries_TenantId_VatId_VatRate_VatQuote_IsAcquisitionVat_AccountId_AmountType_Date] " +
                "UNIQUE ([TenantId], [VatId], [VatRate], [VatQuote], [IsAcquisitionVat], [AccountId], [AmountType], [Date])");


            // Down drops and recreates both table types so that their TenantId column is
            // uniqueidentifier again.
            migrationBuilder.Sql(
                "IF TYPE_ID(N'vat.VatSummaryFilteringKeyType') IS NOT NULL " +
                "DROP TYPE [vat].[VatSummaryFilteringKeyType]");

            // This has the same layout as the type created in Up, except that TenantId is
            // uniqueidentifier.
            migrationBuilder.Sql(
                "CREATE TYPE [vat].[VatSummaryFilteringKeyType] AS TABLE\r\n" +
                "(\r\n" +
                "    [TenantId] uniqueidentifier NOT NULL,\r\n" +
                "    [VatId] int NOT NULL,\r\n" +
                "    [VatRate] decimal(15,4) NOT NULL,\r\n" +
                "    [VatQuote] decimal(15,4) NOT NULL,\r\n" +
                "    [IsAcquisitionVat] bit NOT NULL,\r\n" +
                "    [AccountId] int NOT NULL,\r\n" +
                "    [AmountTypeId] int NOT NULL,\r\n" +
                "    [Date] date NOT NULL\r\n" +
                ")");

            migrationBuilder.Sql(
                "IF TYPE_ID(N'vat.VatInvoiceSummaryFilteringKeyType') IS NOT NULL " +
                "DROP TYPE [vat].[VatInvoiceSummaryFilteringKeyType]");

            migrationBuilder.Sql(
                "CREATE TYPE [vat].[VatInvoiceSummaryFilteringKeyType] AS TABLE\r\n" +
                "(\r\n" +
                "    [TenantId] uniqueidentifier NOT NULL,\r\n" +
                "    [InvoiceNumber] int NOT NULL,\r\n" +
                "    [PersonRole] int NOT NULL\r\n" +
                ")");
        }

        /// <summary>
        /// Describes the entity model as it stands after Up, using entity type names as strings. EF
        /// compares this model with the current model when it creates the next migration. The model
        /// is not used to change the database.
        /// </summary>
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // 128 is the SQL Server limit on identifier length. Generated key, constraint and
            // index names are cut to fit within it.
            modelBuilder
                .HasAnnotation("ProductVersion", "10.0.9")
                .HasAnnotation("Relational:MaxIdentifierLength", 128);

            // Integer keys that generate their values on add become IDENTITY columns by default.
            // This covers the Id of VatGroupAmount further down.
            SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder);

            // The outbox entity has a Guid Id key, an int TenantId and a Guid ExternalTenantId.
            // Both tenant columns are indexed, and there is no Discriminator.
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

                    // In this model TenantId is a required int. This matches the NOT NULL int
                    // column that Up adds.
                    b.Property<int>("TenantId")
                        .HasColumnType("int");

                    b.Property<string>("Type")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    // Id is the only key on the outbox table. The tenant indexes are not unique,
                    // so a tenant can have many messages.
                    b.HasKey("Id");

                    b.HasIndex("ExternalTenantId");

                    b.HasIndex("TenantId");

                    b.ToTable("OutboxMessages", "vat");
                });

            // Stores one VAT posting per source and linked posting pair. Each posting points at
            // the VatSummaries row it belongs to through VatSummaryId.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Models.VatPostingModel", b =>
                {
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

                    // The SQL type of the amount columns is set by the column type, decimal(19,4),
                    // so values keep four decimal places in the database.
                    b.Property<decimal>("NetAmount")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(19,4)");

                    b.Property<decimal>("NetFcAmount")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(19,4)");

                    // PartyName and PartyShortName have length limits of 70 and 22. Longer values
                    // cannot be saved into these nvarchar columns.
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

                    // The composite key lets the same source posting appear once for each linked
                    // posting.
                    b.HasKey("SourcePostingId", "LinkedPostingId");

                    // This index on VatSummaryId supports the required foreign key to
                    // VatSummaryModel that is configured further down.
                    b.HasIndex("VatSummaryId");

                    b.ToTable("VatPostings", "vat");
                });

            // This shape joins posting fields with the owning summary's key fields, which are
            // prefixed Summary. It has no key and is mapped to no table or view here, so
            // migrations create nothing for it.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Models.VatPostingWithSummaryModel", b =>
                {
                    b.Property<bool>("DebitCredit")
                        .HasColumnType("bit");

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

                    b.Property<decimal>("NetAmount")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(18,2)");

                    b.Property<decimal>("NetFcAmount")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(18,2)");

                    b.Property<string>("PartyName")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    b.Property<int>("PartyNumber")
                        .HasColumnType("int");

                    b.Property<string>("PartyShortName")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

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

                    // SummaryTenantId is int in this shape as well. That keeps it consistent with
                    // the VatSummaries column it reflects.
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

                    // Passing null to ToTable and ToView maps the entity to neither. It can
                    // therefore be filled only from query results, and no DDL is generated for it.
                    b.ToTable((string)null);
                        b.ToView((string)null, (string)null);
                });

            // This is one aggregated VAT total per tenant, VAT code, rate, quote, acquisition
            // flag, account, amount type and date. The surrogate Guid Id is used as the primary
            // key.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Models.VatSummaryModel", b =>
                {
                    // Since the Guid key generates its value on add, EF supplies the value for new
                    // rows when none is set.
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

                    b.HasKey("Id");

                    // This alternate key matches the AK_VatSummaries unique constraint that Up
                    // rebuilds. It is also what a VatSummaryFilteringKeyType row identifies.
                    b.HasAlternateKey("TenantId", "VatId", "VatRate", "VatQuote", "IsAcquisitionVat", "AccountId", "AmountType", "Date");

                    // This separate TenantId index matches IX_VatSummaries_TenantId.
                    b.HasIndex("TenantId");

                    b.ToTable("VatSummaries", "vat");
                });

            // Holds the checkpoint state for each tenant. Because TenantId is the only key, a
            // tenant has at most one row.
            modelBuilder.Entity("Obbenix.Fa.Vats.Domain.Write.Entities.PostingCheckpoint", b =>
                {
                    b.Property<int>("TenantId")
                        .HasColumnType("int");

                    // The property Error is stored in a column named Message, so code and SQL
                    // refer to the same data under different names.
                    b.Property<string>("Error")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("Message");

                    b.Property<int>("State")
                        .HasColumnType("int")
                        .HasColumnName("State");

                    // Value is a plain int stored alongside State and Message for each tenant.
                    b.Property<int>("Value")
                        .HasColumnType("int");

                    b.HasKey("TenantId");

                    b.ToTable("PostingCheckpoints", "vat");
                });

            // This is a VAT report for a date range. Several properties are mapped from fields
            // whose names begin with an underscore, and each of those is given a column name
            // without the underscore.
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

                    // IsEmpty is the column that Up adds when it is missing, using DEFAULT 0.
                    b.Property<bool>("IsEmpty")
                        .HasColumnType("bit")
                        .HasColumnName("IsEmpty");

                    b.Property<bool>("IsReconciliation")
                        .HasColumnType("bit")
                        .HasColumnName("IsReconciliation");

                    b.Property<int>("TenantId")
                        .HasColumnType("int");

                    // These underscore-named members are mapped by field name and stored under the
                    // column names given here.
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

                    // LinkedTransactionId is the only nullable column on VatReports in this model.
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

            // The relationship is required with cascade delete. Deleting a VatSummaries row
            // deletes its VatPostings, and every posting must point at an existing summary.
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
                    // The report owns a collection of VatGroupAmount values, reached through the
                    // _vatGroups field. They are stored as rows of VatGroupAmounts and have no
                    // identity outside their report.
                    b.OwnsMany("Obbenix.Fa.Vats.Domain.Common.ValueObjects.VatGroupAmount", "_vatGroups", b1 =>
                        {
                            b1.Property<Guid>("VatReportId")
                                .HasColumnType("uniqueidentifier");

                            // Id is an IDENTITY int. Together with VatReportId it forms the key,
                            // so group rows are numbered by the database rather than by the owning
                            // report.
                            b1.Property<int>("Id")
                                .ValueGeneratedOnAdd()
                                .HasColumnType("int")
                                .UseIdentityColumn();

                            b1.Property<string>("Code")
                                .IsRequired()
                                .HasColumnType("nvarchar(max)")
                                .HasColumnName("Code");

                            b1.Property<decimal>("Rate")
                                .HasPrecision(18, 2)
                                .HasColumnType("decimal(18,2)")
                                .HasColumnName("Rate");

                            // The composite key ties each group row to exactly one report and
                            // matches the owner foreign key declared just below.
                            b1.HasKey("VatReportId", "Id");

                            b1.ToTable("VatGroupAmounts", "vat");

                            b1.WithOwner()
                                .HasForeignKey("VatReportId");

                            // Amount is owned by each group and shares the VatGroupAmounts table,
                            // so its key columns are the same columns as the group's key. No
                            // separate table is created.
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

                                    // NetAmount maps its Value and FcValue to the NetAmount and
                                    // NetFcAmount columns of the same group row.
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

                                    // VatAmount uses the same owned type as NetAmount but maps to
                                    // the VatAmount and VatFcAmount columns. This keeps the two
                                    // amounts apart within one row.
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

                                    // Both currency amounts are required, so a saved group always
                                    // has net and VAT values, in local and foreign currency.
                                    b2.Navigation("NetAmount")
                                        .IsRequired();

                                    b2.Navigation("VatAmount")
                                        .IsRequired();
                                });

                            // Amount itself is required on every group, which completes the chain
                            // from a report to its four stored amounts.
                            b1.Navigation("Amount")
                                .IsRequired();
                        });

                    // The report's collection navigation is named after its backing field
                    // _vatGroups. The model reaches the groups through that field.
                    b.Navigation("_vatGroups");
                });
#pragma warning restore 612, 618
        }
    }
}
