/*
 * Data view manager for standing orders; only the view type is set here, and the rest comes from
 * TzDBDataViewManager.
 */
using IxtaVik;

namespace JalraRex
{
    internal class TzStandingOrderDVManager : TzDBDataViewManager
    {
        internal TzStandingOrderDVManager(TzNetClient TZ_CI): base(TZ_CI)
        {
        }

        protected override TzDataViewEnum DataViewType
        {
            get { return TzDataViewEnum.StandingOrder; }
        }
    }
}
