/*
 * Lets the shared module import and export infrastructure move the Reporting module's data for one
 * tenant, and the module is identified by the name "Reporting". Export and Import each create
 * their own DI scope and force the given tenant on that scope's execution context accessor. Only
 * then do they resolve the mediator and send a module query or command. The scope is disposed once
 * the awaited send completes.
 */
using System.Data;
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using Obbenix.Fa.BuildingBlocks.Application.Import;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;

namespace Obbenix.Reporting.Application.Features.Import.Services;

/// <summary>
/// Reporting-Modul: Exportiert und importiert die Moduldaten eines Mandanten.
/// </summary>
internal class ReportingModuleDataImporterExporter :
    IModuleDataImporter,
    IModuleDataInfo,
    IModuleDataExporter
{
    private readonly IServiceScopeFactory _serviceScopeFactory;

    public ReportingModuleDataImporterExporter(IServiceScopeFactory serviceScopeFactory)
    {
        _serviceScopeFactory = serviceScopeFactory;
    }

    public string ModuleName => "Reporting";

    public async Task<DataSet> Export(Guid tenantId, ModuleExportSettings settings, CancellationToken cancellationToken)
    {
        using var scope = _serviceScopeFactory.CreateScope();
        scope.ServiceProvider.GetRequiredService<IForcableExecutionContextAccessor>().ForceCurrentTenant(tenantId);

        var mediator = scope.ServiceProvider.GetRequiredService<IMediator>();
        // Only MandalinkDateUntil is taken from the export settings, and the DataSet the query
        // produces is returned as is.
        return await mediator.Send(new ExportModuleDataQuery(settings.MandalinkDateUntil), cancellationToken);
    }

    public async Task Import(Guid tenantId, DataSet dataSet, ImportedIdsDictionary importedIdsDictionary, CancellationToken cancellationToken)
    {
        using var scope = _serviceScopeFactory.CreateScope();
        scope.ServiceProvider.GetRequiredService<IForcableExecutionContextAccessor>().ForceCurrentTenant(tenantId);

        var mediator = scope.ServiceProvider.GetRequiredService<IMediator>();
        // The tenant id goes into the command as well as being forced on the context accessor.
        await mediator.Send(new ImportModuleDataToTenantDbCommand(dataSet, tenantId), cancellationToken);
    }
}
