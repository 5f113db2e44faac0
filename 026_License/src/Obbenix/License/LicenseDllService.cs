/*
 * Calls the exports of the native license.dll and licensegui.dll directly through P/Invoke and
 * exposes them as an ILicenseService. Each public method hands its arguments to one extern
 * declaration and returns the native integer unchanged. Strings cross as BSTRs, and ref strings
 * come back holding whatever the native side left in them. If the call throws in managed code, the
 * exception goes to the event log and the method returns -1 instead. The class has no fields of
 * its own, and Dispose does nothing.
 */
using System;
using System.Diagnostics;
using System.Runtime.InteropServices;

namespace Obbenix.License;

public class LicenseDllService : ILicenseService
{
	/// <summary>
	/// Both BSTR arguments are passed by ref, so the native side may replace either string and the
	/// caller's variables receive the replacement after the call.
	/// </summary>
	[DllImport("license.dll", CharSet = CharSet.Unicode, ExactSpelling = true, EntryPoint = "openSession", SetLastError = true)]
	private static extern int openSession(
		[MarshalAs(UnmanagedType.BStr)] ref string ASession,
		[MarshalAs(UnmanagedType.BStr)] ref string ALicenseFilename
	);

	[DllImport("license.dll", CharSet = CharSet.Unicode, ExactSpelling = true, EntryPoint = "closeSession", SetLastError = true)]
	private static extern int closeSession();

	/// <summary>
	/// Bound to license.dll's getLastException. licensegui.dll exports an entry with the same name,
	/// so each gets a distinct C# name through EntryPoint.
	/// </summary>
	[DllImport("license.dll", CharSet = CharSet.Unicode, ExactSpelling = true, EntryPoint = "getLastException", SetLastError = true)]
	private static extern int getLicenseLastException(
		[MarshalAs(UnmanagedType.BStr)] ref string Msg,
		ref int HelpCtx
	);

	[DllImport("license.dll", CharSet = CharSet.Unicode, ExactSpelling = true, EntryPoint = "importData", SetLastError = true)]
	private static extern int importData(
		[MarshalAs(UnmanagedType.BStr)] ref string AData
	);

	[DllImport("license.dll", CharSet = CharSet.Unicode, ExactSpelling = true, EntryPoint = "importEmergencyCode", SetLastError = true)]
	private static extern int importEmergencyCode(
		[MarshalAs(UnmanagedType.BStr)] ref string AEmergencyCode
	);

	[DllImport("license.dll", CharSet = CharSet.Unicode, ExactSpelling = true, EntryPoint = "queryProperty", SetLastError = true)]
	private static extern int queryProperty(
		[MarshalAs(UnmanagedType.BStr)] ref string AQuery,
		[MarshalAs(UnmanagedType.BStr)] ref string AResult
	);

	[DllImport("license.dll", CharSet = CharSet.Unicode, ExactSpelling = true, EntryPoint = "registerMobileAccess", SetLastError = true)]
	private static extern int registerMobileAccess(
		[MarshalAs(UnmanagedType.BStr)] ref string AComputername,
		[MarshalAs(UnmanagedType.BStr)] ref string AInstallationCode
	);

	[DllImport("license.dll", CharSet = CharSet.Unicode, ExactSpelling = true, EntryPoint = "unregisterMobileAccess", SetLastError = true)]
	private static extern int unregisterMobileAccess(
		[MarshalAs(UnmanagedType.BStr)] ref string AComputername,
		[MarshalAs(UnmanagedType.BStr)] ref string AInstallationCode
	);

	/// <summary>
	/// The declarations from here on load from licensegui.dll. AWnd is passed as a plain int by
	/// value.
	/// </summary>
	[DllImport("licensegui.dll", CharSet = CharSet.Unicode, ExactSpelling = true, EntryPoint = "getLicenseDataByDialog", SetLastError = true)]
	private static extern int getLicenseDataByDialog(
		int AWnd,
		[MarshalAs(UnmanagedType.BStr)] ref string AConnection,
		[MarshalAs(UnmanagedType.BStr)] ref string ALicense,
		[MarshalAs(UnmanagedType.BStr)] ref string ANewLicense
	);

