/*
 * Binds the generic proxy base to the license proxy settings.
 */
using Obbenix.BaseProxy.Library;

namespace Obbenix.License;

public class LicenseProxy : BaseProxy<LicenseProxyInfo>
{
	public LicenseProxy(LicenseProxyInfo info) : base(info)
	{
	}
}
