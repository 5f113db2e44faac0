/*
 * Adds a required bit column IsCustomDescription to tenant_reporting.ReportJobValues when applied
 * and removes it when rolled back.
 */
#nullable disable

using Microsoft.EntityFrameworkCore.Migrations;

namespace Obbenix.Reporting.Application.Migrations
{
    /// <inheritdoc />
    public partial class AddIsCustomDescriptionForReportJobItem : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The false default fills existing rows, since a NOT NULL column cannot be added to a
            // non-empty table without one.
            migrationBuilder.AddColumn<bool>(
                name: "IsCustomDescription",
                schema: "tenant_reporting",
                table: "ReportJobValues",
                type: "bit",
                nullable: false,
                defaultValue: false);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards stored flags, so reapplying the migration resets every
            // row to false.
            migrationBuilder.DropColumn(
                name: "IsCustomDescription",
                schema: "tenant_reporting",
                table: "ReportJobValues");
        }
    }
}