	/// <summary>
	/// ALocalizationXML is passed by value: it goes in as a BSTR but no change comes back. Only the
	/// three ref strings are copied back.
	/// </summary>
	[DllImport("licensegui.dll", CharSet = CharSet.Unicode, ExactSpelling = true, EntryPoint = "getLocLicenseDataByDialog", SetLastError = true)]
	private static extern int getLocLicenseDataByDialog(
		int AWnd,
		[MarshalAs(UnmanagedType.BStr)] string ALocalizationXML,
		[MarshalAs(UnmanagedType.BStr)] ref string AConnection,
		[MarshalAs(UnmanagedType.BStr)] ref string ALicense,
		[MarshalAs(UnmanagedType.BStr)] ref string ANewLicense
	);

	/// <summary>
	/// Error details for the licensegui.dll entries are read through this declaration, not through
	/// the license.dll one above.
	/// </summary>
	[DllImport("licensegui.dll", CharSet = CharSet.Unicode, ExactSpelling = true, EntryPoint = "getLastException", SetLastError = true)]
	private static extern int getLicenseGUILastException(
		[MarshalAs(UnmanagedType.BStr)] ref string message,
		ref int helpContext
	);

	[DllImport("licensegui.dll", CharSet = CharSet.Unicode, ExactSpelling = true, EntryPoint = "getLicenseDataFromWeb", SetLastError = true)]
	private static extern int getLicenseDataFromWeb(
		int AWnd,
		[MarshalAs(UnmanagedType.BStr)] ref string AConnection,
		[MarshalAs(UnmanagedType.BStr)] ref string ALicense,
		[MarshalAs(UnmanagedType.BStr)] ref string ANewLicense
	);

	/// <summary>
	/// ExactSpelling is true, so the entry name must match the export exactly as written. The error
	/// text returns through AErrorContent.
	/// </summary>
	[DllImport("licensegui.dll", CharSet = CharSet.Unicode, ExactSpelling = true, EntryPoint = "getLozalizedError", SetLastError = true)]
	private static extern int getLozalizedError(
		int AWnd,
		[MarshalAs(UnmanagedType.BStr)] string ALocalizationXML,
		int AErorCode,
		[MarshalAs(UnmanagedType.BStr)] ref string AErrorContent
	);

	[DllImport("licensegui.dll", CharSet = CharSet.Unicode, ExactSpelling = true, EntryPoint = "showEmergencyDialog", SetLastError = true)]
	private static extern int showEmergencyDialog(
		int AWnd,
		[MarshalAs(UnmanagedType.BStr)] ref string AInstallationCode,
		[MarshalAs(UnmanagedType.BStr)] ref string AEmergencyCode
	);

	[DllImport("licensegui.dll", CharSet = CharSet.Unicode, ExactSpelling = true, EntryPoint = "showLocEmergencyDialog", SetLastError = true)]
	private static extern int showLocEmergencyDialog(
		int AWnd,
		[MarshalAs(UnmanagedType.BStr)] string ALocalizationXML,
		[MarshalAs(UnmanagedType.BStr)] ref string AInstallationCode,
		[MarshalAs(UnmanagedType.BStr)] ref string AEmergencyCode
	);

	/// <summary>
	/// Writes to the event log under the source name "Obbenix". An exception thrown here
	/// propagates to the caller instead of becoming -1.
	/// </summary>
	private void HandleException(Exception ex)
	{
		// Runs only from the catch blocks below. Only managed exceptions raised around a call are
		// logged; nonzero native results are not.
		EventLog.WriteEntry("Obbenix", ex.ToString(), EventLogEntryType.Error);
	}

	public virtual int OpenSession(ref string ASession, ref string ALicenseFilename)
	{
		// Catches failures that surface on the first call needing an entry, such as
		// DllNotFoundException, EntryPointNotFoundException or marshalling errors.
		try
		{
			return openSession(ref ASession, ref ALicenseFilename);
		}
		catch (Exception ex)
		{
			HandleException(ex);
		}

		// Reached only after the catch has logged. Every public wrapper below repeats this
		// pattern: try, log, then -1.
		return -1;
	}

	public virtual int CloseSession()
	{
		try
		{
			return closeSession();
		}
		catch (Exception ex)
		{
			HandleException(ex);
		}

		return -1;
	}

	/// <summary>
	/// Fills Msg and HelpCtx from license.dll only. Details for licensegui.dll calls come from
	/// GetLicenseGUILastException.
	/// </summary>
	public virtual int GetLastException(ref string Msg, ref int HelpCtx)
	{
		try
		{
			return getLicenseLastException(ref Msg, ref HelpCtx);
		}
		catch (Exception ex)
		{
			HandleException(ex);
		}

		return -1;
	}

