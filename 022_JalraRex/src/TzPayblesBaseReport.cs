/*
 * Common base for payables reports: CreateFilter defers to the base report, and GetDataMember
 * reports success without doing any work.
 */
using IxtaVik;

namespace JalraRex
{
	abstract class TzPayblesBaseReport : TzReportBase
	{
		#region ReportMemberBase
		internal override TzCommandError CreateFilter(TzNetClient TZ_CI)
		{
			return base.CreateFilter(TZ_CI);
		}
		internal override TzCommandError GetDataMember(TzNetClient TZ_CI)
		{
			return TzCommandError.None;
		}
		#endregion
	}
}
