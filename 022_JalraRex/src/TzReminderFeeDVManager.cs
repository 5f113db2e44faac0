/*
 * Data view manager for reminder fees; it sets only the view type and takes all other behaviour
 * from TzDBDataViewManager.
 */
using IxtaVik;

namespace JalraRex
{
    internal class TzReminderFeeDVManager : TzDBDataViewManager
    {
        internal TzReminderFeeDVManager(TzNetClient TZ_CI): base(TZ_CI)
        {
        }

        protected override TzDataViewEnum DataViewType
        {
            get { return TzDataViewEnum.ReminderFee; }
        }
    }
}
