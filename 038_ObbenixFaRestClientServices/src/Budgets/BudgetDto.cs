/*
 * Budget record with id, name, optional comment and a default flag.
 */
namespace Obbenix.Fa.Rest.Client.Services.Budgets;

public record BudgetDto(int BudgetId, string Name, string? Comment, bool IsDefault);
