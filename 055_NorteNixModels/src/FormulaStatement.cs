/*
 * Holds a list of PeriodFormula results, created empty so callers can add to it at once.
 */
namespace NorteNix.Models
{
    using System.Collections.Generic;
    
    public class FormulaStatement
    {
        public List<PeriodFormula> periods { get; set; }

        public FormulaStatement()
        {
            periods = new List<PeriodFormula>();
        }
    }
}
