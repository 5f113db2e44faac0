using System.Threading.Tasks;
using Grpc.Core;
using LORRADEX;
using static LORRADEX.BaseClassDtos;

namespace Obbenix.Exchange
{
	/// <summary>
	/// Serves an IExchangeService (in the exchange proxy, AlibabaProxyServer) over gRPC to
	/// ExchangeProxyService. Objects are named by their IDs, which the service looks up.
	/// </summary>
	public class ExchangeGrpcService : Exchange.ExchangeBase
	{
		private readonly IExchangeService _service;

		public ExchangeGrpcService(IExchangeService service)
		{
			_service = service;
		}

		public override Task<EmptyResponse> Check(EmptyRequest request, ServerCallContext context)
		{
			// This is a liveness probe; it answers without touching the service.
			return Task.FromResult(new EmptyResponse());
		}

		public override Task<InitResponse> Init(EmptyRequest request, ServerCallContext context)
		{
			// Protobuf string fields reject null, so a null result is sent as an empty string.
			return Task.FromResult(new InitResponse { Result = _service.Init() ?? string.Empty });
		}

		public override Task<EmptyResponse> Done(EmptyRequest request, ServerCallContext context)
		{
			_service.Done();
			return Task.FromResult(new EmptyResponse());
		}

		public override Task<AlibabaObjectResponse> CreateMandant(EmptyRequest request, ServerCallContext context)
		{
			return ToResponse(_service.CreateMandant());
		}

		public override Task<AlibabaObjectResponse> ObjectName(ObjectNameRequest request, ServerCallContext context)
		{
			// Only the ID travels; the AlibabaObject rebuilt from it is what the service looks up.
			return ToResponse(_service.ObjectName(new AlibabaObject(request.ObjectId)));
		}

		public override Task<AlibabaObjectResponse> GetProperty(GetPropertyRequest request, ServerCallContext context)
		{
			return ToResponse(_service.GetProperty(new AlibabaObject(request.ObjectId), request.Property));
		}

		public override Task<AlibabaObjectResponse> SetProperty(SetPropertyRequest request, ServerCallContext context)
		{
			// The value arrives as a serialized ValueDto. ToValue(null) converts it without a
			// proxy, and a null DTO gives null.
			var value = ObbenixObjectSerializer.Instance.Deserialize<ValueDto>(request.Value)?.ToValue(null);
			return ToResponse(_service.SetProperty(new AlibabaObject(request.ObjectId), request.Property, value));
		}

		public override Task<AlibabaObjectResponse> InvokeMethod(InvokeMethodRequest request, ServerCallContext context)
		{
			var args = ValueDto.FromJson(request.Args, null);
			return ToResponse(_service.InvokeMethod(new AlibabaObject(request.ObjectId), request.Method, args));
		}

		private static Task<AlibabaObjectResponse> ToResponse(AlibabaResult<object> result)
		{
			// The service's result and its reported exception both go back together in one
			// serialized string.
			var dto = new AlibabaResult<ValueDto> { Result = ValueDto.FromValue(result.Result), Exception = result.Exception };
			return Task.FromResult(new AlibabaObjectResponse { Result = ObbenixObjectSerializer.Instance.Serialize(dto) });
		}
	}
}
