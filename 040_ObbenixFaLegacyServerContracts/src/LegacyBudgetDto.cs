namespace Obbenix.Fa.LegacyServer.Contracts;

/// <summary>Budget list item.</summary>
/// <param name="BudgetId">Budget ID.</param>
/// <param name="Name">Budget name.</param>
/// <param name="Comment">Budget comment.</param>
/// <param name="IsDefault">True when this is the default budget.</param>
public record LegacyBudgetDto(
    int BudgetId,
    string Name,
    string Comment,
    bool IsDefault);

/// <summary>Budget details.</summary>
/// <param name="Periods">Budget period list.</param>
public record LegacyBudgetDetailsDto(
    System.Collections.Generic.IReadOnlyList<LegacyBudgetPeriodDto> Periods);

/// <summary>One line in a budget (period).</summary>
/// <param name="AccountId">Account ID.</param>
/// <param name="BudgetId">Budget ID.</param>
/// <param name="CostCenterId">Cost center ID.</param>
/// <param name="Date">Budget date.</param>
/// <param name="Amount">Budget amount.</param>
public record LegacyBudgetPeriodDto(
    int AccountId,
    int BudgetId,
    int CostCenterId,
    System.DateOnly Date,
    decimal Amount);
