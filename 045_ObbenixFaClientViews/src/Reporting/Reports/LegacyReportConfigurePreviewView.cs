/*
 * Legacy variant of the report configure-preview view that exposes a typed ReactiveUI view model
 * and, on activation, feeds the view model's side settings into the side settings view.
 */
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses.Module;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Report;
using System.ComponentModel;
using System.Reactive.Disposables;
using ReactiveUI;
using System.Reactive.Linq;

namespace Obbenix.Fa.Client.Views.Reporting.Reports;

public class LegacyReportConfigurePreviewView : ReportConfigurePreviewView, IViewFor<LegacyReportConfigurePreviewViewModel>
{
    private IContainer? components;

    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new LegacyReportConfigurePreviewViewModel? ViewModel
    {
        // The as-cast yields null when the assigned view model is of another type.
        get => ((IViewFor)this).ViewModel as LegacyReportConfigurePreviewViewModel;
        set => ((IViewFor)this).ViewModel = value;
    }

    public override Padding PreviewPadding => Padding.Empty;

    public LegacyReportConfigurePreviewView()
    {
        InitializeComponent();
    }

    protected override void OnWhenActivated(CompositeDisposable disposables)
    {
        base.OnWhenActivated(disposables);

        // Activation fails fast without a view model, before any padding or bindings are set.
        ArgumentNullException.ThrowIfNull(ViewModel);
        panelHotOptions.Padding = new Padding{Bottom=16};

        // Each non-null SideSettings value is pushed to sideSettingsView with this view as its
        // owner; the subscription ends when the view deactivates.
        ViewModel
            .WhenAnyValue(x => x.SideSettings)
            .WhereNotNull()
            .Subscribe(vm =>
            {
                sideSettingsView.OwnerControl = this;
                sideSettingsView.ViewModel = vm;
            }).DisposeWith(disposables);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        SuspendLayout();
        // 
        // LegacyReportConfigurePreviewView
        // 
        Appearance.BackColor = Color.White;
        Appearance.Options.UseBackColor = true;
        AutoScaleDimensions = new SizeF(6F, 13F);
        Name = "LegacyReportConfigurePreviewView";
        Padding = new Padding(0);
        ResumeLayout(false);
        PerformLayout();

    }
}
