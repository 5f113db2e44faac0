/*
 * Server side of the proxy. It keeps a registry of live objects keyed case-insensitively by ID and
 * carries out calls that arrive with only an object's ID. Each call looks up the registered
 * original and runs the operation on it. Every exception is caught and returned inside the
 * AlibabaResult instead of being thrown, so it can travel back to the client. Objects that leave
 * the server, namely the mandant and any MarshalByRefObject a method returns, are registered first
 * so later calls can find them by ID.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.Versioning;
using Obbenix.Exchange;

namespace LORRADEX
{
	[SupportedOSPlatform("windows")]
	public class AlibabaProxyServer : IAlibabaProxy, IExchangeService
	{
		public virtual AlibabaResult<object> CreateMandant()
		{
			try
			{
				AlibabaMandant m = new AlibabaMandant(false);
				PrepareObject(m);
				return new AlibabaResult<object>() { Result = m };
			}
			catch (Exception ex)
			{
				return new AlibabaResult<object>() { Exception = AlibabaProxyExceptionHelper.ToAlibabaException(ex) };
			}
		}

		public virtual string Init()
		{
			// Returns an empty string when CheckFibuNT succeeds and the exception message when it
			// fails.
			string res = string.Empty;
			try
			{
				AlibabaMandant.CheckFibuNT();
			}
			catch (Exception ex)
			{
				res = ex.Message;
			}
			return res;
		}

		public virtual void Done()
		{
			objects.Clear();
		}

		public virtual AlibabaResult<object> InvokeMethod(IAlibabaObject obj, string method, object[] args)
		{
			try
			{
				// IAlibabaObject arguments are replaced by the wrapped object of the registered
				// original with the same ID, and the array is rebuilt only if at least one such
				// argument occurs. An unregistered argument ID gives null, so the .Obj access
				// throws and ends up in the returned exception.
				if (args != null && args.Length > 0)
				{
					bool any = false;

					ArrayList _args = new ArrayList(args.Length);

					foreach (var a in args)
					{
						if (a is IAlibabaObject ao)
						{
							any = true;

							_args.Add(GetOriginalObject(ao.ID).Obj);
						}
						else
						{
							_args.Add(a);
						}
					}
					if (any)
						args = _args.ToArray();
				}

				object res = null;
				var original = GetOriginalObject(obj.ID);

				// An unknown target ID is not an error: the result is null with no exception.
				if (original != null)
				{
					res = original.InvokeMethod(method, args);

					if (res is MarshalByRefObject)
					{
						// The new wrapper gets a fresh GUID ID, which is what the client later
						// uses to address the returned object.
						AlibabaObject ar = new AlibabaObject(res);
						PrepareObject(ar);
						res = ar;
					}
				}
				return new AlibabaResult<object>() { Result = res };
			}
			catch (Exception ex)
			{
				return new AlibabaResult<object>() { Exception = AlibabaProxyExceptionHelper.ToAlibabaException(ex) };
			}
		}

		public virtual AlibabaResult<object> GetProperty(IAlibabaObject obj, string property)
		{
			try
			{
				object res = null;
				var original = GetOriginalObject(obj.ID);

				if (original != null)
				{
					res = original.GetProperty(property);
				}
				return new AlibabaResult<object>() { Result = res };
			}
			catch (Exception ex)
			{
				return new AlibabaResult<object>() { Exception = AlibabaProxyExceptionHelper.ToAlibabaException(ex) };
			}
		}

		public virtual AlibabaResult<object> SetProperty(IAlibabaObject obj, string property, object value)
		{
			try
			{
				object res = null;
				var original = GetOriginalObject(obj.ID);

				if (original != null)
				{
					res = original.SetProperty(property, value);
				}
				return new AlibabaResult<object>() { Result = res };
			}
			catch (Exception ex)
			{
				return new AlibabaResult<object>() { Exception = AlibabaProxyExceptionHelper.ToAlibabaException(ex) };
			}
		}

		public virtual AlibabaResult<object> ObjectName(IAlibabaObject obj)
		{
			try
			{
				string res = null;
				var original = GetOriginalObject(obj.ID);

				if (original != null)
				{
					res = original.ObjectName;
				}
				return new AlibabaResult<object>() { Result = res };
			}
			catch (Exception ex)
			{
				return new AlibabaResult<object>() { Exception = AlibabaProxyExceptionHelper.ToAlibabaException(ex) };
			}
		}

		private void PrepareObject(IAlibabaObject obj)
		{
			// The first object registered under an ID stays; later ones with the same ID are
			// ignored.
			if (!objects.ContainsKey(obj.ID))
			{
				objects.Add(obj.ID, obj);
			}
		}

		private IAlibabaObject GetOriginalObject(string id)
		{
			return objects.TryGetValue(id, out var obj) ? obj : null;
		}

		private Dictionary<string, IAlibabaObject> objects = new Dictionary<string, IAlibabaObject>(StringComparer.OrdinalIgnoreCase);
	}
}