	public virtual int ImportData(ref string AData)
	{
		try
		{
			return importData(ref AData);
		}
		catch (Exception ex)
		{
			HandleException(ex);
		}

		return -1;
	}

	public virtual int ImportEmergencyCode(ref string AEmergencyCode)
	{
		try
		{
			return importEmergencyCode(ref AEmergencyCode);
		}
		catch (Exception ex)
		{
			HandleException(ex);
		}

		return -1;
	}

	public virtual int QueryProperty(ref string AQuery, ref string AResult)
	{
		try
		{
			return queryProperty(ref AQuery, ref AResult);
		}
		catch (Exception ex)
		{
			HandleException(ex);
		}

		return -1;
	}

	public virtual int RegisterMobileAccess(ref string AComputername, ref string AInstallationCode)
	{
		try
		{
			return registerMobileAccess(ref AComputername, ref AInstallationCode);
		}
		catch (Exception ex)
		{
			HandleException(ex);
		}

		return -1;
	}

	public virtual int UnregisterMobileAccess(ref string AComputername, ref string AInstallationCode)
	{
		try
		{
			return unregisterMobileAccess(ref AComputername, ref AInstallationCode);
		}
		catch (Exception ex)
		{
			HandleException(ex);
		}

		return -1;
	}

	/// <summary>
	/// The three ref strings are handed to the native dialog and come back with any values it set.
	/// The int result is passed through unchanged.
	/// </summary>
	public virtual int GetLicenseDataByDialog(int AWnd, ref string AConnection, ref string ALicense, ref string ANewLicense)
	{
		try
		{
			return getLicenseDataByDialog(AWnd, ref AConnection, ref ALicense, ref ANewLicense);
		}
		catch (Exception ex)
		{
			HandleException(ex);
		}

		return -1;
	}

	/// <summary>
	/// Same as GetLicenseDataByDialog, plus a localization XML that is sent in but never written
	/// back.
	/// </summary>
	public virtual int GetLocLicenseDataByDialog(int AWnd, string ALocalizationXML, ref string AConnection, ref string ALicense, ref string ANewLicense)
	{
		try
		{
			return getLocLicenseDataByDialog(AWnd, ALocalizationXML, ref AConnection, ref ALicense, ref ANewLicense);
		}
		catch (Exception ex)
		{
			HandleException(ex);
		}

		return -1;
	}

	public virtual int GetLicenseGUILastException(ref string message, ref int helpContext)
	{
		try
		{
			return getLicenseGUILastException(ref message, ref helpContext);
		}
		catch (Exception ex)
		{
			HandleException(ex);
		}

		return -1;
	}

	public virtual int GetLicenseDataFromWeb(int AWnd, ref string AConnection, ref string ALicense, ref string ANewLicense)
	{
		try
		{
			return getLicenseDataFromWeb(AWnd, ref AConnection, ref ALicense, ref ANewLicense);
		}
		catch (Exception ex)
		{
			HandleException(ex);
		}

		return -1;
	}

	/// <summary>
	/// AErorCode goes in by value. AErrorContent is both sent and replaced by the native text.
	/// </summary>
	public virtual int GetLozalizedError(int AWnd, string ALocalizationXML, int AErorCode, ref string AErrorContent)
	{
		try
		{
			return getLozalizedError(AWnd, ALocalizationXML, AErorCode, ref AErrorContent);
		}
		catch (Exception ex)
		{
			HandleException(ex);
		}

		return -1;
	}

	/// <summary>
	/// Both codes travel in both directions through ref BSTRs, so the caller sees any values the
	/// dialog wrote.
	/// </summary>
	public virtual int ShowEmergencyDialog(int AWnd, ref string AInstallationCode, ref string AEmergencyCode)
	{
		try
		{
			return showEmergencyDialog(AWnd, ref AInstallationCode, ref AEmergencyCode);
		}
		catch (Exception ex)
		{
			HandleException(ex);
		}

		return -1;
	}

	public virtual int ShowLocEmergencyDialog(int AWnd, string ALocalizationXML, ref string AInstallationCode, ref string AEmergencyCode)
	{
		try
		{
			return showLocEmergencyDialog(AWnd, ALocalizationXML, ref AInstallationCode, ref AEmergencyCode);
		}
		catch (Exception ex)
		{
			HandleException(ex);
		}

		return -1;
	}

	/// <summary>
	/// Releases nothing and does not call closeSession. Ending a session is left to an explicit
	/// CloseSession call.
	/// </summary>
	public virtual void Dispose()
	{
	}
}
