/*
 * Tenant-scoped command carrying reminder texts to save, returning no value.
 */
namespace Obbenix.Fa.LegacyServer.Module.Application.Features.ReminderTexts;

public record SaveReminderTextsCommand(Guid TenantId, SaveReminderTextsDto ReminderTexts) :
    TenantCommandBase<Unit>(TenantId),
    INetClientCommand;
