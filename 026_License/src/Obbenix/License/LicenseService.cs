/*
 * Picks one ILicenseService implementation at construction and forwards every call to it
 * unchanged. A 64-bit process goes through LicenseProxyService over gRPC; any other process calls
 * the native libraries through LicenseDllService. On the proxy path, construction waits for the
 * proxy and checks it, so in a 64-bit process the constructor can block and can throw.
 */
using System;

namespace Obbenix.License;

public class LicenseService : ILicenseService
{
	/// <summary>
	/// Assigned only in the constructor, and never null after it.
	/// </summary>
	private ILicenseService _service;

	public LicenseService()
	{
		// Example: in a 64-bit process Is64BitProcess is true, so the proxy service is built and
		// this class never touches license.dll or licensegui.dll in-process.
		_service = Environment.Is64BitProcess ? new LicenseProxyService() : new LicenseDllService();
	}

	/// <summary>
	/// Return codes, ref outputs and exceptions all come from the chosen service. The DLL path
	/// turns managed failures into -1, while the proxy path throws RpcException.
	/// </summary>
	public int CloseSession()
	{
		return _service.CloseSession();
	}

	public int GetLastException(ref string Msg, ref int HelpCtx)
	{
		return _service.GetLastException(ref Msg, ref HelpCtx);
	}

	public int ImportData(ref string AData)
	{
		return _service.ImportData(ref AData);
	}

	public int ImportEmergencyCode(ref string AEmergencyCode)
	{
		return _service.ImportEmergencyCode(ref AEmergencyCode);
	}

	public int OpenSession(ref string ASession, ref string ALicenseFilename)
	{
		return _service.OpenSession(ref ASession, ref ALicenseFilename);
	}

	public int QueryProperty(ref string AQuery, ref string AResult)
	{
		return _service.QueryProperty(ref AQuery, ref AResult);
	}

	public int RegisterMobileAccess(ref string AComputername, ref string AInstallationCode)
	{
		return _service.RegisterMobileAccess(ref AComputername, ref AInstallationCode);
	}

	public int UnregisterMobileAccess(ref string AComputername, ref string AInstallationCode)
	{
		return _service.UnregisterMobileAccess(ref AComputername, ref AInstallationCode);
	}

	public int ShowEmergencyDialog(int AWnd, ref string AInstallationCode, ref string AEmergencyCode)
	{
		return _service.ShowEmergencyDialog(AWnd, ref AInstallationCode, ref AEmergencyCode);
	}

	public int ShowLocEmergencyDialog(int AWnd, string ALocalizationXML, ref string AInstallationCode, ref string AEmergencyCode)
	{
		return _service.ShowLocEmergencyDialog(AWnd, ALocalizationXML, ref AInstallationCode, ref AEmergencyCode);
	}

	public int GetLicenseDataByDialog(int AWnd, ref string AConnection, ref string ALicense, ref string ANewLicense)
	{
		return _service.GetLicenseDataByDialog(AWnd, ref AConnection, ref ALicense, ref ANewLicense);
	}

	public int GetLicenseDataFromWeb(int AWnd, ref string AConnection, ref string ALicense, ref string ANewLicense)
	{
		return _service.GetLicenseDataFromWeb(AWnd, ref AConnection, ref ALicense, ref ANewLicense);
	}

	public int GetLicenseGUILastException(ref string message, ref int helpContext)
	{
		return _service.GetLicenseGUILastException(ref message, ref helpContext);
	}

	public int GetLocLicenseDataByDialog(int AWnd, string ALocalizationXML, ref string AConnection, ref string ALicense, ref string ANewLicense)
	{
		return _service.GetLocLicenseDataByDialog(AWnd, ALocalizationXML, ref AConnection, ref ALicense, ref ANewLicense);
	}

	public int GetLozalizedError(int AWnd, string ALocalizationXML, int AErorCode, ref string AErrorContent)
	{
		return _service.GetLozalizedError(AWnd, ALocalizationXML, AErorCode, ref AErrorContent);
	}

	public void Dispose()
	{
		// Disposes the chosen service. That closes the gRPC channel on the proxy path and does
		// nothing on the DLL path.
		_service?.Dispose();
	}
}
