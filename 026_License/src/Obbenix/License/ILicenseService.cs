using System;
using System.Runtime.InteropServices;

namespace Obbenix.License;

public interface ILicenseService : IDisposable
{
    // ==================== SESSION ====================

    /// <summary>
    /// Opens a new session for license management.
    /// </summary>
    /// <param name="ASession">The name of the session to open (session will be created if it does not exist).</param>
    /// <param name="ALicenseFilename">Optional. Name of the license file. If specified, local license file corresponding to this name will be loaded.</param>
    /// <returns>
    /// 0 on success, negative error code on failure (call <see cref="GetLastException"/> for more information).
    /// </returns>
    public int OpenSession(
        ref string ASession, 
        ref string ALicenseFilename);
    
    /// <summary>
    /// Closes the current session and releases all session-associated resources.
    /// </summary>
    /// <returns>0 on success, negative error code on failure (call <see cref="GetLastException"/> for more information).</returns>
    public int CloseSession();

    /// <summary>
    /// Retrieves the exception message from the last failed ILicense operation.
    /// </summary>
    /// <param name="Msg">Exception message from the last failed operation. NULL string in case of success.</param>  
    /// <param name="HelpCtx">Help context of the call that raised the exception.</param>
    /// <returns>0 on success, negative error code in case of failure.</returns>
    public int GetLastException(
        ref string Msg, 
        ref int HelpCtx);

    /// <summary>
    /// Imports license data (installation code, license, etc.). The import can be performed only outside of an open session.
    /// </summary>
    /// <param name="AData">The data in JSON format to import (installation code, license, etc.).</param>
    /// <returns>
    /// 0 on success, negative error code on failure (call <see cref="GetLastException"/> for more information).
    /// </returns>
    public int ImportData(ref string AData);

    /// <summary>
    /// Imports emergency code. This is used for phone registration.
    /// </summary>
    /// <param name="AEmergencyCode">The emergency code after it is typed at phone registration.</param>
    /// <returns>
    /// 0 on success, otherwise <see cref="ILicenseService.GetLastException"/> contains more information.
    /// </returns>
    public int ImportEmergencyCode(ref string AEmergencyCode);

    /// <summary>
    /// Fetches Property data from the LicenseService by using a plain text query.
    /// </summary>
    /// <param name="AQuery">
    /// Query string in the following form: [PRC.]PROPERTYNAME
    /// Where:
    ///     1. One or two of the following values should be present (this is case sensitive):
    ///         - ILICENSEPRT (Silent LDAP certificate manager)
    ///         - ILIC45PRT (Automatic update settings)
    ///         - RPTSFTP (SFTP report settings)
    ///         - - expires (The expire date of the security system. Useful if it is to be renewed, otherwise not.)
    ///         - - inst (The product version (Installation Code))
    ///         - - lic (The license created by Obbenix, licensing the use of their service)
    ///         - - TESZT_ver (Product version)
    ///         - - upgdate (update date of the license)
    ///         - - UpgradeDate (update date of the license)
    ///         - ObbenixLIC3.0 (Obbenix License manager)
    ///         - LIC45 (Version numbers)
    ///         - LicWeb1 (Local License Server #1)
    ///         - LicWeb2 (Local License Server #2)
    ///         - SecA (Encrypted Obbenix license ID)
    /// Example: ILICENSEPRT.CertMngr - Certificate manager (If specified, then the value of its Root and KeystoreFile properties will be sent)
    /// </param>
    /// <param name="AResult">Will contain the result called Query string.</param>
    /// <returns>0 on success, negative error code on failure (call <see cref="GetLastException"/> for more information).</returns>
    public int QueryProperty(
        ref string AQuery, 
        ref string AResult);

    /// <summary>
    /// Registers a computer so that an ILicense-using application can obtain a license through LAN.
    /// </summary>
    /// <param name="AComputername">
    /// Name of the computer on which the application runs (obtained by <see cref="ILicenseService.QueryProperty"/>).
    /// </param>
    /// <param name="AInstallationCode">The installation code to use.</param>
    /// <returns>0 on success, negative error code on failure (call <see cref="GetLastException"/> for more information).</returns>
    public int RegisterMobileAccess(
        ref string AComputername, 
        ref string AInstallationCode);

    /// <summary>
    /// Unregisters a computer from having a license through LAN.
    /// </summary>
    /// <param name="AComputername">
    /// Name of the computer on which the application runs (obtained by <see cref="ILicenseService.QueryProperty"/>).
    /// </param>
    /// <param name="AInstallationCode">The installation code to use.</param>
    /// <returns>0 on success, negative error code on failure (call <see cref="GetLastException"/> for more information).</returns>
    public int UnregisterMobileAccess(
        ref string AComputername, 
        ref string AInstallationCode);

