#pragma warning disable
namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components
{
    partial class FinancialRatiosControl
    {
        private Obbenix.Fa.Client.Views.Common.Controls.ObbenixLookUpEdit lookUpFinancialRatios;
        private DevExpress.XtraEditors.DescriptionLabel descriptionLabel;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FinancialRatiosControl));
            this.lookUpFinancialRatios = new Obbenix.Fa.Client.Views.Common.Controls.ObbenixLookUpEdit();
            this.descriptionLabel = new DevExpress.XtraEditors.DescriptionLabel();
            ((System.ComponentModel.ISupportInitialize)(this.lookUpFinancialRatios.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // lookUpFinancialRatios
            // 
            resources.ApplyResources(this.lookUpFinancialRatios, "lookUpFinancialRatios");
            this.lookUpFinancialRatios.Name = "lookUpFinancialRatios";
            this.lookUpFinancialRatios.Properties.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lookUpFinancialRatios.Properties.Appearance.Font")));
            this.lookUpFinancialRatios.Properties.Appearance.Options.UseFont = true;
            this.lookUpFinancialRatios.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(((DevExpress.XtraEditors.Controls.ButtonPredefines)(resources.GetObject("lookUpFinancialRatios.Properties.Buttons"))))});
            this.lookUpFinancialRatios.Properties.Columns.AddRange(new DevExpress.XtraEditors.Controls.LookUpColumnInfo[] {
            new DevExpress.XtraEditors.Controls.LookUpColumnInfo(resources.GetString("lookUpFinancialRatios.Properties.Columns"), resources.GetString("lookUpFinancialRatios.Properties.Columns1"))});
            this.lookUpFinancialRatios.Properties.DisplayMember = "Name";
            this.lookUpFinancialRatios.Properties.ShowHeader = false;
            this.lookUpFinancialRatios.Properties.ValueMember = "Id";
            // 
            // descriptionLabel
            // 
            this.descriptionLabel.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("descriptionLabel.Appearance.Font")));
            this.descriptionLabel.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.descriptionLabel, "descriptionLabel");
            this.descriptionLabel.Name = "descriptionLabel";
            // 
            // FinancialRatiosControl
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("FinancialRatiosControl.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            this.Controls.Add(this.lookUpFinancialRatios);
            this.Controls.Add(this.descriptionLabel);
            this.DoubleBuffered = true;
            resources.ApplyResources(this, "$this");
            this.Name = "FinancialRatiosControl";
            this.SubTitle = "Partner";
            this.Title = "Financial ratios";
            this.Controls.SetChildIndex(this.descriptionLabel, 0);
            this.Controls.SetChildIndex(this.lookUpFinancialRatios, 0);
            ((System.ComponentModel.ISupportInitialize)(this.lookUpFinancialRatios.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion
    }
}
#pragma warning restore
