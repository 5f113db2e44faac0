namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.Invoices;

partial class MaturitiesControl
{
    #region Vom Komponenten-Designer generierter Code

    /// <summary> 
    /// Erforderliche Methode für die Designerunterstützung.
    /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MaturitiesControl));
        this.overdueWithinXDay1control = new Common.Controls.LabelTextEdit();
        this.overdueWithinXDay2control = new Common.Controls.LabelTextEdit();
        this.dueWithinXDay1Control = new Common.Controls.LabelTextEdit();
        this.dueWithinXDay2Control = new Common.Controls.LabelTextEdit();
        ((System.ComponentModel.ISupportInitialize)(this.overdueWithinXDay1control)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.overdueWithinXDay1control.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.overdueWithinXDay2control)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.overdueWithinXDay2control.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dueWithinXDay1Control)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dueWithinXDay1Control.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dueWithinXDay2Control)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.dueWithinXDay2Control.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
        this.SuspendLayout();
        // 
        // overdueWithinXDay1control
        // 
        resources.ApplyResources(this.overdueWithinXDay1control, "overdueWithinXDay1control");
        this.overdueWithinXDay1control.Name = "overdueWithinXDay1control";
        // 
        // overdueWithinXDay2control
        // 
        resources.ApplyResources(this.overdueWithinXDay2control, "overdueWithinXDay2control");
        this.overdueWithinXDay2control.Name = "overdueWithinXDay2control";
        // 
        // dueWithinXDay1Control
        // 
        resources.ApplyResources(this.dueWithinXDay1Control, "dueWithinXDay1Control");
        this.dueWithinXDay1Control.Name = "dueWithinXDay1Control";
        // 
        // dueWithinXDay2Control
        // 
        resources.ApplyResources(this.dueWithinXDay2Control, "dueWithinXDay2Control");
        this.dueWithinXDay2Control.Name = "dueWithinXDay2Control";
        // 
        // MaturitiesControl
        // 
        this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("MaturitiesControl.Appearance.BackColor")));
        this.Appearance.Options.UseBackColor = true;
        this.Controls.Add(this.dueWithinXDay2Control);
        this.Controls.Add(this.dueWithinXDay1Control);
        this.Controls.Add(this.overdueWithinXDay2control);
        this.Controls.Add(this.overdueWithinXDay1control);
        this.Name = "MaturitiesControl";
        resources.ApplyResources(this, "$this");
        this.Title = "Maturities";
        this.Controls.SetChildIndex(this.overdueWithinXDay1control, 0);
        this.Controls.SetChildIndex(this.overdueWithinXDay2control, 0);
        this.Controls.SetChildIndex(this.dueWithinXDay1Control, 0);
        this.Controls.SetChildIndex(this.dueWithinXDay2Control, 0);
        ((System.ComponentModel.ISupportInitialize)(this.overdueWithinXDay1control.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.overdueWithinXDay1control)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.overdueWithinXDay2control.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.overdueWithinXDay2control)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dueWithinXDay1Control.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dueWithinXDay1Control)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dueWithinXDay2Control.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.dueWithinXDay2Control)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
        this.ResumeLayout(false);
        this.PerformLayout();
    }
    #endregion

    protected Common.Controls.LabelTextEdit overdueWithinXDay1control;
    protected Common.Controls.LabelTextEdit overdueWithinXDay2control;
    protected Common.Controls.LabelTextEdit dueWithinXDay1Control;
    protected Common.Controls.LabelTextEdit dueWithinXDay2Control;
}
