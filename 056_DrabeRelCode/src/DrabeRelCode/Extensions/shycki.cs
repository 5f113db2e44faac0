/*
 * Hooks a shyckg client into two process-wide AppDomain events. Unhandled exceptions are wrapped
 * in shyckw and process exit in shyclh, each with a fresh options object shaped by a stored
 * callback, and both are handed to the client's ymsnpx. The event handlers reach the client only
 * through the static shyckg.dakfds, so nothing is sent while that is null.
 */
using System;

namespace DrabeRelCode.Extensions;

internal static class shycki
{
	/// <summary>
	/// Static, so one callback is shared by every client: the last sxjogn call wins, and passing
	/// null clears it.
	/// </summary>
	private static Action<shycla> errorCallback;

	private static Action<shyclj> exitCallback;

	public static shyckg sxjogn(this shyckg client, Action<shycla> configure = null)
	{
		lock (client)
		{
			errorCallback = configure;
			SubscribeUnhandledException();
		}
		return client;
	}

	public static bool sxjogo(this shyckg client, Exception exception)
	{
		shycla shycla = new shycla();
		// A new shycla is built for each report, so the callback configures that one report and
		// not shared state.
		errorCallback?.Invoke(shycla);
		shyckw obj = new shyckw(exception, shycla);
		return client.ymsnpx(obj);
	}

	private static void SubscribeUnhandledException()
	{
		AppDomain.CurrentDomain.UnhandledException += OnUnhandledException;
	}

	private static void OnUnhandledException(object sender, UnhandledExceptionEventArgs args)
	{
		UnhandledExceptionEventArgs unhandledExceptionEventArgs = args;
		// Reports only when a current instance exists and the thrown object is an Exception; any
		// other thrown object is dropped.
		if (unhandledExceptionEventArgs != null)
		{
			shyckg instance = shyckg.dakfds;
			shyckg current = instance;
			if (current != null)
			{
				Exception ex = args.ExceptionObject as Exception;
				if (ex != null)
				{
					current.sxjogo(ex);
				}
			}
		}
	}

	public static shyckg sxjogr(this shyckg client, Action<shyclj> configure = null)
	{
		lock (client)
		{
			exitCallback = configure;
			// The shyclb entry in shycjt.bakvqr works as a once-only flag, so a later call
			// replaces the callback without subscribing to ProcessExit again.
			if (shycjt.bakvqr.rurofl(typeof(shyclb)) == null)
			{
				shycjt.bakvqr.rurofk(typeof(shyclb), new shycld());
				SubscribeProcessExit();
			}
		}
		return client;
	}

	public static bool sxjogs(this shyckg client)
	{
		shyclj shyclj = new shyclj();
		exitCallback?.Invoke(shyclj);
		shyclh obj = new shyclh(shyclj);
		return client.ymsnpx(obj);
	}

	private static void SubscribeProcessExit()
	{
		AppDomain.CurrentDomain.ProcessExit += OnProcessExit;
	}

	private static void OnProcessExit(object sender, EventArgs args)
	{
		shyckg instance = shyckg.dakfds;
		if (instance != null)
		{
			instance.sxjogs();
		}
	}
}
