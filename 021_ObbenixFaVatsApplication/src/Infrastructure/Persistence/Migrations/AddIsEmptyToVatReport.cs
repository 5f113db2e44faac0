/*
 * Adds a non-nullable IsEmpty bit column to vat.VatReports, setting it to false on existing rows,
 * and Down drops it again, which discards whatever values it held.
 */
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(VatDbContext))]
    [Migration("20260610120000_AddIsEmptyToVatReport")]
    public class AddIsEmptyToVatReport : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.AddColumn<bool>(
                name: "IsEmpty",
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
                name: "IsEmpty",
                schema: "vat",
                table: "VatReports");
        }
    }
}
