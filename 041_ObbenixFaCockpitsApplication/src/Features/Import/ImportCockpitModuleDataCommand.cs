/*
 * Recreates an exported cockpit module under the current tenant from a DataSet shaped like the
 * export query's output. Old integer ids for chart-of-accounts tree views and cost centers are
 * translated through ImportedIdsDictionary. Categories and cockpits get fresh Guids, but children
 * are still found by the exported ids. Each category row drives a lookup of its balance and
 * cost-center cockpits by old category id. Each cockpit in turn drives a lookup of its custom
 * columns and user favourites by old cockpit id. Built entities collect in lists and are handed to
 * CockpitDbContext with AddRangeAsync; nothing here calls SaveChanges.
 */
using System.Data;
using System.Text.Json;
using MediatR;
using Microsoft.EntityFrameworkCore;
using Obbenix.Fa.BuildingBlocks.Application.Import;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Cockpits.Application.Contracts;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence;
using Obbenix.Fa.Cockpits.Domain.Entities;
using Obbenix.Fa.Rest.Client.Services.Cockpits;
using Obbenix.Fa.Cockpits.Utilities.Localization;

namespace Obbenix.Fa.Cockpits.Application.Features.Import;

/// <param name="importedIdsDictionary"> Old Id as a key and new as value </param>
public sealed record ImportCockpitModuleDataCommand(DataSet dataSet, ImportedIdsDictionary importedIdsDictionary) : ICommandRequest<Unit>, IInitializationCommand;

