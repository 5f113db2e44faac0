/*
 * Reshapes the cockpit schema to match the model built in BuildTargetModel. Up renames the
 * camel-cased columns of Category, Cockpit, CustomColumn and UserCockpitFavourite to Pascal case,
 * widens several 255-character text columns to nvarchar(max), drops CustomColumn.tenantId, and
 * adds budget, cost-center and cost-center-cockpit columns. Up and Down each run in three phases:
 * drop the three foreign keys, reshape columns and indexes, then recreate the keys under names
 * that match the current column casing. Every step refers to a column by the name it has at that
 * moment, so renames must run before any alteration that uses the new name.
 */
#pragma warning disable CA1814 // Prefer jagged arrays over multidimensional

using System;
using Microsoft.EntityFrameworkCore.Migrations;

#nullable disable

namespace Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence.Migrations
{
    /// <inheritdoc />
    public partial class CustomColumnChanges : Migration
    {
        /// <inheritdoc />
        protected override void Up(MigrationBuilder migrationBuilder)
        {
            // Foreign keys are dropped first because their names contain the old column casing.
            // Each one is recreated at the end of Up under the name EF derives from the renamed
            // column, such as FK_Cockpit_Category_CategoryId.
            migrationBuilder.DropForeignKey(
                name: "FK_Cockpit_Category_categoryId",
                schema: "cockpit",
                table: "Cockpit");

            // This constraint is re-added at the end of Up with ReferentialAction.Cascade, so
            // after the migration, deleting a Cockpit row also deletes its CustomColumn rows. Down
            // restores it with NoAction.
            migrationBuilder.DropForeignKey(
                name: "FK_CustomColumn_Cockpit_cockpitId",
                schema: "cockpit",
                table: "CustomColumn");

            // Dropped only so it can be recreated under the Pascal-cased name. Its Cascade delete
            // behaviour is the same in the keys that Up and Down add.
            migrationBuilder.DropForeignKey(
                name: "FK_UserCockpitFavourite_Cockpit_cockpitId",
                schema: "cockpit",
                table: "UserCockpitFavourite");

            migrationBuilder.DropColumn(
                name: "tenantId",
                schema: "cockpit",
                table: "CustomColumn");

            // RenameColumn is emitted as sp_rename on SQL Server, so a case-only rename like this
            // keeps the column's type and data as they are.
            migrationBuilder.RenameColumn(
                name: "cockpitId",
                schema: "cockpit",
                table: "UserCockpitFavourite",
                newName: "CockpitId");

            // In the target model, UserId and CockpitId together form the composite primary key of
            // this table. Only the column name changes here, so the key stays in place.
            migrationBuilder.RenameColumn(
                name: "userId",
                schema: "cockpit",
                table: "UserCockpitFavourite",
                newName: "UserId");

            // EF names indexes IX_{table}_{column}. After this rename, the stored name equals the
            // one the model derives from HasIndex("CockpitId"), so later migrations that drop or
            // rename the index by name will find it.
            migrationBuilder.RenameIndex(
                name: "IX_UserCockpitFavourite_cockpitId",
                schema: "cockpit",
                table: "UserCockpitFavourite",
                newName: "IX_UserCockpitFavourite_CockpitId");

            migrationBuilder.RenameColumn(
                name: "toDate",
                schema: "cockpit",
                table: "CustomColumn",
                newName: "ToDate");

            migrationBuilder.RenameColumn(
                name: "name",
                schema: "cockpit",
                table: "CustomColumn",
                newName: "Name");

            migrationBuilder.RenameColumn(
                name: "isStatic",
                schema: "cockpit",
                table: "CustomColumn",
                newName: "IsStatic");

            migrationBuilder.RenameColumn(
                name: "isDefault",
                schema: "cockpit",
                table: "CustomColumn",
                newName: "IsDefault");

            migrationBuilder.RenameColumn(
                name: "fromDate",
                schema: "cockpit",
                table: "CustomColumn",
                newName: "FromDate");

            migrationBuilder.RenameColumn(
                name: "formula",
                schema: "cockpit",
                table: "CustomColumn",
                newName: "Formula");

            migrationBuilder.RenameColumn(
                name: "fiscalYear",
                schema: "cockpit",
                table: "CustomColumn",
                newName: "FiscalYear");

            migrationBuilder.RenameColumn(
                name: "createdDate",
                schema: "cockpit",
                table: "CustomColumn",
                newName: "CreatedDate");

            migrationBuilder.RenameColumn(
                name: "createdBy",
                schema: "cockpit",
                table: "CustomColumn",
                newName: "CreatedBy");

            migrationBuilder.RenameColumn(
                name: "columnType",
                schema: "cockpit",
                table: "CustomColumn",
                newName: "ColumnType");

            // This is the referencing column for the Cascade key that is re-added at the end of
            // Up. The index on it is renamed a few steps later so that its name matches.
            migrationBuilder.RenameColumn(
                name: "cockpitId",
                schema: "cockpit",
                table: "CustomColumn",
                newName: "CockpitId");

            migrationBuilder.RenameColumn(
                name: "id",
                schema: "cockpit",
                table: "CustomColumn",
                newName: "Id");

            // Unlike the case-only renames, this one changes the wording: modifiedDate and
            // modifiedBy become LastModifiedDate and LastModifiedBy. These are the property names
            // the model maps on all three audited tables.
            migrationBuilder.RenameColumn(
                name: "modifiedDate",
                schema: "cockpit",
                table: "CustomColumn",
                newName: "LastModifiedDate");

            migrationBuilder.RenameColumn(
                name: "modifiedBy",
                schema: "cockpit",
                table: "CustomColumn",
                newName: "LastModifiedBy");

            // order becomes DisplayOrder, the int property the model maps for CustomColumn.
            // Existing ordering values carry over unchanged.
            migrationBuilder.RenameColumn(
                name: "order",
                schema: "cockpit",
                table: "CustomColumn",
                newName: "DisplayOrder");

            // Renamed so the stored index name matches the convention name EF derives for
            // HasIndex("CockpitId") on CustomColumn.
            migrationBuilder.RenameIndex(
                name: "IX_CustomColumn_cockpitId",
                schema: "cockpit",
                table: "CustomColumn",
                newName: "IX_CustomColumn_CockpitId");

            // Cockpit holds every cockpit variant in one table (table-per-hierarchy). The renames
            // here therefore also cover subtype columns such as isAutoSaveEnabled and coaId.
            migrationBuilder.RenameColumn(
                name: "title",
                schema: "cockpit",
                table: "Cockpit",
                newName: "Title");

            migrationBuilder.RenameColumn(
                name: "tenantId",
                schema: "cockpit",
                table: "Cockpit",
                newName: "TenantId");

            migrationBuilder.RenameColumn(
                name: "subTitle",
                schema: "cockpit",
                table: "Cockpit",
                newName: "SubTitle");

            migrationBuilder.RenameColumn(
                name: "isDefault",
                schema: "cockpit",
                table: "Cockpit",
                newName: "IsDefault");

            // isAutoSaveEnabled belongs only to BalanceCockpit. It is renamed here and made
            // nullable further below.
            migrationBuilder.RenameColumn(
                name: "isAutoSaveEnabled",
                schema: "cockpit",
                table: "Cockpit",
                newName: "IsAutoSaveEnabled");

            migrationBuilder.RenameColumn(
                name: "description",
                schema: "cockpit",
                table: "Cockpit",
                newName: "Description");

            migrationBuilder.RenameColumn(
                name: "createdDate",
                schema: "cockpit",
                table: "Cockpit",
                newName: "CreatedDate");

            migrationBuilder.RenameColumn(
                name: "createdBy",
                schema: "cockpit",
                table: "Cockpit",
                newName: "CreatedBy");

            // CockpitType is the discriminator: the model reads 1 as BalanceCockpit and 2 as
            // CostCenterCockpit. Its stored values are what select the subtype, so they must pass
            // through the rename unchanged.
            migrationBuilder.RenameColumn(
                name: "cockpitType",
                schema: "cockpit",
                table: "Cockpit",
                newName: "CockpitType");

            // Only the casing changes. The model maps the ChartOfAccountId property onto this
            // column by the explicit column name CoaId.
            migrationBuilder.RenameColumn(
                name: "coaId",
                schema: "cockpit",
                table: "Cockpit",
                newName: "CoaId");

            // This is the column used by the Category foreign key, which is re-added against
            // CategoryId at the end of Up.
            migrationBuilder.RenameColumn(
                name: "categoryId",
                schema: "cockpit",
                table: "Cockpit",
                newName: "CategoryId");

            // Cockpit.Id is the principal column for both the CustomColumn and the
            // UserCockpitFavourite keys. This rename must finish before those keys are recreated
            // with principalColumn Id.
            migrationBuilder.RenameColumn(
                name: "id",
                schema: "cockpit",
                table: "Cockpit",
                newName: "Id");

            migrationBuilder.RenameColumn(
                name: "modifiedDate",
                schema: "cockpit",
                table: "Cockpit",
                newName: "LastModifiedDate");

            migrationBuilder.RenameColumn(
                name: "modifiedBy",
                schema: "cockpit",
                table: "Cockpit",
                newName: "LastModifiedBy");

            // The index on the category column is renamed to IX_Cockpit_CategoryId, the name EF
            // derives for HasIndex("CategoryId").
            migrationBuilder.RenameIndex(
                name: "IX_Cockpit_categoryId",
                schema: "cockpit",
                table: "Cockpit",
                newName: "IX_Cockpit_CategoryId");

            migrationBuilder.RenameColumn(
                name: "tenantId",
                schema: "cockpit",
                table: "Category",
                newName: "TenantId");

            migrationBuilder.RenameColumn(
                name: "name",
                schema: "cockpit",
                table: "Category",
                newName: "Name");

            migrationBuilder.RenameColumn(
                name: "isDefault",
                schema: "cockpit",
                table: "Category",
                newName: "IsDefault");

            migrationBuilder.RenameColumn(
                name: "createdDate",
                schema: "cockpit",
                table: "Category",
                newName: "CreatedDate");

            migrationBuilder.RenameColumn(
                name: "createdBy",
                schema: "cockpit",
                table: "Category",
                newName: "CreatedBy");

            // Category.Id is the principal of the Cockpit-to-Category key. It must carry its new
            // name before that key is re-added at the end of Up.
            migrationBuilder.RenameColumn(
                name: "id",
                schema: "cockpit",
                table: "Category",
                newName: "Id");

            migrationBuilder.RenameColumn(
                name: "modifiedDate",
                schema: "cockpit",
                table: "Category",
                newName: "LastModifiedDate");

            migrationBuilder.RenameColumn(
                name: "modifiedBy",
                schema: "cockpit",
                table: "Category",
                newName: "LastModifiedBy");

            // Widening from nvarchar(255) to nvarchar(max) keeps every existing value. Down
            // narrows the column again, and SQL Server rejects that ALTER if any stored value is
            // longer than 255 characters.
            migrationBuilder.AlterColumn<string>(
                name: "Name",
                schema: "cockpit",
                table: "CustomColumn",
                type: "nvarchar(max)",
                nullable: false,
                oldClrType: typeof(string),
                oldType: "nvarchar(255)",
                oldMaxLength: 255);

            // The type stays nvarchar(max); only nullability changes. Formula may now hold NULL,
            // matching the model, where the property has no IsRequired.
            migrationBuilder.AlterColumn<string>(
                name: "Formula",
                schema: "cockpit",
                table: "CustomColumn",
                type: "nvarchar(max)",
                nullable: true,
                oldClrType: typeof(string),
                oldType: "nvarchar(max)");

            // New nullable int columns. Existing CustomColumn rows get NULL for BudgetId and
            // CostCenterId, which the model maps as int?.
            migrationBuilder.AddColumn<int>(
                name: "BudgetId",
                schema: "cockpit",
                table: "CustomColumn",
                type: "int",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "ColumnId",
                schema: "cockpit",
                table: "CustomColumn",
                type: "nvarchar(max)",
                nullable: true);

            migrationBuilder.AddColumn<int>(
                name: "CostCenterId",
                schema: "cockpit",
                table: "CustomColumn",
                type: "int",
                nullable: true);

            // The same widening as CustomColumn.Name. Title and SubTitle remain NOT NULL, matching
            // IsRequired in the model.
            migrationBuilder.AlterColumn<string>(
                name: "Title",
                schema: "cockpit",
                table: "Cockpit",
                type: "nvarchar(max)",
                nullable: false,
                oldClrType: typeof(string),
                oldType: "nvarchar(255)",
                oldMaxLength: 255);

            migrationBuilder.AlterColumn<string>(
                name: "SubTitle",
                schema: "cockpit",
                table: "Cockpit",
                type: "nvarchar(max)",
                nullable: false,
                oldClrType: typeof(string),
                oldType: "nvarchar(255)",
                oldMaxLength: 255);

            // A nullable column is what table-per-hierarchy needs for a property that only one
            // subtype has. Rows with discriminator 2 (CostCenterCockpit) have no auto-save flag
            // and store NULL here.
            migrationBuilder.AlterColumn<bool>(
                name: "IsAutoSaveEnabled",
                schema: "cockpit",
                table: "Cockpit",
                type: "bit",
                nullable: true,
                oldClrType: typeof(bool),
                oldType: "bit");

            // Each column added to Cockpit below belongs to one subtype only, so each is nullable.
            // AccountAreas belongs to BalanceCockpit; the rest belong to CostCenterCockpit.
            // Existing rows of both kinds receive NULL in all of them.
            migrationBuilder.AddColumn<string>(
                name: "AccountAreas",
                schema: "cockpit",
                table: "Cockpit",
                type: "NVARCHAR(MAX)",
                nullable: true);

            // Accounts and CostCenters are NVARCHAR(MAX) text columns. The model maps the
            // AccountIds and CostCenterIds properties onto them by explicit column name.
            migrationBuilder.AddColumn<string>(
                name: "Accounts",
                schema: "cockpit",
                table: "Cockpit",
                type: "NVARCHAR(MAX)",
                nullable: true);

            migrationBuilder.AddColumn<string>(
                name: "CostCenters",
                schema: "cockpit",
                table: "Cockpit",
                type: "NVARCHAR(MAX)",
                nullable: true);

            // The five bit flags from Deviation onward are CostCenterCockpit settings. They start
            // as NULL on every existing row, including rows of that subtype.
            migrationBuilder.AddColumn<bool>(
                name: "Deviation",
                schema: "cockpit",
                table: "Cockpit",
                type: "bit",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "ShowBalancePercentagePerCostCenter",
                schema: "cockpit",
                table: "Cockpit",
                type: "bit",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "ShowCostCentersBalanceAssignedPercentage",
                schema: "cockpit",
                table: "Cockpit",
                type: "bit",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "ShowCostCentersTotalBalance",
                schema: "cockpit",
                table: "Cockpit",
                type: "bit",
                nullable: true);

            migrationBuilder.AddColumn<bool>(
                name: "ShowTotalBalancePerAccount",
                schema: "cockpit",
                table: "Cockpit",
                type: "bit",
                nullable: true);

            // Category.Name gets the same widening to nvarchar(max) and stays NOT NULL.
            migrationBuilder.AlterColumn<string>(
                name: "Name",
                schema: "cockpit",
                table: "Category",
                type: "nvarchar(max)",
                nullable: false,
                oldClrType: typeof(string),
                oldType: "nvarchar(255)",
                oldMaxLength: 255);

            // With NoAction, SQL Server refuses to delete a Category while any Cockpit still
            // refers to it through CategoryId. The model declares DeleteBehavior.NoAction for the
            // same relation.
            migrationBuilder.AddForeignKey(
                name: "FK_Cockpit_Category_CategoryId",
                schema: "cockpit",
                table: "Cockpit",
                column: "CategoryId",
                principalSchema: "cockpit",
                principalTable: "Category",
                principalColumn: "Id",
                onDelete: ReferentialAction.NoAction);

            // The model declares this relation from CustomColumn to BalanceCockpit. Because both
            // cockpit types share one table, the constraint targets Cockpit.Id. Cascade removes a
            // cockpit's custom columns together with it.
            migrationBuilder.AddForeignKey(
                name: "FK_CustomColumn_Cockpit_CockpitId",
                schema: "cockpit",
                table: "CustomColumn",
                column: "CockpitId",
                principalSchema: "cockpit",
                principalTable: "Cockpit",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);

            // Cascade here means that deleting a cockpit also deletes every user's favourite entry
            // for it.
            migrationBuilder.AddForeignKey(
                name: "FK_UserCockpitFavourite_Cockpit_CockpitId",
                schema: "cockpit",
                table: "UserCockpitFavourite",
                column: "CockpitId",
                principalSchema: "cockpit",
                principalTable: "Cockpit",
                principalColumn: "Id",
                onDelete: ReferentialAction.Cascade);
        }

