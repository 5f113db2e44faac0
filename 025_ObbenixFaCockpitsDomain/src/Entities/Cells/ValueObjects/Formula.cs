/*
 * Holds the raw formula text that FormulaCell hands to its evaluator.
 */
namespace Obbenix.Fa.Cockpits.Domain.Entities.Cells.ValueObjects;

public record Formula(string Value);
