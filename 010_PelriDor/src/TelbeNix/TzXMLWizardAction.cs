/*
 * Wizard stages with localized progress text; both choose stages share one label and None has
 * none.
 */
using IxtaVik;

namespace TelbeNix
{
    public enum TzXMLWizardAction
    {
        [TzLocalization(281719, "Initializing Wizard...", null)]
        ChooseBackup,
        [TzLocalization(281719, "Initializing Wizard...", null)]
        ChooseRestore,
        [TzLocalization(281720, "Connecting...", null)]
        Connect,
        [TzLocalization(281721, "Processing...", null)]
        Process,
        None
    }
}
