/*
 * Returns the single-invoice (customer document) report options for the caller's tenant. It sends
 * a tenant-scoped query through Module and passes that task straight back without awaiting it.
 */
using Microsoft.AspNetCore.Authorization; using Microsoft.AspNetCore.Mvc; using Obbenix.Fa.LegacyServer.Module.Application.Common;
namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Reporting;

public class GetSingleInvoiceOptionController : ApiControllerBase
{
    [Authorize]
    [ApiExplorerSettings(GroupName = "Reports")]
    [HttpGet("/api/finance/v1/reporting/reports/customer-document/options")]
    public Task<SingleInvoiceOptions> Get(CancellationToken cancellationToken)
    {
        var query = new GetSingleInvoiceOptionsQuery(ExecutionContextAccessor.TenantId); 

        return Module.Send(query, cancellationToken);
    }
}
