/*
 * Moves the VAT database schema forward one step. Up first empties every table that the target
 * model below maps in the vat schema, then adds a required ValueDate date column to
 * vat.VatPostings. Down drops that column again. Because the deletes run before AddColumn, no
 * existing posting row is left holding the column default in place of a real date.
 * BuildTargetModel describes the whole model as it stands once Up has run, and Entity Framework
 * Core compares it with the current model when the next migration is scaffolded.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Metadata;
using Microsoft.EntityFrameworkCore.Migrations;
using System;
using Obbenix.Fa.Vats.Application.Infrastructure.Persistence;

#nullable disable

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Migrations
{
    /// <summary>
    /// Binds this migration to VatDbContext. The migration id string decides where it runs relative
    /// to the other migrations of that context.
    /// </summary>
    [DbContext(typeof(VatDbContext))]
    [Migration("20260629113105_AddValueDateToVatPosting")]
    public class AddValueDateToVatPosting : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Each statement is a T-SQL DELETE with no WHERE clause, so it removes every row of
            // its table. VatGroupAmounts rows point to VatReports through VatReportId, and
            // VatPostings rows point to VatSummaries through the required VatSummaryId. Clearing
            // these child tables before their parents keeps any delete from failing on a foreign
            // key, whatever delete behaviour the database enforces.
            migrationBuilder.Sql("DELETE vat.VatGroupAmounts");
            migrationBuilder.Sql("DELETE vat.VatPostings");
            migrationBuilder.Sql("DELETE vat.VatSummaries");
            migrationBuilder.Sql("DELETE vat.VatReports");
            // PostingCheckpoints holds one row per tenant (keyed by TenantId) with a Value and a
            // State. Emptying it removes every tenant's checkpoint together with the postings and
            // summaries cleared above. The outbox is emptied as well, including rows whose
            // ProcessedDate is still null.
            migrationBuilder.Sql("DELETE vat.PostingCheckpoints");
            migrationBuilder.Sql("DELETE vat.OutboxMessages");

            // The column is non-nullable, so SQL Server needs a default for rows already in the
            // table. With the table emptied above, the new DateOnly(1, 1, 1) default (0001-01-01)
            // is never applied to any existing posting. Rows inserted later must supply their own
            // ValueDate.
            migrationBuilder.AddColumn<DateOnly>(
                name: "ValueDate",
                schema: "vat",
                table: "VatPostings",
                type: "date",
                nullable: false,
                defaultValue: new DateOnly(1, 1, 1));
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Reverts only the schema change. The rows Up deleted are not brought back, so running
            // Down after Up leaves the tables empty but in their earlier shape.
            migrationBuilder.DropColumn(
                name: "ValueDate",
                schema: "vat",
                table: "VatPostings");
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
#pragma warning disable 612, 618
            // A MaxIdentifierLength of 128 matches the SQL Server limit on identifier names.
            modelBuilder
                .HasAnnotation("ProductVersion", "10.0.9")
                .HasAnnotation("Relational:MaxIdentifierLength", 128);

            // Integer key properties that generate values on add map to SQL Server IDENTITY
            // columns by default. The owned VatGroupAmount Id further down also sets this
            // explicitly.
            SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder);

            // OutboxMessage and TenantOutboxMessage share the single OutboxMessages table under
            // table-per-hierarchy mapping. The Discriminator column records which of the two CLR
            // types each row holds.
            modelBuilder.Entity("Obbenix.Fa.BuildingBlocks.Application.Outbox.OutboxMessage", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier");

                    b.Property<string>("Data")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    // The length of 21 is enough for the longest discriminator value in this
                    // hierarchy, "TenantOutboxMessage" (19 characters).
                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(21)
                        .HasColumnType("nvarchar(21)");

                    b.Property<DateTime>("OccurredOn")
                        .HasColumnType("datetime2");

                    // Only this date is nullable, so a row with no ProcessedDate is told apart
                    // from one that has a value.
                    b.Property<DateTime?>("ProcessedDate")
                        .HasColumnType("datetime2");

                    b.Property<string>("Type")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    b.HasKey("Id");

                    b.ToTable("OutboxMessages", "vat");

                    b.HasDiscriminator<string>("Discriminator").HasValue("OutboxMessage");

                    b.UseTphMappingStrategy();
                });

            // Postings read into VatPostingModel. Every property except the two key Guids is a
            // plain column, and ValueDate here is the column that Up adds.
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

                    // Mapped to SQL date with no time part, matching the type passed to AddColumn
                    // in Up.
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

                    // The key is the pair of posting ids, so one SourcePostingId may appear once
                    // for each distinct LinkedPostingId. A repeated pair is rejected.
                    b.HasKey("SourcePostingId", "LinkedPostingId");

                    // Indexes the foreign key to VatSummaries so that lookups of a summary's
                    // postings, and the cascade delete, do not scan the whole table.
                    b.HasIndex("VatSummaryId");

                    b.ToTable("VatPostings", "vat");
                });

            // Id is generated on add. Rows are also identified by the eight-column alternate key
            // below.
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

                    // Acts as a unique constraint. A second summary with the same tenant, VatId,
                    // VatRate, VatQuote, IsAcquisitionVat flag, AccountId, AmountType and Date is
                    // refused by the database, so each combination has at most one summary row.
                    b.HasAlternateKey("TenantId", "VatId", "VatRate", "VatQuote", "IsAcquisitionVat", "AccountId", "AmountType", "Date");

                    b.ToTable("VatSummaries", "vat");
                });

            // One checkpoint per tenant, because TenantId alone is the primary key.
            modelBuilder.Entity("Obbenix.Fa.Vats.Domain.Write.Entities.PostingCheckpoint", b =>
                {
                    b.Property<Guid>("TenantId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uniqueidentifier");

                    // The Error property is stored in a column named Message, so SQL that reads
                    // the table must use the column name and not the property name.
                    b.Property<string>("Error")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)")
                        .HasColumnName("Message");

                    // State is stored as an int.
                    b.Property<int>("State")
                        .HasColumnType("int")
                        .HasColumnName("State");

                    b.Property<int>("Value")
                        .HasColumnType("int");

                    b.HasKey("TenantId");

                    b.ToTable("PostingCheckpoints", "vat");
                });

            // VatReport maps several private backing fields as well as its public properties. Each
            // field is given an explicit column name without the leading underscore.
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

                    b.Property<Guid>("TenantId")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("TenantId");

                    // Names beginning with an underscore refer to fields on the entity. Their
                    // columns carry the readable names given by HasColumnName.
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

                    // The only nullable column in the report. A report with no linked transaction
                    // stores NULL here.
                    b.Property<Guid?>("_linkedTransactionId")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("LinkedTransactionId");

                    b.Property<bool>("_subtractPreviousVatReports")
                        .HasColumnType("bit")
                        .HasColumnName("SubtractPreviousVatReports");

                    b.HasKey("Id");

                    b.ToTable("VatReports", "vat");
                });

            // Derived outbox type. Its rows live in OutboxMessages with the discriminator value
            // TenantOutboxMessage and add a TenantId column.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Infrastructure.Outbox.TenantOutboxMessage", b =>
                {
                    b.HasBaseType("Obbenix.Fa.BuildingBlocks.Application.Outbox.OutboxMessage");

                    b.Property<Guid>("TenantId")
                        .HasColumnType("uniqueidentifier");

                    b.HasDiscriminator().HasValue("TenantOutboxMessage");
                });

            // Each posting must belong to one summary. Deleting a summary row cascades to every
            // posting that references it through VatSummaryId.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Models.VatPostingModel", b =>
                {
                    b.HasOne("Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Models.VatSummaryModel", null)
                        .WithMany()
                        .HasForeignKey("VatSummaryId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();
                });

            // A report owns its collection of VatGroupAmount values, reached through the
            // _vatGroups field. These values have no independent identity outside their report.
            modelBuilder.Entity("Obbenix.Fa.Vats.Domain.Write.Entities.VatReport", b =>
                {
                    // The owned collection gets its own table, VatGroupAmounts. The report's Id is
                    // copied into VatReportId for every group row.
                    b.OwnsMany("Obbenix.Fa.Vats.Domain.Common.ValueObjects.VatGroupAmount", "_vatGroups", b1 =>
                        {
                            b1.Property<Guid>("VatReportId")
                                .HasColumnType("uniqueidentifier");

                            // The owner id alone cannot tell a report's group rows apart. This
                            // identity Id is combined with VatReportId in the key below so that
                            // each row is unique.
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

                            // For example, report R with three groups yields keys (R,1), (R,2) and
                            // (R,3), with the Id values coming from the identity sequence.
                            b1.HasKey("VatReportId", "Id");

                            b1.ToTable("VatGroupAmounts", "vat");

                            b1.WithOwner()
                                .HasForeignKey("VatReportId");

                            // Amount is stored in the same VatGroupAmounts row, a form of table
                            // splitting. Its shadow key properties repeat the group's two key
                            // columns, so no separate table or join is needed.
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

                                    // The nested net CurrencyAmount also lives in the group row.
                                    // Its Value and FcValue go to the NetAmount and NetFcAmount
                                    // columns.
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

                                    // Same layout for the VAT CurrencyAmount, with its values
                                    // written to the VatAmount and VatFcAmount columns. Distinct
                                    // column names let two values of the same type share one row.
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

                                    // Both nested amounts are required, so loading a group always
                                    // materialises a NetAmount and a VatAmount even when every
                                    // stored value is zero.
                                    b2.Navigation("NetAmount")
                                        .IsRequired();

                                    b2.Navigation("VatAmount")
                                        .IsRequired();
                                });

                            // A group row always carries its Amount. The owned chain is never left
                            // null when read back.
                            b1.Navigation("Amount")
                                .IsRequired();
                        });

                    // The navigation is configured by name, so EF reads and writes the owned
                    // collection through this field.
                    b.Navigation("_vatGroups");
                });
#pragma warning restore 612, 618
        }
    }
}
