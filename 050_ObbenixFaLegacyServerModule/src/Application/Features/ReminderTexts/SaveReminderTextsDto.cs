/*
 * Save request with message rows, title rows and the two flags written to the IsDefault table.
 */
namespace Obbenix.Fa.LegacyServer.Module.Application.Features.ReminderTexts;

public record SaveReminderTextsDto(
    IReadOnlyList<ReminderMessageDto> Messages,
    IReadOnlyList<ReminderTitleDto> Titles,
    bool InclAddressInReport,
    bool IsLeftPosition);
