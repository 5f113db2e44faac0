/*
 * Entity Framework Core migration for the vat schema. Up renames three VatReports columns, adds a
 * payment-based flag and a tenant column to VatReports, and adds a Rate column to VatGroupAmounts.
 * Down reverses each step, so running Up then Down returns the tables to their prior shape.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class AddVatReport : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            migrationBuilder.RenameColumn(
                name: "id",
                schema: "vat",
                table: "VatReports",
                newName: "Id");

            // Renaming rather than dropping and re-adding keeps the dates already stored in these
            // columns.
            migrationBuilder.RenameColumn(
                name: "DateUntil_Value",
                schema: "vat",
                table: "VatReports",
                newName: "DateUntil");

            migrationBuilder.RenameColumn(
                name: "DateFrom_Value",
                schema: "vat",
                table: "VatReports",
                newName: "DateFrom");

            // The column is non-nullable, so existing rows receive this default and every existing
            // report reads as not payment-based.
            migrationBuilder.AddColumn<bool>(
                name: "IsPaymentBased",
                schema: "vat",
                table: "VatReports",
                type: "bit",
                nullable: false,
                defaultValue: false);

            // Non-nullable like IsPaymentBased, so rows already in the table are filled with the
            // fixed default below.
            migrationBuilder.AddColumn<Guid>(
                name: "TenantId",
                schema: "vat",
                table: "VatReports",
                type: "uniqueidentifier",
                nullable: false,
                defaultValue: new Guid("00000000-0000-0000-0000-000000000000"));

            // decimal(18,2) keeps at most two digits after the point, so a rate of 8.1 is stored
            // as 8.10.
            migrationBuilder.AddColumn<decimal>(
                name: "Rate",
                schema: "vat",
                table: "VatGroupAmounts",
                type: "decimal(18,2)",
                precision: 18,
                scale: 2,
                nullable: false,
                defaultValue: 0m);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Dropping discards any values written to the added columns since Up ran.
            migrationBuilder.DropColumn(
                name: "IsPaymentBased",
                schema: "vat",
                table: "VatReports");

            migrationBuilder.DropColumn(
                name: "TenantId",
                schema: "vat",
                table: "VatReports");

            migrationBuilder.DropColumn(
                name: "Rate",
                schema: "vat",
                table: "VatGroupAmounts");

            // Restores the exact earlier names, including lowercase id and the _Value suffixes, so
            // the table matches its state before Up.
            migrationBuilder.RenameColumn(
                name: "Id",
                schema: "vat",
                table: "VatReports",
                newName: "id");

            migrationBuilder.RenameColumn(
                name: "DateUntil",
                schema: "vat",
                table: "VatReports",
                newName: "DateUntil_Value");

            migrationBuilder.RenameColumn(
                name: "DateFrom",
                schema: "vat",
                table: "VatReports",
                newName: "DateFrom_Value");
        }
    }
}
