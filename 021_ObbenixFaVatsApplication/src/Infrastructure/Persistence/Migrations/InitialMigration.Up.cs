/*
 * Builds the SQL Server storage for VatDbContext's model: it creates the "vat" schema and then
 * eight tables through EF Core's MigrationBuilder when this migration is applied. Four tables
 * stand alone (invoice VAT summaries, per-tenant posting checkpoints, VAT reports, VAT summaries),
 * and the other four hang off one of them by a cascading foreign key. Each amount is stored as a
 * pair of decimal(18,2) columns, Value and FcValue, and grouped parts of an entity become prefixed
 * column sets such as Amount_NetAmount_*. Column names, including the underscore-led ones, must
 * match the mapping in the model exactly, or queries will address columns that do not exist.
 */
#nullable disable

using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore;
using System;

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Migrations;

/// <inheritdoc />
[DbContext(typeof(VatDbContext))]
[Migration("20240118165003_InitialMigration")]
public partial class InitialMigration : Migration
{
  #region Methods

  /// <inheritdoc />
  protected override void Up(MigrationBuilder migrationBuilder)
  {
    // The tables of the target model (InitialMigration.Designer.cs), owners before the tables
    // whose foreign keys point at them.
    migrationBuilder.EnsureSchema(name: "vat");

    // A root table whose rows are found either by the Guid id or by the tenant, invoice and role
    // triple. Both total columns are non-null, so every insert must supply both amounts.
    migrationBuilder.CreateTable(
              name: "InvoiceVatSummaries",
              schema: "vat",
              columns: table => new
              {
                id = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                TenantId = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                InvoiceNumber = table.Column<int>(type: "int", nullable: false),
                PersonRole = table.Column<int>(type: "int", nullable: false),
                _invoiceTotalAmount_FcValue = table.Column<decimal>(type: "decimal(18,2)", precision: 18, scale: 2, nullable: false),
                _invoiceTotalAmount_Value = table.Column<decimal>(type: "decimal(18,2)", precision: 18, scale: 2, nullable: false)
              },
              constraints: table =>
              {
                table.PrimaryKey("PK_InvoiceVatSummaries", x => x.id);
                // Alternate key: a second row with the same TenantId, InvoiceNumber and PersonRole
                // is rejected. For example, tenant T, invoice 1001 and role 1 can exist once, but
                // roles 1 and 2 can both exist for that invoice.
                table.UniqueConstraint("AK_InvoiceVatSummaries_TenantId_InvoiceNumber_PersonRole", x => new { x.TenantId, x.InvoiceNumber, x.PersonRole });
              });

    // Keyed by TenantId alone, so each tenant has at most one row and storing a new checkpoint
    // means updating that row rather than adding one. datetime2 keeps no offset, so the time zone
    // is whatever the writer uses.
    migrationBuilder.CreateTable(
              name: "PostingCheckpoints",
              schema: "vat",
              columns: table => new
              {
                TenantId = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                Value = table.Column<DateTime>(type: "datetime2", nullable: false)
              },
              constraints: table => table.PrimaryKey("PK_PostingCheckpoints", x => x.TenantId));

    // The report period is kept as two date columns with no time part. Nothing at this level
    // checks that DateFrom_Value is not later than DateUntil_Value.
    migrationBuilder.CreateTable(
              name: "VatReports",
              schema: "vat",
              columns: table => new
              {
                id = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                DateFrom_Value = table.Column<DateOnly>(type: "date", nullable: false),
                DateUntil_Value = table.Column<DateOnly>(type: "date", nullable: false)
              },
              constraints: table => table.PrimaryKey("PK_VatReports", x => x.id));

    // One row per distinct combination of the seven key columns listed below, carrying net and VAT
    // totals in both currencies. The columns are all non-null, so every part of the key must
    // always be set.
    migrationBuilder.CreateTable(
              name: "VatSummaries",
              schema: "vat",
              columns: table => new
              {
                id = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                TenantId = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                VatId = table.Column<int>(type: "int", nullable: false),
                VatRate = table.Column<decimal>(type: "decimal(18,2)", precision: 18, scale: 2, nullable: false),
                VatQuote = table.Column<decimal>(type: "decimal(18,2)", precision: 18, scale: 2, nullable: false),
                AccountId = table.Column<int>(type: "int", nullable: false),
                AmountType = table.Column<int>(type: "int", nullable: false),
                Date = table.Column<DateOnly>(type: "date", nullable: false),
                _totalAmount_NetAmount_FcValue = table.Column<decimal>(type: "decimal(18,2)", precision: 18, scale: 2, nullable: false),
                _totalAmount_NetAmount_Value = table.Column<decimal>(type: "decimal(18,2)", precision: 18, scale: 2, nullable: false),
                _totalAmount_VatAmount_FcValue = table.Column<decimal>(type: "decimal(18,2)", precision: 18, scale: 2, nullable: false),
                _totalAmount_VatAmount_Value = table.Column<decimal>(type: "decimal(18,2)", precision: 18, scale: 2, nullable: false)
              },
              constraints: table =>
              {
                table.PrimaryKey("PK_VatSummaries", x => x.id);
                // VatRate and VatQuote are part of the key at scale 2, so values are stored
                // rounded to two places before uniqueness is checked. Because Date is also in the
                // key, the same VAT, account and amount type on two different days yields two
                // rows.
                table.UniqueConstraint("AK_VatSummaries_TenantId_VatId_VatRate_VatQuote_AccountId_AmountType_Date",
                  x => new { x.TenantId, x.VatId, x.VatRate, x.VatQuote, x.AccountId, x.AmountType, x.Date });
              });

    // Child table of InvoiceVatSummaries that records payments against an invoice summary,
    // including the transaction's Guid and document number.
    migrationBuilder.CreateTable(
              name: "PaymentPostings",
              schema: "vat",
              columns: table => new
              {
                InvoiceVatSummaryId = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                Id = table.Column<int>(type: "int", nullable: false).Annotation("SqlServer:Identity", "1, 1"),
                Amount_FcValue = table.Column<decimal>(type: "decimal(18,2)", precision: 18, scale: 2, nullable: false),
                Amount_Value = table.Column<decimal>(type: "decimal(18,2)", precision: 18, scale: 2, nullable: false),
                Date_Value = table.Column<DateOnly>(type: "date", nullable: false),
                DebitCredit_Value = table.Column<bool>(type: "bit", nullable: false),
                Text_Value = table.Column<string>(type: "nvarchar(max)", nullable: false),
                Transaction_DocumentNumber = table.Column<int>(type: "int", nullable: false),
                Transaction_Id = table.Column<Guid>(type: "uniqueidentifier", nullable: false)
              },
              constraints: table =>
              {
                // Composite key of the parent id plus the database-assigned identity Id (seed 1,
                // step 1). The row cannot be keyed without its parent, and the database, not the
                // caller, supplies Id on insert.
                table.PrimaryKey("PK_PaymentPostings", x => new { x.InvoiceVatSummaryId, x.Id });
                // Deleting an invoice VAT summary also deletes its payment postings. The parent
                // must already exist when a posting is inserted, which is why InvoiceVatSummaries
                // is created earlier in Up.
                table.ForeignKey(
                      name: "FK_PaymentPostings_InvoiceVatSummaries_InvoiceVatSummaryId",
                      column: x => x.InvoiceVatSummaryId,
                      principalTable: "InvoiceVatSummaries",
                      principalColumn: "id",
                      principalSchema: "vat",
                      onDelete: ReferentialAction.Cascade);
              });

    migrationBuilder.CreateTable(
              name: "VatGroupAmounts",
              schema: "vat",
              columns: table => new
              {
                VatReportId = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                Id = table.Column<int>(type: "int", nullable: false).Annotation("SqlServer:Identity", "1, 1"),
                Code = table.Column<string>(type: "nvarchar(max)", nullable: false),
                Amount_NetAmount_FcValue = table.Column<decimal>(type: "decimal(18,2)", precision: 18, scale: 2, nullable: false),
                Amount_NetAmount_Value = table.Column<decimal>(type: "decimal(18,2)", precision: 18, scale: 2, nullable: false),
                Amount_VatAmount_FcValue = table.Column<decimal>(type: "decimal(18,2)", precision: 18, scale: 2, nullable: false),
                Amount_VatAmount_Value = table.Column<decimal>(type: "decimal(18,2)", precision: 18, scale: 2, nullable: false)
              },
              constraints: table =>
              {
                // Rows belong to one VAT report and are numbered by identity within the composite
                // key. Code is non-null nvarchar(max) and is not indexed or unique, so two rows of
                // a report may share a code.
                table.PrimaryKey("PK_VatGroupAmounts", x => new { x.VatReportId, x.Id });
                // Removing a VAT report removes all of its group amounts in the same statement, so
                // callers need not delete them first.
                table.ForeignKey(
                      name: "FK_VatGroupAmounts_VatReports_VatReportId",
                      column: x => x.VatReportId,
                      principalTable: "VatReports",
                      principalColumn: "id",
                      principalSchema: "vat",
                      onDelete: ReferentialAction.Cascade);
              });

    // Child table of VatSummaries whose net and VAT amounts follow the same four-column layout as
    // the summary totals, plus debit/credit flag, text and transaction reference.
    migrationBuilder.CreateTable(
              name: "VatPostings",
              schema: "vat",
              columns: table => new
              {
                VatSummaryId = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                Id = table.Column<int>(type: "int", nullable: false).Annotation("SqlServer:Identity", "1, 1"),
                Amount_NetAmount_FcValue = table.Column<decimal>(type: "decimal(18,2)", precision: 18, scale: 2, nullable: false),
                Amount_NetAmount_Value = table.Column<decimal>(type: "decimal(18,2)", precision: 18, scale: 2, nullable: false),
                Amount_VatAmount_FcValue = table.Column<decimal>(type: "decimal(18,2)", precision: 18, scale: 2, nullable: false),
                Amount_VatAmount_Value = table.Column<decimal>(type: "decimal(18,2)", precision: 18, scale: 2, nullable: false),
                DebitCredit_Value = table.Column<bool>(type: "bit", nullable: false),
                Text_Value = table.Column<string>(type: "nvarchar(max)", nullable: false),
                Transaction_DocumentNumber = table.Column<int>(type: "int", nullable: false),
                Transaction_Id = table.Column<Guid>(type: "uniqueidentifier", nullable: false)
              },
              constraints: table =>
              {
                // Same key pattern as the other child tables: parent VatSummaryId plus an identity
                // Id generated on insert.
                table.PrimaryKey("PK_VatPostings", x => new { x.VatSummaryId, x.Id });
                // Cascade means deleting a VAT summary removes its postings. The summary's
                // seven-column alternate key is not what this references; the link is only to its
                // Guid id.
                table.ForeignKey(
                      name: "FK_VatPostings_VatSummaries_VatSummaryId",
                      column: x => x.VatSummaryId,
                      principalTable: "VatSummaries",
                      principalColumn: "id",
                      principalSchema: "vat",
                      onDelete: ReferentialAction.Cascade);
              });

    // Second child of InvoiceVatSummaries beside PaymentPostings. Account_Id and the Vat_* columns
    // are plain values copied onto each posting and have no foreign key, so changing them
    // elsewhere does not touch stored rows.
    migrationBuilder.CreateTable(
              name: "InvoicePostings",
              schema: "vat",
              columns: table => new
              {
                InvoiceVatSummaryId = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                Id = table.Column<int>(type: "int", nullable: false).Annotation("SqlServer:Identity", "1, 1"),
                Account_Id = table.Column<int>(type: "int", nullable: false),
                Amount_NetAmount_FcValue = table.Column<decimal>(type: "decimal(18,2)", precision: 18, scale: 2, nullable: false),
                Amount_NetAmount_Value = table.Column<decimal>(type: "decimal(18,2)", precision: 18, scale: 2, nullable: false),
                Amount_VatAmount_FcValue = table.Column<decimal>(type: "decimal(18,2)", precision: 18, scale: 2, nullable: false),
                Amount_VatAmount_Value = table.Column<decimal>(type: "decimal(18,2)", precision: 18, scale: 2, nullable: false),
                Date_Value = table.Column<DateOnly>(type: "date", nullable: false),
                DebitCredit_Value = table.Column<bool>(type: "bit", nullable: false),
                Vat_Id = table.Column<int>(type: "int", nullable: false),
                Vat_Quote = table.Column<decimal>(type: "decimal(18,2)", precision: 18, scale: 2, nullable: false),
                Vat_Rate = table.Column<decimal>(type: "decimal(18,2)", precision: 18, scale: 2, nullable: false)
              },
              constraints: table =>
              {
                // Keyed by the parent summary id plus an identity Id, matching PaymentPostings, so
                // a summary can hold any number of invoice postings.
                table.PrimaryKey("PK_InvoicePostings", x => new { x.InvoiceVatSummaryId, x.Id });
                // onUpdate is stated as NoAction, the same behaviour the other foreign keys get by
                // default, so a change to a parent's id is not carried into its postings. Deleting
                // the parent still cascades.
                table.ForeignKey(
                      name: "FK_InvoicePostings_InvoiceVatSummaries_InvoiceVatSummaryId",
                      column: x => x.InvoiceVatSummaryId,
                      principalTable: "InvoiceVatSummaries",
                      principalColumn: "id",
                      principalSchema: "vat",
                      onUpdate: ReferentialAction.NoAction,
                      onDelete: ReferentialAction.Cascade);
              });
  }

  #endregion
}
