/*
 * Holds a confirmation dialog's title and text, and exposes two commands whose results carry the
 * user's answer to whoever observes them: true from OK and false from Cancel.
 */
using System.Reactive;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;


namespace Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Module
{
    public class ConfirmationViewModel : ViewModel, IDialogViewModel, IActivatableViewModel
    {
        public ConfirmationViewModel()
        {
            // Both strings start empty rather than null.
            this.Title = string.Empty;
            this.Text = string.Empty;

            this.OkCommand =
                ReactiveCommand.Create(
                    () => true);

            this.CancelCommand =
                ReactiveCommand.Create(
                    () => false);
        }

        [Reactive]
        public string Title { get; set; }

        [Reactive]
        public string Text { get; set; }

        public ReactiveCommand<Unit, bool> OkCommand { get; }

        public ReactiveCommand<Unit, bool> CancelCommand { get; }
    }
}
