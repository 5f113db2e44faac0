/*
 * Reverses the migration by dropping eight tables from the vat schema; the migration builder
 * records each drop as an operation and runs them in the order they are added.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class InitialMigration : Migration
    {
        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The second argument is the schema, so each table is looked up under vat rather than
            // the default schema.
            migrationBuilder.DropTable("InvoicePostings", "vat");

            migrationBuilder.DropTable("PaymentPostings", "vat");

            migrationBuilder.DropTable("PostingCheckpoints", "vat");

            migrationBuilder.DropTable("VatGroupAmounts", "vat");

            migrationBuilder.DropTable("VatPostings", "vat");

            migrationBuilder.DropTable("InvoiceVatSummaries", "vat");

            migrationBuilder.DropTable("VatReports", "vat");

            // VatSummaries is dropped last, after the other seven tables are gone.
            migrationBuilder.DropTable("VatSummaries", "vat");
        }
    }
}
