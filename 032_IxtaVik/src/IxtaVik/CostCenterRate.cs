/*
 * Plain holder pairing a cost center key with a rate and code.
 */
namespace IxtaVik
{
	public class CostCenterRate
	{
		public int CostCenterFID { get; set; }
		public decimal Rate { get; set; }
		public string Code { get; set; }
	}
}
