/*
 * Abstract base for transaction data views. It marks them as having static data and adds the
 * Correction table to their export filter, while each subclass supplies its own view type.
 */
using System;
using Obbenix.Fa.Legacy.Types.Shared;
using IxtaVik;

namespace JalraRex
{
    internal abstract class TzTransactionDVManager : TzDBDataViewManager
    {
        internal TzTransactionDVManager(TzNetClient TZ_CI) : base(TZ_CI)
        {
        }

        protected override Boolean HasStatic
        {
            get
            {
                return true;
            }
        }

        protected override TzFilter GetExportFilter()
        {
            return base.GetExportFilter() | TzTable.Correction;
        }
    }
}
