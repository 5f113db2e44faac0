/*
 * A topmost window with no control box that holds one progress bar, whose Value setter clamps
 * input before passing it on.
 */
using System.ComponentModel;
using System.Windows.Forms;
using PelriDor;

namespace IxtaVik;

public class TzFormProgressBar : TzForm
{
    ProgressBar progressBar;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public int Value
    {
        get => progressBar.Value;
        set
        {

            // Clamps to the bar's default 0–100 range: 150 becomes 100, and -5 becomes 0.
            if (value > 100)
            {
                value = 100;
            }
            else if (value < 0)
            {
                value = 0;
            }

            progressBar.Value = value;
        }
    }

    public TzFormProgressBar()
        : base()
    {
        InitializeComponent();
    }

    private void InitializeComponent()
    {
        this.progressBar = new ProgressBar();
        this.SuspendLayout();
        // 
        // progressBar
        // 
        this.progressBar.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        this.progressBar.Location = new System.Drawing.Point(12, 12);
        this.progressBar.Name = "progressBar";
        this.progressBar.Size = new System.Drawing.Size(392, 32);
        this.progressBar.Step = 1;
        this.progressBar.TabIndex = 0;
        // 
        // TzFormProgressBar
        // 
        this.ClientSize = new System.Drawing.Size(416, 56);
        this.ControlBox = false;
        this.Controls.Add(this.progressBar);
        this.FormBorderStyle = FormBorderStyle.Fixed3D;
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = "TzFormProgressBar";
        this.ShowIcon = false;
        this.ShowInTaskbar = false;
        this.StartPosition = FormStartPosition.CenterScreen;
        this.Text = "[]";
        this.TopMost = true;
        this.ResumeLayout(false);

    }
}
