/*
 * Imports standing orders with bulk insert turned on; everything else comes from the base table
 * manager.
 */
using TelbeNix;
using IxtaVik;

namespace JalraRex
{
    internal class TzStandingOrderManager : TzTableManager
    {
        internal override TzTable TableEnum
        {
            get { return TzTable.StandingOrder; }
        }

        internal override void Init()
        {
            base.Init();
            bulkInsert = true;
        }


    }
}
