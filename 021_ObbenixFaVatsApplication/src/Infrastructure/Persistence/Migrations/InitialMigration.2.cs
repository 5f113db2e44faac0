#nullable disable

using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore;

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Migrations;

/// <inheritdoc />
[DbContext(typeof(VatDbContext))]
[Migration("20240118165003_InitialMigration")]
public partial class InitialMigration : Migration
{
  #region Methods

  /// <inheritdoc />
  protected override void Up(MigrationBuilder migrationBuilder)
  {
    // Without a schema argument, this table is created in the database's default schema, not in
    // vat.
    migrationBuilder.CreateTable(
              name: "InvoicePostings",
              columns: table => new
              {
                InvoiceVatSummaryId = table.Column<int>(nullable: false),
                Id = table.Column<int>(nullable: false)
              },
              constraints: table =>
              {
                // Composite key: Id only needs to be unique within one summary, so the same Id may
                // repeat under different summaries. InvoiceVatSummaryId leads the key, so postings
                // of one summary sit together.
                table.PrimaryKey("PK_InvoicePostings", x => new { x.InvoiceVatSummaryId, x.Id });
                // Deleting a row in vat.InvoiceVatSummaries also deletes its postings; a summary's
                // key cannot change while postings reference it.
                table.ForeignKey(
                      name: "FK_InvoicePostings_InvoiceVatSummaries_InvoiceVatSummaryId",
                      column: x => x.InvoiceVatSummaryId,
                      principalTable: "InvoiceVatSummaries",
                      principalColumn: "id",
                      principalSchema: "vat",
                      onUpdate: ReferentialAction.NoAction,
                      onDelete: ReferentialAction.Cascade);
              });
  }

  #endregion
}
