namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.Invoices;

partial class AddressPlaceControl
{
    /// <summary> 
    /// Erforderliche Designervariable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary> 
    /// Verwendete Ressourcen bereinigen.
    /// </summary>
    /// <param name="disposing">True, wenn verwaltete Ressourcen gelöscht werden sollen; andernfalls False.</param>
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddressPlaceControl));
            this.toggleSwitch = new Common.ObbenixToggleSwitch();
            ((System.ComponentModel.ISupportInitialize)(this.toggleSwitch.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // toggleSwitch
            // 
            resources.ApplyResources(this.toggleSwitch, "toggleSwitch");
            this.toggleSwitch.Name = "toggleSwitch";
            this.toggleSwitch.Properties.AccessibleName = resources.GetString("toggleSwitch.Properties.AccessibleName");
            this.toggleSwitch.Properties.AllowThumbAnimation = false;
            this.toggleSwitch.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("toggleSwitch.Properties.Appearance.Font")));
            this.toggleSwitch.Properties.Appearance.Options.UseFont = true;
            this.toggleSwitch.Properties.EditorToThumbWidthRatio = 2F;
            this.toggleSwitch.Properties.OffText = resources.GetString("toggleSwitch.Properties.OffText");
            this.toggleSwitch.Properties.OnText = resources.GetString("toggleSwitch.Properties.OnText");
            this.toggleSwitch.Properties.ThumbWidth = 320;
            // 
            // AddressPlaceControl
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("AddressPlaceControl.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            this.Controls.Add(this.toggleSwitch);
            this.Name = "AddressPlaceControl";
            this.PaddingBottom = 14;
            resources.ApplyResources(this, "$this");
            this.SubTitle = " ";
            this.Title = "Address place";
            this.Controls.SetChildIndex(this.toggleSwitch, 0);
            ((System.ComponentModel.ISupportInitialize)(this.toggleSwitch.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
    }

    #endregion

    private Common.ObbenixToggleSwitch toggleSwitch;


}
