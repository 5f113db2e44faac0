/*
 * Up makes the ItValue column of ReportLocalizationStringValue required and adds a
 * ReportLocalizations table that links each report to the localization string ids it uses. Down
 * undoes these two steps in reverse order. BuildTargetModel, in the other part of this partial
 * class, describes the model as it stands after Up.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Obbenix.Reporting.Application.Infrastructure.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class ReportLocalizations : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The empty-string default gives the newly non-nullable column a value to use in place
            // of null.
            migrationBuilder.AlterColumn<string>(
                name: "ItValue",
                schema: "reporting",
                table: "ReportLocalizationStringValue",
                type: "nvarchar(max)",
                nullable: false,
                defaultValue: "",
                oldClrType: typeof(string),
                oldType: "nvarchar(max)",
                oldNullable: true);

            // ReportLocalizationStringId is nvarchar(450) so that it fits within SQL Server's
            // index key size as part of the primary key.
            migrationBuilder.CreateTable(
                name: "ReportLocalizations",
                schema: "reporting",
                columns: table => new
                {
                    ReportLocalizationStringId = table.Column<string>(type: "nvarchar(450)", nullable: false),
                    ReportId = table.Column<Guid>(type: "uniqueidentifier", nullable: false)
                },
                constraints: table =>
                {
                    // With this composite key, a string id can appear once per report, but the
                    // same id can be shared by many reports.
                    table.PrimaryKey("PK_ReportLocalizations", x => new { x.ReportId, x.ReportLocalizationStringId });
                    // Cascade delete removes a report's localization links when the report row in
                    // Reports is deleted.
                    table.ForeignKey(
                        name: "FK_ReportLocalizations_Reports_ReportId",
                        column: x => x.ReportId,
                        principalSchema: "reporting",
                        principalTable: "Reports",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The table is dropped first, the reverse of the order used in Up.
            migrationBuilder.DropTable(
                name: "ReportLocalizations",
                schema: "reporting");

            // ItValue becomes nullable again, and no default is set.
            migrationBuilder.AlterColumn<string>(
                name: "ItValue",
                schema: "reporting",
                table: "ReportLocalizationStringValue",
                type: "nvarchar(max)",
                nullable: true,
                oldClrType: typeof(string),
                oldType: "nvarchar(max)");
        }
    }
}
