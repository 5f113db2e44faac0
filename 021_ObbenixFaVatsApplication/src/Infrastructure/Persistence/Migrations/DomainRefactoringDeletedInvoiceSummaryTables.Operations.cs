/*
 * Migration that removes three tables from the vat schema when applied and recreates them, without
 * their rows, when rolled back. Both postings tables reference InvoiceVatSummaries.id through
 * cascading foreign keys, so Up drops dependents before their principal and Down creates the
 * principal first. The paired designer partial holds a target model that keeps only the default
 * schema and identity settings.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class DomainRefactoringDeletedInvoiceSummaryTables : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The target model has none of the invoice summary tables; the postings go first, as
            // their foreign keys point at vat.InvoiceVatSummaries.
            migrationBuilder.DropTable(
                name: "InvoicePostings",
                schema: "vat");

            // PaymentPostings must also be gone before the principal table; the two postings
            // tables don't reference each other, so their order is free.
            migrationBuilder.DropTable(
                name: "PaymentPostings",
                schema: "vat");

            // Dropped last, since this would fail while either foreign key still points at it; all
            // rows in the three tables are lost here.
            migrationBuilder.DropTable(
                name: "InvoiceVatSummaries",
                schema: "vat");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rollback restores the summaries table and, after it, the postings tables that point
            // at it, in the vat schema.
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
                    // The key column is lowercase "id", and both postings foreign keys name it as
                    // principalColumn, so the two must change together.
                    table.PrimaryKey("PK_InvoiceVatSummaries", x => x.id);
                    // Alternate key allowing one summary per tenant, invoice number and person
                    // role: a second row with the same TenantId, InvoiceNumber 1001 and PersonRole
                    // 2 is rejected.
                    table.UniqueConstraint("AK_InvoiceVatSummaries_TenantId_InvoiceNumber_PersonRole", x => new { x.TenantId, x.InvoiceNumber, x.PersonRole });
                });

            // Created only after InvoiceVatSummaries exists, because its foreign key needs the
            // principal table.
            migrationBuilder.CreateTable(
                name: "PaymentPostings",
                schema: "vat",
                columns: table => new
                {
                    InvoiceVatSummaryId = table.Column<Guid>(nullable: false),
                    Id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1")
                },
                constraints: table =>
                {
                    // Id is an identity seeded at 1 with step 1 across the whole table, not per
                    // summary, so each composite key stays unique.
                    table.PrimaryKey("PK_PaymentPostings", x => new { x.InvoiceVatSummaryId, x.Id });
                    // Deleting a summary row deletes its payment postings with it.
                    table.ForeignKey(
                        name: "FK_PaymentPostings_InvoiceVatSummaries_InvoiceVatSummaryId",
                        column: x => x.InvoiceVatSummaryId,
                        principalSchema: "vat",
                        principalTable: "InvoiceVatSummaries",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });

            migrationBuilder.CreateTable(
                name: "InvoicePostings",
                schema: "vat",
                columns: table => new
                {
                    InvoiceVatSummaryId = table.Column<Guid>(nullable: false),
                    Id = table.Column<int>(nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1")
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_InvoicePostings", x => new { x.InvoiceVatSummaryId, x.Id });
                    // Same cascade as for payment postings: removing a summary removes its invoice
                    // postings.
                    table.ForeignKey(
                        name: "FK_InvoicePostings_InvoiceVatSummaries_InvoiceVatSummaryId",
                        column: x => x.InvoiceVatSummaryId,
                        principalSchema: "vat",
                        principalTable: "InvoiceVatSummaries",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });
        }
    }
}
