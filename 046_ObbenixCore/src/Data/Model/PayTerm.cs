/*
 * Payment term with a due-day count and a collection of PayTermDetail entries, each pairing a
 * discount with a day count.
 */
namespace Obbenix.Core.Data.Model
{
    public class PayTerm
    {
        public int PayTermID { get; set; }
        public int ClientFID { get; set; }
        public string Code { get; set; }
        public string Description { get; set; }
        public int DueDays { get; set; }

        public ICollection<PayTermDetail> PayTermDetails { get; set; }
    }
}
