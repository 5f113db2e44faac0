/*
 * Data view manager for valuations; it overrides AlwaysWithSchema to return true and leaves the
 * rest to TzDBDataViewManager.
 */
using System;
using IxtaVik;


namespace JalraRex
{
    internal class TzValuationDVManager : TzDBDataViewManager
    {
        internal TzValuationDVManager(TzNetClient TZ_CI) : base(TZ_CI)
        {
        }

        protected override TzDataViewEnum DataViewType
        {
            get { return TzDataViewEnum.Valuation; }
        }

        protected override Boolean AlwaysWithSchema
        {
            get
            {
                return true;
            }
        }
    }
}
