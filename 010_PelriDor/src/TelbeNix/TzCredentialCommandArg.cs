using IxtaVik;

namespace TelbeNix
{
    /// <summary>
    /// The login switches of a program's command line, as TzXMLWizardSettings.ToString writes them
    /// (-server="..." -login="..." -password="..." -ssl -certThumbPrint="..." -sl -folder="...");
    /// each attribute lists the accepted spellings.
    /// </summary>
    public enum TzCredentialCommandArg
    {
        [TzCommandLine(new[] { "server" })]
        server,
        [TzCommandLine(new[] { "login" })]
        login,
        [TzCommandLine(new[] { "password" })]
        password,
        [TzCommandLine(new[] { "ssl" })]
        ssl,
        [TzCommandLine(new[] { "certThumbPrint", "certthumb" })]
        certthumb,
        [TzCommandLine(new[] { "folder", "path" })]
        path,
        [TzCommandLine(new[] { "sl", "syslogin" })]
        syslogin
    }
}
