/*
 * Splits a date range into month-wide [start, end] pairs for a fixed number of columns, 12 by
 * default. When the range spans at least that many calendar months, the oldest months fold into
 * one leading column so the remaining columns are single months. Once the range runs out, each
 * leftover slot becomes a MinValue pair.
 */
using System;
using System.Collections.Generic;

namespace IxtaVik
{
	public static class DateTimeHelper
	{
		static int monthCount = 12;

		public static List<DateTime[]> GetDateColumns(DateTime dateFrom, DateTime dateUntil)
		{
			return GetDateColumns(monthCount, dateFrom, dateUntil);
		}
		public static List<DateTime[]> GetDateColumns(int monthCount, DateTime dateFrom, DateTime dateUntil)
		{
			var colRanges = new List<DateTime[]>();
			// Example: 2023-01-15 to 2024-03-10 differs by 14 months, so the first pair is
			// 2023-01-15..2023-04-30, followed by eleven monthly pairs from May 2023 through
			// 2024-03-01..2024-03-10.
			if (MonthDifference(dateFrom, dateUntil) >= monthCount)
			{
				var start = dateUntil.AddMonths(-(monthCount - 2));
				var firstDayNextMonth = new DateTime(start.Year, start.Month, 1);
				var lastDayBeforeStart = firstDayNextMonth.AddDays(-1);
				colRanges.Add(new DateTime[] { dateFrom, lastDayBeforeStart });
				dateFrom = lastDayBeforeStart.AddDays(1);
				monthCount--;
			}
			var startCol = dateFrom;
			for (int i = 1; i <= monthCount; i++)
			{
				if (startCol > dateUntil)
				{
					colRanges.Add(new DateTime[] { DateTime.MinValue, DateTime.MinValue });
					continue;
				}
				var firstDayNextMonth = new DateTime(startCol.AddMonths(1).Year, startCol.AddMonths(1).Month, 1);
				var lastDayCurentMonth = firstDayNextMonth.AddDays(-1);
				if (lastDayCurentMonth >= dateUntil)
				{
					lastDayCurentMonth = dateUntil;
				}
				colRanges.Add(new DateTime[] { startCol, lastDayCurentMonth });
				if (lastDayCurentMonth == dateUntil)
				{
					startCol = DateTime.MaxValue;
				}
				else
				{
					startCol = lastDayCurentMonth.AddDays(1);
				}
			}
			return colRanges;
		}

		public static int MonthDifference(DateTime lValue, DateTime rValue)
		{
			return Math.Abs((lValue.Month - rValue.Month) + 12 * (lValue.Year - rValue.Year));
		}
	}
}
