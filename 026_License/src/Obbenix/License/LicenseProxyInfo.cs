/*
 * Supplies the fixed settings the license proxy is built from: a display name, a file name,
 * default port 15000 and an identifier.
 */
using Obbenix.BaseProxy.Library;

namespace Obbenix.License;

public class LicenseProxyInfo : BaseProxyInfo
{
	public const string ApplicationSecurityPassword = "<application-security-password>";

	/// <summary>
	/// Set to true; the base class decides what it does.
	/// </summary>
	public override bool IsAlwaysCreateNewProxy => true;

	public override string DisplayName => "Obbenix license proxy";

	public override string ProxyFileName => "OBBENIX License";

	public override ushort Port { get; set; } = 15000;

	public override string Id { get; set; } = "B2F280E6F7C541E890CFF88A50314809";

	public const string LicensePath = @"C:\ProgramData\Obbenix Solutions AG\license.lic";
}
