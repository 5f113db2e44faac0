namespace Obbenix.Fa.Vats.Application.Application.Interfaces;

/// <summary>
/// Represents a fiscal year.
/// </summary>
public record TenantFiscalYearInfo(
    int Id,
    string Name,
    DateOnly DateFrom,
    DateOnly DateUntil,
    int ResultAccountId,
    int DefaultBudgetId);
