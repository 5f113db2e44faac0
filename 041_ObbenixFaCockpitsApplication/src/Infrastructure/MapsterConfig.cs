/*
 * Sets up the process-wide Mapster rules that convert cockpit and custom column entities to and
 * from their DTOs. The assembly is scanned first for mapping registrations. The explicit
 * configurations after the scan are created later, so for these type pairs they replace whatever
 * the scan set up. Localized text goes through the Of factories in each direction. Entities built
 * from DTOs are only created through their Create factories.
 */
using System.Reflection;
using Mapster;
using Microsoft.Extensions.DependencyInjection;
using Obbenix.Fa.Cockpits.Application.Features;
using Obbenix.Fa.Cockpits.Domain.Entities;
using Obbenix.Fa.Cockpits.Utilities.Localization;

namespace Obbenix.Fa.Cockpits.Application.Infrastructure;

public static class MapsterConfig
{
    /// <summary>
    /// Writes only to TypeAdapterConfig.GlobalSettings and leaves the service collection untouched,
    /// so these rules apply to every Adapt call that uses the global settings.
    /// </summary>
    public static void RegisterMapsterConfiguration(this IServiceCollection services)
    {
        // Add standard mapping configurations
        TypeAdapterConfig.GlobalSettings.Scan(Assembly.GetExecutingAssembly());

        // Configure Entity to DTO mapping
        TypeAdapterConfig<CostCenterCockpit, CostCenterCockpitDto>.NewConfig()
            .Map(dest => dest.Title, src => LocalizedStringDto.Of(src.Title))
            .Map(dest => dest.SubTitle, src => LocalizedStringDto.Of(src.SubTitle))
            .Map(dest => dest.Description, src => LocalizedStringDto.Of(src.Description));

        // Configure DTO to Entity mapping
        TypeAdapterConfig<CostCenterCockpitDto, CostCenterCockpit>.NewConfig()
            .MapWith(src => CostCenterCockpit.Create(
                src.Id,
                LocalizedString.Of(src.Title),
                LocalizedString.Of(src.SubTitle),
                LocalizedString.Of(src.Description),
                src.IsDefault,
                src.CategoryId,
                src.CoaId,
                src.TenantId,
                src.ShowBalancePercentagePerCostCenter,
                src.ShowTotalBalancePerAccount,
                src.ShowCostCentersTotalBalance,
                src.ShowCostCentersBalanceAssignedPercentage,
                src.Deviation,
                src.AccountIds,
                src.CostCenterIds));

        TypeAdapterConfig<CustomColumnDto, CustomColumn>.NewConfig()
            .MapWith(src => CustomColumn.Create(
                src.Id,
                LocalizedString.Of(src.Name),
                src.CockpitId,
                src.BudgetId,
                src.CostCenterId,
                src.ColumnType,
                src.IsDefault,
                src.DisplayOrder,
                src.FiscalYear,
                src.IsStatic,
                src.FromDate,
                src.ToDate,
                src.Formula,
                src.IsSelected,
                src.ColumnId));

        TypeAdapterConfig<BalanceCockpit, BalanceCockpitDto>.NewConfig()
            .Map(dest => dest.Title, src => LocalizedStringDto.Of(src.Title))
            .Map(dest => dest.SubTitle, src => LocalizedStringDto.Of(src.SubTitle))
            .Map(dest => dest.Description, src => LocalizedStringDto.Of(src.Description));

        TypeAdapterConfig<CustomColumn, CustomColumnDto>.NewConfig()
            .Map(dest => dest.Name, src => LocalizedStringDto.Of(src.Name));

    }

}
