/*
 * Transaction list report that only sets its type; the filter and posting data come unchanged from
 * the base.
 */
using System;
using OBBENIX.Lib;
using OBBENIX.Types;
using IxtaVik;
using ObbenixAccessSerket;

namespace JalraRex
{
    class TzTransactionListReport : TzTransactionListBaseReport
    {
        internal override IxtaVik.TzReportType Type { get { return IxtaVik.TzReportType.TzRprTransactionList; } }
    }
}
