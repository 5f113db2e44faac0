/*
 * Clears every row from the vat posting, summary, report, checkpoint and outbox tables, then
 * replaces PostingCheckpoints.Value with a non-nullable int column. Down changes that column back
 * to datetime2 and does not restore the deleted rows.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class Fix_Posting_Stream : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Emptying these tables first leaves PostingCheckpoints with no rows, so the
            // non-nullable column added below needs no value for existing data.
            migrationBuilder.Sql("DELETE vat.PaymentPostings");
            migrationBuilder.Sql("DELETE vat.InvoicePostings");
            migrationBuilder.Sql("DELETE vat.VatPostings");
            migrationBuilder.Sql("DELETE vat.InvoiceVatSummaries");
            migrationBuilder.Sql("DELETE vat.VatSummaries");
            migrationBuilder.Sql("DELETE vat.VatGroupAmounts");
            migrationBuilder.Sql("DELETE vat.VatReports");
            migrationBuilder.Sql("DELETE vat.PostingCheckpoints");
            migrationBuilder.Sql("DELETE vat.OutboxMessages");

            // Up drops and re-adds the column rather than altering it, so no old values are
            // converted.
            migrationBuilder.DropColumn(
                name: "Value",
                schema: "vat",
                table: "PostingCheckpoints");

            migrationBuilder.AddColumn<int>(
                name: "Value",
                schema: "vat",
                table: "PostingCheckpoints",
                type: "int",
                nullable: false);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down changes the column type in place instead of dropping and re-adding it.
            migrationBuilder.AlterColumn<DateTime>(
                name: "Value",
                schema: "vat",
                table: "PostingCheckpoints",
                type: "datetime2",
                nullable: false,
                oldClrType: typeof(int),
                oldType: "int");
        }
    }
}
