/*
 * Moves four tables from the "options" schema into the "reporting" schema, and moves them back on
 * rollback. Each table keeps its name; only its schema changes. Down mirrors Up table by table.
 * The Migration attribute's id ties this step to ReportingDbContext, and the id's timestamp prefix
 * orders it among the other migrations.
 */
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;

#nullable disable

namespace Obbenix.Reporting.Application.Infrastructure.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(ReportingDbContext))]
    [Migration("20230615100156_ChangeReportOptionsSchema")]
    public partial class ChangeReportOptionsSchema : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // name and newName are equal, so this call changes only the schema.
            migrationBuilder.RenameTable(
               name: "ReportOptionsCollection",
               schema: "options",
               newName: "ReportOptionsCollection",
               newSchema: "reporting");

            migrationBuilder.RenameTable(
                name: "OptionValues",
                schema: "options",
                newName: "OptionValues",
                newSchema: "reporting");

            migrationBuilder.RenameTable(
                name: "OptionValueCollection",
                schema: "options",
                newName: "OptionValueCollection",
                newSchema: "reporting");

            migrationBuilder.RenameTable(
                name: "OptionsInfo",
                schema: "options",
                newName: "OptionsInfo",
                newSchema: "reporting");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // The renames below move tables into "options", so that schema must exist before any
            // of them runs.
            migrationBuilder.EnsureSchema(
               name: "options");

            // Each move in Down undoes the matching move in Up and leaves the table name
            // unchanged.
            migrationBuilder.RenameTable(
                name: "ReportOptionsCollection",
                schema: "reporting",
                newName: "ReportOptionsCollection",
                newSchema: "options");

            migrationBuilder.RenameTable(
                name: "OptionValues",
                schema: "reporting",
                newName: "OptionValues",
                newSchema: "options");

            migrationBuilder.RenameTable(
                name: "OptionValueCollection",
                schema: "reporting",
                newName: "OptionValueCollection",
                newSchema: "options");

            migrationBuilder.RenameTable(
                name: "OptionsInfo",
                schema: "reporting",
                newName: "OptionsInfo",
                newSchema: "options");
        }
    }
}
