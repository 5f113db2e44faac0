/*
 * Financial-ratio report: the shared tree-formula report, run over financial-ratio trees.
 */
using System;
using IxtaVik;

#nullable disable
namespace JalraRex
{
  internal class TzFinancialRatioReport : TzFRBaseReport
  {
    protected override TzFRTreeType FRTreeType => TzFRTreeType.FinancialRatio;

    internal override TzReportType Type => TzReportType.FinancialRatio;
  }
}
