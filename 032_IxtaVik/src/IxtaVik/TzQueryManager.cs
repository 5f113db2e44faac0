/*
 * Runs query work as tasks tracked by CmdGUID in a concurrent map. Execute registers an item, then
 * starts its task at once or, when waitPreviousTask is set, chains it after the last chained task.
 * QueryHandler waits for the item's Start and runs the work synchronously. On failure it sets the
 * send query's Result and signals the item, and its finally drops the GUID it read from the map.
 * Abort cancels items through their token sources.
 */
namespace IxtaVik
{
    using Obbenix.Fa.Legacy.Types.Shared.Services;

    using NLog;
    using System.Collections.Concurrent;
    using System.Threading;
	using System.Threading.Tasks;

	public class TzQueryManager
	{
		private ConcurrentDictionary<Guid, TzQueryItem> _dictTasks = new ConcurrentDictionary<Guid, TzQueryItem>();
		private AutoResetEvent _waitEvent = new AutoResetEvent(true);
		private ConcurrentQueue<TzQueryItem> _queue = new ConcurrentQueue<TzQueryItem>();
		private Task _lastTask = null;
		private readonly object _syncLastTask = new object();
		private readonly object _syncObj = new object();

		public bool IsProcessing(Guid cmdGuid)
		{
			if (cmdGuid == Guid.Empty)
				return _dictTasks.Count > 0;
			return _dictTasks.ContainsKey(cmdGuid);
		}

		public TzQueryItem Execute(TzQuery query, Func<TzQueryItem, Task> method, bool waitPreviousTask, Action onCancelHandler)
		{
			if (waitPreviousTask)
			{
				var previousWaiter = _waitEvent;
			}
			else
			{
				new AutoResetEvent(true);
			}

			var taskItem = new TzQueryItem(query, null, onCancelHandler);
			// Without work, the item is returned untracked and nothing runs.
			if (method == null)
			{
				return taskItem;
			}

			// A new GUID stores and returns taskItem. For a GUID already present, an Abort query
			// overwrites the entry with null and gets null back; any other query throws. That
			// stored null is why Abort skips null values.
			TzQueryItem taskItemRem = _dictTasks.AddOrUpdate(query.CmdGUID,
				_guid => taskItem,
				(_guid, _cts) =>
				{
					if (query.QueryType == TzQueryType.Abort)
					{
						return null;
					}
					throw new Exception($"Query task allready added: {query.CmdGUID:N}");
				});

			if (taskItemRem == null)
			{
				// выполняется команда Abort
				if (method != null)
				{
					// The abort work runs on the calling thread, and the Task it returns is not
					// awaited.
					method(taskItem);
				}
				return taskItem;
			}

			// The item is queued before its task starts; QueryHandler takes one entry from this
			// queue and gets its own item from the task state.
			_queue.Enqueue(taskItem);

			Task queryTask = new Task(QueryHandler, Tuple.Create(method, taskItem), taskItemRem.Token);
			lock (_syncLastTask)
			{
				// A task built with an already-cancelled token is Canceled before it starts, and
				// Start on it would throw. So the item is untracked and signalled instead.
				if (queryTask.IsCanceled)
				{
					TzTypesSettings.LogMessage((string)null, $"1. Task cancelled: CMD: {query.Cmd}");
					this._queue.TryDequeue(out _);
					this._dictTasks.TryRemove(query.CmdGUID, out _);
					taskItem.OnCancelledOrError();
					return null;
				}

				if (waitPreviousTask)
				{
					if (this._lastTask == null)
					{
						queryTask.Start();
					}
					else
					{
						this._lastTask.ContinueWith(t =>
						{
							if (queryTask.IsCanceled)
							{
								TzTypesSettings.LogMessage((string)null, $"2. Task cancelled: CMD: {query.Cmd}");
								this._queue.TryDequeue(out _);
								this._dictTasks.TryRemove(query.CmdGUID, out _);
								taskItem.OnCancelledOrError();
								return;
							}
							queryTask.Start();
						});
					}
					// Only chained tasks update _lastTask, so tasks started without waiting run
					// alongside the chain.
					this._lastTask = queryTask;
				}
				else
				{
					queryTask.Start();
				}
			}

			return taskItem;
		}

		private void QueryHandler(object state)
		{
			var cmd = TzCommand.CMD_ERROR;
			var cmdGuid = Guid.Empty;
			TzQueryItem taskItem = null;

			try
			{
				var pair = (Tuple<Func<TzQueryItem, Task>, TzQueryItem>)state;
				var method = pair.Item1;
				taskItem = pair.Item2;
				this._queue.TryDequeue(out _);
				var cancellationToken = taskItem.Token;
				cmdGuid = taskItem.ReadQuery.CmdGUID;
				cmd = taskItem.ReadQuery.Cmd;

				cancellationToken.ThrowIfCancellationRequested();

				// WaitStart has no timeout and does not watch the token, so this thread stays
				// blocked until the item's Start is called.
				taskItem.WaitStart();

				// GetResult rethrows the original exception, so cancellation reaches the cancel
				// catch; the general catch takes the base exception for logging.
				method(taskItem).GetAwaiter().GetResult();
			}
			catch (OperationCanceledException)
			{
				TzTypesSettings.LogMessage((string)null, $"Task cancelled: CMD: {cmd}");
				if (taskItem != null)
				{
					taskItem.SendQuery.Result = TzCommandError.ABORT;
					taskItem.OnCancelledOrError();
				}
			}
			catch (Exception ex)
			{
				TzTypesSettings.LogMessage((string)null, $"Task faulted: CMD: {cmd} Exception: {ex.Message}");
				ex = ex.GetBaseException();
				TzTypesSettings.LogException(null, ex);
				if (taskItem != null)
				{
					taskItem.SendQuery.Result = TzCommandError.SERVER_EXCEPTION;
					taskItem.OnCancelledOrError();
				}
			}
			finally
			{
				// If the state could not be read, cmdGuid is still Empty and nothing is removed.
				this._dictTasks.TryRemove(cmdGuid, out _);
			}
		}

		/// <summary>
		/// With Guid.Empty, every tracked non-null item is cancelled and true is returned if there
		/// was one. CancelTask(false) does not wait, and each item leaves the map only when its
		/// handler's finally runs.
		/// </summary>
		public bool Abort(Guid cmdGuid)
		{
			if (cmdGuid == Guid.Empty)
			{
				var items = this._dictTasks.Values.Where(i => i != null).ToArray();
				if (items.Length != 0)
				{
					foreach (var item in items)
					{
						item.CancelTask(false);
					}
					return true;
				}
			}
			else if (this._dictTasks.TryGetValue(cmdGuid, out TzQueryItem item))
			{
				if (item != null)
				{
					item.CancelTask(false);
					return true;
				}
			}
			return false;
		}

		public TzQueryItem GetQueryItem(Guid cmdId)
		{
			this._dictTasks.TryGetValue(cmdId, out TzQueryItem item);
			return item;
		}
	}
}
