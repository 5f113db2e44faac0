/*
 * Empty abstract class between TzReportBase and the single-table reports here.
 */
namespace JalraRex;

internal abstract class TzMDReport : TzReportBase
{
}
