/*
 * Adds the reporting.DefaultTree table, holding a GUID key and a required Version string, and Down
 * drops it again so the migration can be rolled back.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Obbenix.Reporting.Application.Infrastructure.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class DefaultTree : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // No database default is set for Id; the model marks it ValueGeneratedOnAdd, so EF
            // supplies the Guid when a row is added.
            migrationBuilder.CreateTable(
                name: "DefaultTree",
                schema: "reporting",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                    Version = table.Column<string>(type: "nvarchar(max)", nullable: false)
                },
                constraints: table =>
                {
                    table.PrimaryKey("PK_DefaultTree", x => x.Id);
                });
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the table also discards every stored row and its Version value.
            migrationBuilder.DropTable(
                name: "DefaultTree",
                schema: "reporting");
        }
    }
}
