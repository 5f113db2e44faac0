/*
 * Describes which part of an X.509 certificate supplies a login name: the Subject string, the
 * subject alternative name extension, or any extension named by OID or friendly name. Get maps a
 * configured name either to a shared instance in KnownFields or to a new OID field. GetLoginValue
 * reads the raw text and can narrow it with a regular expression.
 */
using System;
using System.Linq;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using System.Text;
using System.Text.RegularExpressions;

namespace IxtaVik.Shared.Types;

public class CertificateField
{
    public const string OID_SubjectAltName = "2.5.29.17";
    // see https://docs.microsoft.com/en-us/azure/virtual-desktop/azure-ad-joined-session-hosts
    public const string OID_IBM_HostIdMapping = "1.3.18.0.2.18.1";

    public static CertificateField Subject { get; } = new(CertificateFieldEnum.Subject, false, nameof(X509Certificate2.Subject), (certificate) => certificate.Subject);
    public static CertificateField SubjectAltName { get; } = new(CertificateFieldEnum.SubjectAltName, true, OID_SubjectAltName);
    /// <summary>
    /// This shared instance has an empty FieldName. Get never returns it and instead creates a
    /// field that holds the requested OID.
    /// </summary>
    public static CertificateField OID { get; } = new(CertificateFieldEnum.OID, true, string.Empty);

    public static CertificateField[] KnownFields = [Subject, SubjectAltName, OID];
    public static string[] KnownOIDs = [OID_SubjectAltName, OID_IBM_HostIdMapping];

    private Func<X509Certificate2, string> _loginValueFunc;

    public static CertificateField Get(string fieldName)
    {
        if (fieldName.IsEmpty())
        {
            return null;
        }
        // Enum names match case-sensitively. "OID" and any unknown text, such as a dotted OID,
        // become a new OID field named by that text.
        if (Enum.TryParse(fieldName, out CertificateFieldEnum fieldEnum) && fieldEnum != CertificateFieldEnum.OID)
        {
            return KnownFields.Where(f => f.FieldEnum == fieldEnum).FirstOrDefault();
        }
        else
        {
            return new CertificateField(CertificateFieldEnum.OID, true, fieldName, null);
        }
    }

    public string Name { get; }
    public CertificateFieldEnum FieldEnum { get; }
    public bool IsOID { get; }
    public string FieldName { get; }
    public string OIDValue => IsOID ? FieldName : null;

    protected CertificateField(CertificateFieldEnum fieldEnum, bool isOID, string fieldName, Func<X509Certificate2, string> loginValueFunc = null)
    {
        Name = TzLocalization.Localize($"ID_CertificateFieldEnum_{fieldEnum}");
        FieldEnum = fieldEnum;
        IsOID = isOID;
        FieldName = fieldName;
        _loginValueFunc = loginValueFunc;
    }

    public string GetLoginValue(X509Certificate2 certificate, string regex)
    {
        // A field built with a delegate, which here is only Subject, uses that delegate; the
        // others search the certificate's extensions by OIDValue.
        string loginValue = _loginValueFunc == null ?
            GetExtensionByOidOrName(certificate, OIDValue) : _loginValueFunc(certificate);
        if (string.IsNullOrWhiteSpace(loginValue))
        {
            return string.Empty;
        }

        if (string.IsNullOrEmpty(regex))
        {
            return loginValue;
        }
        var match = Regex.Match(loginValue, regex);
        if (match.Success)
        {
            // The named group login wins when it has text, then group 1, then the whole match.
            // With regex "CN=(\w+)" and value "CN=user1, O=Org", the result is "user1". No match
            // gives an empty string.
            if (match.Groups.Count > 1 && !string.IsNullOrWhiteSpace(match.Groups["login"].Value))
            {
                return match.Groups["login"].Value;
            }
            else if (match.Groups.Count > 1)
            {
                return match.Groups[1].Value;
            }
            return match.Value;
        }
        return string.Empty;
    }

    public override string ToString()
    {
        return Name;
    }

    private string GetExtensionByOidOrName(X509Certificate2 certificate, string oidName)
    {
        // The subject alternative name is rendered as single-line text through
        // AsnEncodedData.Format. Any other extension's raw bytes are read as ASCII, with bytes
        // outside 32 to 127 replaced by '.'. Only the first extension whose OID value or friendly
        // name matches is used, and a null certificate yields null.
        var useAsnEncoding = oidName == OID_SubjectAltName;
        return certificate?.Extensions.Cast<X509Extension>()
            .Where(e => e.Oid.Value.EqualNoCase(oidName) || e.Oid.FriendlyName.EqualNoCase(oidName))
            .Select(e => useAsnEncoding ? new AsnEncodedData(e.Oid, e.RawData).Format(false) :
                    Encoding.ASCII.GetString(e.RawData.Select(b => ((b < 32 || b > 127) ? (byte)'.' : b)).ToArray()))
             .FirstOrDefault();
    }
}
