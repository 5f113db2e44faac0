/*
 * Reshapes the vat schema so that VatPostings rows are keyed by a Guid Id of their own instead of
 * the pair VatSummaryId plus an int identity, and removes their PostingId_Value column. Up first
 * empties every table that the target model maps, deleting dependent rows before their owners, and
 * then swaps the key columns. Down rebuilds the old key shape and column but cannot bring back the
 * rows that Up deleted. BuildTargetModel records the whole entity model as it stands once Up has
 * run: an outbox table shared by two message types, invoice and VAT summaries with their owned
 * posting rows, per-tenant checkpoints, VAT postings, and VAT reports with their group amounts.
 */
using System;
using System.Collections.Generic;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(VatDbContext))]
    [Migration("20241003122957_Remove_Posting_From_Summary")]
    public class Remove_Posting_From_Summary : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Each statement runs as raw T-SQL, where FROM is optional after DELETE. The order
            // deletes rows that hold a foreign key before the rows they point to. PaymentPostings
            // and InvoicePostings go before InvoiceVatSummaries, VatPostings before VatSummaries,
            // and VatGroupAmounts before VatReports. If the order were swapped, the owner delete
            // would meet rows that still reference it and could be refused.
            migrationBuilder.Sql("DELETE vat.PaymentPostings");
            migrationBuilder.Sql("DELETE vat.InvoicePostings");
            // VatPostings has to be empty before its key columns are dropped and re-added below.
            // With no rows left, the new non-nullable Id column has no existing rows to fill, so
            // no default value is needed.
            migrationBuilder.Sql("DELETE vat.VatPostings");
            migrationBuilder.Sql("DELETE vat.InvoiceVatSummaries");
            // Deleting VatSummaries here only works because VatPostings, whose cascading foreign
            // key points at it, has already been cleared two statements earlier.
            migrationBuilder.Sql("DELETE vat.VatSummaries");
            migrationBuilder.Sql("DELETE vat.VatGroupAmounts");
            migrationBuilder.Sql("DELETE vat.VatReports");
            // Checkpoints are cleared along with every posting and summary, so each tenant loses
            // its row here and none is recreated by this step.
            migrationBuilder.Sql("DELETE vat.PostingCheckpoints");
            // This removes both kinds of row stored in the shared outbox table: plain
            // OutboxMessage rows and TenantOutboxMessage rows. It removes them whether
            // ProcessedDate is set or not.
            migrationBuilder.Sql("DELETE vat.OutboxMessages");

            // The existing key must go first because, as Down rebuilds it, it spans VatSummaryId
            // and the int Id. A column that belongs to a primary key constraint cannot be dropped
            // while the constraint exists.
            migrationBuilder.DropPrimaryKey(
                name: "PK_VatPostings",
                schema: "vat",
                table: "VatPostings");

            // In the target model the VatPosting entity owns no PostingId value, so its flattened
            // column is removed. InvoicePostings and PaymentPostings still keep their PostingId
            // owned type and column.
            migrationBuilder.DropColumn(
                name: "PostingId_Value",
                schema: "vat",
                table: "VatPostings");

            // The old int identity Id is removed outright and a column of the same name is added
            // next, rather than changing its type in place. Since the table is empty, no values
            // need to carry over.
            migrationBuilder.DropColumn(
                name: "Id",
                schema: "vat",
                table: "VatPostings");

            // The new Id has no default and no identity. The database therefore never supplies a
            // value, and every VatPosting must arrive with its Guid already set. The target model
            // at the VatPosting entity likewise records no value generation for it, unlike the
            // PostingCheckpoint key.
            migrationBuilder.AddColumn<Guid>(
                name: "Id",
                schema: "vat",
                table: "VatPostings",
                type: "uniqueidentifier",
                nullable: false);

            // The key now has one column, so an Id must be unique across all summaries. Before, it
            // only had to be unique together with its VatSummaryId.
            migrationBuilder.AddPrimaryKey(
                name: "PK_VatPostings",
                schema: "vat",
                table: "VatPostings",
                column: "Id");

            // VatSummaryId is no longer the leading key column, so it gets its own index. This
            // keeps lookups of a summary's postings, and the cascading delete from VatSummaries,
            // from scanning the whole table.
            migrationBuilder.CreateIndex(
                name: "IX_VatPostings_VatSummaryId",
                schema: "vat",
                table: "VatPostings",
                column: "VatSummaryId");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down mirrors Up in reverse. The single-column key is dropped first so that the Guid
            // Id it covers can be removed. Only the shape of VatPostings is restored; rows removed
            // by Up's DELETE statements stay removed.
            migrationBuilder.DropPrimaryKey(
                name: "PK_VatPostings",
                schema: "vat",
                table: "VatPostings");

            // The standalone index is dropped before the composite key is rebuilt. Afterwards,
            // VatSummaryId is reached through that key, where it is the first column.
            migrationBuilder.DropIndex(
                name: "IX_VatPostings_VatSummaryId",
                schema: "vat",
                table: "VatPostings");

            migrationBuilder.DropColumn(
                name: "Id",
                schema: "vat",
                table: "VatPostings");

            // The int Id comes back as an IDENTITY column with seed 1 and step 1. Any rows present
            // at that point are numbered by the server, for example 1, 2 and 3 for three rows, and
            // later inserts continue from there.
            migrationBuilder.AddColumn<int>(
                name: "Id",
                schema: "vat",
                table: "VatPostings",
                type: "int",
                nullable: false)
                .Annotation("SqlServer:Identity", "1, 1");

            // Because this column is non-nullable, a default is given so that rows already in the
            // table during Down receive a value when the column is added.
            migrationBuilder.AddColumn<Guid>(
                name: "PostingId_Value",
                schema: "vat",
                table: "VatPostings",
                type: "uniqueidentifier",
                nullable: false,
                defaultValue: new Guid("00000000-0000-0000-0000-000000000000"));

            // The rebuilt key lists VatSummaryId before Id, which restores the composite key that
            // Up dropped at the start.
            migrationBuilder.AddPrimaryKey(
                name: "PK_VatPostings",
                schema: "vat",
                table: "VatPostings",
                columns: new[] { "VatSummaryId", "Id" });
        }

        /// <inheritdoc />
        protected override void BuildTargetModel(ModelBuilder modelBuilder)
        {
            // The value 128 matches SQL Server's limit on identifier length, so any table, column
            // or constraint name built from this model is kept within it.
            modelBuilder
                .HasAnnotation("ProductVersion", "8.0.8")
                .HasAnnotation("Relational:MaxIdentifierLength", 128);

            // This makes IDENTITY the default strategy for int keys on SQL Server. The int Ids of
            // the owned collections further down also opt in explicitly through UseIdentityColumn.
            SqlServerModelBuilderExtensions.UseIdentityColumns(modelBuilder);

            // OutboxMessage and the TenantOutboxMessage type derived from it share the
            // OutboxMessages table under the TPH strategy. Each row's Discriminator column records
            // which of the two types it holds.
            modelBuilder.Entity("Obbenix.Fa.BuildingBlocks.Application.Outbox.OutboxMessage", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier");

                    b.Property<string>("Data")
                        .IsRequired()
                        .HasColumnType("nvarchar(max)");

                    // The discriminator is required and capped at 21 characters. It holds
                    // "OutboxMessage" or "TenantOutboxMessage", as set by the two HasValue calls.
                    b.Property<string>("Discriminator")
                        .IsRequired()
                        .HasMaxLength(21)
                        .HasColumnType("nvarchar(21)");

                    b.Property<DateTime>("OccurredOn")
                        .HasColumnType("datetime2");

                    // ProcessedDate is the only nullable column of the base type, so a row can
                    // exist without it being set.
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

            // InvoiceVatSummary's scalar columns are listed here, and its owned posting
            // collections are configured in the second block for the same entity further down.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.InvoiceVatSummary", b =>
                {
                    // The key property is Id, but it is mapped to a lowercase column named id, as
                    // it also is for VatSummaries.
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier")
                        .HasColumnName("id");

                    b.Property<int>("InvoiceNumber")
                        .HasColumnType("int");

                    b.Property<int>("PersonRole")
                        .HasColumnType("int");

                    b.Property<Guid>("TenantId")
                        .HasColumnType("uniqueidentifier");

                    // A complex property has no key or table of its own. Its FcValue and Value are
                    // stored as extra decimal(18,2) columns on each InvoiceVatSummaries row, and
                    // IsRequired means the value must always be present.
                    b.ComplexProperty<Dictionary<string, object>>("_invoiceTotalAmount", "Obbenix.Fa.Vats.Application.Domain.InvoiceVatSummary._invoiceTotalAmount#CurrencyAmount", b1 =>
                        {
                            b1.IsRequired();

                            // decimal(18,2) holds up to 16 digits before the point and exactly 2
                            // after it, so 9999999999999999.99 is the largest value it can store.
                            b1.Property<decimal>("FcValue")
                                .HasPrecision(18, 2)
                                .HasColumnType("decimal(18,2)");

                            b1.Property<decimal>("Value")
                                .HasPrecision(18, 2)
                                .HasColumnType("decimal(18,2)");
                        });

                    b.HasKey("Id");

                    // The alternate key becomes a unique constraint. Two summaries for the same
                    // tenant with the same invoice number and the same PersonRole value cannot
                    // both be stored; a second insert of that triple would be rejected.
                    b.HasAlternateKey("TenantId", "InvoiceNumber", "PersonRole");

                    b.ToTable("InvoiceVatSummaries", "vat");
                });

            // The checkpoint is keyed by TenantId alone, so each tenant has at most one row,
            // holding a single int Value.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.PostingCheckpoint", b =>
                {
                    // ValueGeneratedOnAdd on this Guid key lets EF fill in a value when a
                    // checkpoint is added with the key left unset.
                    b.Property<Guid>("TenantId")
                        .ValueGeneratedOnAdd()
                        .HasColumnType("uniqueidentifier");

                    b.Property<int>("Value")
                        .HasColumnType("int");

                    b.HasKey("TenantId");

                    b.ToTable("PostingCheckpoints", "vat");
                });

            // The VatPosting entity itself carries only its Guid Id and the VatSummaryId foreign
            // key. Its other values are owned types stored in the same VatPostings table,
            // configured in the later VatPosting block.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.VatPosting", b =>
                {
                    b.Property<Guid>("Id")
                        .HasColumnType("uniqueidentifier");

                    b.Property<Guid>("VatSummaryId")
                        .HasColumnType("uniqueidentifier");

                    b.HasKey("Id");

                    // This index matches the IX_VatPostings_VatSummaryId index that Up creates.
                    b.HasIndex("VatSummaryId");

                    b.ToTable("VatPostings", "vat");
                });

            // The report's state lives in private fields, each mapped to a column with an explicit
            // name. For example, _dateFrom is stored in DateFrom and _tenantId in TenantId.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.VatReport", b =>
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

                    // These three flags map to bit columns, and their values are stored as given.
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

            // VatSummary holds per-date totals. Its identity for business purposes is the
            // seven-column alternate key below, not the Guid id.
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

                    // VatQuote and VatRate are part of the alternate key, so they are compared as
                    // decimal(18,2) values. A rate of 19 and a rate of 19.00 count as the same key
                    // value.
                    b.Property<decimal>("VatQuote")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(18,2)");

                    b.Property<decimal>("VatRate")
                        .HasPrecision(18, 2)
                        .HasColumnType("decimal(18,2)");

                    // The modify date is a complex property with one required datetime2 Value,
                    // stored inline on the summary row.
                    b.ComplexProperty<Dictionary<string, object>>("_modifyDate", "Obbenix.Fa.Vats.Application.Domain.VatSummary._modifyDate#ModifyDate", b1 =>
                        {
                            b1.IsRequired();

                            b1.Property<DateTime>("Value")
                                .HasColumnType("datetime2");
                        });

                    // The total is a nested complex property: an Amount holding a NetAmount and a
                    // VatAmount, each with FcValue and Value. Every VatSummaries row therefore
                    // carries four decimal(18,2) money columns for it.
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

                    // Two summaries for the same tenant, VAT id, rate, quote, account, amount type
                    // and date collide on this unique constraint. For example, a second row for
                    // the same tenant on the same date with VatId 1, rate 19.00, quote 100.00,
                    // account 1200 and amount type 0 would be refused.
                    b.HasAlternateKey("TenantId", "VatId", "VatRate", "VatQuote", "AccountId", "AmountType", "Date");

                    b.ToTable("VatSummaries", "vat");
                });

            // The derived outbox type adds only TenantId. Under TPH it becomes a column in
            // OutboxMessages, and that column is left empty on rows of the base type.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Infrastructure.Outbox.TenantOutboxMessage", b =>
                {
                    b.HasBaseType("Obbenix.Fa.BuildingBlocks.Application.Outbox.OutboxMessage");

                    b.Property<Guid>("TenantId")
                        .HasColumnType("uniqueidentifier");

                    b.HasDiscriminator().HasValue("TenantOutboxMessage");
                });

            // This second block for InvoiceVatSummary adds its two owned collections. _postings go
            // to InvoicePostings and _payments go to PaymentPostings, and each is a separate table
            // keyed by the owner's id plus an int identity.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.InvoiceVatSummary", b =>
                {
                    // Each owned InvoicePosting row is keyed by the owning summary's id plus its
                    // own identity Id. Its foreign key to the owner means the rows are loaded and
                    // deleted together with their summary.
                    b.OwnsMany("Obbenix.Fa.Vats.Application.Domain.InvoicePosting", "_postings", b1 =>
                        {
                            b1.Property<Guid>("InvoiceVatSummaryId")
                                .HasColumnType("uniqueidentifier");

                            b1.Property<int>("Id")
                                .ValueGeneratedOnAdd()
                                .HasColumnType("int");

                            // Identity makes the database number the Id. A posting therefore gets
                            // its Id only when it is inserted, and the Id is unique only in
                            // combination with InvoiceVatSummaryId under the composite key.
                            SqlServerPropertyBuilderExtensions.UseIdentityColumn(b1.Property<int>("Id"));

                            b1.HasKey("InvoiceVatSummaryId", "Id");

                            b1.ToTable("InvoicePostings", "vat");

                            b1.WithOwner()
                                .HasForeignKey("InvoiceVatSummaryId");

                            // Every OwnsOne inside an invoice posting maps to the same
                            // InvoicePostings table, sharing the posting's two key columns. Its
                            // properties are flattened into columns named with the navigation as a
                            // prefix, in the same way the dropped VatPostings column
                            // PostingId_Value was.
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

                            // Amount nests two CurrencyAmount values. A single invoice posting row
                            // therefore stores net and VAT amounts, each with FcValue and Value,
                            // as four flattened columns.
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

                                    // Both nested amounts are required, so an Amount cannot be
                                    // saved with its NetAmount or VatAmount missing.
                                    b2.Navigation("NetAmount")
                                        .IsRequired();

                                    b2.Navigation("VatAmount")
                                        .IsRequired();
                                });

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

                            // Invoice postings keep their PostingId owned value, stored as a
                            // uniqueidentifier column in InvoicePostings. Only the VatPosting
                            // entity lost it in this change.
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

                            // The transaction reference pairs an int DocumentNumber with a Guid
                            // Id, both stored on the posting row.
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

                            // The VAT value owned by an invoice posting carries an int Id together
                            // with a Rate and a Quote of decimal(18,2). These are the same three
                            // values that VatSummary uses in its alternate key.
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

                            // Every owned navigation of an invoice posting is marked required, so
                            // a posting must have all nine values (Account, Amount, Date,
                            // DebitCredit, ModifyDate, PostingId, Text, Transaction and Vat) set
                            // before it is saved.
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

                    // Payment postings use the same owner key and identity pattern as invoice
                    // postings, but with fewer owned values. There is no Account or Vat, and
                    // Amount is a single CurrencyAmount rather than a net and VAT pair.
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

                            // Here Amount is one CurrencyAmount, so each payment row stores just
                            // one FcValue and one Value.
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

                            // Payment postings also keep their own PostingId value in
                            // PaymentPostings.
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

                            // All seven owned values of a payment posting are required before it
                            // can be saved.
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

                    // The two collections are reached through the private fields _payments and
                    // _postings. They are not marked required, so a summary may have no postings
                    // or payments at all.
                    b.Navigation("_payments");

                    b.Navigation("_postings");
                });

            // This block wires VatPosting to VatSummary and maps its owned values into the
            // VatPostings table.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.VatPosting", b =>
                {
                    // The relationship has no navigation on the VatSummary side. The foreign key
                    // is required and cascades, so deleting a summary deletes all of its postings,
                    // and a posting cannot exist without a summary.
                    b.HasOne("Obbenix.Fa.Vats.Application.Domain.VatSummary", null)
                        .WithMany()
                        .HasForeignKey("VatSummaryId")
                        .OnDelete(DeleteBehavior.Cascade)
                        .IsRequired();

                    // Unlike invoice postings, the owned types here are keyed by the single Guid
                    // VatPostingId. That matches the one-column key Up creates, so each owned
                    // value shares the posting's Id.
                    b.OwnsOne("Obbenix.Fa.Vats.Application.Domain.Amount", "Amount", b1 =>
                        {
                            b1.Property<Guid>("VatPostingId")
                                .HasColumnType("uniqueidentifier");

                            b1.HasKey("VatPostingId");

                            b1.ToTable("VatPostings", "vat");

                            b1.WithOwner()
                                .HasForeignKey("VatPostingId");

                            // Net and VAT amounts of a VAT posting are stored as flattened
                            // decimal(18,2) columns on the VatPostings row itself.
                            b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.CurrencyAmount", "NetAmount", b2 =>
                                {
                                    b2.Property<Guid>("AmountVatPostingId")
                                        .HasColumnType("uniqueidentifier");

                                    b2.Property<decimal>("FcValue")
                                        .HasPrecision(18, 2)
                                        .HasColumnType("decimal(18,2)");

                                    b2.Property<decimal>("Value")
                                        .HasPrecision(18, 2)
                                        .HasColumnType("decimal(18,2)");

                                    b2.HasKey("AmountVatPostingId");

                                    b2.ToTable("VatPostings", "vat");

                                    b2.WithOwner()
                                        .HasForeignKey("AmountVatPostingId");
                                });

                            b1.OwnsOne("Obbenix.Fa.Vats.Application.Domain.CurrencyAmount", "VatAmount", b2 =>
                                {
                                    b2.Property<Guid>("AmountVatPostingId")
                                        .HasColumnType("uniqueidentifier");

                                    b2.Property<decimal>("FcValue")
                                        .HasPrecision(18, 2)
                                        .HasColumnType("decimal(18,2)");

                                    b2.Property<decimal>("Value")
                                        .HasPrecision(18, 2)
                                        .HasColumnType("decimal(18,2)");

                                    b2.HasKey("AmountVatPostingId");

                                    b2.ToTable("VatPostings", "vat");

                                    b2.WithOwner()
                                        .HasForeignKey("AmountVatPostingId");
                                });

                            b1.Navigation("NetAmount")
                                .IsRequired();

                            b1.Navigation("VatAmount")
                                .IsRequired();
                        });

                    // DebitCredit is stored as a single bit Value.
                    b.OwnsOne("Obbenix.Fa.Vats.Application.Domain.DebitCredit", "DebitCredit", b1 =>
                        {
                            b1.Property<Guid>("VatPostingId")
                                .HasColumnType("uniqueidentifier");

                            b1.Property<bool>("Value")
                                .HasColumnType("bit");

                            b1.HasKey("VatPostingId");

                            b1.ToTable("VatPostings", "vat");

                            b1.WithOwner()
                                .HasForeignKey("VatPostingId");
                        });

                    b.OwnsOne("Obbenix.Fa.Vats.Application.Domain.ModifyDate", "ModifyDate", b1 =>
                        {
                            b1.Property<Guid>("VatPostingId")
                                .HasColumnType("uniqueidentifier");

                            b1.Property<DateTime>("Value")
                                .HasColumnType("datetime2");

                            b1.HasKey("VatPostingId");

                            b1.ToTable("VatPostings", "vat");

                            b1.WithOwner()
                                .HasForeignKey("VatPostingId");
                        });

                    b.OwnsOne("Obbenix.Fa.Vats.Application.Domain.Text", "Text", b1 =>
                        {
                            b1.Property<Guid>("VatPostingId")
                                .HasColumnType("uniqueidentifier");

                            b1.Property<string>("Value")
                                .IsRequired()
                                .HasColumnType("nvarchar(max)");

                            b1.HasKey("VatPostingId");

                            b1.ToTable("VatPostings", "vat");

                            b1.WithOwner()
                                .HasForeignKey("VatPostingId");
                        });

                    // The transaction reference on a VAT posting carries the same DocumentNumber
                    // and Guid Id pair as on invoice and payment postings.
                    b.OwnsOne("Obbenix.Fa.Vats.Application.Domain.TransactionId", "Transaction", b1 =>
                        {
                            b1.Property<Guid>("VatPostingId")
                                .HasColumnType("uniqueidentifier");

                            b1.Property<int>("DocumentNumber")
                                .HasColumnType("int");

                            b1.Property<Guid>("Id")
                                .HasColumnType("uniqueidentifier");

                            b1.HasKey("VatPostingId");

                            b1.ToTable("VatPostings", "vat");

                            b1.WithOwner()
                                .HasForeignKey("VatPostingId");
                        });

                    // All five owned values are required. Compared with invoice postings, a VAT
                    // posting has no Account, Date, PostingId or Vat value.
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

            // A VAT report owns its group amounts through the private _vatGroups field. They live
            // in VatGroupAmounts and are deleted along with their report.
            modelBuilder.Entity("Obbenix.Fa.Vats.Application.Domain.VatReport", b =>
                {
                    b.OwnsMany("Obbenix.Fa.Vats.Application.Domain.VatGroupAmount", "_vatGroups", b1 =>
                        {
                            b1.Property<Guid>("VatReportId")
                                .HasColumnType("uniqueidentifier");

                            b1.Property<int>("Id")
                                .ValueGeneratedOnAdd()
                                .HasColumnType("int");

                            // Group amount Ids are database identity values, unique only together
                            // with VatReportId under the composite key below.
                            SqlServerPropertyBuilderExtensions.UseIdentityColumn(b1.Property<int>("Id"));

                            // Code and Rate are given explicit column names, which keeps those
                            // columns named exactly Code and Rate.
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

                            // Each group amount owns an Amount with a required net and VAT
                            // CurrencyAmount. These are flattened into four decimal(18,2) columns
                            // on the same VatGroupAmounts row.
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

                            // A group amount cannot be saved without its Amount.
                            b1.Navigation("Amount")
                                .IsRequired();
                        });

                    // The collection is optional, so a report may exist with no group amounts.
                    b.Navigation("_vatGroups");
                });
#pragma warning restore 612, 618
        }
    }
}
