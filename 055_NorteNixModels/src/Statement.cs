/*
 * Holds a list of PeriodBalance entries, created empty so callers can add to it at once.
 */
namespace NorteNix.Models
{
    using System.Collections.Generic;
    
    public class Statement
    {
        public List<PeriodBalance> periodBalances { get; set; }

        public Statement()
        {
            periodBalances = new List<PeriodBalance>();
        }
    }
}
