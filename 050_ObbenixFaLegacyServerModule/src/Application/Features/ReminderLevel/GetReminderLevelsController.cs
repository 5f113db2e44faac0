/*
 * Exposes an authorized GET endpoint that sends the current tenant's reminder-level query through
 * the module and returns the resulting integer list.
 */
namespace Obbenix.Fa.LegacyServer.Module.Application.Features.ReminderLevel;

[ApiExplorerSettings(GroupName = "General Ledger")]
public class GetReminderLevelsController : ApiControllerBase
{
    [Authorize, HttpGet("/api/finance/v1/reminder-levels")]
    public Task<IReadOnlyList<int>> Get(CancellationToken cancellationToken) =>
        Module.Send(new GetAllReminderLevelsQuery(ExecutionContextAccessor.TenantId), cancellationToken);
}
