/*
 * Adds a PaymentPostings table in which each row holds a typed amount belonging to one invoice VAT
 * summary. The Up step creates the columns, keys each row by its summary, and links it to the
 * summaries table in the vat schema, so that table must already exist.
 */
#nullable disable

using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Migrations;

/// <inheritdoc />
[DbContext(typeof(VatDbContext))]
[Migration("20250821140934_DomainRefactoringDeletedInvoiceSummaryTables")]
public partial class DomainRefactoringDeletedInvoiceSummaryTables : Migration
{
    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // No schema is given here, so this table lands in the database's default schema while its
        // principal sits in vat.
        migrationBuilder.CreateTable(
            name: "PaymentPostings",
            columns: table => new
            {
                Id = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                PaymentPostingType = table.Column<int>(type: "int", maxLength: 128, nullable: false),
                Amount = table.Column<decimal>(type: "decimal(18,2)", nullable: false),
                InvoiceVatSummaryId = table.Column<Guid>(type: "uniqueidentifier", nullable: false)
            },
            constraints: table =>
            {
                // The summary id leads the key, so an Id only has to be unique within one summary:
                // two postings may share an Id if their summaries differ.
                table.PrimaryKey("PK_PaymentPostings", x => new { x.InvoiceVatSummaryId, x.Id });
                // Deleting a summary also deletes its postings. Changing the summary's referenced
                // id is refused while postings point at it.
                table.ForeignKey(
                    name: "FK_PaymentPostings_InvoiceVatSummaries_InvoiceVatSummaryId",
                    column: x => x.InvoiceVatSummaryId,
                    principalTable: "InvoiceVatSummaries",
                    principalColumn: "id",
                    principalSchema: "vat",
                    onUpdate: ReferentialAction.NoAction,
                    onDelete: ReferentialAction.Cascade);
            });
    }
}
