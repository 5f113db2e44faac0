/*
 * View model with a title fixed at construction, a description that can be changed later, and a
 * command that asks to close by sending a message.
 */
using System.Reactive;
using ReactiveUI;
using Obbenix.Fa.Client.Framework.Framework.Messages;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

namespace Obbenix.Fa.Client.Framework.Presentation.Cockpit.Settings;
public class CockpitExportSettingsViewModel : ViewModelBase
{
    public string Title { get; }
    public string Description { get; set; }
    public ReactiveCommand<Unit, Unit> CloseCommand { get; }

    public CockpitExportSettingsViewModel(string title, string description)
    {
        Title = title;
        Description = description;

        CloseCommand = ReactiveCommand.Create(Close);
    }

    /// <summary>
    /// The view model does not close itself; it sends a CloseMessage tagged with its ViewModelId,
    /// and CloseCommand runs this same method.
    /// </summary>
    public void Close() => this.SendMessage(new CloseMessage(ViewModelId));
}
