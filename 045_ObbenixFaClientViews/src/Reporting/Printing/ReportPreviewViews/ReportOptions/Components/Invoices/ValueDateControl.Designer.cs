using DevExpress.XtraEditors;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.Invoices;

partial class ValueDateControl
{
    private ObbenixDateEdit obbenixDateEdit;
    private DescriptionLabel descriptionLabel;

    #region Component Designer generated code

    /// <summary> 
    /// Required method for Designer support - do not modify 
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ValueDateControl));
            this.obbenixDateEdit = new DevExpress.XtraEditors.ObbenixDateEdit();
            this.descriptionLabel = new DevExpress.XtraEditors.DescriptionLabel();
            ((System.ComponentModel.ISupportInitialize)(this.obbenixDateEdit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.obbenixDateEdit.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // obbenixDateEdit
            // 
            resources.ApplyResources(this.obbenixDateEdit, "obbenixDateEdit");
            this.obbenixDateEdit.Name = "obbenixDateEdit";
            this.obbenixDateEdit.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.obbenixDateEdit.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("obbenixDateEdit.Properties.Appearance.Font")));
            this.obbenixDateEdit.Properties.Appearance.Options.UseFont = true;
            this.obbenixDateEdit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("obbenixDateEdit.Properties.Buttons"))))});
            this.obbenixDateEdit.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("obbenixDateEdit.Properties.CalendarTimeProperties.Buttons"))))});
            this.obbenixDateEdit.Properties.MaskSettings.Set("mask", "d");
            this.obbenixDateEdit.Properties.MaskSettings.Set("useAdvancingCaret", true);
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("descriptionLabel.Appearance.Font")));
            this.descriptionLabel.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.descriptionLabel, "descriptionLabel");
            this.descriptionLabel.Name = "descriptionLabel";
            // 
            // ValueDateControl
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ValueDateControl.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            this.Controls.Add(this.obbenixDateEdit);
            this.Controls.Add(this.descriptionLabel);
            this.DoubleBuffered = true;
            resources.ApplyResources(this, "$this");
            this.Name = "ValueDateControl";
            this.SubTitle = "Value date";
            this.Title = "Value date";
            this.Controls.SetChildIndex(this.descriptionLabel, 0);
            this.Controls.SetChildIndex(this.obbenixDateEdit, 0);
            ((System.ComponentModel.ISupportInitialize)(this.obbenixDateEdit.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.obbenixDateEdit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
    }

    #endregion
}
