using System.ComponentModel;
using Obbenix.Fa.Client.Framework.Presentation.Reporting;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Extensions;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Module;
using Resources = Obbenix.Fa.Client.Views.Properties.Resources;

namespace Obbenix.Fa.Client.Views.Reporting;

public class ReportingView : ModuleView, IViewFor<ReportingViewModel>
{
    private IContainer components;

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public ReportingViewModel ViewModel { get; set; }

    #region Init

    public ReportingView()
    {
        InitializeComponent();

        if (this.IsInDesignMode()) return;
    }

    #endregion

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        SuspendLayout();
        Appearance.Options.UseBackColor = true;
        AutoScaleDimensions = new SizeF(6F, 13F);
        Margin = new Padding(0);
        Name = "ReportingView";
        ResumeLayout(false);
        PerformLayout();
    }
}
