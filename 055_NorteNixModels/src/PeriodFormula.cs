/*
 * Plain data holder for a Period with an amount, an accumulated amount and a message.
 */
namespace NorteNix.Models
{
    public class PeriodFormula
    {
        public Period period { get; set; }
        public decimal amount { get; set; }
        public decimal accumulatedAmount { get; set; }
        public string message { get; set; }
    }
}
