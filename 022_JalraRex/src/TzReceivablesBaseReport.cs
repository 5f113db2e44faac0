/*
 * Receivables report base that keeps the inherited filter setup and returns success from
 * GetDataMember without querying anything.
 */
using IxtaVik;

namespace JalraRex
{
	internal abstract class TzReceivablesBaseReport : TzReportBase
	{
		internal override TzCommandError CreateFilter(TzNetClient TZ_CI)
		{
			TzCommandError retval;

			retval = base.CreateFilter(TZ_CI);

			return retval;
		}

		internal override TzCommandError GetDataMember(TzNetClient TZ_CI)
		{
			return TzCommandError.NoError;
		}
	}
}
