/*
 * Query carrying only a tenant id, answered with reminder texts.
 */
namespace Obbenix.Fa.LegacyServer.Module.Application.Features.ReminderTexts;

public record GetReminderTextsQuery : TenantQueryBase<ReminderTextsDto>
{
    public GetReminderTextsQuery(Guid tenantId) : base(tenantId)
    {
    }
}
