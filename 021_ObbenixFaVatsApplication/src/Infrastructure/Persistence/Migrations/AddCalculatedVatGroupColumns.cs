/*
 * Adds two required decimal columns, CalculatedTax and CalculatedTurnover, to vat.VatGroupAmounts;
 * Down removes them again.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(VatDbContext))]
    [Migration("20260605120000_AddCalculatedVatGroupColumns")]
    public class AddCalculatedVatGroupColumns : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Both columns are non-nullable with a default of 0, so every row already in the table
            // gets 0 for both values. decimal(19,4) keeps four decimal places, the same as the
            // other amount columns of this table.
            migrationBuilder.AddColumn<decimal>(
                name: "CalculatedTax",
                schema: "vat",
                table: "VatGroupAmounts",
                type: "decimal(19,4)",
                nullable: false,
                defaultValue: 0m);

            migrationBuilder.AddColumn<decimal>(
                name: "CalculatedTurnover",
                schema: "vat",
                table: "VatGroupAmounts",
                type: "decimal(19,4)",
                nullable: false,
                defaultValue: 0m);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the columns discards their stored values. Running Up again afterwards
            // starts every row back at 0.
            migrationBuilder.DropColumn(
                name: "CalculatedTax",
                schema: "vat",
                table: "VatGroupAmounts");

            migrationBuilder.DropColumn(
                name: "CalculatedTurnover",
                schema: "vat",
                table: "VatGroupAmounts");
        }
    }
}