    /// <summary>
    /// Displays LicenseService GUI. The parent window is needed for position and modal handling.
    /// </summary>
    /// <param name="AWnd">HWND of the window to be used as LicenseService GUI's parent.</param>
    /// <param name="AConnection">On input, points to the connection string if the GUI runs in online mode. If not specified, the GUI runs in offline mode.</param>
    /// <param name="ALicense">On input, contains the license to check. If the license is empty, a fresh one is fetched from the License Server. On exit, contains a valid license.</param>
    /// <param name="ANewLicense">Contains the new license that was fetched from the License Server.</param>
    /// <returns>0 on success, negative error code on failure (call <see cref="GetLastException"/> for more information).</returns>
    public int GetLicenseDataByDialog(
        int AWnd,
        ref string AConnection,
        ref string ALicense,
        ref string ANewLicense
        );

    /// <summary>
    /// Displays LicenseService GUI with localized texts. The parent handle is needed for position and modal handling.
    /// </summary>
    /// <param name="AWnd">HWND of the window to be used as LicenseService GUI's parent.</param>
    /// <param name="ALocalizationXML">Complete localizaiton XML containing labels, messages and their localized versions.</param>
    /// <param name="AConnection">On input, points to the connection string if the GUI runs in online mode. If not specified, the GUI runs in offline mode.</param>
    /// <param name="ALicense">On input, contains the license to check. If the license is empty, a fresh one is fetched from the License Server. On exit, contains a valid license.</param>
    /// <param name="ANewLicense">Contains the new license that was fetched from the License Server.</param>
    /// <returns>0 on success, negative error code on failure (call <see cref="GetLicenseGUILastException"/> for more information).</returns>
    public int GetLocLicenseDataByDialog(
        int AWnd,
        string ALocalizationXML,
        ref string AConnection,
        ref string ALicense,
        ref string ANewLicense); 
    
    /// <summary>
    /// Retrieves the last exception from a GUI call. Also sets the error code to the value of the same exception.
    /// </summary>
    /// <param name="message">Exception message from the last failed operation. NULL string in case of success.</param>
    /// <param name="helpContext">Help context of the call that raises the exception.</param>
    /// <returns>0 on success, negative error code in case of failure.</returns>
    public int GetLicenseGUILastException(
        ref string message, 
        ref int helpContext);

    /// <summary>
    /// Similar to GetLicenseDataByDialog, but in addition it tries to fetch license information from the web, too.
    /// </summary>
    /// <param name="AWnd">HWND of the window to be used as LicenseService GUI's parent.</param>
    /// <param name="AConnection">On input, points to the connection string if the GUI runs in online mode. If not specified, the GUI runs in offline mode.</param>
    /// <param name="ALicense">On input, contains the license to check. If the license is empty, a fresh one is fetched from the License Server. On exit, contains a valid license.</param>
    /// <param name="ANewLicense">Contains the new license that was fetched from the License Server.</param>
    /// <returns>0 on success, negative error code on failure (call <see cref="GetLicenseGUILastException"/> for more information).</returns>
    public int GetLicenseDataFromWeb(
        int AWnd,
        ref string AConnection,
        ref string ALicense,
        ref string ANewLicense
        );

    /// <summary>
    /// Returns the title/ identifier of a license error. Used mainly in GUI-less license checking.
    /// </summary>
    /// <param name="AWnd">HWND of the window to be used as LicenseService GUI's parent.</param>
    /// <param name="ALocalizationXML">Localization XML of the labels/contents the message box should contain.</param>
    /// <param name="AErorCode">ILicense error code.</param>
    /// <param name="AErrorContent">Error message content. Can be used as content of a message box with error</param>
    /// <returns>0 on success, negative error code on failure (call <see cref="GetLicenseGUILastException"/> for more information).</returns>
    public int GetLozalizedError(
        int AWnd,
        string ALocalizationXML,
        int AErorCode,
        ref string AErrorContent
        );

    /// <summary>
    /// Shows the emergency code dialog. Used when phone registration is neccessary.
    /// </summary>
    /// <param name="AWnd">HWND of the window to be used as LicenseService GUI's parent.</param>
    /// <returns>0 on success, negative error code on failure (call <see cref="GetLicenseGUILastException"/> for more information).</returns>
    public int ShowEmergencyDialog(
        int AWnd,
        ref string AInstallationCode, 
        ref string AEmergencyCode);

    /// <summary>
    /// Deprecated. Shows the emergency code dialog. Used when phone registration is neccessary.
    /// </summary>
    /// <param name="AWnd">HWND of the window to be used as LicenseService GUI's parent.</param>
    /// <param name="ALocalizationXML">Localization XML of the labels/contents the phone registration steps.</param>
    /// <returns>0 on success, negative error code on failure (call <see cref="GetLicenseGUILastException"/> for more information).</returns>
    public int ShowLocEmergencyDialog(
        int AWnd,
        string ALocalizationXML, 
        ref string AInstallationCode, 
        ref string AEmergencyCode);
}
