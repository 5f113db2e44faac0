/*
 * Exposes an authorized POST endpoint that wraps the posted reminder texts in a save command for
 * the current tenant.
 */
namespace Obbenix.Fa.LegacyServer.Module.Application.Features.ReminderTexts;

[ApiExplorerSettings(GroupName = "General Ledger")]
public class SaveReminderTextsController : ApiControllerBase
{
    [Authorize, HttpPost("/api/finance/v1/reminder-texts")]
    public Task Post(SaveReminderTextsDto reminderTexts, CancellationToken cancellationToken) =>
        Module.Send(new SaveReminderTextsCommand(ExecutionContextAccessor.TenantId, reminderTexts), cancellationToken);
}
