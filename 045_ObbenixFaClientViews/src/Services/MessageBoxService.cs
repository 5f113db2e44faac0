/*
 * Wraps Windows Forms message boxes behind IMessageBoxService. The two question methods show a
 * dialog with a blank caption and turn the clicked button into a bool. The information, warning
 * and error methods go through one private helper that picks a caption from the icon and shows a
 * single OK button.
 */
using Obbenix.Fa.Client.Framework.Framework;

namespace Obbenix.Fa.Client.Views.Services;

/// <summary>
/// Shows message boxes.
/// </summary>
public class MessageBoxService : IMessageBoxService
{
    public bool ShowQuestion(string message)
    {
        var result = System.Windows.Forms.MessageBox.Show(
            message,
            string.Empty,
            System.Windows.Forms.MessageBoxButtons.OKCancel,
            System.Windows.Forms.MessageBoxIcon.Question);
        // Only OK gives true; Cancel, or closing the box, gives false.
        return result == System.Windows.Forms.DialogResult.OK;
    }

    public bool ShowQuestionYesNo(string message)
    {
        var result = System.Windows.Forms.MessageBox.Show(
            message,
            string.Empty,
            System.Windows.Forms.MessageBoxButtons.YesNo,
            System.Windows.Forms.MessageBoxIcon.Question);
        // Only Yes gives true, so No or closing the box reads as a refusal.
        return result == System.Windows.Forms.DialogResult.Yes;
    }

    public void ShowInformation(string message)
    {
        Show(message, System.Windows.Forms.MessageBoxIcon.Information);
    }
    
    public void ShowWarning(string message)
    {
        Show(message, System.Windows.Forms.MessageBoxIcon.Warning);
    }
    
    public void ShowError(string message)
    {
        Show(message, System.Windows.Forms.MessageBoxIcon.Error);
    }

    private void Show(string message, System.Windows.Forms.MessageBoxIcon icon)
    {
        string caption;
        // The Warning and Information captions are fixed English text, while the Error caption
        // comes from the reporting localization resources.
        switch (icon)
        {
            case System.Windows.Forms.MessageBoxIcon.Warning:
                caption = "Warning";
                break;
            case System.Windows.Forms.MessageBoxIcon.Error:
                caption = Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization.ReportingLocalization.Error;
                break;
            case System.Windows.Forms.MessageBoxIcon.Information:
                caption = "Information";
                break;
            default:
                // Any other icon, such as Question, has no caption here and throws; only the three
                // public show methods call this helper.
                throw new NotImplementedException();
        }
        System.Windows.Forms.MessageBox.Show(
            message,
            caption,
            System.Windows.Forms.MessageBoxButtons.OK,
            icon);
    }
}
