/*
 * Pairs a localization identifier with its text in four languages.
 */
namespace Obbenix.Fa.ListLabels;

public record LocalizationString(string Id, LocalizationValue Value);
