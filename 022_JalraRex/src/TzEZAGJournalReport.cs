/*
 * Payables order report that only reports the EZAG journal report type.
 */
using System;
using IxtaVik;

namespace JalraRex
{
	/// <summary>
	/// 
	/// </summary>
	internal class TzEZAGJournalReport : TzPayablesOrderReport
	{
		#region Override

		internal override TzReportType Type { get { return TzReportType.EZAGJournalReport; } }

		#endregion Override
	}
}
