/*
 * Serves a GET endpoint, hidden from the API explorer, that returns the string held in
 * Localization and ignores the cancellation token.
 */
using Microsoft.AspNetCore.Mvc;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Resources;

namespace Obbenix.Reporting.Application.Features;
public class GetLocalizationsController : ApiControllerBase
{
    [HttpGet("/api/finance/v1/reporting/reports/localizations")]
    [ApiExplorerSettings(GroupName = "Reports", IgnoreApi = true)]
    public string Get(CancellationToken token)
        => Localization.LocalizationString;
}
