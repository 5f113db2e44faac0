/*
 * Adds the "options" schema and four tables: two parent tables keyed only by a GUID id, and two
 * child tables whose rows each belong to one parent and are deleted with it through cascading
 * foreign keys. Up creates parents before children so every foreign key finds its principal table,
 * and Down reverses that order. The columns match the owned collections mapped for
 * OptionValueCollection and ReportOptionsCollection in the target model.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Obbenix.Reporting.Application.Infrastructure.Persistence.Migrations;

[System.Diagnostics.CodeAnalysis.SuppressMessage("Maintainability", "CA1506:Avoid excessive class coupling")]
public partial class AddReportOptions : Migration
{
    /// <inheritdoc />
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // EnsureSchema creates the schema only when it is absent, and Down leaves it in place.
        migrationBuilder.EnsureSchema(
            name: "options");

        // Parent of OptionValues, holding nothing but the key.
        migrationBuilder.CreateTable(
            name: "OptionValueCollection",
            schema: "options",
            columns: table => new
            {
                id = table.Column<Guid>(type: "uniqueidentifier", nullable: false)
            },
            constraints: table =>
            {
                table.PrimaryKey("PK_OptionValueCollection", x => x.id);
            });

        // tenantId is required, but no foreign key or index is created for it.
        migrationBuilder.CreateTable(
            name: "ReportOptionsCollection",
            schema: "options",
            columns: table => new
            {
                id = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                tenantId = table.Column<Guid>(type: "uniqueidentifier", nullable: false)
            },
            constraints: table =>
            {
                table.PrimaryKey("PK_ReportOptionsCollection", x => x.id);
            });

        migrationBuilder.CreateTable(
            name: "OptionValues",
            schema: "options",
            columns: table => new
            {
                ValidFromDate = table.Column<string>(type: "nvarchar(450)", nullable: false),
                OptionId = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                Value = table.Column<string>(type: "nvarchar(max)", nullable: false)
            },
            constraints: table =>
            {
                // The composite key lets one collection hold many values, one per ValidFromDate
                // string, so a second row with the same OptionId and date is rejected.
                // ValidFromDate is nvarchar(450) rather than max because SQL Server cannot use a
                // max column in a key.
                table.PrimaryKey("PK_OptionValues", x => new { x.OptionId, x.ValidFromDate });
                // Deleting an OptionValueCollection row removes all of its OptionValues rows.
                table.ForeignKey(
                    name: "FK_OptionValues_OptionValueCollection_OptionId",
                    column: x => x.OptionId,
                    principalSchema: "options",
                    principalTable: "OptionValueCollection",
                    principalColumn: "id",
                    onDelete: ReferentialAction.Cascade);
            });

        migrationBuilder.CreateTable(
            name: "OptionsInfo",
            schema: "options",
            columns: table => new
            {
                OptionInfoId = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                OptionInfoName = table.Column<string>(type: "nvarchar(max)", nullable: false),
                IsDefault = table.Column<bool>(type: "bit", nullable: false),
                ReportId = table.Column<Guid>(type: "uniqueidentifier", nullable: false)
            },
            constraints: table =>
            {
                // The key is the option's own id alone, so an OptionInfoId is unique across all
                // collections.
                table.PrimaryKey("PK_OptionsInfo", x => x.OptionInfoId);
                table.ForeignKey(
                    name: "FK_OptionsInfo_ReportOptionsCollection_ReportId",
                    column: x => x.ReportId,
                    principalSchema: "options",
                    principalTable: "ReportOptionsCollection",
                    principalColumn: "id",
                    onDelete: ReferentialAction.Cascade);
            });

        // Indexes the foreign key, which serves loading one collection's options and the cascading
        // delete.
        migrationBuilder.CreateIndex(
            name: "IX_OptionsInfo_ReportId",
            schema: "options",
            table: "OptionsInfo",
            column: "ReportId");
    }

    /// <inheritdoc />
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        // Children are dropped before their parents so no foreign key still refers to a dropped
        // table.
        migrationBuilder.DropTable(
            name: "OptionsInfo",
            schema: "options");

        migrationBuilder.DropTable(
            name: "OptionValues",
            schema: "options");

        migrationBuilder.DropTable(
            name: "ReportOptionsCollection",
            schema: "options");

        migrationBuilder.DropTable(
            name: "OptionValueCollection",
            schema: "options");
    }
}
