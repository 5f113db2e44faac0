/*
 * Reads the current tenant's cockpit module data in one batched SQL round trip and returns it as a
 * DataSet. The handler opens a connection from the factory and runs five SELECT statements through
 * Dapper's ExecuteReaderAsync, bound to the tenant id from the execution context. It then loads
 * each result set into a named table. The import handler reads these table and column names back,
 * so the two must stay in step.
 */
using System.Data;
using System.Data.Common;
using Dapper;
using MediatR;
using Microsoft.Data.SqlClient;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Cockpits.Application.Contracts;
using Obbenix.Fa.Cockpits.Application.Infrastructure.Persistence;
using Obbenix.Fa.Cockpits.Utilities.Localization;

namespace Obbenix.Fa.Cockpits.Application.Features.Import;

public record ExportDataForCockpitsQuery() : IQueryRequest<DataSet>;

public class ExportDataForCockpitsQueryHandler(
    ISqlConnectionFactory sqlConnectionFactory,
    ILocalizationService localizationService,
    IExecutionContextAccessor executionContextAccessor)
    : IRequestHandler<ExportDataForCockpitsQuery, DataSet>
{
    public async Task<DataSet> Handle(ExportDataForCockpitsQuery request, CancellationToken cancellationToken)
    {
        using SqlConnection connection = sqlConnectionFactory.GetOpenConnection();

        // Each result set maps by position to a table name passed to Load, so the statements must
        // keep this order: categories, balance cockpits (CockpitType = 1), their custom columns,
        // cost-center cockpits (CockpitType = 2), then favourites. The aliases CoaTreeViewIds and
        // CostCenterIds are the column names the import reads. CockpitCount counts cockpits of
        // every type in a category. Favourites cover every cockpit of the tenant, whatever its
        // type.
        const string sql = """
                           SELECT
                               cat.id as Id,
                               cat.name as Name,
                               cat.isDefault as IsDefault,
                               cat.tenantId as TenantId,
                               (select count(1) from cockpit.Cockpit c where c.categoryId = cat.id) as CockpitCount
                           FROM [cockpit].Category as cat
                           WHERE tenantId = @tenantId

                           SELECT
                               Id,
                               Title,
                               SubTitle,
                               Description,
                               IsDefault,
                               IsAutoSaveEnabled,
                               CoaId,
                               CategoryId,
                               TenantId,
                               Accounts as CoaTreeViewIds,
                               CostCenters as CostCenterIds,
                               ShowZeroBalanceAccounts
                           FROM cockpit.Cockpit 
                           WHERE TenantId = @tenantId and CockpitType = 1

                           SELECT 
                               cc.Id,
                               cc.CockpitId,
                               cc.Name,
                               cc.ColumnType,
                               cc.IsDefault,
                               cc.DisplayOrder,
                               cc.FiscalYear,
                               cc.IsStatic,
                               cc.FromDate,
                               cc.ToDate,
                               cc.Formula,
                               cc.BudgetId,
                               cc.CostCenterId,
                               cc.IsSelected,
                               cc.ColumnId
                           FROM [cockpit].CustomColumn cc
                           INNER JOIN [cockpit].Cockpit c ON c.Id = cc.CockpitId
                           WHERE c.TenantId = @tenantId and c.CockpitType = 1

                           SELECT Id,
                                   Title,
                                   SubTitle,
                                   Description,
                                   IsDefault,
                                   CategoryId,
                                   TenantId,
                                   CoaId,
                                   Accounts as CoaTreeViewIds,
                                   CostCenters as CostCenterIds,
                                   Deviation,
                                   ShowBalancePercentagePerCostCenter,
                                   ShowTotalBalancePerAccount,
                                   ShowCostCentersTotalBalance,
                                   ShowCostCentersBalanceAssignedPercentage
                           FROM [cockpit].Cockpit 
                           WHERE tenantId = @tenantId and CockpitType = 2

                           SELECT
                               [UserId],
                               [CockpitId]                              
                           FROM [cockpit].[UserCockpitFavourite]
                           WHERE [CockpitId] IN (SELECT c.Id FROM [cockpit].Cockpit c WHERE c.TenantId = @tenantId)
                           """;

        using DbDataReader dataReader = await connection.ExecuteReaderAsync(sql, new { tenantId = executionContextAccessor.TenantId });

        DataSet dataSet = new DataSet();

        // Load walks the reader's result sets in turn and names the resulting tables with these
        // five names. For example, the third result set becomes the "CustomColumn" table.
        // OverwriteChanges only affects rows already in the DataSet, and this DataSet starts
        // empty.
        dataSet.Load(dataReader, LoadOption.OverwriteChanges,
            ["Category", "BalanceCockpit", "CustomColumn", "CostCenterCockpit", "UserCockpitFavourite"]);

        // The DataSet holds its rows in memory, so it stays usable after the reader and connection
        // are disposed when the method ends.
        return dataSet;
    }
}
