/*
 * Creates the automation schema and its AutomationLogEntries table, and drops the table when the
 * migration is rolled back. Up calls EnsureSchema before CreateTable, because the table is created
 * inside that schema.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using JalraRex.Migrations.AutomationLog;

#nullable disable

namespace JalraRex.Migrations.AutomationLog
{
    /// <inheritdoc />
    public partial class InitialCreate : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The schema is created only if it does not exist yet, so a database that already has
            // it does not fail here.
            migrationBuilder.EnsureSchema(
                name: "automation");

            migrationBuilder.CreateTable(
                name: "AutomationLogEntries",
                schema: "automation",
                columns: table => new
                {
                    AutomationLogEntryID = table.Column<int>(type: "int", nullable: false)
                        .Annotation("SqlServer:Identity", "1, 1"),
                    StartDate = table.Column<DateTime>(type: "datetime2", nullable: false),
                    FinishDate = table.Column<DateTime>(type: "datetime2", nullable: false),
                    IsSuccessful = table.Column<bool>(type: "bit", nullable: false),
                    TaskName = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    FileSettings = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    ClientName = table.Column<string>(type: "nvarchar(max)", nullable: true),
                    ErrorMessage = table.Column<string>(type: "nvarchar(max)", nullable: true)
                },
                constraints: table =>
                {
                    // The key column is an identity starting at 1 with step 1, so inserts must
                    // leave it unset and let SQL Server assign it.
                    table.PrimaryKey("PK_AutomationLogEntries", x => x.AutomationLogEntryID);
                });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down removes only the table; the automation schema created in Up stays in place.
            migrationBuilder.DropTable(
                name: "AutomationLogEntries",
                schema: "automation");
        }
    }
}
