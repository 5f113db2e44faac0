/*
 * Contract for a settings control that can be asked to refresh itself.
 */
namespace TelbeNix.UserManagement
{
    public interface ISettingsControl
    {
        void Refresh();
    }
}
