/*
 * Pairs a query with a manual-reset event that starts unsignalled; Set releases waiters.
 */
using System.Threading;

namespace IxtaVik
{
	public class QueryManualResetEvent
	{
		public TzQuery Query { get; set; }
		public WaitHandle MRE { get; private set; }
		public QueryManualResetEvent()
		{
			MRE = new ManualResetEvent(false);
		}
		public void Set()
		{
			(MRE as ManualResetEvent).Set();
		}
	}
}
