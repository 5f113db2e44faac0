using IxtaVik;

namespace JalraRex
{
	/// <summary>
	/// Base for payables reports; these reports provide no data member.
	/// </summary>
	abstract class TzPayblesBaseReport : TzReportBase
	{
		#region ReportMemberBase
		internal override TzCommandError CreateFilter(TzNetClient TZ_CI)
		{
			TzCommandError Error = base.CreateFilter(TZ_CI);
			return Error;
		}
		internal override TzCommandError GetDataMember(TzNetClient TZ_CI)
		{
			return TzCommandError.None;
		}
		#endregion
	}
}
