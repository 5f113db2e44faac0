/*
 * A StatementItem for one Period that nests further StatementItems; subItems starts empty.
 */
namespace NorteNix.Models
{
    using System.Collections.Generic;
    
    public class PeriodBalance :StatementItem
    {
        public Period period { get; set; }
        public IList<StatementItem> subItems { get; set; }

        public PeriodBalance()
        {
            subItems = new List<StatementItem>();
        }
    }
}
