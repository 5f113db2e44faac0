/*
 * Describes the out-of-process scan proxy: ScanProxy adds nothing to BaseProxy, and ScanProxyInfo
 * supplies its display name, executable name, default port 15001 and identifier.
 */
using Obbenix.BaseProxy.Library;



namespace Obbenix.Scan
{
	public class ScanProxy : BaseProxy<ScanProxyInfo>
	{
		public ScanProxy(ScanProxyInfo info)
			: base(info)
		{
		}
	}

	public class ScanProxyInfo : BaseProxyInfo
	{
		public override string DisplayName => "Obbenix scan proxy";

		public override string ProxyFileName => "OBBENIX Scan";

		public override ushort Port { get; set; } = 15001;

		public override string Id { get; set; } = "7AB8B22F21DE49C08813267B61F56A17";
	}
}
