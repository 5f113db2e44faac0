/*
 * Payables order report that only reports the DTA journal report type.
 */
using System;
using IxtaVik;

namespace JalraRex
{
	/// <summary>
	/// 
	/// </summary>
	internal class TzDTAJournalReport : TzPayablesOrderReport
	{
		#region Override

		internal override TzReportType Type { get { return TzReportType.DTAJournalReport; } }

		#endregion Override
	}
}
