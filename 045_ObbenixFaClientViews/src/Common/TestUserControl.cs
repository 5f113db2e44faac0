/*
 * Hosts the inherited date-range section for a TestViewModel. Once the view is activated, it
 * passes the view model's date range with previous year, along with the activation's disposables,
 * to AssignDateRange. On load it undocks itself and paints with the system control color.
 */
using ReactiveUI;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Reactive.Disposables;
using Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;

namespace Obbenix.Fa.Client.Views.Common;

public class TestUserControl : SectionDateRangeControl, IViewFor<TestViewModel>
{
    private IContainer? components = null;

    [Browsable(false)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public new TestViewModel ViewModel
    {
        // The typed property reads and writes the IViewFor.ViewModel slot. A stored object of
        // another type makes the getter throw InvalidCastException, while null passes through the
        // cast.
        get => (TestViewModel)((IViewFor)this).ViewModel!;
        set => ((IViewFor)this).ViewModel = value;
    }

    public TestUserControl()
    {
        InitializeComponent();

        this.WhenActivated((CompositeDisposable disposables) =>
        {
            AssignDateRange(ViewModel.DateRangeWithPreviousYearViewModel, disposables);
        });
    }

    protected override void OnLoad(EventArgs e)
    {
        base.OnLoad(e);
        // Setting Dock to None after base.OnLoad replaces whatever docking was in effect when
        // loading finished.
        Dock = System.Windows.Forms.DockStyle.None;

        Appearance.Options.UseBackColor = true;
        Appearance.BackColor = SystemColors.Control;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();

        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        SuspendLayout();
        // 
        // TestUserControl
        // 
        Name = "TestUserControl";
        Size = new Size(537, 236);
        ResumeLayout(false);
        PerformLayout();
    }
}
