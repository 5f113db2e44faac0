/*
 * Holds one budget's ID, name, comment, and default flag.
 */
namespace Obbenix.Fa.Cockpits.Application.Interfaces;

public record Budget(int BudgetId, string Name, string Comment, bool IsDefault);
