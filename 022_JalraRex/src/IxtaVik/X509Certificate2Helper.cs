using System;
using System.Security.Cryptography.X509Certificates;
using System.Text.RegularExpressions;

namespace IxtaVik.Shared.Helpers;

/// <summary>
/// Reads the login from a client certificate (TcpNetClient's certificate login): the instance
/// settings name the certificate field (CertificateLoginField, "Subject" by default) and a pattern
/// (CertificateLoginRegex) whose first group is the login.
/// </summary>
public static class X509Certificate2Helper
{
    /// <summary>
    /// The login that the pattern finds in the named field: its first group, or the whole match
    /// when it has no group. Null when nothing matches; a failure leaves its message in exception.
    /// </summary>
    public static string GetLogin(X509Certificate certificate, string field, string regex, out string exception)
    {
        exception = null;
        try
        {
            if (certificate == null || string.IsNullOrEmpty(field) || string.IsNullOrEmpty(regex))
                return null;
            var property = typeof(X509Certificate2).GetProperty(field);
            if (property == null)
            {
                exception = $"Certificate field '{field}' not found";
                return null;
            }
            string value = property.GetValue(certificate as X509Certificate2 ?? new X509Certificate2(certificate))?.ToString();
            if (string.IsNullOrEmpty(value))
                return null;
            Match match = Regex.Match(value, regex);
            if (!match.Success)
                return null;
            return match.Groups.Count > 1 ? match.Groups[1].Value : match.Value;
        }
        catch (Exception ex)
        {
            exception = ex.Message;
            return null;
        }
    }
}
