/*
 * Pairs a report's starting page number with its total page count.
 */
namespace Obbenix.Fa.ListLabels.PrintItems;

public record PagesInfo(int StartPage, int TotalPages);
