using System;
using System.Threading;
using System.Threading.Tasks;

namespace IxtaVik
{
	public class MREData
	{
		public readonly ManualResetEvent mre = new ManualResetEvent(false);

		public object data;
		public TzCommandError result;

		public Task<T> GetTask<T>(T data, CancellationToken token)
		{
			return this.mre.AsTask<T>(data);
		}

		/// <summary>
		/// Result and data are stored before the event is signalled, so a waiter sees both once it
		/// wakes.
		/// </summary>
		public void Set(TzCommandError result, object data)
		{
			this.result = result;
			this.data = data;
			this.mre.Set();
		}
	}
}
