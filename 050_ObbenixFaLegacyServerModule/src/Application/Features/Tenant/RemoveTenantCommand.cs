/*
 * Deletes a tenant from the legacy server. The handler creates a TzNetClient for the tenant and
 * fills its input dataset with a one-row "Client" table. It then calls bllDeleteClientAsync and
 * hands the result to sqlHelper.DoneSQL.
 */
using MediatR;
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;
using Obbenix.Fa.LegacyServer.Module.Application.Interfaces;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Tenant;

public record RemoveTenantCommand(Guid TenantId) : CommandBase<Unit>;

internal sealed class RemoveTenantCommandHandler : IRequestHandler<RemoveTenantCommand, Unit>
{
    private readonly INetClientFactory netClientFactory;

    public RemoveTenantCommandHandler(INetClientFactory netClientFactory)
    {
        this.netClientFactory = netClientFactory;
    }
    
    public async Task<Unit> Handle(RemoveTenantCommand request, CancellationToken cancellationToken)
    {
        var netClient = await netClientFactory.CreateNetClient(request.Id, request.TenantId, cancellationToken);

        {
            // bllDeleteClientAsync takes no tenant argument, so this table in ds_in is the only
            // place that names the tenant being deleted.
            var clientTable = netClient.ds_in.Tables.Add("Client");
            clientTable.Columns.Add("GUID", typeof(Guid));
            clientTable.Columns.Add("removeDMS", typeof(bool));
            // The row gives values in column order: GUID first, then removeDMS set to false.
            clientTable.Rows.Add([request.TenantId, false]);

            var result =  await netClient.bllDeleteClientAsync(cancellationToken);
            netClient.sqlHelper.DoneSQL(result, false);
        }

        return Unit.Value;
    }
}
