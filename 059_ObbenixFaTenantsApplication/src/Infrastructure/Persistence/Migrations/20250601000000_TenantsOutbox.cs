using System;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Obbenix.Fa.Tenants.Application.Infrastructure.Persistence.Migrations
{
    /// <summary>
    /// Creates the module's outbox table in the master database.
    /// </summary>
    [DbContext(typeof(TenantsDbContext))]
    [Migration("20250601000000_TenantsOutbox")]
    public partial class TenantsOutbox : Migration
    {
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Creates the tenants schema only if it does not already exist.
            migrationBuilder.EnsureSchema(name: "tenants");

            migrationBuilder.CreateTable(
                name: "OutboxMessages",
                schema: "tenants",
                columns: table => new
                {
                    Id = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
                    OccurredOn = table.Column<DateTime>(type: "datetime2", nullable: false),
                    Type = table.Column<string>(type: "nvarchar(max)", nullable: false),
                    Data = table.Column<string>(type: "nvarchar(max)", nullable: false),
                    ProcessedDate = table.Column<DateTime>(type: "datetime2", nullable: true)
                },
                constraints: table =>
                {
                    // The Guid key has no identity or default value, so every insert must supply
                    // an Id.
                    table.PrimaryKey("PK_OutboxMessages", x => x.Id);
                });
        }

        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down drops only the table and leaves the tenants schema in place.
            migrationBuilder.DropTable(name: "OutboxMessages", schema: "tenants");
        }
    }
}
