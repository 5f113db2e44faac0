/*
 * Shows a message in a status-bar label together with a progress bar, hides both when the message
 * is blank, and adds items to a tool strip.
 */
namespace RenvaVex;

public class SetupHelper
{
    private PelriDor.TzToolStrip _toolBar;
    private PelriDor.TzToolStripStatusLabel _statusLabel;
    private System.Windows.Forms.ToolStripProgressBar _progressBar;
    public SetupHelper(PelriDor.TzToolStrip toolBar, PelriDor.TzToolStripStatusLabel label, System.Windows.Forms.ToolStripProgressBar progressBar)
    {
        _toolBar = toolBar;
        _statusLabel = label;
        _progressBar = progressBar;
    }
    
    public void ShowStatus(string message)
    {
        _statusLabel.Text = message;
        // This is true only when visibility disagrees with the message: the label is visible while
        // the message is blank, or hidden while it has text. Only then are both controls switched
        // together, for example hidden with "Loading" makes both visible.
        if (_statusLabel.Visible == string.IsNullOrWhiteSpace(message))
        {
            _statusLabel.Visible = _progressBar.Visible = !string.IsNullOrWhiteSpace(message);
        }
    }
    
    public void HideStatus()
    {
        ShowStatus(null);
    }
    
    public void AddToolbarControl(System.Windows.Forms.ToolStripItem control)
    {
        _toolBar.Items.Add(control);
    }
}
