/*
 * Runs a background loop on a named pipe whose name includes the current process id, accepting one
 * client at a time. Each client sends one line and is answered TzCommandError.OK before the line
 * is acted on. The TM_EXIT text ends the loop and raises OnExit; any other line, including null
 * from a client that sends nothing, goes to the overridable ProcessData. Stop cancels the shared
 * token, which also aborts a pending wait for a client.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Threading;
using System.Threading.Tasks;

namespace IxtaVik
{
	public class PipeServer
	{
		private Task _task = null;
		private string _pipeName;
		private CancellationTokenSource _cts;
		public event NullEventHandler OnExit;
		public PipeServer(Action exitHandler = null)
		{
			_pipeName = "ObbenixPipe" + Process.GetCurrentProcess().Id;
			_cts = new CancellationTokenSource();
			if (exitHandler != null) OnExit += () => exitHandler();
		}
		public void Listen()
		{
			// _task is never cleared, so Listen works once per instance, even after Stop.
			if (_task != null) throw new Exception("Pipe server allready listen");

			_task = Task.Run(PipeListen, _cts.Token);
		}
		public void Stop()
		{
			if (_task != null) _cts.Cancel();
		}
		void PipeListen()
		{
			while (!_cts.IsCancellationRequested)
			{
				using (NamedPipeServerStream pipeServer = new NamedPipeServerStream(_pipeName, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous))
				{
					// Cancellation is also observed while waiting for a client here.
					try { pipeServer.WaitForConnectionAsync(_cts.Token).GetAwaiter().GetResult(); }
					catch (OperationCanceledException) { break; }
					StreamReader sr = new StreamReader(pipeServer);
					StreamWriter sw = new StreamWriter(pipeServer);
					string data = sr.ReadLine();
					sw.Write(TzCommandError.OK);
					sw.Flush();
					if (data == Msg.TM_EXIT.ToString())
					{
						// With no OnExit subscriber, the whole process exits with code 0.
						if (OnExit != null) OnExit();
						else Environment.Exit(0);
						break;
					}
					else
						this.ProcessData(data, sw);
				}
			}
		}
		protected virtual void ProcessData(string data, StreamWriter writer)
		{
		}
	}
}
