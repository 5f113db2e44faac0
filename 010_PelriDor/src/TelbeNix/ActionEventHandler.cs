/*
 * Callback signature receiving the wizard action being reported to listeners.
 */
namespace TelbeNix
{
    public delegate void ActionEventHandler(TzXMLWizardAction e);
}
