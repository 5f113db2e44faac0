/*
 * Identifies the sending software in the header. A static constructor runs once before the first
 * instance. It reads the entry assembly's four-part file version, falls back to "0.0.0" when there
 * is no entry assembly, and caps the text at ten characters. Each instance takes that text as its
 * ProductVersion, and the instance constructor fills in the fixed manufacturer and product names.
 */
using System.Diagnostics;
using System.Reflection;
using Obbenix.Fa.EVat.XML;

namespace Obbenix.Fa.EVat.Classes.Headers;

[VatXml(Namespace = "http://www.ech.ch/xmlns/eCH-0058/5", Prefix = "eCH-0058")]
public class SendingApplication
{
    private static string Version;

    static SendingApplication()
    {
        var assembly = Assembly.GetEntryAssembly();

        if (assembly != null)
        {
            var fileVersionInfo = FileVersionInfo.GetVersionInfo(assembly.Location);

            Version = new Version(
                fileVersionInfo.FileMajorPart,
                fileVersionInfo.FileMinorPart,
                fileVersionInfo.FileBuildPart,
                fileVersionInfo.FilePrivatePart
            ).ToString();
        }
        else
        {
            Version = "0.0.0";
        }

        // Max. 10 Zeichen
        if (Version.Length > 10)
        {
            Version = Version[..10].TrimEnd('.');
        }
    }

    public string ProductVersion { get; set; } = Version;

    public SendingApplication()
    {
        Manufacturer = "Obbenix Solutions AG";
        Product = "Obbenix Finance";
    }

    public string Manufacturer { get; set; }

    public string Product { get; set; }
}
