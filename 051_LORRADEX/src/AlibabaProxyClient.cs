/*
 * Client side of the proxy. It forwards each call to an ExchangeProxyService and throws any
 * exception carried back in the result. It also attaches itself as proxy to objects returned by
 * CreateMandant and InvokeMethod, so their later property and method calls go through it too. Init
 * must run before the other calls, since they use the service it creates; Done disposes the
 * service and detaches every registered object.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.Versioning;
using Obbenix.Exchange;

namespace LORRADEX
{
	/// <summary>
	/// Client side of the proxy: every call goes through ExchangeProxyService, and returned objects
	/// are bound to this client.
	/// </summary>
	[SupportedOSPlatform("windows")]
	public class AlibabaProxyClient : IAlibabaProxy, IDisposable
	{
		private ExchangeProxyService _proxy;
		private Process _process;

		public string Init()
		{
			try
			{
				_proxy = new ExchangeProxyService();
				return _proxy.Init();
			}
			catch (Exception ex)
			{
				// Failures while creating or initialising the service come back as the exception
				// message instead of being thrown.
				return ex.Message;
			}
		}

		public void Done()
		{
			if (_proxy != null)
			{
				_proxy.Done();
				_proxy.Dispose();
				_proxy = null;
			}
			if (_process != null)
			{
				try
				{
					// Waits up to 5000 ms for the process to exit, then kills it; errors are
					// logged, and the field is cleared either way.
					if (!_process.WaitForExit(5000))
					{
						_process.Kill();
					}
				}
				catch (Exception ex)
				{
					Logger.LogException($"{nameof(AlibabaProxyClient)}.{nameof(Done)}", ex);
				}
				finally
				{
					_process = null;
				}
			}
			// Clearing each object's proxy makes its calls fall back to reflection on its own
			// wrapped object.
			foreach (var obj in objects)
			{
				obj.SetProxy(null);
			}
			objects.Clear();
		}

		public AlibabaResult<object> CreateMandant()
		{
			var r = _proxy.CreateMandant();
			r.ThrowIfExistException();
			PrepareObject(r.Result as IAlibabaObject);
			return r;
		}

		public AlibabaResult<object> InvokeMethod(IAlibabaObject obj, string method, object[] args)
		{
			var res = _proxy.InvokeMethod(obj, method, args);
			res.ThrowIfExistException();
			if (res.Result is IAlibabaObject)
			{
				PrepareObject((IAlibabaObject)res.Result);
			}
			return res;
		}

		public AlibabaResult<object> GetProperty(IAlibabaObject obj, string property)
		{
			var res = _proxy.GetProperty(obj, property);
			res.ThrowIfExistException();
			return res;
		}

		public AlibabaResult<object> SetProperty(IAlibabaObject obj, string property, object value)
		{
			var res = _proxy.SetProperty(obj, property, value);
			res.ThrowIfExistException();
			return res;
		}

		public AlibabaResult<object> ObjectName(IAlibabaObject obj)
		{
			var res = _proxy.ObjectName(obj);
			res.ThrowIfExistException();
			return res;
		}

		public void Dispose()
		{
			Done();
		}

		private void PrepareObject(IAlibabaObject obj)
		{
			// The set keeps each object registered once, so an object returned again is not added
			// or bound a second time.
			if (!objects.Contains(obj))
			{
				objects.Add(obj);
				obj.SetProxy(this);
			}
		}

		private HashSet<IAlibabaObject> objects = new HashSet<IAlibabaObject>();
	}
}
