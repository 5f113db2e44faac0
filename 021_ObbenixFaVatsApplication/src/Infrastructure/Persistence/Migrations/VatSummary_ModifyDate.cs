/*
 * Brings the database up to the model snapshot in the paired designer partial. Up adds seven
 * non-null columns in the vat schema: a datetime2 modify date on VatSummaries, and a datetime2
 * modify date plus a uniqueidentifier posting id on each of VatPostings, PaymentPostings and
 * InvoicePostings. Down drops the same seven columns. Column names come from flattening the mapped
 * value objects into their owner's table, as a property name joined to its Value member.
 */
#pragma warning disable CA1861
using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Obbenix.Fa.Vats.Application.Infrastructure.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class VatSummary_ModifyDate : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Existing rows need a value because the column is non-null, so each one gets this
            // default, which equals DateTime.MinValue. The name joins the complex property
            // _modifyDate with its Value member, matching the VatSummary mapping in the target
            // model.
            migrationBuilder.AddColumn<DateTime>(
                name: "_modifyDate_Value",
                schema: "vat",
                table: "VatSummaries",
                type: "datetime2",
                nullable: false,
                defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));

            migrationBuilder.AddColumn<DateTime>(
                name: "ModifyDate_Value",
                schema: "vat",
                table: "VatPostings",
                type: "datetime2",
                nullable: false,
                defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));

            // The owned PostingId type is stored as a column of VatPostings itself, because the
            // model maps it with ToTable to the same table as its owner. Rows already in the table
            // receive the listed default Guid.
            migrationBuilder.AddColumn<Guid>(
                name: "PostingId_Value",
                schema: "vat",
                table: "VatPostings",
                type: "uniqueidentifier",
                nullable: false,
                defaultValue: new Guid("00000000-0000-0000-0000-000000000000"));

            // Payment and invoice postings get the same pair of columns as VatPostings, matching
            // their owned ModifyDate and PostingId types in the model.
            migrationBuilder.AddColumn<DateTime>(
                name: "ModifyDate_Value",
                schema: "vat",
                table: "PaymentPostings",
                type: "datetime2",
                nullable: false,
                defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));

            migrationBuilder.AddColumn<Guid>(
                name: "PostingId_Value",
                schema: "vat",
                table: "PaymentPostings",
                type: "uniqueidentifier",
                nullable: false,
                defaultValue: new Guid("00000000-0000-0000-0000-000000000000"));

            migrationBuilder.AddColumn<DateTime>(
                name: "ModifyDate_Value",
                schema: "vat",
                table: "InvoicePostings",
                type: "datetime2",
                nullable: false,
                defaultValue: new DateTime(1, 1, 1, 0, 0, 0, 0, DateTimeKind.Unspecified));

            migrationBuilder.AddColumn<Guid>(
                name: "PostingId_Value",
                schema: "vat",
                table: "InvoicePostings",
                type: "uniqueidentifier",
                nullable: false,
                defaultValue: new Guid("00000000-0000-0000-0000-000000000000"));
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Drops the columns in the same order that Up added them. Any values written to them
            // are lost.
            migrationBuilder.DropColumn(
                name: "_modifyDate_Value",
                schema: "vat",
                table: "VatSummaries");

            migrationBuilder.DropColumn(
                name: "ModifyDate_Value",
                schema: "vat",
                table: "VatPostings");

            migrationBuilder.DropColumn(
                name: "PostingId_Value",
                schema: "vat",
                table: "VatPostings");

            migrationBuilder.DropColumn(
                name: "ModifyDate_Value",
                schema: "vat",
                table: "PaymentPostings");

            migrationBuilder.DropColumn(
                name: "PostingId_Value",
                schema: "vat",
                table: "PaymentPostings");

            migrationBuilder.DropColumn(
                name: "ModifyDate_Value",
                schema: "vat",
                table: "InvoicePostings");

            migrationBuilder.DropColumn(
                name: "PostingId_Value",
                schema: "vat",
                table: "InvoicePostings");
        }
    }
}
