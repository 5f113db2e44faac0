/*
 * Empties the VAT store and drops the four Party columns from VatPostings; the DbContext and
 * Migration attributes bind it to VatDbContext and give the id that orders it among the other
 * migrations. Up first deletes every row from all six vat tables, then drops PartyFreeNumber,
 * PartyName, PartyNumber and PartyShortName. Down adds those columns back as NOT NULL with
 * empty-string or zero defaults, but has no step that brings back the deleted rows.
 * BuildTargetModel records the whole EF Core model as it stands after Up, not only the columns
 * that changed.
 */
#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(VatDbContext))]
    [Migration("20260825100940_RemovePartyColumnsFromVatPosting")]
    public class RemovePartyColumnsFromVatPosting : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Each statement uses the T-SQL form of DELETE without FROM or WHERE, so it removes
            // every row of its table. Child tables are emptied before the tables they reference:
            // group amounts before reports, postings before summaries. That way no delete meets a
            // foreign key that still has rows pointing at it, whatever cascade rules the database
            // holds.
            migrationBuilder.Sql("DELETE vat.VatGroupAmounts");
            migrationBuilder.Sql("DELETE vat.VatPostings");
            migrationBuilder.Sql("DELETE vat.VatSummaries");
            migrationBuilder.Sql("DELETE vat.VatReports");
            // Checkpoints and outbox messages are cleared in the same pass, so once Up has run no
            // table in the vat schema keeps any row from before it.
            migrationBuilder.Sql("DELETE vat.PostingCheckpoints");
            migrationBuilder.Sql("DELETE vat.OutboxMessages");

            // The drops run only after the deletes, so VatPostings is already empty. PartyId is
            // not dropped and remains on VatPostings, as the target model below shows.
            migrationBuilder.DropColumn(
                name: "PartyFreeNumber",
                schema: "vat",
                table: "VatPostings");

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
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Each column comes back NOT NULL with a default, which SQL Server needs in order to
            // add such a column to a table that already has rows. For example, a posting inserted
            // after Up and still present when Down runs gets PartyName = "" and PartyNumber = 0.
            migrationBuilder.AddColumn<string>(
                name: "PartyFreeNumber",
                schema: "vat",
                table: "VatPostings",
                type: "nvarchar(64)",
                maxLength: 64,
                nullable: false,
                defaultValue: "");

            migrationBuilder.AddColumn<string>(
                name: "PartyName",
                schema: "vat",
                table: "VatPostings",
                type: "nvarchar(70)",
                maxLength: 70,
                nullable: false,
                defaultValue: "");

            // PartyNumber is the only int of the four, so it gets 0 as its default and has no
            // length limit.
            migrationBuilder.AddColumn<int>(
                name: "PartyNumber",
                schema: "vat",
                table: "VatPostings",
                type: "int",
                nullable: false,
                defaultValue: 0);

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
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            modelBuilder
                .HasAnnotation("ProductVersion", "10.0.11")
                .HasAnnotation("Relational:MaxIdentifierLength", 128);

            // By default, int keys whose values are generated on add become IDENTITY columns; the
            // Id of VatGroupAmounts depends on this.
            SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder);

            // Outbox rows are keyed by a Guid Id with no ValueGeneratedOnAdd, so the code that
            // adds a message has to set Id itself. ProcessedDate is the only nullable column in
            // this table.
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

                    // ExternalTenantId and TenantId each get their own index, so messages can be
                    // looked up by either tenant identifier without a table scan.
                    b.HasIndex("ExternalTenantId");

                    b.HasIndex("TenantId");

                    b.ToTable("OutboxMessages", "vat");
                });

            // After Up, this entity keeps PartyId but has none of the four Party columns dropped
            // above.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Models.VatPostingModel", b =>
                {
                    b.Property<Guid>("SourcePostingId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<Guid>("LinkedPostingId")
                        .HasColumnType("uniqueidentifier");

                    b.Property<bool>("DebitCredit")
                        .HasColumnType("bit");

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

                    // The key is the pair of SourcePostingId and LinkedPostingId. One source
                    // posting can appear in several rows, one for each linked posting, but the
                    // same pair can't appear twice.
                    b.HasKey("SourcePostingId", "LinkedPostingId");

                    // VatSummaryId is the foreign key set up in the relationship block further
                    // down. This index serves loading all postings of one summary and the cascade
                    // delete that follows it.
                    b.HasIndex("VatSummaryId");

                    b.ToTable("VatPostings", "vat");
                });

            // Combines the posting columns with Summary-prefixed copies of VatSummaryModel fields,
            // for example SummaryVatRate for VatRate and SummaryDate for Date, so one row carries
            // a posting together with its summary.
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

                    // Both the table and the view are set to null, so EF Core ties this entity to
                    // no database object and migrations create no table or view for it.
                    b.ToTable((string)null);

                    b.ToView((string)null, (string)null);
                });

            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Models.VatSummaryModel", b =>
                {
                    // With ValueGeneratedOnAdd on a Guid key, EF Core creates the Id when a
                    // summary is added without one.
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

                    // The alternate key is a unique constraint across eight columns. Two summaries
                    // that match on tenant, VatId, rate, quote, acquisition flag, account, amount
                    // type and date can't coexist. If one field differs, for instance Date, they
                    // are stored as separate rows.
                    b.HasAlternateKey("TenantId", "VatId", "VatRate", "VatQuote", "IsAcquisitionVat", "AccountId", "AmountType", "Date");

                    // TenantId already leads the alternate key; this extra index covers it on its
                    // own.
                    b.HasIndex("TenantId");

                    b.ToTable("VatSummaries", "vat");
                });

            // PostingCheckpoint is keyed by TenantId alone, so each tenant has at most one
            // checkpoint row.
            modelBuilder.Entity("Obbenix.Fa.Vats.Domain.Write.Entities.PostingCheckpoint", b =>
                {
                    b.Property<int>("TenantId")
                        .HasColumnType("int");

                    // The domain property Error is stored in a column named Message. The mapping
                    // has to change along with a rename on either side.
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

            // The VatReport Id has no ValueGeneratedOnAdd, so the caller supplies it when a report
            // is created.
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

                    // The underscore names are private fields mapped to columns without the
                    // underscore, so EF Core reads and writes these fields directly rather than
                    // going through properties.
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

                    // _linkedTransactionId is the only nullable column of the report, so a report
                    // may have no linked transaction.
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

            // The relationships for entities declared above are set up in a second pass. Deleting
            // a VatSummaries row cascades to every posting whose VatSummaryId points at it.
            // IsRequired keeps VatSummaryId from being null.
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
                    // The report owns the _vatGroups collection. Its items are stored in
                    // VatGroupAmounts, keyed by the report Id plus their own Id, and are loaded
                    // and saved through their report.
                    b.OwnsMany("Obbenix.Fa.Vats.Domain.Common.ValueObjects.VatGroupAmount", "_vatGroups", b1 =>
                        {
                            b1.Property<Guid>("VatReportId")
                                .HasColumnType("uniqueidentifier");

                            b1.Property<int>("Id")
                                .ValueGeneratedOnAdd()
                                .HasColumnType("int");

                            // Id is an IDENTITY column, so the database numbers the rows.
                            // VatReportId, the other half of the key, ties each row to its report.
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

                            // WithOwner makes VatReportId the foreign key back to the report.
                            // Owned rows follow their owner, so removing a report also removes its
                            // group amounts.
                            b1.WithOwner()
                                .HasForeignKey("VatReportId");

                            // Amount is an owned single value kept in the same VatGroupAmounts
                            // row. Its key properties are shadow properties that share the
                            // parent's key columns instead of adding new ones.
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

                                    // NetAmount and VatAmount add a further owned level.
                                    // HasColumnName flattens them into the group row as
                                    // NetAmount/NetFcAmount and VatAmount/VatFcAmount. For
                                    // example, a group with a net of 100 and VAT of 19 stores 100
                                    // in NetAmount and 19 in VatAmount of the same row.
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

                                    // Because these navigations are required, every Amount always
                                    // has both currency amounts. Likewise, the required Amount
                                    // navigation below means every group amount always has an
                                    // Amount.
                                    b2.Navigation("NetAmount")
                                        .IsRequired();

                                    b2.Navigation("VatAmount")
                                        .IsRequired();
                                });

                            b1.Navigation("Amount")
                                .IsRequired();
                        });

                    // _vatGroups is the field behind the report's collection of groups. Owned
                    // entities load with their owner by default, so a report fetched from the
                    // database comes back with its group amounts.
                    b.Navigation("_vatGroups");
                });
#pragma warning restore 612, 618
        }
    }
}
