using System.ComponentModel;

namespace Obbenix.Fa.Client.Views.Common.Forms;


partial class ViewModelXtraForm
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private IContainer components = null!;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components is not null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        this.SuspendLayout();
        // 
        // ViewModelXtraForm
        // 
        this.Appearance.BackColor = System.Drawing.Color.White;
        this.Appearance.Options.UseBackColor = true;
        this.Appearance.Options.UseFont = true;
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.AutoSize = true;
        this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        this.ClientSize = new System.Drawing.Size(298, 266);
        this.Font = new System.Drawing.Font("Segoe UI", 8.25F);
        this.FormBorderEffect = DevExpress.XtraEditors.FormBorderEffect.Shadow;
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.None;
        this.Name = "ViewModelXtraForm";
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = "XtraForm";
        this.ResumeLayout(false);

    }

    #endregion
}
