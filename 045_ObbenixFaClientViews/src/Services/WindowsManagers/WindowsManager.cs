/*
 * Shows a view model in a dialog form, either modally or modelessly. The option's Buttons value
 * becomes a DevExpress MessageButton: OK maps to OK, OKCancel maps to OKCancel, and any other
 * value maps to null, which hides the button row. STANDARD_FORM chooses between WindowsManagerForm
 * and CustomWindowsManagerForm.
 */
using System;
using DevExpress.XtraEditors;
using DevExpress.XtraWaitForm;
using Obbenix.Fa.Client.Framework;
using Obbenix.Fa.Client.Framework.Framework.Dialogs;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Views.Common.Controls;

namespace Obbenix.Fa.Client.Views.Services.WindowsManagers
{
    public class WindowsManager : IWindowsManager
    {
        public bool ShowDialog<TViewModel>(string title, string description, WindowsManagerOptions windowsManagerOptions, TViewModel vm) where TViewModel : IDialogViewModel
        {
            var dialogButtons = windowsManagerOptions.Buttons switch
            {
                DialogButtons.OK => (DevExpress.Mvvm.MessageButton?)DevExpress.Mvvm.MessageButton.OK,
                DialogButtons.OKCancel => DevExpress.Mvvm.MessageButton.OKCancel,
                _ => null,
            };

            if (windowsManagerOptions.STANDARD_FORM)
            {
                // The modal form is disposed as soon as ShowViewModel returns, because the dialog
                // has closed by then.
                using var windowsManagerForm = new WindowsManagerForm(windowsManagerOptions);
                return windowsManagerForm.ShowViewModel(dialogButtons, title, description, vm);
            }
            else
            {
                using var windowsManagerForm = new CustomWindowsManagerForm(windowsManagerOptions);
                return windowsManagerForm.ShowViewModel(dialogButtons, title, description, vm);
            }
        }
        public void Show<TViewModel>(string title, string description, WindowsManagerOptions windowsManagerOptions, TViewModel vm) where TViewModel : ViewModel
        {
            var dialogButtons = windowsManagerOptions.Buttons switch
            {
                DialogButtons.OK => (DevExpress.Mvvm.MessageButton?)DevExpress.Mvvm.MessageButton.OK,
                DialogButtons.OKCancel => DevExpress.Mvvm.MessageButton.OKCancel,
                _ => null,
            };

            // Only the standard form supports modeless display; the form is not disposed here and
            // stays open after Show returns.
            if (windowsManagerOptions.STANDARD_FORM)
            {
                var windowsManagerForm = new WindowsManagerForm(windowsManagerOptions);
                windowsManagerForm.ShowViewModel(dialogButtons, title, description, vm);
            }
            else
            {
                throw new NotSupportedException();
            }
        }
    }
}
