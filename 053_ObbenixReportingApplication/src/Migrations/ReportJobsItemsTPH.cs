/*
 * Up turns ReportJobValues into one table that stores both report items and attachment items, told
 * apart by an integer ItemType column. Report-only columns become nullable, an AttachmentId column
 * is added, and the PresetId indexes are rebuilt with filters. Down drops the new columns and
 * indexes, then makes the report columns required again. In both directions, indexes on PresetId
 * are dropped before the column is altered and are created after it.
 */
using System;
using Microsoft.EntityFrameworkCore.Migrations;

namespace Obbenix.Reporting.Application.Migrations;

public partial class ReportJobsItemsTPH : Migration
{
    protected override void Up(MigrationBuilder migrationBuilder)
    {
        // SQL Server refuses to alter a column that an index depends on, so this composite index
        // must go before PresetId becomes nullable.
        migrationBuilder.DropIndex(
            name: "IX_ReportJobValues_ReportJobId_PresetId",
            table: "ReportJobValues",
            schema: "tenant_reporting");

        // ReportType, ReportId and PresetId only have meaning for report items, so attachment rows
        // need to store NULL in them.
        migrationBuilder.AlterColumn<int>(
            name: "ReportType",
            schema: "tenant_reporting",
            table: "ReportJobValues",
            type: "int",
            nullable: true,
            oldClrType: typeof(int),
            oldType: "int");

        migrationBuilder.AlterColumn<Guid>(
            name: "ReportId",
            schema: "tenant_reporting",
            table: "ReportJobValues",
            type: "uniqueidentifier",
            nullable: true,
            oldClrType: typeof(Guid),
            oldType: "uniqueidentifier");

        migrationBuilder.AlterColumn<Guid>(
            name: "PresetId",
            schema: "tenant_reporting",
            table: "ReportJobValues",
            type: "uniqueidentifier",
            nullable: true,
            oldClrType: typeof(Guid),
            oldType: "uniqueidentifier");

        // Nullable because report rows carry no attachment.
        migrationBuilder.AddColumn<Guid>(
            name: "AttachmentId",
            schema: "tenant_reporting",
            table: "ReportJobValues",
            type: "uniqueidentifier",
            nullable: true);

        // The default of 0 gives every existing row discriminator 0, which the model maps to a
        // report item; attachment items use 1.
        migrationBuilder.AddColumn<int>(
            name: "ItemType",
            schema: "tenant_reporting",
            table: "ReportJobValues",
            type: "int",
            nullable: false,
            defaultValue: 0);

        // Rows with a NULL PresetId, such as attachment items, fall outside this filter because a
        // comparison with NULL is never true, so they never clash.
        migrationBuilder.CreateIndex(
            name: "IX_ReportJobValues_PresetId",
            schema: "tenant_reporting",
            table: "ReportJobValues",
            column: "PresetId",
            unique: true,
            filter: "[PresetId] <> '00000000-0000-0000-0000-000000000000'");

        // Non-unique index for finding a job's items by ReportJobId.
        migrationBuilder.CreateIndex(
            name: "IX_ReportJobValues_ReportJobId",
            schema: "tenant_reporting",
            table: "ReportJobValues",
            column: "ReportJobId");

        // With the IS NOT NULL filter, one job can hold many attachment rows, while each preset
        // still appears at most once per job.
        migrationBuilder.CreateIndex(
            name: "IX_ReportJobValues_ReportJobId_PresetId",
            schema: "tenant_reporting",
            table: "ReportJobValues",
            columns: new[] { "ReportJobId", "PresetId" },
            unique: true,
            filter: "[PresetId] IS NOT NULL");
    }

    /// <summary>
    /// Dropping the indexes first lets the columns be dropped and altered below.
    /// </summary>
    protected override void Down(MigrationBuilder migrationBuilder)
    {
        migrationBuilder.DropIndex(
            name: "IX_ReportJobValues_PresetId",
            schema: "tenant_reporting",
            table: "ReportJobValues");

        migrationBuilder.DropIndex(
            name: "IX_ReportJobValues_ReportJobId",
            schema: "tenant_reporting",
            table: "ReportJobValues");

        migrationBuilder.DropIndex(
            name: "IX_ReportJobValues_ReportJobId_PresetId",
            schema: "tenant_reporting",
            table: "ReportJobValues");

        migrationBuilder.DropColumn(
            name: "AttachmentId",
            schema: "tenant_reporting",
            table: "ReportJobValues");

        migrationBuilder.DropColumn(
            name: "ItemType",
            schema: "tenant_reporting",
            table: "ReportJobValues");

        // Making these columns required gives rows that hold NULL the default value.
        migrationBuilder.AlterColumn<int>(
            name: "ReportType",
            schema: "tenant_reporting",
            table: "ReportJobValues",
            type: "int",
            nullable: false,
            defaultValue: 0,
            oldClrType: typeof(int),
            oldType: "int",
            oldNullable: true);

        migrationBuilder.AlterColumn<Guid>(
            name: "ReportId",
            schema: "tenant_reporting",
            table: "ReportJobValues",
            type: "uniqueidentifier",
            nullable: false,
            defaultValue: new Guid("00000000-0000-0000-0000-000000000000"),
            oldClrType: typeof(Guid),
            oldType: "uniqueidentifier",
            oldNullable: true);

        migrationBuilder.AlterColumn<Guid>(
            name: "PresetId",
            schema: "tenant_reporting",
            table: "ReportJobValues",
            type: "uniqueidentifier",
            nullable: false,
            defaultValue: new Guid("00000000-0000-0000-0000-000000000000"),
            oldClrType: typeof(Guid),
            oldType: "uniqueidentifier",
            oldNullable: true);

        // This index has no filter, so creating it requires every (ReportJobId, PresetId) pair in
        // the table to be distinct.
        migrationBuilder.CreateIndex(
            name: "IX_ReportJobValues_ReportJobId_PresetId",
            schema: "tenant_reporting",
            table: "ReportJobValues",
            columns: new[] { "ReportJobId", "PresetId" },
            unique: true);
    }
}
