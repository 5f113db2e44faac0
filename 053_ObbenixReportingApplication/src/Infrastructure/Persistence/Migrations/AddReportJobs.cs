/*
 * Builds the database shape for report jobs in the "reporting" schema. A ReportJobs table holds
 * each job, and a ReportJobValues table links a job to report and option pairs. Up creates the
 * parent table before the child so the foreign key has a target, and Down removes them in the
 * reverse order.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Obbenix.Reporting.Application.Infrastructure.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class AddReportJobs : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.CreateTable(
                name: "ReportJobs",
                schema: "reporting",
                columns: table => new
                {
                    id = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                    name = table.Column<string>(type: "nvarchar(max)", nullable: false),
                    tenantId = table.Column<Guid>(type: "uniqueidentifier", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_ReportJobs", x => x.id);
                });

            // Only ReportJobId gets a foreign key here, so ReportId and OptionId are stored
            // without a constraint from this migration.
            migrationBuilder.CreateTable(
                name: "ReportJobValues",
                schema: "reporting",
                columns: table => new
                {
                    ReportJobId = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                    ReportId = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                    OptionId = table.Column<Guid>(type: "uniqueidentifier", nullable: false)
                },
                constraints: table =>
                {
                    // The composite key lets one job hold many report and option pairs, but each
                    // exact triple can appear only once.
                    table.PrimaryKey("PK_ReportJobValues", x => new { x.ReportJobId, x.ReportId, x.OptionId });
                    // Cascade means deleting a ReportJobs row also removes all of its value rows.
                    table.ForeignKey(
                        name: "FK_ReportJobValues_ReportJobs_ReportJobId",
                        column: x => x.ReportJobId,
                        principalSchema: "reporting",
                        principalTable: "ReportJobs",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The child table is dropped first, because its foreign key still references
            // ReportJobs.
            migrationBuilder.DropTable(
                name: "ReportJobValues",
                schema: "reporting");

            migrationBuilder.DropTable(
                name: "ReportJobs",
                schema: "reporting");
        }
    }
}
