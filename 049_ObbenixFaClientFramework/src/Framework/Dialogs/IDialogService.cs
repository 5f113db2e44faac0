/*
 * Opens view models as windows: ShowDialog takes a dialog view model and returns a typed result,
 * while Show opens any view model and returns nothing.
 */
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

namespace Obbenix.Fa.Client.Framework.Framework.Dialogs;

public interface IDialogService
{
    DialogResult<TVM> ShowDialog<TVM>(TVM viewModel, string title, string description, WindowsManagerOptions windowsManagerOptions) where TVM : IDialogViewModel;

    void Show<TVM>(TVM viewModel, string title, string description, WindowsManagerOptions windowsManagerOptions) where TVM : ViewModel;
}
