/*
 * Wizard modes; only Backup and Restore carry command-line names and localized labels.
 */
using IxtaVik;

namespace TelbeNix
{
    public enum TzXMLWizardType
    {
        NONE,
        [TzCommandLine(new[] { "backup", "b" })]
        [TzLocalization(281722, "Backup", null)]
        Backup,
        [TzCommandLine(new[] { "restore", "r" })]
        [TzLocalization(281723, "Restore", null)]
        Restore,
        SAVE
    }
}
