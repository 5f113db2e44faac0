using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Obbenix.Fa.Client.Views.Common.Navigation;

partial class NavigationCategoriesView
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private IContainer components = null;

    public Obbenix.Fa.Client.Views.Common.Controls.PillsControl pillsControl;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    #region Vom Komponenten-Designer generierter Code

    /// <summary> 
    /// Erforderliche Methode für die Designerunterstützung. 
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
        pillsControl = new Obbenix.Fa.Client.Views.Common.Controls.PillsControl();
        SuspendLayout();
        // 
        // pillsControl
        // 
        pillsControl.Appearance.BackColor = Color.FromArgb(244, 244, 244);
        pillsControl.Appearance.Font = new Font("Segoe UI", 14.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
        pillsControl.Appearance.Options.UseBackColor = true;
        pillsControl.Appearance.Options.UseFont = true;
        pillsControl.Dock = DockStyle.Top;
        pillsControl.Focusable = true;
        pillsControl.IsSmall = false;
        pillsControl.Location = new Point(0, 0);
        pillsControl.Margin = new Padding(0);
        pillsControl.MaxRowCount = -1;
        pillsControl.MinimumSize = new Size(0, 25);
        pillsControl.Name = "pillsControl";
        pillsControl.SelectedPillId = null;
        pillsControl.SingleScrollPanel = false;
        pillsControl.Size = new Size(456, 32);
        pillsControl.TabIndex = 0;
        pillsControl.WrapPills = false;
        // 
        // NavigationCategoriesView
        // 
        AutoScaleDimensions = new SizeF(6F, 13F);
        AutoScaleMode = AutoScaleMode.Font;
        AutoSize = true;
        Controls.Add(pillsControl);
        Margin = new Padding(0);
        Name = "NavigationCategoriesView";
        Size = new Size(456, 32);
        ResumeLayout(false);
    }

    #endregion
}
