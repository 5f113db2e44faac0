using Obbenix.Fa.Cockpits.Domain.Entities.Common;

// Named in the application's namespace, as FormulaCell imports it, but kept in the domain so the domain needs no application assembly.
namespace Obbenix.Fa.Cockpits.Application.Interfaces;

/// <summary>
/// Evaluates a column formula over the named amounts of other cells.
/// </summary>
public interface IFormulaEvaluator
{
    Amount Evaluate(string expression, IDictionary<string, Amount> balances);
}
