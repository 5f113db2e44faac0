/*
 * Command-line switches for the XML wizard, each listing its accepted spellings; for example
 * nodatesubfolder, nodatesubfld and nodsf all name noDateSubFolder.
 */
using IxtaVik;

namespace TelbeNix
{
    public enum TzXMLWizardCommandArg
    {
        [TzCommandLine(new[] { "silent", "s" })]
        silent,
        [TzCommandLine(new[] { "auto", "a" })]
        auto,
        [TzCommandLine(new[] { "nodatesubfolder", "nodatesubfld", "nodsf" })]
        noDateSubFolder,
        [TzCommandLine(new[] { "zip" })]
        zip,
        [TzCommandLine(new[] { "force" })]
        force,
        [TzCommandLine(new[] { "template", "t" })]
        template,
        [TzCommandLine(new[] { "delete", "del" })]
        deleteFiles,
        [TzCommandLine(new[] { "tag" })]
        tag,
        [TzCommandLine(new[] { "passkey", "pkey" })]
        passkey
    }
}
