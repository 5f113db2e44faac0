using System.Data;
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using Obbenix.Fa.BuildingBlocks.Application.Import;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Cockpits.Application.Features.Import;

// CockpitsStartup names this class in the VAT module's namespace, beside VatModuleDataImporterExporter;
// it sends the cockpit module's own export and import, so it lives in this assembly.
namespace Obbenix.Fa.Vats.Application.Application.Features.Import.Services;

/// <summary>
/// Runs the Cockpit module's export and import for a given tenant through MediatR.
/// </summary>
internal class CockpitModuleDataImporterExporter(IServiceScopeFactory serviceScopeFactory) : IModuleDataImporter, IModuleDataExporter
{
    public string ModuleName => "Cockpit";

    public async Task<DataSet> Export(Guid tenantId, ModuleExportSettings settings, CancellationToken cancellationToken)
    {
        using var scope = serviceScopeFactory.CreateScope();
        scope.ServiceProvider.GetRequiredService<IForcableExecutionContextAccessor>().ForceCurrentTenant(tenantId);
        return await scope.ServiceProvider.GetRequiredService<IMediator>().Send(new ExportDataForCockpitsQuery(), cancellationToken);
    }

    public async Task Import(Guid tenantId, DataSet dataSet, ImportedIdsDictionary importedIdsDictionary, CancellationToken cancellationToken)
    {
        using var scope = serviceScopeFactory.CreateScope();
        scope.ServiceProvider.GetRequiredService<IForcableExecutionContextAccessor>().ForceCurrentTenant(tenantId);
        await scope.ServiceProvider.GetRequiredService<IMediator>().Send<Unit>(new ImportCockpitModuleDataCommand(dataSet, importedIdsDictionary), cancellationToken);
    }
}
