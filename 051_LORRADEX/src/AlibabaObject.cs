/*
 * Base wrapper that gives each accounting object a string ID and three generic operations: read a
 * property, write a property, and invoke a method by name. When a proxy is attached, each
 * operation is forwarded to it along with this object, and the result is checked for a carried
 * exception. With no proxy, the operation runs by reflection on the wrapped object. Errors other
 * than thread aborts are rewrapped with the member name and ObjectName.
 */
using System;
using System.Reflection;
using System.Runtime.Serialization;
using System.Threading;
using Obbenix.Exchange;
using Newtonsoft.Json;

namespace LORRADEX
{
	[DataContract]
	public class AlibabaObject : IAlibabaObject
	{
		/// <summary>
		/// Builds the instance from JSON through the shared serializer, then overwrites its ID with
		/// the given one so it matches the key the proxy server looks up.
		/// </summary>
		public static T Deserialize<T>(string id, string json) where T : AlibabaObject
		{
			var ret = ObbenixObjectSerializer.Instance.Deserialize<T>(json);
			ret.ID = id;
			return ret;
		}

		[DataMember]
		public string ID { get; protected set; } = $"{Guid.NewGuid()}";

		[DataMember]
		public virtual string ObjectName { get; protected set; } = string.Empty;

		public object Obj { get; protected set; }


		/// <summary>
		/// Used only for deserialization.
		/// </summary>
		protected AlibabaObject()
		{
		}

		public AlibabaObject(string id)
		{
			ID = id;
		}

		/// <summary>
		/// Wrapping another AlibabaObject copies its proxy and ID, so the new wrapper addresses the
		/// same server-side entry.
		/// </summary>
		public AlibabaObject(object _obj)
		{
			obj = _obj;
			Init();
			if (obj is AlibabaObject)
			{
				proxy = (obj as AlibabaObject).proxy;
				ID = (obj as AlibabaObject).ID;
			}
		}

		protected void Init()
		{
			Type = obj.GetType();
		}

		public virtual object GetProperty(string property)
		{
			try
			{
				if (proxy != null)
				{
					var res = proxy.GetProperty(this, property);
					res.ThrowIfExistException();
					return res.Result;
				}

				// DeclaredOnly limits the lookup to members declared on the wrapped object's own
				// runtime type, so inherited members are not found.
				return Type.InvokeMember(property,
					BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.GetProperty, null, obj, new object[0]);
			}
			catch (ThreadAbortException)
			{
				throw;
			}
			catch (Exception ex)
			{
				throw new AlibabaErrorException($"Can not get property {property} of object {ObjectName}", ex);

			}
		}

		public virtual object SetProperty(string property, object value)
		{
			try
			{
				if (proxy != null)
				{
					var res = proxy.SetProperty(this, property, value);
					res.ThrowIfExistException();
					return res.Result;
				}

				return Type.InvokeMember(property,
					BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.SetProperty, null, obj, new object[] { value });
			}
			catch (ThreadAbortException)
			{
				throw;
			}
			catch (Exception ex)
			{
				throw new Exception($"Can not set property {property} of object {ObjectName}", ex);
			}
		}

		protected static object[] emptyArgs = new object[0];

		public virtual object InvokeMethod(string method, object[] args)
		{
			try
			{
				if (proxy != null)
				{
					var res = proxy.InvokeMethod(this, method, args);
					res.ThrowIfExistException();
					return res.Result;
				}
				return Type.InvokeMember(method, BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public |
					BindingFlags.NonPublic | BindingFlags.InvokeMethod, null, obj, args);
			}
			catch (ThreadAbortException)
			{
				throw;
			}
			catch (Exception ex)
			{
				throw new AlibabaErrorException($"Can not get method {method} of object {ObjectName}", ex);
			}
		}

		public virtual object InvokeMethod(string method)
		{
			return InvokeMethod(method, emptyArgs);
		}

		public void SetProxy(IAlibabaProxy proxy)
		{
			this.proxy = proxy;
		}

		protected Type Type;

		protected object obj;

		protected IAlibabaProxy proxy;
	}
}
