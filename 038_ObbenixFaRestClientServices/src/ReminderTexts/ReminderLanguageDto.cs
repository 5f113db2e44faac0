/*
 * Immutable positional record pairing a numeric language id with a code and a default flag.
 */
namespace Obbenix.Fa.Rest.Client.Services.ReminderTexts;

public record ReminderLanguageDto(
    int LanguageId,
    string Code,
    bool IsDefault);