        /// <inheritdoc />
        protected override void Down(MigrationBuilder migrationBuilder)
        {
            // Down mirrors Up in reverse order. The keys are dropped first because they are
            // recreated at the end under the lower-case names.
            migrationBuilder.DropForeignKey(
                name: "FK_Cockpit_Category_CategoryId",
                schema: "cockpit",
                table: "Cockpit");

            migrationBuilder.DropForeignKey(
                name: "FK_CustomColumn_Cockpit_CockpitId",
                schema: "cockpit",
                table: "CustomColumn");

            migrationBuilder.DropForeignKey(
                name: "FK_UserCockpitFavourite_Cockpit_CockpitId",
                schema: "cockpit",
                table: "UserCockpitFavourite");

            // Dropping the columns that Up added discards any budget, column-identifier and
            // cost-center values stored in them.
            migrationBuilder.DropColumn(
                name: "BudgetId",
                schema: "cockpit",
                table: "CustomColumn");

            migrationBuilder.DropColumn(
                name: "ColumnId",
                schema: "cockpit",
                table: "CustomColumn");

            migrationBuilder.DropColumn(
                name: "CostCenterId",
                schema: "cockpit",
                table: "CustomColumn");

            // Removing the subtype columns discards the stored account-area, account, cost-center
            // and flag settings. The Cockpit rows themselves remain.
            migrationBuilder.DropColumn(
                name: "AccountAreas",
                schema: "cockpit",
                table: "Cockpit");

            migrationBuilder.DropColumn(
                name: "Accounts",
                schema: "cockpit",
                table: "Cockpit");

            migrationBuilder.DropColumn(
                name: "CostCenters",
                schema: "cockpit",
                table: "Cockpit");

            migrationBuilder.DropColumn(
                name: "Deviation",
                schema: "cockpit",
                table: "Cockpit");

            migrationBuilder.DropColumn(
                name: "ShowBalancePercentagePerCostCenter",
                schema: "cockpit",
                table: "Cockpit");

            migrationBuilder.DropColumn(
                name: "ShowCostCentersBalanceAssignedPercentage",
                schema: "cockpit",
                table: "Cockpit");

            migrationBuilder.DropColumn(
                name: "ShowCostCentersTotalBalance",
                schema: "cockpit",
                table: "Cockpit");

            migrationBuilder.DropColumn(
                name: "ShowTotalBalancePerAccount",
                schema: "cockpit",
                table: "Cockpit");

            // Renames run before the alterations further down, because those alterations address
            // columns by their restored lower-case names.
            migrationBuilder.RenameColumn(
                name: "CockpitId",
                schema: "cockpit",
                table: "UserCockpitFavourite",
                newName: "cockpitId");

            migrationBuilder.RenameColumn(
                name: "UserId",
                schema: "cockpit",
                table: "UserCockpitFavourite",
                newName: "userId");

            // Restores the index name to the lower-case form that matches the reverted cockpitId
            // column.
            migrationBuilder.RenameIndex(
                name: "IX_UserCockpitFavourite_CockpitId",
                schema: "cockpit",
                table: "UserCockpitFavourite",
                newName: "IX_UserCockpitFavourite_cockpitId");

            migrationBuilder.RenameColumn(
                name: "ToDate",
                schema: "cockpit",
                table: "CustomColumn",
                newName: "toDate");

            migrationBuilder.RenameColumn(
                name: "Name",
                schema: "cockpit",
                table: "CustomColumn",
                newName: "name");

            migrationBuilder.RenameColumn(
                name: "IsStatic",
                schema: "cockpit",
                table: "CustomColumn",
                newName: "isStatic");

            migrationBuilder.RenameColumn(
                name: "IsDefault",
                schema: "cockpit",
                table: "CustomColumn",
                newName: "isDefault");

            migrationBuilder.RenameColumn(
                name: "FromDate",
                schema: "cockpit",
                table: "CustomColumn",
                newName: "fromDate");

            migrationBuilder.RenameColumn(
                name: "Formula",
                schema: "cockpit",
                table: "CustomColumn",
                newName: "formula");

            migrationBuilder.RenameColumn(
                name: "FiscalYear",
                schema: "cockpit",
                table: "CustomColumn",
                newName: "fiscalYear");

            migrationBuilder.RenameColumn(
                name: "CreatedDate",
                schema: "cockpit",
                table: "CustomColumn",
                newName: "createdDate");

            migrationBuilder.RenameColumn(
                name: "CreatedBy",
                schema: "cockpit",
                table: "CustomColumn",
                newName: "createdBy");

            migrationBuilder.RenameColumn(
                name: "ColumnType",
                schema: "cockpit",
                table: "CustomColumn",
                newName: "columnType");

            migrationBuilder.RenameColumn(
                name: "CockpitId",
                schema: "cockpit",
                table: "CustomColumn",
                newName: "cockpitId");

            migrationBuilder.RenameColumn(
                name: "Id",
                schema: "cockpit",
                table: "CustomColumn",
                newName: "id");

            // The audit columns return to modifiedDate and modifiedBy, the inverse of the wording
            // change in Up.
            migrationBuilder.RenameColumn(
                name: "LastModifiedDate",
                schema: "cockpit",
                table: "CustomColumn",
                newName: "modifiedDate");

            migrationBuilder.RenameColumn(
                name: "LastModifiedBy",
                schema: "cockpit",
                table: "CustomColumn",
                newName: "modifiedBy");

            // DisplayOrder goes back to order, and its values are kept.
            migrationBuilder.RenameColumn(
                name: "DisplayOrder",
                schema: "cockpit",
                table: "CustomColumn",
                newName: "order");

            // The index name is reverted together with its column so the two stay consistent.
            migrationBuilder.RenameIndex(
                name: "IX_CustomColumn_CockpitId",
                schema: "cockpit",
                table: "CustomColumn",
                newName: "IX_CustomColumn_cockpitId");

            migrationBuilder.RenameColumn(
                name: "Title",
                schema: "cockpit",
                table: "Cockpit",
                newName: "title");

            migrationBuilder.RenameColumn(
                name: "TenantId",
                schema: "cockpit",
                table: "Cockpit",
                newName: "tenantId");

            migrationBuilder.RenameColumn(
                name: "SubTitle",
                schema: "cockpit",
                table: "Cockpit",
                newName: "subTitle");

            migrationBuilder.RenameColumn(
                name: "IsDefault",
                schema: "cockpit",
                table: "Cockpit",
                newName: "isDefault");

            migrationBuilder.RenameColumn(
                name: "IsAutoSaveEnabled",
                schema: "cockpit",
                table: "Cockpit",
                newName: "isAutoSaveEnabled");

            migrationBuilder.RenameColumn(
                name: "Description",
                schema: "cockpit",
                table: "Cockpit",
                newName: "description");

            migrationBuilder.RenameColumn(
                name: "CreatedDate",
                schema: "cockpit",
                table: "Cockpit",
                newName: "createdDate");

            migrationBuilder.RenameColumn(
                name: "CreatedBy",
                schema: "cockpit",
                table: "Cockpit",
                newName: "createdBy");

            migrationBuilder.RenameColumn(
                name: "CockpitType",
                schema: "cockpit",
                table: "Cockpit",
                newName: "cockpitType");

            migrationBuilder.RenameColumn(
                name: "CoaId",
                schema: "cockpit",
                table: "Cockpit",
                newName: "coaId");

            migrationBuilder.RenameColumn(
                name: "CategoryId",
                schema: "cockpit",
                table: "Cockpit",
                newName: "categoryId");

            // Cockpit's key column must be id again before the closing AddForeignKey calls
            // reference it as principalColumn "id".
            migrationBuilder.RenameColumn(
                name: "Id",
                schema: "cockpit",
                table: "Cockpit",
                newName: "id");

            migrationBuilder.RenameColumn(
                name: "LastModifiedDate",
                schema: "cockpit",
                table: "Cockpit",
                newName: "modifiedDate");

            migrationBuilder.RenameColumn(
                name: "LastModifiedBy",
                schema: "cockpit",
                table: "Cockpit",
                newName: "modifiedBy");

            // The Cockpit category index is reverted to its lower-case name.
            migrationBuilder.RenameIndex(
                name: "IX_Cockpit_CategoryId",
                schema: "cockpit",
                table: "Cockpit",
                newName: "IX_Cockpit_categoryId");

            migrationBuilder.RenameColumn(
                name: "TenantId",
                schema: "cockpit",
                table: "Category",
                newName: "tenantId");

            migrationBuilder.RenameColumn(
                name: "Name",
                schema: "cockpit",
                table: "Category",
                newName: "name");

            migrationBuilder.RenameColumn(
                name: "IsDefault",
                schema: "cockpit",
                table: "Category",
                newName: "isDefault");

            migrationBuilder.RenameColumn(
                name: "CreatedDate",
                schema: "cockpit",
                table: "Category",
                newName: "createdDate");

            migrationBuilder.RenameColumn(
                name: "CreatedBy",
                schema: "cockpit",
                table: "Category",
                newName: "createdBy");

            migrationBuilder.RenameColumn(
                name: "Id",
                schema: "cockpit",
                table: "Category",
                newName: "id");

            migrationBuilder.RenameColumn(
                name: "LastModifiedDate",
                schema: "cockpit",
                table: "Category",
                newName: "modifiedDate");

            migrationBuilder.RenameColumn(
                name: "LastModifiedBy",
                schema: "cockpit",
                table: "Category",
                newName: "modifiedBy");

            // This uses the restored name column, so it depends on the renames above. Narrowing
            // back to 255 characters requires every stored name to fit that length.
            migrationBuilder.AlterColumn<string>(
                name: "name",
                schema: "cockpit",
                table: "CustomColumn",
                type: "nvarchar(255)",
                maxLength: 255,
                nullable: false,
                oldClrType: typeof(string),
                oldType: "nvarchar(max)");

            // Making formula NOT NULL again requires a value for rows that hold NULL. EF on SQL
            // Server first sets those rows to the supplied default and then tightens the column.
            migrationBuilder.AlterColumn<string>(
                name: "formula",
                schema: "cockpit",
                table: "CustomColumn",
                type: "nvarchar(max)",
                nullable: false,
                defaultValue: "",
                oldClrType: typeof(string),
                oldType: "nvarchar(max)",
                oldNullable: true);

            // tenantId comes back nullable and empty for every row. The values Up dropped are not
            // restored.
            migrationBuilder.AddColumn<Guid>(
                name: "tenantId",
                schema: "cockpit",
                table: "CustomColumn",
                type: "uniqueidentifier",
                nullable: true);

            // Title and subTitle narrow back to nvarchar(255) under their lower-case names and
            // stay NOT NULL.
            migrationBuilder.AlterColumn<string>(
                name: "title",
                schema: "cockpit",
                table: "Cockpit",
                type: "nvarchar(255)",
                maxLength: 255,
                nullable: false,
                oldClrType: typeof(string),
                oldType: "nvarchar(max)");

            migrationBuilder.AlterColumn<string>(
                name: "subTitle",
                schema: "cockpit",
                table: "Cockpit",
                type: "nvarchar(255)",
                maxLength: 255,
                nullable: false,
                oldClrType: typeof(string),
                oldType: "nvarchar(max)");

            // NOT NULL again with a default of false. Rows that store NULL, such as cost-center
            // cockpits, are set to false before the column is tightened.
            migrationBuilder.AlterColumn<bool>(
                name: "isAutoSaveEnabled",
                schema: "cockpit",
                table: "Cockpit",
                type: "bit",
                nullable: false,
                defaultValue: false,
                oldClrType: typeof(bool),
                oldType: "bit",
                oldNullable: true);

            // Category's name column narrows back to nvarchar(255) under the same length condition
            // as the other text columns.
            migrationBuilder.AlterColumn<string>(
                name: "name",
                schema: "cockpit",
                table: "Category",
                type: "nvarchar(255)",
                maxLength: 255,
                nullable: false,
                oldClrType: typeof(string),
                oldType: "nvarchar(max)");

            // The keys return under their old names and point at the lower-case id columns
            // restored above.
            migrationBuilder.AddForeignKey(
                name: "FK_Cockpit_Category_categoryId",
                schema: "cockpit",
                table: "Cockpit",
                column: "categoryId",
                principalSchema: "cockpit",
                principalTable: "Category",
                principalColumn: "id",
                onDelete: ReferentialAction.NoAction);

            // Reverts to NoAction: after Down, a Cockpit row that still has CustomColumn rows
            // cannot be deleted until those rows are removed first.
            migrationBuilder.AddForeignKey(
                name: "FK_CustomColumn_Cockpit_cockpitId",
                schema: "cockpit",
                table: "CustomColumn",
                column: "cockpitId",
                principalSchema: "cockpit",
                principalTable: "Cockpit",
                principalColumn: "id",
                onDelete: ReferentialAction.NoAction);

            // This key has Cascade in both Up and Down; only its name and column casing revert.
            migrationBuilder.AddForeignKey(
                name: "FK_UserCockpitFavourite_Cockpit_cockpitId",
                schema: "cockpit",
                table: "UserCockpitFavourite",
                column: "cockpitId",
                principalSchema: "cockpit",
                principalTable: "Cockpit",
                principalColumn: "id",
                onDelete: ReferentialAction.Cascade);
        }
    }
}
