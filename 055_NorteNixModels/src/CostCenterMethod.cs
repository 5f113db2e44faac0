/*
 * Plain data holder for a masterFid, a childFid and a decimal percentage; both ids start at -1.
 */
namespace NorteNix.Models
{
    public class CostCenterMethod
    {
        public int masterFid { get; set; }
        public int childFid { get; set; }
        public decimal percentage { get; set; }

        public CostCenterMethod()
        {
            masterFid = -1;
            childFid = -1;
        }
    }
}
