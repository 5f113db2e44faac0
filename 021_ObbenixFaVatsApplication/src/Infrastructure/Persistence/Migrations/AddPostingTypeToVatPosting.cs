/*
 * Entity Framework Core migration that adds a required integer PostingType column to the
 * vat.VatPostings table in Up and removes it again in Down.
 */
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class AddPostingTypeToVatPosting : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The default of 0 fills in PostingType for rows that already exist, which a
            // non-nullable column needs when the table holds data.
            migrationBuilder.AddColumn<int>(
                name: "PostingType",
                schema: "vat",
                table: "VatPostings",
                type: "int",
                nullable: false,
                defaultValue: 0);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the column discards every stored PostingType value, so rolling back and
            // applying Up again leaves all rows at 0.
            migrationBuilder.DropColumn(
                name: "PostingType",
                schema: "vat",
                table: "VatPostings");
        }
    }
}
