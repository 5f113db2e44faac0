/*
 * Provides an authorized POST endpoint that stores a tenant's single-invoice options by sending
 * UpdateSingleInvoiceOptinsCommand through the module.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Fa.LegacyServer.Module.Application.Common;
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;
using JalraRex;
using IxtaVik;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Reporting;

 public class SaveSingleInvoiceOptinsController : ApiControllerBase
{
    [Authorize]
    [ApiExplorerSettings(GroupName = "Reports")]
    [HttpPost("/api/finance/v1/reporting/reports/customer-document/options/")]
    public Task Post(SingleInvoiceOptions singleInvoiceOptions, CancellationToken cancellationToken)
    {
        // The tenant id comes from the execution context, and the posted options are passed on
        // unchanged.
        return Module.Send(new UpdateSingleInvoiceOptinsCommand(ExecutionContextAccessor.TenantId, singleInvoiceOptions), cancellationToken);
    }

}
