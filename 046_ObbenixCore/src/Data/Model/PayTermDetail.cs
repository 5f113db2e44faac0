/*
 * Pairs a Discount with a WithinDays count and references its owning PayTerm.
 */
namespace Obbenix.Core.Data.Model
{
    public class PayTermDetail
    {
        public int PayTermDetailID { get; set; } 
        public int PayTermFID { get; set; }
        public decimal Discount { get; set; }
        public int WithinDays { get; set; }

        public PayTerm PayTerm { get; set; } = null!;
    }
}
