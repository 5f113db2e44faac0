/*
 * Holds per-call execution flags. Default builds a fresh instance from the static switches on
 * every read. NoEvents turns events off on the same instance and returns it, so it changes
 * whatever instance it is read from.
 */
namespace IxtaVik
{
	using System.Threading;

	public class TzQueryExecuteOptions
	{
		public static Boolean useAsync = true;
		public static Boolean useDelay = true;
		public static Boolean useEvents = true;
		public static TzQueryExecuteOptions Default => new TzQueryExecuteOptions
		{
			isAsync = useAsync,
			withDelay = useDelay,
			withEvents = useEvents,
		};
		public TzQueryExecuteOptions NoEvents
		{
			get
			{
				this.withEvents = false;
				return this;
			}
		}
		public Boolean withDelay = true;
		public Boolean withEvents = true;
		public Boolean isAsync = true;
		public Int32 delay = 100;
		public Boolean unregister;
		public CancellationToken cancellationToken;
	}
}
