/*
 * Replaces the per-job ReportJobNames table with a Name column on ReportJobs holding a JSON object
 * of the four language values. Up adds the column, copies each job's names into it, then drops the
 * old table. Down restores the schema but leaves the recreated table empty.
 */
namespace Obbenix.Reporting.Application.Infrastructure.Persistence.Migrations;
using System;
using Microsoft.EntityFrameworkCore.Migrations;
using Microsoft.EntityFrameworkCore;
using Microsoft.EntityFrameworkCore.Infrastructure;
using Infrastructure.Persistence.MasterDb;

/// <inheritdoc />
[DbContext(typeof(ReportingDbContext))]
[Migration("20230628083916_ReportJobConvertNameInJson")]
public partial class ReportJobConvertNameInJson : Migration
{
	/// <inheritdoc />
	protected override void Up(MigrationBuilder migrationBuilder)
	{
		// Non-nullable with an empty default, so existing rows get "" before the copy.
		migrationBuilder.AddColumn<string>(
			name: "Name",
			schema: "reporting",
			table: "ReportJobs",
			type: "nvarchar(max)",
			nullable: false,
			defaultValue: "");
		
		// Jobs without a matching names row keep "" because of the inner join. With De "Bericht"
		// and En "Report", Name starts as {"DeValue":"Bericht","EnValue":"Report",...
		migrationBuilder.Sql(@"UPDATE [reporting].ReportJobs SET Name = CONCAT('{""DeValue"":""', ReportJobNames.DeValue, '"",""EnValue"":""', ReportJobNames.EnValue, '"",""FrValue"":""', ReportJobNames.FrValue, '"",""ItValue"":""', ReportJobNames.ItValue, '""}') FROM [reporting].ReportJobs INNER JOIN [reporting].[ReportJobNames] AS ReportJobNames ON ReportJobNames.ReportJobId = [reporting].ReportJobs.Id ");

		// Must follow the UPDATE, which reads from this table.
		migrationBuilder.DropTable(
			name: "ReportJobNames",
			schema: "reporting");
	}

	/// <inheritdoc />
	protected override void Down(MigrationBuilder migrationBuilder)
	{
		migrationBuilder.DropColumn(
			name: "Name",
			schema: "reporting",
			table: "ReportJobs");

		migrationBuilder.CreateTable(
			name: "ReportJobNames",
			schema: "reporting",
			columns: table => new
			{
				ReportJobId = table.Column<Guid>(type: "uniqueidentifier", nullable: false),
				DeValue = table.Column<string>(type: "nvarchar(max)", nullable: false),
				EnValue = table.Column<string>(type: "nvarchar(max)", nullable: false),
				FrValue = table.Column<string>(type: "nvarchar(max)", nullable: false),
				ItValue = table.Column<string>(type: "nvarchar(max)", nullable: false)
			},
			constraints: table =>
			{
				// Keying on ReportJobId allows at most one names row per job.
				table.PrimaryKey("PK_ReportJobNames", x => x.ReportJobId);
				table.ForeignKey(
					name: "FK_ReportJobNames_ReportJobs_ReportJobId",
					column: x => x.ReportJobId,
					principalSchema: "reporting",
					principalTable: "ReportJobs",
					principalColumn: "Id",
					onDelete: ReferentialAction.Cascade);
			});
	}
}
