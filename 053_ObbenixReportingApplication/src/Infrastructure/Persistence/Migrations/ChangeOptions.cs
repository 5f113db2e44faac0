/*
 * Reshapes how report options are stored in the reporting schema. Up detaches OptionValues from
 * OptionValueCollection, drops OptionsInfo and OptionValueCollection, capitalizes the
 * ReportOptionsCollection column names, adds a ReportId column there, and creates an Options table
 * that cascades from ReportOptionsCollection. Down undoes these steps in roughly reverse order.
 * The order is required because foreign keys name columns and tables that must already exist.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Obbenix.Reporting.Application.Infrastructure.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class ChangeOptions : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The key has to go first, because SQL Server refuses to drop OptionValueCollection
            // while OptionValues still references it.
            migrationBuilder.DropForeignKey(
                name: "FK_OptionValues_OptionValueCollection_OptionId",
                table: "OptionValues",
                schema: "reporting");

            // OptionsInfo held the per-option name and default flag; the Options table created
            // below takes over that role.
            migrationBuilder.DropTable(
                name: "OptionsInfo",
                schema: "reporting");

            migrationBuilder.DropTable(
                name: "OptionValueCollection",
                schema: "reporting");

            migrationBuilder.RenameColumn(
                name: "tenantId",
                schema: "reporting",
                table: "ReportOptionsCollection",
                newName: "TenantId");

            // Options references the principal column as "Id", so this rename has to run before
            // that table is created.
            migrationBuilder.RenameColumn(
                name: "id",
                schema: "reporting",
                table: "ReportOptionsCollection",
                newName: "Id");

            // The column is non-nullable, so existing rows get the supplied default value and must
            // be updated afterwards to point at real reports.
            migrationBuilder.AddColumn<Guid>(
                name: "ReportId",
                schema: "reporting",
                table: "ReportOptionsCollection",
                type: "uniqueidentifier",
                nullable: false,
                defaultValue: new Guid("00000000-0000-0000-0000-000000000000"));

            // Options rows belong to one ReportOptionsCollection. Deleting a collection cascades
            // to its options, matching the owned-collection mapping of the model.
            migrationBuilder.CreateTable(
                name: "Options",
                schema: "reporting",
                columns: table => new
                {
                    OptionId = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                    OptionName = table.Column<string>(type: "nvarchar(max)", nullable: false),
                    IsDefault = table.Column<bool>(type: "bit", nullable: false),
                    ReportOptionsCollectionId = table.Column<Guid>(type: "uniqueidentifier", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_Options", x => x.OptionId);
                    // With Cascade, a delete in ReportOptionsCollection removes the matching
                    // Options rows in the database itself, without the application loading them
                    // first.
                    table.ForeignKey(
                        name: "FK_Options_ReportOptionsCollection_ReportOptionsCollectionId",
                        column: x => x.ReportOptionsCollectionId,
                        principalSchema: "reporting",
                        principalTable: "ReportOptionsCollection",
                        principalColumn: "Id",
                        onDelete: ReferentialAction.Cascade);
                });

            // This index backs the foreign key, so finding and cascade-deleting the options of a
            // single collection does not scan the whole table.
            migrationBuilder.CreateIndex(
                name: "IX_Options_ReportOptionsCollectionId",
                schema: "reporting",
                table: "Options",
                column: "ReportOptionsCollectionId");
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping Options also removes its index and foreign key, so Down has no separate
            // DropIndex step.
            migrationBuilder.DropTable(
                name: "Options",
                schema: "reporting");

            migrationBuilder.DropColumn(
                name: "ReportId",
                schema: "reporting",
                table: "ReportOptionsCollection");

            migrationBuilder.RenameColumn(
                name: "TenantId",
                schema: "reporting",
                table: "ReportOptionsCollection",
                newName: "tenantId");

            // This lowercase rename has to run before OptionsInfo is recreated, because its
            // foreign key targets principal column "id".
            migrationBuilder.RenameColumn(
                name: "Id",
                schema: "reporting",
                table: "ReportOptionsCollection",
                newName: "id");

            migrationBuilder.CreateTable(
                name: "OptionsInfo",
                schema: "reporting",
                columns: table => new
                {
                    OptionInfoId = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                    IsDefault = table.Column<bool>(type: "bit", nullable: false),
                    OptionName = table.Column<string>(type: "nvarchar(max)", nullable: false),
                    ReportId = table.Column<Guid>(type: "uniqueidentifier", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_OptionsInfo", x => x.OptionInfoId);
                    // In the old layout OptionsInfo linked to a collection through a column named
                    // ReportId, pointing at the collection's id rather than at a report.
                    table.ForeignKey(
                        name: "FK_OptionsInfo_ReportOptionsCollection_ReportId",
                        column: x => x.ReportId,
                        principalSchema: "reporting",
                        principalTable: "ReportOptionsCollection",
                        principalColumn: "id",
                        onDelete: ReferentialAction.Cascade);
                });

            // This table has only its key column. It has to exist before OptionValues can
            // reference it again through the last step.
            migrationBuilder.CreateTable(
                name: "OptionValueCollection",
                schema: "reporting",
                columns: table => new
                {
                    id = table.Column<Guid>(type: "uniqueidentifier", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_OptionValueCollection", x => x.id);
                });

            migrationBuilder.CreateIndex(
                name: "IX_OptionsInfo_ReportId",
                schema: "reporting",
                table: "OptionsInfo",
                column: "ReportId");

            // This restores the link that Up dropped first. It can succeed only if every OptionId
            // value in OptionValues has a matching row in OptionValueCollection.
            migrationBuilder.AddForeignKey(
                name: "FK_OptionValues_OptionValueCollection_OptionId",
                schema: "reporting",
                table: "OptionValues",
                column: "OptionId",
                principalSchema: "reporting",
                principalTable: "OptionValueCollection",
                principalColumn: "id",
                onDelete: ReferentialAction.Cascade);
        }
    }
}
