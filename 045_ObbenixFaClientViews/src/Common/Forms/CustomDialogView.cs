using Obbenix.Fa.Client.Framework.Framework.Dialogs;

namespace Obbenix.Fa.Client.Views.Common.Forms;

/// <summary>
/// The content of the custom dialog (CustomDialogViewModel.Show, which the error handling uses):
/// its additional text, such as an error's details. The dialog form shows the title, the
/// description and the buttons around it.
/// </summary>
public class CustomDialogView : XtraUserControl, IViewFor<CustomDialogViewModel>
{
    private readonly MemoEdit _additionalText = new() { Dock = DockStyle.Fill, ReadOnly = true };

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public CustomDialogViewModel? ViewModel { get; set; }

    object? IViewFor.ViewModel
    {
        get => ViewModel;
        set => ViewModel = value as CustomDialogViewModel;
    }

    public CustomDialogView()
    {
        Size = new Size(420, 120);
        Controls.Add(_additionalText);
        this.WhenActivated(_ => _additionalText.Text = ViewModel?.AdditionalText ?? string.Empty);
    }
}
