/*
 * Connects the VAT module to the generic module import and export contracts under the module name
 * Vat. Each call creates its own DI scope and forces the given tenant as current in that scope. It
 * then sends a MediatR request through the scope's mediator: ExporModuleDataQuery for export,
 * ImportModuleDataCommand for import. The handlers therefore pick up the tenant from the execution
 * context rather than from their request parameters.
 */
using MediatR;
using Microsoft.Extensions.DependencyInjection;
using System.Data;
using Obbenix.Fa.BuildingBlocks.Application.Import;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.Vats.Application.Application.Features.Import;

namespace Obbenix.Fa.Vats.Application.Application.Features.Import.Services;

internal class VatModuleDataImporterExporter : IModuleDataImporter, IModuleDataInfo, IModuleDataExporter
{
    private IServiceScopeFactory serviceScopeFactory;

    public VatModuleDataImporterExporter(IServiceScopeFactory serviceScopeFactory)
    {
        this.serviceScopeFactory = serviceScopeFactory;
    }

    public string ModuleName => "Vat";

    public async Task<DataSet> Export(Guid tenantId, ModuleExportSettings settings, CancellationToken cancellationToken)
    {
        using IServiceScope scope = serviceScopeFactory.CreateScope();
        // The tenant is forced before the mediator is resolved and used, so handlers running in
        // this scope see tenantId.
        scope.ServiceProvider.GetRequiredService<IForcableExecutionContextAccessor>().ForceCurrentTenant(tenantId);
        var mediator = scope.ServiceProvider.GetRequiredService<IMediator>();
        // Only the MandalinkDateUntil and NewTenantFromTemplate settings are forwarded to the
        // query.
        return await mediator.Send(new ExporModuleDataQuery(settings.MandalinkDateUntil, settings.NewTenantFromTemplate), cancellationToken);
    }

    public async Task Import(Guid tenantId, DataSet dataSet, ImportedIdsDictionary importedIdsDictionary, CancellationToken cancellationToken)
    {
        using IServiceScope scope = serviceScopeFactory.CreateScope();
        scope.ServiceProvider.GetRequiredService<IForcableExecutionContextAccessor>().ForceCurrentTenant(tenantId);
        var mediator = scope.ServiceProvider.GetRequiredService<IMediator>();
        // The imported ids dictionary travels with the command so the handler can remap report and
        // transaction ids.
        await mediator.Send(new ImportModuleDataCommand(dataSet, importedIdsDictionary), cancellationToken);
    }
}
