/*
 * Computes a cockpit cell from formula text over other cells. Each cell whose column id occurs in
 * the text supplies its debit and credit amounts under that id. The evaluator then runs the
 * formula once on the debit values and once on the credit values. Nested formula cells are
 * evaluated recursively, and the set of ids on the current path stops cycles.
 */
using Obbenix.Fa.Cockpits.Application.Interfaces;
using Obbenix.Fa.Cockpits.Domain.Entities.Cells;
using Obbenix.Fa.Cockpits.Domain.Entities.Cells.ValueObjects;
using Obbenix.Fa.Cockpits.Domain.Entities.Common;

namespace Obbenix.Fa.Cockpits.Domain.Entities.CockpitRows
{
    public class FormulaCell : BaseCockpitCell
    {
        private readonly Formula _formula;
        private readonly IEnumerable<ICockpitCell> _cells;
        private readonly IFormulaEvaluator _formulaEvaluator;
        private readonly AccountType _accountType;

        public FormulaCell(Formula formula, AccountType accountType, IEnumerable<ICockpitCell> cells, IFormulaEvaluator formulaEvaluator, ColumnId columnId) : base(columnId, null)
        {
            _formula = formula;
            _accountType = accountType;
            _cells = cells;
            _formulaEvaluator = formulaEvaluator;
        }

        public override BalanceAmount GetValue()
        {
            // Each top-level evaluation starts with an empty path, so results don't depend on
            // earlier calls.
            return GetValueInternal(new HashSet<string>());
        }

        private BalanceAmount GetValueInternal(HashSet<string> visited)
        {
            var formula = _formula.Value;

            // Case-insensitive keys match the case-insensitive search for identifiers in the text.
            var debitBalances = new Dictionary<string, Amount>(StringComparer.OrdinalIgnoreCase);
            var creditBalances = new Dictionary<string, Amount>(StringComparer.OrdinalIgnoreCase);

            foreach (var cell in _cells)
            {
                // Sicherstellen, dass die Formel den Bezeichner enthält
                var identifier = cell.ColumnId.Value;
                if (formula.Contains(identifier, StringComparison.OrdinalIgnoreCase) ||
                    formula.Contains("[" + identifier + "]", StringComparison.OrdinalIgnoreCase))
                {
                    // Für verschachtelte Zellen: BalanceAmount berücksichtigen
                    if (cell is FormulaCell innerFormulaCell)
                    {
                        // An id already on the path means a cycle; example: if A refers to B and B
                        // to A, evaluating A reaches A again inside B, and that inner A finds B
                        // already on the path and uses zero for it, so recursion ends.
                        if (visited.Contains(identifier))
                        {
                            // to prevent endless recursion
                            debitBalances[identifier] = Amount.Empty;
                            creditBalances[identifier] = Amount.Empty;
                            continue;
                        }

                        visited.Add(identifier);
                        try
                        {
                            var value = innerFormulaCell.GetValueInternal(visited);
                            debitBalances[identifier] = value.DebitAmount;
                            creditBalances[identifier] = value.CreditAmount;
                        }
                        finally
                        {
                            // Removing the id afterwards keeps the set equal to the current path,
                            // so a cell reached through two separate branches is evaluated in both
                            // instead of being taken for a cycle.
                            visited.Remove(identifier);
                        }
                        continue;
                    }
                    else
                    {
                        var balance = cell.GetValue();
                        debitBalances[identifier] = balance.DebitAmount;
                        creditBalances[identifier] = balance.CreditAmount;
                    }
                }
            }

            // Both sides use the same formula but separate value maps, and ids that don't occur in
            // the text appear in neither map.
            var debit = _formulaEvaluator.Evaluate(formula, debitBalances);
            var credit = _formulaEvaluator.Evaluate(formula, creditBalances);

            return BalanceAmount.Of(debit, credit);
        }
    }
}
