using System.Reactive.Disposables;
using System.ComponentModel;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.ControlViewModels;
using Obbenix.Fa.Client.Views.Common.Controls;
using Obbenix.Fa.Client.Views.Common.Helpers;
using Obbenix.Fa.Client.Views.Properties;
using Obbenix.Fa.Client.Views.Reporting.ReportOptions.Components;

namespace Obbenix.Fa.Client.Views.Reporting.Printing.ReportPreviewViews.ReportOptions.Components;

public class SectionDateRangeControl : SectionControl
{
    private IContainer components;
    private DateRangeControl dateRangeControl;

    /// <summary>
    /// Set in the Designer in order to avoid runtime errors.
    /// </summary>
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    [EditorBrowsable(EditorBrowsableState.Always)]
    public DateRangeControl.DateRangeSelectionStyle SelectionStyle
    {
        // Forwards to the inner date range control, so the designer stores one value on this
        // section rather than on the child.
        get => dateRangeControl.SelectionStyle;
        set => dateRangeControl.SelectionStyle = value;
    }

    /// <summary>
    /// Set by the designers of the views that show this section; the section keeps the value.
    /// </summary>
    [Browsable(true)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public bool DownArrowVisible { get; set; }

    public SectionDateRangeControl()
    {
        InitializeComponent();
    }

    /// <summary>
    /// The localized "lbl_Title.Text" resource replaces the title when present. Otherwise the
    /// designer title "Period" stays.
    /// </summary>
    public void AssignDateRange(DateRangeViewModel dateRangeViewModel, CompositeDisposable disposables)
    {
        ControlHelper.ApplyResources(this, dateRangeViewModel, resources => Title = resources.GetString("lbl_Title.Text") ?? Title);
            
        dateRangeControl.AssignDateRange(dateRangeViewModel, disposables);
    }

    /// <summary>
    /// Releases the designer-created components. The field stays null when none were added.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && (components != null))
        {
            components.Dispose();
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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SectionDateRangeControl));
            dateRangeControl = new DateRangeControl();
            ((ISupportInitialize)dateRangeControl).BeginInit();
            ((ISupportInitialize)this).BeginInit();
            SuspendLayout();
            // 
            // dateRangeControl
            // 
            resources.ApplyResources(dateRangeControl, "dateRangeControl");
            dateRangeControl.Name = "dateRangeControl";
            dateRangeControl.SelectionStyle = Obbenix.Fa.Client.Views.Common.Controls.DateRangeControl.DateRangeSelectionStyle.WithFYAndPY; // If we set in the properties, the InitializeComponent will add a dateRangeControl.SelectionStyle assignment automatically and only to the dateRangeControl.
            // 
            // SectionDateRangeControl
            // 
            Appearance.BackColor = (Color)resources.GetObject("SectionDateRangeControl.Appearance.BackColor");
            Appearance.Options.UseBackColor = true;
            resources.ApplyResources(this, "$this");
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(dateRangeControl);
            DoubleBuffered = true; // This prevents the flickering when the control is redrawn.
            Name = "SectionDateRangeControl";
            Title = "Period";
            Controls.SetChildIndex(dateRangeControl, 0);
            ((ISupportInitialize)dateRangeControl).EndInit();
            ((ISupportInitialize)this).EndInit();
            ResumeLayout(false);
            PerformLayout();
    }

    #endregion
}
