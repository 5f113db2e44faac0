/*
 * Deletes the transaction linked to a VAT report by wrapping tenant, report id and emitter in a
 * command sent through the module pipeline. The task is returned unawaited, so any failure
 * surfaces where the caller awaits it.
 */
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;
using Obbenix.Fa.LegacyServer.Module.Application.Features.Gl;

namespace Obbenix.Fa.LegacyServer.Module.Infrastructure;

internal class LegacyTransactionService : Obbenix.Fa.LegacyServer.Contracts.ILegacyTransactionService
{
    private readonly ILegacyServerModule _legacyServerModule;

    public LegacyTransactionService(ILegacyServerModule legacyServerModule)
    {
        _legacyServerModule = legacyServerModule;
    }

    public Task DeleteVatReportLinkedTransaction(Guid tenantId, Guid vatReportId, string emittedBy, CancellationToken cancellationToken)
    {
        return _legacyServerModule.Send(new DeleteVatReportLinkedTransactionCommand(tenantId, vatReportId, emittedBy), cancellationToken);
    }
}
