/*
 * Tracks one query in flight with a cancellation source and two manual-reset events. WaitStart
 * blocks the worker until Start is called. The result event is set only by OnResult, which Cancel
 * and OnCancelledOrError also reach. That is when callers in either WaitResult are released, after
 * the callback has run, on Context when Context needs invoking.
 */
namespace IxtaVik
{
    using Obbenix.Fa.Legacy.Types.Shared.Services;

    using System;
    using System.ComponentModel;
    using System.Threading;

    public class TzQueryItem : IDisposable
	{
		private Action _onCancelHandler;

		private readonly ManualResetEvent m_syncStart;
		private readonly ManualResetEvent m_syncResult;

		public TzQueryItem(TzQuery sendQuery, TzQuery readQuery, Action onCancelHandler)
		{
			this.Cts = new CancellationTokenSource();
			this.Token = Cts.Token;
			m_syncStart = new ManualResetEvent(false);
			m_syncResult = new ManualResetEvent(false);

			this.SendQuery = sendQuery;
			// Without a read query the send query is cloned, so sendQuery must then be non-null;
			// ID always comes from the read query.
			this.ReadQuery = readQuery ?? (TzQuery)sendQuery.Clone();
			this.ID = this.ReadQuery.CmdGUID;
			_onCancelHandler = onCancelHandler;
		}

		public readonly Guid ID;
		public CancellationToken Token { get; }
		public CancellationTokenSource Cts { get; }
		public bool IsCancellationRequested => this.Token.IsCancellationRequested;
		public TzQuery SendQuery { get; }
		public TzQuery ReadQuery { get; }
		public bool IsAborting { get; set; }
		public ISynchronizeInvoke Context { get; set; }
		public Action<TzQuery> Callback { get; set; }
		public bool IsSended { get; set; }
		public bool IsReaded { get; set; }
		public bool IsDisposed { get; private set; }
		public bool IsCancelled { get; private set; }

		/// <summary>
		/// Poll interval in milliseconds for the WaitResult loop.
		/// </summary>
		private Int32 m_waitDelay = 1;

		public void Start()
		{
			this.m_syncStart.Set();
		}

		public bool WaitStart()
		{
			return this.m_syncStart.WaitOne();
		}

		public bool WaitResult(Int32 timeout)
		{
			return this.m_syncResult.WaitOne(timeout, false);
		}

		public TzQuery WaitResult(bool withEvents, NullEventHandler handler)
		{
			// The handler and the platform event pump run before every 1 ms wait, at least once
			// even if the result is already set.
			do
			{
				handler?.Invoke();
				if (Environment.UserInteractive)
				{
					ServiceLocator.RuntimePlatform.DoApplicationEvent();
				}
			}
			while (!WaitResult(this.m_waitDelay));

			if (withEvents && ReadQuery.Result != TzCommandError.OK)
			{
				ServiceLocator.RuntimePlatform.ShowQueryMessage(ReadQuery);
			}

			return this.ReadQuery;
		}

		public void GetResultFrom(TzQuery readQuery)
		{
			this.ReadQuery.CopyFrom(readQuery, false, true);
		}

		public void OnResult()
		{
			try
			{
				this.IsReaded = true;
				// The using disposes ReadQuery right after the callback, so the callback must not
				// keep a reference to it. The finally sets the result event even when the callback
				// throws.
				var resultMethod = new Action(() =>
				{
					using (this.ReadQuery)
					{
						this.Callback?.Invoke(this.ReadQuery);
					}
				});
				if (this.Context != null && this.Context.InvokeRequired)
					this.Context.Invoke(resultMethod, null);
				else
					resultMethod();
			}
			catch (Exception e)
			{
				TzTypesSettings.LogMessage((string)null, "OnCancelledOrError Exception: " + e.Message);
			}
			finally
			{
				this.m_syncResult.Set();
			}
		}

		public void OnCancelledOrError()
		{
			try
			{
				_onCancelHandler?.Invoke();
			}
			catch (Exception e)
			{
				TzTypesSettings.LogMessage((string)null, "OnCancelledOrError Exception: " + e.Message);
			}
			finally
			{
				OnResult();
			}
		}

		public void Dispose()
		{
			this.IsDisposed = true;
		}

		public void Cancel()
		{
			this.IsCancelled = true;
			this.ReadQuery.Cancel();
			OnResult();
		}

		/// <summary>
		/// With wait true, this blocks without a timeout until OnResult runs for the item.
		/// </summary>
		public void CancelTask(Boolean wait)
		{
			Cts.Cancel();
			Cts.Dispose();
			if (wait)
			{
				this.m_syncResult.WaitOne();
			}
		}
	}
}