/// <summary>
/// Handles the import command by turning DataTable rows into domain entities. It relies on the
/// DataSet carrying the export's table names and column aliases.
/// </summary>
public class ImportCockpitModuleDataCommandHandler(
    CockpitDbContext dbContext,
    IExecutionContextAccessor executionContextAccessor)
    : IRequestHandler<ImportCockpitModuleDataCommand, Unit>
{
    /// <summary>
    /// Reads every row by column name and casts it to its CLR type. A missing column, or a non-null
    /// column holding another type, throws rather than being skipped.
    /// </summary>
    public async Task<Unit> Handle(ImportCockpitModuleDataCommand request,
        CancellationToken cancellationToken)
    {
        Guid tenantId = executionContextAccessor.TenantId;
        var userId = executionContextAccessor.UserId;
        IDictionary<int, int> accountIdsDictionary = request.importedIdsDictionary.AccountIds;
        // Both maps go from old id to new id. An id missing from a map is dropped: a single id
        // becomes null, and a list entry is left out.
        IDictionary<int, int> coaTreeViewIdsDictionary = request.importedIdsDictionary.CoaTreeViewIds;
        IDictionary<int, int> costCenterIdsDictionary = request.importedIdsDictionary.CostCenterIds;

        DataTable? dtCategory = request.dataSet.Tables["Category"];
        // Every cockpit is reached through its category, so without a Category table nothing is
        // imported and the handler returns at once.
        if (dtCategory is null) return Unit.Value;

        // The other tables are optional; a missing one only skips that kind of entity.
        DataTable? dtBalanceCockpit = request.dataSet.Tables["BalanceCockpit"];
        DataTable? dtCustomColumn = request.dataSet.Tables["CustomColumn"];
        DataTable? dtCostCenterCockpit = request.dataSet.Tables["CostCenterCockpit"];
        DataTable? dtUserCockpitFavourite = request.dataSet.Tables["UserCockpitFavourite"];

        List<Category> categoryEntities = [];
        List<BalanceCockpit> balanceCockpitEntities = [];
        List<CostCenterCockpit> costCenterCockpitEntities = [];
        List<UserCockpitFavouriteItem> userCockpitFavorites = [];

        foreach (DataRow categoryRow in dtCategory.Rows)
        {
            // Create category entity
            Category category = Category.Create(
                Guid.NewGuid(),
                categoryRow.IsNull("Name") ? LocalizedString.Empty : LocalizedStringSerializer.Deserialize(categoryRow["Name"].ToString()!),
                (bool)categoryRow["IsDefault"],
                tenantId);

            categoryEntities.Add(category);

            // Create balance cockpit entities
            if (dtBalanceCockpit is not null)
            {
                // The filter matches rows by the exported category id, not the new Guid. The new
                // category.Id is attached to each cockpit when it is created.
                DataRow[] balanceRows = dtBalanceCockpit.Select($"CategoryId = '{categoryRow["Id"].ToString()}'");
                
                foreach (DataRow balanceRow in balanceRows)
                {
                    // The Guid is made before the cockpit so its custom columns can point at their
                    // parent while they are built.
                    Guid balanceCockpitId = Guid.NewGuid();

                    // Get COA TreeView Id
                    int? coaTreeViewId = null;
                    // Example: CoaId 12 with the map {12→40} yields 40. CoaId 13, missing from the
                    // map, or a non-integer value yields null.
                    if (!balanceRow.IsNull("CoaId") && int.TryParse(balanceRow["CoaId"].ToString(), out int oldCoaTreeViewId))
                    {
                        if (coaTreeViewIdsDictionary.TryGetValue(oldCoaTreeViewId, out int newCoaTreeViewId))
                            coaTreeViewId = newCoaTreeViewId;
                    }

                    // Parse and map CoaTreeViewIds
                    List<int> mappedCoaTreeViewIds = [];
                    if (!balanceRow.IsNull("CoaTreeViewIds"))
                    {
                        // The column holds a JSON integer array. For example, "[5,7,9]" with the
                        // map {5→50, 9→90} gives [50,90], and 7 is dropped. A JSON null gives an
                        // empty list.
                        List<int>? oldCoaTreeViewIds = JsonSerializer.Deserialize<List<int>>(balanceRow["CoaTreeViewIds"].ToString()!);
                        if (oldCoaTreeViewIds is not null)
                        {
                            foreach (int oldId in oldCoaTreeViewIds)
                            {
                                if (coaTreeViewIdsDictionary.TryGetValue(oldId, out int newId))
                                    mappedCoaTreeViewIds.Add(newId);
                            }
                        }
                    }

                    // Create custom columns for this cockpit
                    List<CustomColumn> customColumns = [];
                    if (dtCustomColumn is not null)
                    {
                        // Custom columns are matched on the exported cockpit id and re-parented to
                        // balanceCockpitId.
                        DataRow[] customColumnRows = dtCustomColumn.Select($"CockpitId = '{balanceRow["Id"].ToString()}'");

                        foreach (DataRow customColumnRow in customColumnRows)
                        {
                            // Map CostCenterId
                            int? costCenterId = null;
                            // The cost center id is mapped like CoaId: a missing or unmapped id
                            // becomes null.
                            if (!customColumnRow.IsNull("CostCenterId") && int.TryParse(customColumnRow["CostCenterId"].ToString(), out int oldCostCenterId))
                            {
                                if (costCenterIdsDictionary.TryGetValue(oldCostCenterId, out int newCostCenterId))
                                    costCenterId = newCostCenterId;
                            }

                            // Unlike categories and cockpits, a custom column keeps its exported
                            // Id and ColumnId, and gets a new Guid only when they are null. Either
                            // value must parse as a Guid. BudgetId is copied unmapped, ColumnType
                            // is cast straight to the enum, and a null Formula becomes an empty
                            // string.
                            CustomColumn customColumn = CustomColumn.Create(
                                customColumnRow.IsNull("Id") ? Guid.NewGuid() : Guid.Parse(customColumnRow["Id"].ToString()!),
                                customColumnRow.IsNull("Name") ? LocalizedString.Empty : LocalizedStringSerializer.Deserialize(customColumnRow["Name"].ToString()!),
                                balanceCockpitId,
                                customColumnRow.IsNull("BudgetId") ? null : (int)customColumnRow["BudgetId"],
                                costCenterId,
                                (ColumnTypes)customColumnRow["ColumnType"],
                                (bool)customColumnRow["IsDefault"],
                                (int)customColumnRow["DisplayOrder"],
                                customColumnRow.IsNull("FiscalYear") ? null : (int)customColumnRow["FiscalYear"],
                                (bool)customColumnRow["IsStatic"],
                                customColumnRow.IsNull("FromDate") ? null : (DateTime)customColumnRow["FromDate"],
                                customColumnRow.IsNull("ToDate") ? null : (DateTime)customColumnRow["ToDate"],
                                customColumnRow.IsNull("Formula") ? "" : customColumnRow["Formula"].ToString()!,
                                (bool)customColumnRow["IsSelected"],
                                customColumnRow.IsNull("ColumnId") ? Guid.NewGuid() : Guid.Parse(customColumnRow["ColumnId"].ToString()!));

                            customColumns.Add(customColumn);
                        }
                    }

                    // Nullable flags (IsDefault, ShowZeroBalanceAccounts) fall back to false.
                    // IsAutoSaveEnabled must be non-null. An empty collection is passed just
                    // before the mapped tree-view ids.
                    BalanceCockpit balanceCockpit = BalanceCockpit.Create(
                        balanceCockpitId,
                        balanceRow.IsNull("Title") ? LocalizedString.Empty : LocalizedStringSerializer.Deserialize(balanceRow["Title"].ToString()!),
                        balanceRow.IsNull("SubTitle") ? LocalizedString.Empty : LocalizedStringSerializer.Deserialize(balanceRow["SubTitle"].ToString()!),
                        balanceRow.IsNull("Description") ? LocalizedString.Empty : LocalizedStringSerializer.Deserialize(balanceRow["Description"].ToString()!),
                        !balanceRow.IsNull("IsDefault") && (bool)balanceRow["IsDefault"],
                        category.Id,
                        tenantId,
                        (bool)balanceRow["IsAutoSaveEnabled"],
                        !balanceRow.IsNull("ShowZeroBalanceAccounts") && (bool)balanceRow["ShowZeroBalanceAccounts"],
                        coaTreeViewId,
                        [],
                        mappedCoaTreeViewIds,
                        customColumns);

                    balanceCockpitEntities.Add(balanceCockpit);

                    // Add user favourites for balance cockpit
                    if (dtUserCockpitFavourite is not null)
                    {
                        // Favourites are found by the exported cockpit id and attached to the new
                        // cockpit Id. UserId is copied as text without mapping.
                        DataRow[] userFavoriteRows = dtUserCockpitFavourite.Select($"CockpitId = '{balanceRow["Id"].ToString()}'");

                        foreach (DataRow userFavoriteRow in userFavoriteRows)
                        {
                            userCockpitFavorites.Add(UserCockpitFavouriteItem.Create(
                                userFavoriteRow["UserId"].ToString()!,
                                balanceCockpit.Id));
                        }
                    }
                }
            }

            // Create cost center cockpit entities
            if (dtCostCenterCockpit is not null)
            {
                // Cost-center cockpits follow the same lookup by exported category id as balance
                // cockpits. Each gets its own new Guid.
                DataRow[] costCenterRows = dtCostCenterCockpit.Select($"CategoryId = '{categoryRow["Id"].ToString()}'");

                foreach (DataRow costCenterRow in costCenterRows)
                {
                    // Get COA TreeView Id
                    int? coaTreeViewId = null;
                    if (!costCenterRow.IsNull("CoaId") && int.TryParse(costCenterRow["CoaId"].ToString(), out int oldCoaTreeViewId))
                    {
                        if (coaTreeViewIdsDictionary.TryGetValue(oldCoaTreeViewId, out int newCoaTreeViewId))
                            coaTreeViewId = newCoaTreeViewId;
                    }

                    // Parse and map CoaTreeViewIds
                    List<int> mappedCoaTreeViewIds = [];
                    if (!costCenterRow.IsNull("CoaTreeViewIds"))
                    {
                        List<int>? oldCoaTreeViewIds = JsonSerializer.Deserialize<List<int>>(costCenterRow["CoaTreeViewIds"].ToString()!);
                        if (oldCoaTreeViewIds is not null)
                        {
                            foreach (int oldId in oldCoaTreeViewIds)
                            {
                                if (coaTreeViewIdsDictionary.TryGetValue(oldId, out int newId))
                                    mappedCoaTreeViewIds.Add(newId);
                            }
                        }
                    }

                    // Parse and map CostCenterIds
                    List<int> mappedCostCenterIds = [];
                    // The CostCenterIds column is a JSON integer array mapped through
                    // costCenterIdsDictionary, and unmapped entries are dropped as for tree-view
                    // ids.
                    if (!costCenterRow.IsNull("CostCenterIds"))
                    {
                        List<int>? oldCostCenterIds = JsonSerializer.Deserialize<List<int>>(costCenterRow["CostCenterIds"].ToString()!);
                        if (oldCostCenterIds is not null)
                        {
                            foreach (int oldId in oldCostCenterIds)
                            {
                                if (costCenterIdsDictionary.TryGetValue(oldId, out int newId))
                                    mappedCostCenterIds.Add(newId);
                            }
                        }
                    }

                    // Every display flag treats a null column as false, so a partially filled row
                    // still imports.
                    CostCenterCockpit costCenterCockpit = CostCenterCockpit.Create(
                        Guid.NewGuid(),
                        costCenterRow.IsNull("Title") ? LocalizedString.Empty : LocalizedStringSerializer.Deserialize(costCenterRow["Title"].ToString()!),
                        costCenterRow.IsNull("SubTitle") ? LocalizedString.Empty : LocalizedStringSerializer.Deserialize(costCenterRow["SubTitle"].ToString()!),
                        costCenterRow.IsNull("Description") ? LocalizedString.Empty : LocalizedStringSerializer.Deserialize(costCenterRow["Description"].ToString()!),
                        !costCenterRow.IsNull("IsDefault") && (bool)costCenterRow["IsDefault"],
                        category.Id,
                        coaTreeViewId,
                        tenantId,
                        !costCenterRow.IsNull("ShowBalancePercentagePerCostCenter") && (bool)costCenterRow["ShowBalancePercentagePerCostCenter"],
                        !costCenterRow.IsNull("ShowTotalBalancePerAccount") && (bool)costCenterRow["ShowTotalBalancePerAccount"],
                        !costCenterRow.IsNull("ShowCostCentersTotalBalance") && (bool)costCenterRow["ShowCostCentersTotalBalance"],
                        !costCenterRow.IsNull("ShowCostCentersBalanceAssignedPercentage") && (bool)costCenterRow["ShowCostCentersBalanceAssignedPercentage"],
                        !costCenterRow.IsNull("Deviation") && (bool)costCenterRow["Deviation"],
                        mappedCoaTreeViewIds,
                        mappedCostCenterIds);

                    costCenterCockpitEntities.Add(costCenterCockpit);

                    // Add user favourites for cost center cockpit
                    if (dtUserCockpitFavourite is not null)
                    {
                        // The filter uses the exported cost-center cockpit id, and favourites
                        // attach to the new costCenterCockpit.Id.
                        DataRow[] userFavoriteRows = dtUserCockpitFavourite.Select($"CockpitId = '{costCenterRow["Id"].ToString()}'");

                        foreach (DataRow userFavoriteRow in userFavoriteRows)
                        {
                            userCockpitFavorites.Add(UserCockpitFavouriteItem.Create(
                                userFavoriteRow["UserId"].ToString()!,
                                costCenterCockpit.Id));
                        }
                    }
                }
            }

            await dbContext.Categories.AddRangeAsync(categoryEntities, cancellationToken);
            
            // Empty lists are not passed to the context.
            if (balanceCockpitEntities.Count > 0)
                await dbContext.BalanceCockpits.AddRangeAsync(balanceCockpitEntities, cancellationToken);
            
            if (costCenterCockpitEntities.Count > 0)
                await dbContext.CostCenterCockpits.AddRangeAsync(costCenterCockpitEntities, cancellationToken);
            
            if (userCockpitFavorites.Count > 0)
                await dbContext.CockpitFavouriteItems.AddRangeAsync(userCockpitFavorites, cancellationToken);
        }

        // Unit.Value is also returned when the Category table is missing, so the result does not
        // show whether anything was added.
        return Unit.Value;
    }
}
