/*
 * A report-options section that lays out option check editors in a flow panel and binds them to a
 * view model. The option collection is built after InitializeComponent and regenerates its items
 * whenever the designer changes the component. Bind collects the panel's OptionCheckEdit children
 * and localizes their texts through the resource callback. It then ties each editor's EditValue to
 * the matching dynamic option and, for a CoaReportOptionsViewModel, links the empty-item editor to
 * that view model.
 */
using System.ComponentModel;
using System.Drawing;
using System.Reactive.Disposables;
using System.Windows.Forms;
using DevExpress.Utils;
using Obbenix.Fa.Client.Framework.Common;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;

public class BaseOptionsControl : SectionControl
{
    private readonly CommonOptionCollection _options;
    private IContainer components;
    private FlowLayoutPanel flowLayoutPanel;

    public BaseOptionsControl()
    {
        InitializeComponent();
        // The collection is given this control and is created only after the designer-built
        // children exist.
        _options = new CommonOptionCollection(this);
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public CommonOptionCollection Options => _options;

    public FlowLayoutPanel FlowLayoutPanel => flowLayoutPanel;

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public ControlCollection PanelControls => flowLayoutPanel.Controls;

    protected override void OnDesignComponentChanging()
    {
        base.OnDesignComponentChanging();
        _options.GenerateItems();
    }

    public virtual void Bind(BaseReportOptionsViewModel vm, CompositeDisposable disposables)
    {
        // Only OptionCheckEdit children count, and ToArray takes one snapshot so the resource pass
        // and the binding loop see the same editors.
        var items = flowLayoutPanel.Controls.OfType<OptionCheckEdit>().ToArray();

        // The local ApplyResources is passed as a callback that receives the
        // ComponentResourceManager used for this section.
        ControlHelper.ApplyResources(this, vm, resources => ApplyResources(items, resources));

        foreach (var item in items)
        {
            var opt = item.OptionName;
            // Editors whose option name is absent from the view model's options stay unbound
            // instead of failing.
            if (vm.Options.ContainsOption(opt))
                item.CheckEdit.BindDynamicOptions("EditValue", vm.Options, opt, disposables);
        }

        if (vm is CoaReportOptionsViewModel coaVm)
        {
            // Only the first editor whose Option equals the view model's empty-item option is
            // wired; if none matches, nothing is bound.
            if (items.Where(x => x.Option == coaVm.GetEmptyItemOption).FirstOrDefault() is { } emptyItemOption)
            {
                emptyItemOption.Bind(coaVm, "Enabled", "EnableEmptyItem", disposables);
            }
        }
    }

    private void ApplyResources(OptionCheckEdit[] items, ComponentResourceManager resources)
    {
        foreach (var item in items)
        {
            var opt = item.Option.ToString();
            // The lookup key is the option value's ToString(), so each option needs a resource
            // entry under that exact name.
            var resourceString = resources.GetString(opt, out var key);
            // The attribute name appears only in the missing-localization tooltip text.
            var optionName = item.Option.GetAttribute<NameAttribute>().Name;

            // A null or empty translation keeps the editor's existing text and turns its
            // foreground red, which marks the gap at a glance.
            if (string.IsNullOrEmpty(resourceString))
            {
                item.Properties.Appearance.Options.UseForeColor = true;
                var toolTip = new ToolTipItem
                {
                    Text = $"Localization missing for '{optionName}'"
                };
                toolTip.Appearance.ForeColor = item.Properties.Appearance.ForeColor = Color.Red;
                toolTip.Appearance.Options.UseForeColor = true;
            }
            else
            {
                item.Text = resourceString;
            }
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        var resources = new ComponentResourceManager(typeof(BaseOptionsControl));
        flowLayoutPanel = new FlowLayoutPanel();
        ((ISupportInitialize)this).BeginInit();
        SuspendLayout();
        // 
        // flowLayoutPanel
        // 
        resources.ApplyResources(flowLayoutPanel, "flowLayoutPanel");
        flowLayoutPanel.Name = "flowLayoutPanel";
        // 
        // BaseOptionsControl
        // 
        Appearance.BackColor = Color.White;
        Appearance.Font = (Font)resources.GetObject("BaseOptionsControl.Appearance.Font");
        Appearance.Options.UseBackColor = true;
        Appearance.Options.UseFont = true;
        Controls.Add(flowLayoutPanel);
        Name = "BaseOptionsControl";
        PaddingBottom = 10;
        resources.ApplyResources(this, "$this");
        Title = "Other options";
        Controls.SetChildIndex(flowLayoutPanel, 0);
        ((ISupportInitialize)this).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }
}
