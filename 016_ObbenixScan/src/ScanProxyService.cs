/*
 * Forwards scan requests over gRPC to a scan proxy instead of recognizing locally. The static
 * constructor starts the proxy, and the first instance blocks on that start. The proxy URL is then
 * cached in a static field for later instances. If that address fails a health check, the
 * constructor starts a new ScanProxy, checks again with exceptions enabled and caches the new URL.
 */
using Grpc.Core;
using Grpc.Net.Client;
using Obbenix.BaseProxy.Library;



namespace Obbenix.Scan
{
	public class ScanProxyService : ScanService
	{
		private static string? _proxyUrl;
		private static Task<BaseProxy<ScanProxyInfo>> _proxyTask;

		private readonly GrpcChannel _channel;

		private ScanProxy? _proxy;


		static ScanProxyService()
		{
			_proxyTask = BaseProxy<ScanProxyInfo>.StartAsync();
		}

		/// <summary>
		/// base(false) skips local recognizer setup, since Scan is overridden here.
		/// </summary>
		public ScanProxyService() :
			base(false)
		{
			if (string.IsNullOrEmpty(_proxyUrl))
			{
				_proxyUrl = _proxyTask.Result.Url;
			}

			_channel = GrpcChannel.ForAddress(_proxyUrl);

			if (!CheckIsAvailable(false))
			{
				var info = new ScanProxyInfo();

				_proxy = new ScanProxy(info);

				_channel = GrpcChannel.ForAddress(_proxy.Url);

				CheckIsAvailable(true);

				_proxyUrl = _proxy.Url;
			}
		}

		private Scan.ScanClient GetClient()
		{
			return new Scan.ScanClient(_channel);
		}

		public bool CheckIsAvailable(bool throwExceptions)
		{
			var client = GetClient();

			try
			{
				// The five-second deadline makes an unreachable proxy fail the check instead of
				// blocking.
				var options = new CallOptions(deadline: DateTime.UtcNow.AddSeconds(5));
				client.Check(new EmptyRequest(), options);
			}
			catch (RpcException)
			{
				if (throwExceptions)
				{
					throw;
				}

				return false;
			}

			return true;
		}

		public override async Task<ScanResponse> Scan(ScanRequest scanRequest)
		{
			return await GetClient().ScanAsync(scanRequest);
		}

		public override void Dispose()
		{
			_channel?.Dispose();
		}
	}
}
