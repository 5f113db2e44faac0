/*
 * MonthCalendar subclass that adds no behaviour of its own.
 */
using System.Windows.Forms;

namespace PelriDor
{
	public class TzMonthCalendar: MonthCalendar
	{
		public TzMonthCalendar()
		{
		}
	}
}
