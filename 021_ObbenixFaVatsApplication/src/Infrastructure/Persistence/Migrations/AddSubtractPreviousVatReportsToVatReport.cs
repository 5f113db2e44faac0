/*
 * Adds a required SubtractPreviousVatReports flag to vat.VatReports, and Down drops it again.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(VatDbContext))]
    [Migration("20260508110000_AddSubtractPreviousVatReportsToVatReport")]
    public class AddSubtractPreviousVatReportsToVatReport : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is non-nullable, so every existing report gets false. Down removes the
            // column along with any values stored in it.
            migrationBuilder.AddColumn<bool>(
                name: "SubtractPreviousVatReports",
                schema: "vat",
                table: "VatReports",
                type: "bit",
                nullable: false,
                defaultValue: false);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.DropColumn(
                name: "SubtractPreviousVatReports",
                schema: "vat",
                table: "VatReports");
        }
    }
}
