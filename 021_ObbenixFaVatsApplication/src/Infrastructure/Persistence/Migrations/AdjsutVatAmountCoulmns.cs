/*
 * Replaces two calculated decimal columns on the vat.VatGroupAmounts table with four new ones when
 * applied, and restores the old pair when rolled back. Up drops CalculatedTax and
 * CalculatedTurnover, then adds the four new columns. Down drops those four and re-adds the
 * original two. Both methods issue their operations through the same MigrationBuilder, in the
 * order listed.
 */
using Microsoft.EntityFrameworkCore.Migrations;
using Obbenix.Fa.Vats.Application.Infrastructure.Persistence;

#nullable disable

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class AdjsutVatAmountCoulmns : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Dropping these columns discards their stored values. Nothing here copies them into
            // the new columns, so existing amounts are not carried over.
            migrationBuilder.DropColumn(
                name: "CalculatedTax",
                schema: "vat",
                table: "VatGroupAmounts");

            migrationBuilder.DropColumn(
                name: "CalculatedTurnover",
                schema: "vat",
                table: "VatGroupAmounts");

            // The column is non-nullable, so existing rows need a value when it is added.
            // defaultValue 0m gives every existing row 0 in this column.
            migrationBuilder.AddColumn<decimal>(
                name: "CalculatedNetAmount",
                schema: "vat",
                table: "VatGroupAmounts",
                type: "decimal(19,4)",
                precision: 18,
                scale: 2,
                nullable: false,
                defaultValue: 0m);

            migrationBuilder.AddColumn<decimal>(
                name: "CalculatedNetFcAmount",
                schema: "vat",
                table: "VatGroupAmounts",
                type: "decimal(19,4)",
                precision: 18,
                scale: 2,
                nullable: false,
                defaultValue: 0m);

            migrationBuilder.AddColumn<decimal>(
                name: "CalculatedVatAmount",
                schema: "vat",
                table: "VatGroupAmounts",
                type: "decimal(19,4)",
                precision: 18,
                scale: 2,
                nullable: false,
                defaultValue: 0m);

            // All four added columns share the same type, precision, scale, nullability and
            // default, so they differ only by name.
            migrationBuilder.AddColumn<decimal>(
                name: "CalculatedVatFcAmount",
                schema: "vat",
                table: "VatGroupAmounts",
                type: "decimal(19,4)",
                precision: 18,
                scale: 2,
                nullable: false,
                defaultValue: 0m);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Rolling back drops the four columns first, so any values written to them after Up
            // ran are lost here.
            migrationBuilder.DropColumn(
                name: "CalculatedNetAmount",
                schema: "vat",
                table: "VatGroupAmounts");

            migrationBuilder.DropColumn(
                name: "CalculatedNetFcAmount",
                schema: "vat",
                table: "VatGroupAmounts");

            migrationBuilder.DropColumn(
                name: "CalculatedVatAmount",
                schema: "vat",
                table: "VatGroupAmounts");

            migrationBuilder.DropColumn(
                name: "CalculatedVatFcAmount",
                schema: "vat",
                table: "VatGroupAmounts");

            // The restored columns carry only the decimal(19,4) type, without the precision and
            // scale arguments. Existing rows get 0 rather than the values they held before Up
            // dropped these columns.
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
    }
}
