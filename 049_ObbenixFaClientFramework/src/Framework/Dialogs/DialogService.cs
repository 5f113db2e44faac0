/*
 * Forwards requests to the window manager. ShowDialog wraps the manager's OK result together with
 * the passed view model, while Show opens a window and returns nothing. Dialogs require an
 * IDialogViewModel; Show accepts any ViewModel.
 */
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

namespace Obbenix.Fa.Client.Framework.Framework.Dialogs;

public class DialogService : IDialogService
{
	private readonly IWindowsManager _windowManager;
	public DialogService(IWindowsManager windowManager)
	{
		_windowManager = windowManager;
	}

	public DialogResult<TVM> ShowDialog<TVM>(TVM viewModel, string title, string description, WindowsManagerOptions windowsManagerOptions)
		where TVM : IDialogViewModel
	{
		var ok = _windowManager.ShowDialog(title, description, windowsManagerOptions, viewModel);
		return new DialogResult<TVM>(ok, viewModel);
	}

	public void Show<TVM>(TVM viewModel, string title, string description, WindowsManagerOptions windowsManagerOptions)
		where TVM : ViewModel
	{
		_windowManager.Show(title, description, windowsManagerOptions, viewModel);
	}
}
