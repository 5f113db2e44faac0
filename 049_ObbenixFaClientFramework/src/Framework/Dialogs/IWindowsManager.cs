/*
 * Opens windows from a title, description and options followed by the view model; ShowDialog
 * reports its outcome only as a bool, and Show returns nothing.
 */
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

namespace Obbenix.Fa.Client.Framework.Framework.Dialogs;

public interface IWindowsManager
{
    bool ShowDialog<TVM>(
        string title,
        string description,
        WindowsManagerOptions windowsManagerOptions,
        TVM vm
    ) where TVM : IDialogViewModel;

    void Show<TVM>(
        string title,
        string description,
        WindowsManagerOptions windowsManagerOptions,
        TVM vm
    ) where TVM : ViewModel;
}
