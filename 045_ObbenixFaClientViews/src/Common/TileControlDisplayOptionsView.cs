/*
 * Shows two labelled toggle switches bound two-way to a view model's ShowDescription and
 * ShowGrouping. On activation it applies resources, creates the bindings, focuses the description
 * switch and watches the view model. When AllowGrouping is false, the grouping switch and its
 * label are hidden, and the control and its parent shrink to MinimumSize.Height. Every binding and
 * subscription is tied to the activation's disposables.
 */
using DevExpress.XtraEditors;
using ReactiveUI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows.Forms;
using Obbenix.Fa.Client.Framework.Presentation.Common;
using Obbenix.Fa.Client.Views.Common.Helpers;

namespace Obbenix.Fa.Client.Views.Common;

public class TileControlDisplayOptionsView : XtraUserControl, IViewFor<TileControlDisplayOptionsViewModel>
{
    private IContainer? components = null;
    private DescriptionLabel lblDescriptions;
    private ObbenixToggleSwitch toggleSwitchDescription;
    private DescriptionLabel lblGrouping;
    private ObbenixToggleSwitch toggleSwitchGrouping;
    private Panel panelToggleDescription;
    private Panel panelToggleGrouping;

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    public TileControlDisplayOptionsViewModel? ViewModel { get; set; }

    /// <summary>
    /// Because of the as cast, assigning an object that is not a TileControlDisplayOptionsViewModel
    /// through this interface stores null.
    /// </summary>
    object? IViewFor.ViewModel
    {
        get { return ViewModel; }
        set { ViewModel = value as TileControlDisplayOptionsViewModel; }
    }


    public TileControlDisplayOptionsView()
    {
        InitializeComponent();
        this.WhenActivated(OnWhenActivated);
    }

    /// <summary>
    /// This only shrinks: when grouping is allowed the height is left as it is, so a control that
    /// was shrunk does not grow back here.
    /// </summary>
    private void AdjustHeight(bool allowGrouping)
    {
        if (!allowGrouping)
        {
            if (Parent != null)
                Parent.Height = MinimumSize.Height;
            Height = MinimumSize.Height;
        }
    }

