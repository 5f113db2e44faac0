using System;
using Grpc.Net.Client;
using LORRADEX;
using static LORRADEX.BaseClassDtos;

namespace Obbenix.Exchange
{
	/// <summary>
	/// Client of the exchange proxy, the process that keeps AlibabaProxyServer beside the accounting
	/// engine: each call goes over gRPC, and the objects it answers make their calls through this
	/// service.
	/// </summary>
	public class ExchangeProxyService : IExchangeService, IAlibabaProxy, IDisposable
	{
		/// <summary>
		/// Address of the exchange proxy's gRPC service.
		/// </summary>
		public static string Url { get; set; } = "http://localhost:15002";

		private readonly GrpcChannel _channel;
		private readonly Exchange.ExchangeClient _client;

		public ExchangeProxyService()
		{
			// Url is read once here, so changing it affects only instances created later.
			_channel = GrpcChannel.ForAddress(Url);
			_client = new Exchange.ExchangeClient(_channel);
		}

		public string Init()
		{
			// Each call blocks the calling thread until the gRPC reply arrives.
			return _client.Init(new EmptyRequest()).Result;
		}

		public void Done()
		{
			_client.Done(new EmptyRequest());
		}

		public AlibabaResult<object> CreateMandant()
		{
			return ToResult(_client.CreateMandant(new EmptyRequest()));
		}

		public AlibabaResult<object> ObjectName(IAlibabaObject obj)
		{
			// Only the object's ID is sent; the exchange proxy resolves it.
			return ToResult(_client.ObjectName(new ObjectNameRequest { ObjectId = obj.ID }));
		}

		public AlibabaResult<object> GetProperty(IAlibabaObject obj, string property)
		{
			return ToResult(_client.GetProperty(new GetPropertyRequest { ObjectId = obj.ID, Property = property }));
		}

		public AlibabaResult<object> SetProperty(IAlibabaObject obj, string property, object value)
		{
			return ToResult(_client.SetProperty(new SetPropertyRequest
			{
				ObjectId = obj.ID,
				Property = property,
				Value = ObbenixObjectSerializer.Instance.Serialize(ValueDto.FromValue(value))
			}));
		}

		public AlibabaResult<object> InvokeMethod(IAlibabaObject obj, string method, object[] args)
		{
			return ToResult(_client.InvokeMethod(new InvokeMethodRequest
			{
				ObjectId = obj.ID,
				Method = method,
				Args = ValueDto.ToJson(args)
			}));
		}

		/// <summary>
		/// A reply holding no result gives a null Result.
		/// </summary>
		private AlibabaResult<object> ToResult(AlibabaObjectResponse response)
		{
			// ToValue(this) makes the objects in the reply send their own calls through this
			// service and its channel.
			var result = ObbenixObjectSerializer.Instance.Deserialize<AlibabaResult<ValueDto>>(response.Result);

			return new AlibabaResult<object>
			{
				Result = result.Result?.ToValue(this),
				Exception = result.Exception
			};
		}

		public void Dispose()
		{
			// After this, objects that came from this service can no longer make calls.
			_channel.Dispose();
		}
	}
}
