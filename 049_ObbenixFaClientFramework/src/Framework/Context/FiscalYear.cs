/*
 * Fiscal year record with inclusive date-range checks and a None sentinel whose ids are -1.
 */
namespace Obbenix.Fa.Client.Framework.Framework.Context;

public record FiscalYear(int Id, string Name, DateTime DateFrom, DateTime DateUntil, int DefaultBudgetId)
{
    public static FiscalYear None { get; } = new (-1, string.Empty, DateTime.MinValue, DateTime.MinValue, -1);

    public bool Contains(DateTime date)
    {
        return date >= DateFrom && date <= DateUntil;
    }

    public bool Contains(DateOnly date)
    {
        // The date is taken as its midnight, so its last day matches whenever DateUntil falls
        // anywhere on that day.
        return date.ToDateTime(TimeOnly.MinValue) >= DateFrom && date.ToDateTime(TimeOnly.MinValue) <= DateUntil;
    }
}