    private void OnWhenActivated(CompositeDisposable disposables)
    {
        // Activation needs the view model to be assigned first; otherwise it throws
        // ArgumentNullException.
        ArgumentNullException.ThrowIfNull(ViewModel);
        
        ControlHelper.ApplyResources(this, ViewModel);
        
        this.Bind(ViewModel, x => x.ShowDescription, x => x.toggleSwitchDescription.EditValue).DisposeWith(disposables);
        this.Bind(ViewModel, x => x.ShowGrouping, x => x.toggleSwitchGrouping.EditValue).DisposeWith(disposables);

        toggleSwitchDescription.Focus();

        // The outer subscription runs for each non-null view model assigned. It applies
        // AllowGrouping at once, then subscribes to later AllowGrouping changes, which are moved
        // onto the main thread scheduler because they change controls.
        this.WhenAnyValue(v => v.ViewModel)
            .WhereNotNull()
            .Subscribe(vm =>
            {
                var visible = vm.AllowGrouping;

                toggleSwitchGrouping.Visible = visible;
                lblGrouping.Visible = visible;
                AdjustHeight(visible);

                vm.WhenAnyValue(x => x.AllowGrouping)
                  .ObserveOn(RxApp.MainThreadScheduler)
                  .Subscribe(a =>
                  {
                      toggleSwitchGrouping.Visible = a;
                      lblGrouping.Visible = a;
                      AdjustHeight(a);
                  }).DisposeWith(disposables);
            }).DisposeWith(disposables);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();

        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout: fonts, texts and positions come from the resource file, and each switch
    /// sits in its own panel.
    /// </summary>
    private void InitializeComponent()
    {
        ComponentResourceManager resources = new ComponentResourceManager(typeof(TileControlDisplayOptionsView));
        lblDescriptions = new DescriptionLabel();
        toggleSwitchDescription = new ObbenixToggleSwitch();
        lblGrouping = new DescriptionLabel();
        toggleSwitchGrouping = new ObbenixToggleSwitch();
        panelToggleDescription = new Panel();
        panelToggleGrouping = new Panel();
        ((ISupportInitialize)toggleSwitchDescription.Properties).BeginInit();
        ((ISupportInitialize)toggleSwitchGrouping.Properties).BeginInit();
        panelToggleDescription.SuspendLayout();
        panelToggleGrouping.SuspendLayout();
        SuspendLayout();
        // 
        // lblDescriptions
        // 
        lblDescriptions.AllowHtmlString = true;
        lblDescriptions.Appearance.Font = (Font)resources.GetObject("lblDescriptions.Appearance.Font");
        lblDescriptions.Appearance.Options.UseFont = true;
        lblDescriptions.Appearance.Options.UseTextOptions = true;
        lblDescriptions.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
        resources.ApplyResources(lblDescriptions, "lblDescriptions");
        lblDescriptions.Name = "lblDescriptions";
        // 
        // toggleSwitchDescription
        // 
        resources.ApplyResources(toggleSwitchDescription, "toggleSwitchDescription");
        toggleSwitchDescription.Name = "toggleSwitchDescription";
        toggleSwitchDescription.Properties.Appearance.Font = (Font)resources.GetObject("toggleSwitchDescription.Properties.Appearance.Font");
        toggleSwitchDescription.Properties.Appearance.Options.UseFont = true;
        toggleSwitchDescription.Properties.EditorToThumbWidthRatio = 2F;
        toggleSwitchDescription.Properties.OffText = resources.GetString("toggleSwitchDescription.Properties.OffText");
        toggleSwitchDescription.Properties.OnText = resources.GetString("toggleSwitchDescription.Properties.OnText");
        // 
        // lblGrouping
        // 
        lblGrouping.AllowHtmlString = true;
        lblGrouping.Appearance.Font = (Font)resources.GetObject("lblGrouping.Appearance.Font");
        lblGrouping.Appearance.Options.UseFont = true;
        lblGrouping.Appearance.Options.UseTextOptions = true;
        lblGrouping.Appearance.TextOptions.VAlignment = DevExpress.Utils.VertAlignment.Center;
        resources.ApplyResources(lblGrouping, "lblGrouping");
        lblGrouping.Name = "lblGrouping";
        // 
        // toggleSwitchGrouping
        // 
        resources.ApplyResources(toggleSwitchGrouping, "toggleSwitchGrouping");
        toggleSwitchGrouping.Name = "toggleSwitchGrouping";
        toggleSwitchGrouping.Properties.Appearance.Font = (Font)resources.GetObject("toggleSwitchGrouping.Properties.Appearance.Font");
        toggleSwitchGrouping.Properties.Appearance.Options.UseFont = true;
        toggleSwitchGrouping.Properties.EditorToThumbWidthRatio = 2F;
        toggleSwitchGrouping.Properties.OffText = resources.GetString("toggleSwitchGrouping.Properties.OffText");
        toggleSwitchGrouping.Properties.OnText = resources.GetString("toggleSwitchGrouping.Properties.OnText");
        // 
        // panelToggleDescription
        // 
        resources.ApplyResources(panelToggleDescription, "panelToggleDescription");
        panelToggleDescription.Controls.Add(toggleSwitchDescription);
        panelToggleDescription.Name = "panelToggleDescription";
        // 
        // panelToggleGrouping
        // 
        resources.ApplyResources(panelToggleGrouping, "panelToggleGrouping");
        panelToggleGrouping.Controls.Add(toggleSwitchGrouping);
        panelToggleGrouping.Name = "panelToggleGrouping";
        // 
        // TileControlDisplayOptionsView
        // 
        resources.ApplyResources(this, "$this");
        AutoScaleMode = AutoScaleMode.Font;
        Controls.Add(panelToggleGrouping);
        Controls.Add(lblGrouping);
        Controls.Add(panelToggleDescription);
        Controls.Add(lblDescriptions);
        Name = "TileControlDisplayOptionsView";
        ((ISupportInitialize)toggleSwitchDescription.Properties).EndInit();
        ((ISupportInitialize)toggleSwitchGrouping.Properties).EndInit();
        panelToggleDescription.ResumeLayout(false);
        panelToggleGrouping.ResumeLayout(false);
        ResumeLayout(false);
    }
}
