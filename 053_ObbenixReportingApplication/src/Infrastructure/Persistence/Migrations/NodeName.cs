/*
 * Replaces the single name column on TreeNodes with a separate NodeNames table that holds four
 * required text values per node. Up drops the column and creates the table. Down drops the table
 * and restores the column.
 */
#nullable disable
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#pragma warning disable CA1814
namespace Obbenix.Reporting.Application.Infrastructure.Persistence.Migrations;

public partial class NodeName : Migration
{
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        migrationBuilder.DropColumn(
            name: "name",
            table: "TreeNodes",
            schema: "reporting");

        migrationBuilder.CreateTable(
            name: "NodeNames",
            schema: "reporting",
            columns: table => new
            {
                NodeId = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                ItValue = table.Column<string>(type: "nvarchar(max)", nullable: false),
                EnValue = table.Column<string>(type: "nvarchar(max)", nullable: false),
                FrValue = table.Column<string>(type: "nvarchar(max)", nullable: false),
                DeValue = table.Column<string>(type: "nvarchar(max)", nullable: false)
            },
            constraints: table =>
            {
                // NodeId is both the primary key and the foreign key, so each node has at most one
                // name row. Deleting a TreeNodes row cascades to its name row.
                table.PrimaryKey("PK_NodeNames", x => x.NodeId);
                table.ForeignKey(
                    name: "FK_NodeNames_TreeNodes_NodeId",
                    column: x => x.NodeId,
                    principalSchema: "reporting",
                    principalTable: "TreeNodes",
                    principalColumn: "id",
                    onDelete: ReferentialAction.Cascade);
            });
    }

    protected override void Down(MigrationBuilder migrationBuilder)
    {
        migrationBuilder.DropTable(
            name: "NodeNames",
            schema: "reporting");

        // The restored column is non-nullable, so existing rows are filled with the empty-string
        // default.
        migrationBuilder.AddColumn<string>(
            name: "name",
            table: "TreeNodes",
            type: "nvarchar(max)",
            nullable: false,
            schema: "reporting",
            defaultValue: "");
    }
}
