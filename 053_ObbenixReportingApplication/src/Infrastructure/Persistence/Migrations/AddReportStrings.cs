/*
 * Entity Framework Core migration that adds the reporting.ReportStrings table in Up and drops it
 * in Down, so applying then reverting returns the schema to its earlier state.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Obbenix.Reporting.Application.Infrastructure.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class AddReportStrings : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Columns mirror the ReportStrings entity in the target model: a Guid key and a
            // required nvarchar(max) Value.
            migrationBuilder.CreateTable(
                name: "ReportStrings",
                schema: "reporting",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                    Value = table.Column<string>(type: "nvarchar(max)", nullable: false)
                },
                constraints: table =>
                {
                    // Id alone forms the primary key.
                    table.PrimaryKey("PK_ReportStrings", x => x.Id);
                });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also discards every row stored in it.
            migrationBuilder.DropTable(
                name: "ReportStrings",
                schema: "reporting");
        }
    }
}
