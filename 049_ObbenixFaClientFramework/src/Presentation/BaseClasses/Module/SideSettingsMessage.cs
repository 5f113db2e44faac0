/*
 * Asks the side settings panel to show a view model, either added to its list or raised as a modal
 * request; the view model's ViewModelId is handed to BaseMessage.
 */
using Obbenix.Fa.Client.Framework.Framework.Messages;

namespace Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Module
{
    public record SideSettingsMessage : BaseMessage
    {
        public SideSettingsMessage(ViewModelBase settingsViewModel, SettingsPresentationMode presentationMode)
            : base(settingsViewModel.ViewModelId)
        {
            SettingsViewModel = settingsViewModel;
            PresentationMode = presentationMode;
        }

        public ViewModelBase SettingsViewModel { get; init; }
        public SettingsPresentationMode PresentationMode { get; init; }
    }
}
