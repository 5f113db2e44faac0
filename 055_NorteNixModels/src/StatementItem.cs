/*
 * Base item with a name, a code and a decimal amount; PeriodBalance extends it.
 */
namespace NorteNix.Models
{
    public class StatementItem
    {
        public string name { get; set; }
        public string code { get; set; }
        public decimal amount { get; set; }
    }
}
