/*
 * Groups reminder languages, integer levels, messages and titles as read-only lists, plus two
 * boolean flags for address inclusion and left positioning.
 */
namespace Obbenix.Fa.Rest.Client.Services.ReminderTexts;

public record ReminderTextsDto(
    IReadOnlyList<ReminderLanguageDto> Languages,
    IReadOnlyList<int> Levels,
    IReadOnlyList<ReminderMessageDto> Messages,
    IReadOnlyList<ReminderTitleDto> Titles,
    bool InclAddressInReport,
    bool IsLeftPosition);
