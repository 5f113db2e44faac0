using DevExpress.XtraEditors;
using DevExpress.XtraEditors.DXErrorProvider;
using System.ComponentModel;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components.Invoices;

partial class ThreePeriodControl
{
    /// <summary> 
    /// Required designer variable.
    /// </summary>
    private IContainer components;

    private DescriptionLabel lblFirstPeriod;
    private DescriptionLabel lblSecondPeriod;
    private DescriptionLabel lblThirdPeriod;
    private Common.Controls.DateRangeControl dateRangeControl1;
    private Common.Controls.DateRangeControl dateRangeControl2;
    private Common.Controls.DateRangeControl dateRangeControl3;

    /// <summary> 
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            this.components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ThreePeriodControl));
            this.dateRangeControl1 = new Obbenix.Fa.Client.Views.Common.Controls.DateRangeControl();
            this.lblFirstPeriod = new DevExpress.XtraEditors.DescriptionLabel();
            this.dateRangeControl2 = new Obbenix.Fa.Client.Views.Common.Controls.DateRangeControl();
            this.lblSecondPeriod = new DevExpress.XtraEditors.DescriptionLabel();
            this.dateRangeControl3 = new Obbenix.Fa.Client.Views.Common.Controls.DateRangeControl();
            this.lblThirdPeriod = new DevExpress.XtraEditors.DescriptionLabel();
            ((System.ComponentModel.ISupportInitialize)(this.dateRangeControl1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateRangeControl2)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateRangeControl3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this)).BeginInit();
            this.SuspendLayout();
            // 
            // dateRangeControl1
            // 
            this.dateRangeControl1.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("dateRangeControl1.Appearance.BackColor")));
            this.dateRangeControl1.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.dateRangeControl1, "dateRangeControl1");
            this.dateRangeControl1.Name = "dateRangeControl1";
            this.dateRangeControl1.SelectionStyle = Obbenix.Fa.Client.Views.Common.Controls.DateRangeControl.DateRangeSelectionStyle.WithFY;
            // 
            // lblFirstPeriod
            // 
            this.lblFirstPeriod.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblFirstPeriod.Appearance.Font")));
            this.lblFirstPeriod.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblFirstPeriod, "lblFirstPeriod");
            this.lblFirstPeriod.Name = "lblFirstPeriod";
            // 
            // dateRangeControl2
            // 
            this.dateRangeControl2.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("dateRangeControl2.Appearance.BackColor")));
            this.dateRangeControl2.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.dateRangeControl2, "dateRangeControl2");
            this.dateRangeControl2.Name = "dateRangeControl2";
            this.dateRangeControl2.SelectionStyle = Obbenix.Fa.Client.Views.Common.Controls.DateRangeControl.DateRangeSelectionStyle.WithFY;
            // 
            // lblSecondPeriod
            // 
            this.lblSecondPeriod.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblSecondPeriod.Appearance.Font")));
            this.lblSecondPeriod.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblSecondPeriod, "lblSecondPeriod");
            this.lblSecondPeriod.Name = "lblSecondPeriod";
            // 
            // dateRangeControl3
            // 
            this.dateRangeControl3.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("dateRangeControl3.Appearance.BackColor")));
            this.dateRangeControl3.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this.dateRangeControl3, "dateRangeControl3");
            this.dateRangeControl3.Name = "dateRangeControl3";
            this.dateRangeControl3.SelectionStyle = Obbenix.Fa.Client.Views.Common.Controls.DateRangeControl.DateRangeSelectionStyle.WithFY;
            // 
            // lblThirdPeriod
            // 
            this.lblThirdPeriod.Appearance.Font = ((System.Drawing.Font)(resources.GetObject("lblThirdPeriod.Appearance.Font")));
            this.lblThirdPeriod.Appearance.Options.UseFont = true;
            resources.ApplyResources(this.lblThirdPeriod, "lblThirdPeriod");
            this.lblThirdPeriod.Name = "lblThirdPeriod";
            // 
            // ThreePeriodControl
            // 
            this.Appearance.BackColor = ((System.Drawing.Color)(resources.GetObject("ThreePeriodControl.Appearance.BackColor")));
            this.Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.dateRangeControl3);
            this.Controls.Add(this.lblThirdPeriod);
            this.Controls.Add(this.dateRangeControl2);
            this.Controls.Add(this.lblSecondPeriod);
            this.Controls.Add(this.dateRangeControl1);
            this.Controls.Add(this.lblFirstPeriod);
            this.DoubleBuffered = true;
            this.Name = "ThreePeriodControl";
            this.Title = "Period";
            this.Controls.SetChildIndex(this.lblFirstPeriod, 0);
            this.Controls.SetChildIndex(this.dateRangeControl1, 0);
            this.Controls.SetChildIndex(this.lblSecondPeriod, 0);
            this.Controls.SetChildIndex(this.dateRangeControl2, 0);
            this.Controls.SetChildIndex(this.lblThirdPeriod, 0);
            this.Controls.SetChildIndex(this.dateRangeControl3, 0);
            ((System.ComponentModel.ISupportInitialize)(this.dateRangeControl1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateRangeControl2)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dateRangeControl3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
    }

    #endregion
}
