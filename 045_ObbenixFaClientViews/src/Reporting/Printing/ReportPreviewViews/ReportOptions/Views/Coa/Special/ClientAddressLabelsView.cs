/*
 * Shows one tenant section, 537 pixels wide, as the options panel for client address labels. The
 * constructor builds the layout. On activation the view model and the received CompositeDisposable
 * are handed to the tenant section.
 */
using ReactiveUI;
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.Special;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Views;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Views.Coa.Special;

public partial class ClientAddressLabelsView
    : ClientAddressLabelsViewBase, IViewFor<ClientAddressLabelsViewModel>
{
    public ClientAddressLabelsView()
    {
        InitializeComponent();
    }

    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        // Fails fast when no ViewModel is set, since AssignTenant is given it directly.
        ArgumentNullException.ThrowIfNull(ViewModel, nameof(ViewModel));

        tenantControl.AssignTenant(ViewModel, disposables);

        base.OnWhenActivated(disposables);
    }

    #region Implementation
    #region IDisposable implementation

    protected override void Dispose(bool disposing)
    {
        // The container is released only on an explicit Dispose and only if one was created.
        if (disposing && (components is not null))
            components.Dispose();

        base.Dispose(disposing);
    }

    #endregion IDisposable implementation

    #region IInitializeComponent implementation

    private System.ComponentModel.IContainer? components = null;

    /// <summary>
    /// The single section is 132 high, which is also the view's own height.
    /// </summary>
    private void InitializeComponent()
    {
        tenantControl = new();
        ((System.ComponentModel.ISupportInitialize)tenantControl).BeginInit();
        ((System.ComponentModel.ISupportInitialize)this).BeginInit();
        SuspendLayout();
        // 
        // tenantControl
        // 
        tenantControl.Appearance.BackColor = System.Drawing.Color.White;
        tenantControl.Appearance.Options.UseBackColor = true;
        tenantControl.AutoSize = true;
        tenantControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        tenantControl.Dock = System.Windows.Forms.DockStyle.Top;
        tenantControl.Location = new System.Drawing.Point(0, 0);
        tenantControl.Name = "tenantControl";
        tenantControl.PaddingBottom = 20;
        tenantControl.PaddingSpace = 12;
        tenantControl.PaddingTop = 16;
        tenantControl.Size = new System.Drawing.Size(537, 132);
        tenantControl.SubTitle = "Partner";
        tenantControl.TabIndex = 0;
        tenantControl.Title = "Tenant";
        tenantControl.ViewStyle = TitleControl.Style.WithoutSubTitle;
        //
        // ClientAddressLabelsView
        //
        Appearance.BackColor = System.Drawing.Color.White;
        Appearance.Options.UseBackColor = true;
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
        Controls.Add(tenantControl);
        MaximumSize = new System.Drawing.Size(537, 0);
        MinimumSize = new System.Drawing.Size(537, 0);
        Name = "ClientAddressLabelsView";
        Size = new System.Drawing.Size(537, 132);
        ((System.ComponentModel.ISupportInitialize)tenantControl).EndInit();
        ((System.ComponentModel.ISupportInitialize)this).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    // Individual controls initialization
    private TenantControl tenantControl;

    #endregion IInitializeComponent implementation
    #endregion Implementation
}
