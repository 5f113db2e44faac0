/*
 * Turns licensing outcomes into human-readable messages: one method maps each license status value
 * to fixed text, and the other maps a restriction code to a message template filled with caller
 * arguments.
 */
namespace DrabeRelCode.Extensions;

internal static class LicenseStatusText {
    /// <summary>
    /// Status values not listed here fall to the discard arm and yield an empty string rather than
    /// throwing.
    /// </summary>
    public static string Describe(Torsavex.Licensing.LicenseStatus status) => status switch {
        Torsavex.Licensing.LicenseStatus.InternalError => "Internal Error",
        Torsavex.Licensing.LicenseStatus.TimeRollback => "License cannot be validated because the system date is earlier than the last time used",
        Torsavex.Licensing.LicenseStatus.LicenseExpired => "License Expired",
        Torsavex.Licensing.LicenseStatus.BadLicenseFormat => "License appears to be in an invalid format",
        Torsavex.Licensing.LicenseStatus.AssemblyNotLicensed => "Assembly does not contains a license",
        Torsavex.Licensing.LicenseStatus.AssemblyNotSigned => "Assembly is not signed",
        Torsavex.Licensing.LicenseStatus.NoSignature => "License is not signed",
        Torsavex.Licensing.LicenseStatus.NoPublicKey => "Development public key not found",
        Torsavex.Licensing.LicenseStatus.InvalidSignature => "License file contains an invalid signature",
        Torsavex.Licensing.LicenseStatus.BadRestrictionFormat => "Restriction appears to be in an invalid format",
        Torsavex.Licensing.LicenseStatus.InvalidRestriction => "Restriction parameter appears to be incorrect",
        Torsavex.Licensing.LicenseStatus.RestrictionExpired => "Restriction has expired",
        Torsavex.Licensing.LicenseStatus.ComponentNotLicensed => "Manager has not been licensed for the required component",
        Torsavex.Licensing.LicenseStatus.MultipleLicenseValidationErrors => "Multiple license validation errors, please see logfile for details",
        _ => string.Empty
    };
    public static string DescribeRestriction(string code, params object[] args) {
        string msgBody;
        // Codes are compared exactly and case-sensitively, and only these two codes produce text.
        if (code == "invalid_machine") msgBody = "License is restricted to a different machine.";
        else if (code == "missing_hardware_key") msgBody = "Failed to validate a location-based license."; else msgBody = null;
        string message = msgBody;
        // An unknown or null code returns an empty string before any formatting is attempted.
        if (message == null) return string.Empty;
        // Neither template contains placeholders, so any args are ignored and the template comes
        // back unchanged.
        return string.Format(message, args);
    }
}
