using System;
using System.Linq;
using Obbenix.Exchange;

namespace LORRADEX
{
	/// <summary>
	/// What the exchange sends for the values of its calls.
	/// </summary>
	public static class BaseClassDtos
	{
		/// <summary>
		/// One value: an object that the server keeps (its ID and JSON), or a plain value with the
		/// name of its type, so that a short read on the server is a short for the caller too.
		/// </summary>
		public class ValueDto
		{
			public string ObjectId { get; set; }

			public string TypeName { get; set; }

			public string Json { get; set; }

			public static ValueDto FromValue(object value)
			{
				if (value == null)
					return null;

				if (value is IAlibabaObject obj)
					return new ValueDto { ObjectId = obj.ID, Json = ObbenixObjectSerializer.Instance.Serialize(obj) };

				return new ValueDto { TypeName = value.GetType().FullName, Json = ObbenixObjectSerializer.Instance.Serialize(value) };
			}

			/// <summary>
			/// An object comes back as an AlibabaObject under the server's ID, its calls going through
			/// the given proxy.
			/// </summary>
			public object ToValue(IAlibabaProxy proxy)
			{
				if (ObjectId != null)
				{
					var obj = AlibabaObject.Deserialize<AlibabaObject>(ObjectId, Json);
					obj.SetProxy(proxy);
					return obj;
				}

				return ObbenixObjectSerializer.Instance.Deserialize(Json, Type.GetType(TypeName, true));
			}

			public static string ToJson(object[] values) =>
				values == null ? string.Empty : ObbenixObjectSerializer.Instance.Serialize(values.Select(FromValue).ToArray());

			public static object[] FromJson(string json, IAlibabaProxy proxy) =>
				string.IsNullOrEmpty(json) ? null : ObbenixObjectSerializer.Instance.Deserialize<ValueDto[]>(json).Select(v => v?.ToValue(proxy)).ToArray();
		}
	}
}
