/*
 * Adds two columns to vat.VatReports: an optional transaction reference and a required paid flag.
 * Down drops them again in the reverse order of Up.
 */
using System;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Migrations
{
    /// <inheritdoc />
    [DbContext(typeof(VatDbContext))]
    [Migration("20260513120000_AddLinkedDocumentStateToVatReport")]
    public class AddLinkedTransactionStateToVatReport : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // The column is nullable and has no default, so every report that already exists gets
            // NULL here.
            migrationBuilder.AddColumn<Guid>(
                name: "LinkedTransactionId",
                schema: "vat",
                table: "VatReports",
                type: "uniqueidentifier",
                nullable: true);

            // The column is non-nullable, so a default is needed for the rows already in the
            // table; those reports all start with false.
            migrationBuilder.AddColumn<bool>(
                name: "IsLinkedInvoicePaid",
                schema: "vat",
                table: "VatReports",
                type: "bit",
                nullable: false,
                defaultValue: false);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping the columns discards the stored flags and ids for good; a new Up cannot
            // bring them back.
            migrationBuilder.DropColumn(
                name: "IsLinkedInvoicePaid",
                schema: "vat",
                table: "VatReports");

            migrationBuilder.DropColumn(
                name: "LinkedTransactionId",
                schema: "vat",
                table: "VatReports");
        }
    }
}
