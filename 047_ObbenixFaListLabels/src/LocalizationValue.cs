/*
 * Holds one text in German, English, French and Italian.
 */
namespace Obbenix.Fa.ListLabels;

public record LocalizationValue(string De, string En, string Fr, string It);
