namespace Obbenix.Fa.Client.Views.Common.Controls;

/// <summary>
/// A borderless window over a control while it loads: a caption, a status line and, when the progress is
/// known, a bar from 0 to 100. In the error state the status is shown in red.
/// </summary>
public class ObbenixProgressWindow : Form
{
    private readonly Label _caption = new() { Dock = DockStyle.Top, Height = 28, TextAlign = ContentAlignment.MiddleCenter, Font = new Font("Segoe UI", 11f, FontStyle.Bold) };
    private readonly Label _status = new() { Dock = DockStyle.Top, Height = 24, TextAlign = ContentAlignment.MiddleCenter };
    private readonly ProgressBar _progress = new() { Dock = DockStyle.Top, Height = 8, Minimum = 0, Maximum = 100, Style = ProgressBarStyle.Marquee };
    private bool _isError;

    public ObbenixProgressWindow()
    {
        FormBorderStyle = FormBorderStyle.None;
        ShowInTaskbar = false;
        StartPosition = FormStartPosition.Manual;
        BackColor = Color.White;
        Padding = new Padding(12);
        Size = new Size(320, 96);
        Controls.Add(_progress);
        Controls.Add(_status);
        Controls.Add(_caption);
    }

    public string Caption
    {
        get => _caption.Text;
        set => _caption.Text = value;
    }

    public string Status
    {
        get => _status.Text;
        set => _status.Text = value;
    }

    public bool IsError
    {
        get => _isError;
        set
        {
            _isError = value;
            _status.ForeColor = value ? Color.Firebrick : ForeColor;
            _progress.Visible = !value;
        }
    }

    /// <summary>
    /// The progress from 0 to 100; null shows a running bar.
    /// </summary>
    public float? Progress
    {
        get => _progress.Style == ProgressBarStyle.Marquee ? null : _progress.Value;
        set
        {
            _progress.Style = value.HasValue ? ProgressBarStyle.Continuous : ProgressBarStyle.Marquee;
            if (value.HasValue)
                _progress.Value = (int)Math.Max(0, Math.Min(100, value.Value));
        }
    }

    /// <summary>
    /// Shows the window centred over the control, owned by the control's form.
    /// </summary>
    public void ShowOver(Control control)
    {
        var bounds = control.RectangleToScreen(control.ClientRectangle);
        Location = new Point(bounds.Left + (bounds.Width - Width) / 2, bounds.Top + (bounds.Height - Height) / 2);
        Show(control.FindForm());
    }
}
