/*
 * HTTP GET endpoint that returns the report template for an attachment. It wraps the route id in
 * GetTemplateQuery and sends it through the module. The default authorization policy applies, and
 * the handler picks the attachment's own template or a default.
 */
using System;
using System.Threading;
using System.Threading.Tasks;
using MediatR;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Features.Reports;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Reporting.Application.Common;

namespace Obbenix.Reporting.Application.Features.Attachments;

[Authorize]

[ApiExplorerSettings(GroupName="Attachments")]
public class GetTemplateController : ApiControllerBase
{
    /// <summary>
    /// gets attachment template
    /// </summary>
    /// <param name="attachmentId"></param>
    /// <param name="token"></param>
    /// <returns></returns>
    [HttpGet("/api/finance/v1/reporting/attachments/{attachmentId}/template")]
    [ProducesResponseType(200, Type = typeof(ReportDto))]
    public async Task<ActionResult<ReportDto>> Get(Guid attachmentId, CancellationToken token)
    {
        // An id with no matching attachment row still returns the default template rather than a
        // not-found response.
        return await Module.Send(new GetTemplateQuery(attachmentId), token);
    }
}
