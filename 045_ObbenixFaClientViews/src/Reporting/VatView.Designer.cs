using DevExpress.Utils;
using System.ComponentModel;
using DevExpress.LookAndFeel;
using DevExpress.Mvvm;
using Obbenix.Fa.Client.Framework.Presentation.Vats;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Extensions;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Common;
using Resources = Obbenix.Fa.Client.Views.Properties.Resources;
using Obbenix.Fa.Client.Views.Module;

namespace Obbenix.Fa.Client.Views.Reporting;

public class VatView : ModuleView, IViewFor<VatViewModel>
{
    private IContainer components;

    [Browsable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public VatViewModel ViewModel { get; set; }

    #region Init

    public VatView()
    {
        InitializeComponent();

        if (this.IsInDesignMode()) return;

        NavViewControl.ShowSubtitleAsTabName = true;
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
        this.components = new System.ComponentModel.Container();
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(VatView));
        this.SuspendLayout();
        // 
        // VatView
        // 
        this.ResumeLayout(false);

    }
}
