/*
 * Lets the user choose which VAT control checks to apply, from a list rebuilt each time the view
 * is activated. Activation clears the old check boxes and creates one per available definition,
 * sorting it into the error or warning panel and pre-checking it if its message is in the view
 * model's current selection. The select-all box and the individual boxes keep each other in sync,
 * with a shared suppression flag stopping their change handlers from triggering one another. Apply
 * writes the checked definitions back to the view model and runs its apply command; Cancel runs
 * its close command.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Reactive.Disposables;
using System.Reactive.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Obbenix.Fa.Client.Framework.Presentation.Vats;
using Obbenix.Fa.Client.Framework.Presentation.Vats.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Vats.VatControl;
using Obbenix.Fa.Shared.Dto.Vat;
using ReactiveUI;
using Obbenix.Fa.Client.Views.Common.Style;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components.CheckOptions;

namespace Obbenix.Fa.Client.Views.Vats;

public partial class VatChecksSelectionView : XtraUserControl, IViewFor<VatChecksSelectionViewModel>
{
    /// <summary>
    /// Every check box created for the current definitions, in definition order across both panels;
    /// this list drives select-all, syncing and Apply.
    /// </summary>
    private readonly List<VatControlOptionCheckEdit> _dynamicChecks = new();
    /// <summary>
    /// While true, both change handlers return at once, so changes made from code do not start a
    /// chain of further changes.
    /// </summary>
    private bool _suppressEvents;

    public VatChecksSelectionView()
    {
        BackColor = AppColors.NeutralBackground1.Color;
        InitializeComponent();

        // Clearing the maximum size lets the panels grow with any number of checks.
        panelErrorChecks.MaximumSize = Size.Empty;
        panelWarningChecks.MaximumSize = Size.Empty;
        chkSelectAll.CheckEdit.Location = new System.Drawing.Point(9, 0);
        chkSelectAll.CheckEdit.Text = VatLocalization.VatChecksSelection_SelectAll;

        this.WhenActivated(OnWhenActivated);
    }

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public VatChecksSelectionViewModel? ViewModel { get; set; }

    object? IViewFor.ViewModel
    {
        get => ViewModel;
        set => ViewModel = (value as VatChecksSelectionViewModel)!;
    }

    // ------------------------------------------------------------------ //
    //  Lifecycle
    // ------------------------------------------------------------------ //

    private void OnWhenActivated(CompositeDisposable disposables)
    {
        if (ViewModel is null)
        {
            return;
        }

        _suppressEvents = true;
        try
        {
            // A null selection becomes an empty set, so every box starts unchecked.
            var selected = ViewModel.SelectedChecks?.Select(s => s.Message).ToHashSet()
                           ?? new HashSet<VatControlMessageEnum>();

            ClearDynamicChecks();
            PopulateChecks(ViewModel.AvailableChecks, selected);

            // The count test is needed because All is true on an empty list; with no checks,
            // select-all stays unchecked.
            chkSelectAll.Checked = _dynamicChecks.Count > 0 && _dynamicChecks.All(c => c.Checked);
            RecalculateHeight();
        }
        finally
        {
            _suppressEvents = false;
        }

        // The focus call is queued on the UI message loop, so it runs after activation finishes.
        BeginInvoke(new Action(() => chkSelectAll.Focus()));
    }

    // ------------------------------------------------------------------ //
    //  Dynamic check list
    // ------------------------------------------------------------------ //

    private void ClearDynamicChecks()
    {
        foreach (var chk in _dynamicChecks)
        {
            // Unsubscribing before disposing keeps a disposed box from calling back into this
            // view.
            chk.CheckEdit.CheckedChanged -= OnIndividualCheckedChanged;
            chk.Parent?.Controls.Remove(chk);
            chk.Dispose();
        }

        _dynamicChecks.Clear();

        RemoveNonLabelChildren(panelErrorChecks, labelError);
        RemoveNonLabelChildren(panelWarningChecks, labelWarning);
    }

    private static void RemoveNonLabelChildren(FlowLayoutPanel panel, Control labelToKeep)
    {
        // The snapshot with ToArray is needed because removing from Controls while enumerating it
        // would change the collection under the loop.
        foreach (var ctrl in panel.Controls.Cast<Control>().Where(c => !ReferenceEquals(c, labelToKeep)).ToArray())
        {
            panel.Controls.Remove(ctrl);
            ctrl.Dispose();
        }
    }

    private void PopulateChecks(IEnumerable<VatControlMessageDefinition>? definitions,
                                HashSet<VatControlMessageEnum> selected)
    {
        if (definitions is null)
        {
            return;
        }

        // The width is read once, so every box gets the same width even as the panels fill.
        var width = flowContent.ClientSize.Width; 
        // Layout is suspended while adding, and ResumeLayout(true) then lays out once, instead of
        // once per added box.
        panelErrorChecks.SuspendLayout();
        panelWarningChecks.SuspendLayout();

        foreach (var def in definitions)
        {
            if (def is null)
            {
                continue;
            }

            var chk = CreateCheck(def, selected, width);
            if (def.IsError)
            {
                panelErrorChecks.Controls.Add(chk);
            }
            else
            {
                panelWarningChecks.Controls.Add(chk);
            }

            _dynamicChecks.Add(chk);
        }

        panelErrorChecks.ResumeLayout(true);
        panelWarningChecks.ResumeLayout(true);
    }

    private VatControlOptionCheckEdit CreateCheck(VatControlMessageDefinition def,
                                                  HashSet<VatControlMessageEnum> selected,
                                                  int width)
    {
        var chk = new VatControlOptionCheckEdit
        {
            MessageDefinition = def
        };

        chk.Text = def.Text;

        // Checked is set before the handler is attached, so the initial state raises no sync.
        chk.Checked = selected.Contains(def.Message);
        chk.Margin = new Padding(0, 4, 0, 0);
        // Equal minimum, maximum and actual sizes pin each box at 32 pixels high, so the flow
        // panels cannot stretch or shrink it.
        chk.MaximumSize = new Size(width, 32);
        chk.MinimumSize = new Size(width, 32);
        chk.Size = new Size(width, 32);
        chk.Properties.Caption = def.Text;
        chk.CheckEdit.Size = new Size(width, 32);
        chk.CheckEdit.MinimumSize = new Size(width, 32);
        chk.CheckEdit.CheckedChanged += OnIndividualCheckedChanged;

        return chk;
    }

    private void RecalculateHeight()
    {
        // This relies on the layout already done in PopulateChecks. For example, with
        // flowContent.Bottom 300 and a bottom padding of 10, contentBottom is 318; adding a
        // 50-pixel bottom panel and no padding gives 368. Any total under 200 is raised to 200.
        var contentBottom = flowContent.Bottom + panelFill.Padding.Bottom + 8;
        var totalHeight = contentBottom + panelBottom.Height + Padding.Top + Padding.Bottom;
        Height = Math.Max(totalHeight, 200);
    }

    // ------------------------------------------------------------------ //
    //  Select-all / individual check sync
    // ------------------------------------------------------------------ //

    private void OnSelectAllChanged(object sender, EventArgs e)
    {
        if (_suppressEvents)
        {
            return;
        }

        // Without suppression, checking the first of three boxes would make the individual handler
        // see "not all checked" and uncheck select-all partway through the loop.
        _suppressEvents = true;
        try
        {
            var isChecked = chkSelectAll.Checked;
            foreach (var chk in _dynamicChecks)
            {
                chk.Checked = isChecked;
            }
        }
        finally
        {
            _suppressEvents = false;
        }
    }

    private void OnIndividualCheckedChanged(object sender, EventArgs e)
    {
        if (_suppressEvents)
        {
            return;
        }

        var allChecked = _dynamicChecks.Count > 0 && _dynamicChecks.All(c => c.Checked);
        if (chkSelectAll.Checked != allChecked)
        {
            // Without suppression, unchecking one box would set select-all to false, and its
            // handler would then uncheck every box.
            _suppressEvents = true;
            try
            {
                chkSelectAll.Checked = allChecked;
            }
            finally
            {
                _suppressEvents = false;
            }
        }
    }

    // ------------------------------------------------------------------ //
    //  Buttons
    // ------------------------------------------------------------------ //

    private void OnApplyClicked(object sender, EventArgs e)
    {
        if (ViewModel is null)
        {
            return;
        }

        // Only checked boxes that carry a definition are kept, in the order of the list.
        ViewModel.SelectedChecks = _dynamicChecks
            .Where(chk => chk.Checked && chk.MessageDefinition is not null)
            .Select(chk => chk.MessageDefinition!)
            .ToArray();

        // Execute only returns an observable; subscribing is what makes the command run.
        ViewModel.ApplyCommand.Execute().Subscribe();
    }

    private void OnCancelClicked(object sender, EventArgs e)
    {
        if (ViewModel is null)
        {
            return;
        }

        ViewModel.CloseCommand.Execute().Subscribe();
    }
}
