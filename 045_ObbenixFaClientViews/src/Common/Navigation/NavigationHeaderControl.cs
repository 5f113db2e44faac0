/*
 * Renders a title, subtitle, description and image through an HTML template bound to the control
 * itself, and keeps its background on the skin's neutral color. The template's DataContext is set
 * at construction, on handle creation and in EndUpdate, and the skin-change subscription lasts
 * from handle creation to handle destruction.
 */
using System.ComponentModel;
using DevExpress.LookAndFeel;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Views.Common.Style;

namespace Obbenix.Fa.Client.Views.Common.Navigation;

public partial class NavigationHeaderControl : XtraUserControl, INotifyPropertyChanged
{
    /// <summary>
    /// Handlers are accepted but dropped and no event is raised, so changed properties show up when
    /// DataContext is reassigned or RefreshDataContext is called.
    /// </summary>
    public event PropertyChangedEventHandler? PropertyChanged
    {
        add { }
        remove { }
    }

    public bool HasDescription => !string.IsNullOrEmpty(Description);
    public bool HasSubtitle => !string.IsNullOrEmpty(Subtitle);

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string Title { get; set; } = ReportingLocalization.Title;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string Subtitle { get; set; } = ReportingLocalization.Subtitle;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string Description { get; set; } = ReportingLocalization.Description;

    /// <summary>
    /// Must name an image in the collection assigned to HtmlImages; the default matches one of the
    /// designer's entries.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string ImageName { get; set; } = "Image";

    public NavigationHeaderControl()
    {
        InitializeComponent();
        DoubleBuffered = true;
        htmlContentControl.DataContext = this;
        if (this.IsInDesignMode())
            return;
        SetSkinColors();
    }

    protected override void OnHandleCreated(EventArgs e)
    {
        base.OnHandleCreated(e);
        if (htmlContentControl is not null)
            htmlContentControl.DataContext = this;
        if (this.IsInDesignMode())
            return;
        // Subscribed per handle and removed in OnHandleDestroyed, so a recreated handle subscribes
        // again without stacking handlers on the shared look-and-feel object.
        UserLookAndFeel.Default.StyleChanged += OnPaletteChanged;
    }

    protected override void OnHandleDestroyed(EventArgs e)
    {
        UserLookAndFeel.Default.StyleChanged -= OnPaletteChanged;
        base.OnHandleDestroyed(e);
    }

    private void OnPaletteChanged(object? sender, EventArgs e)
    {
        SetSkinColors();
    }

    private void SetSkinColors()
    {
        var baseColor = AppColors.NeutralBackground1.Color;

        BackColor = baseColor;
    }

    public void InitImages(SvgImageCollection svgImages)
    {
        // Replaces the designer's image collection; ImageName must then name an image in the new
        // one.
        htmlContentControl.HtmlImages = svgImages;
    }

    public void BeginUpdate()
    {
        // BeginUpdate and EndUpdate must be paired, since each layout suspension needs its resume;
        // between them the HTML is hidden and unbound, so property changes do not render one by
        // one.
        SuspendLayout();
        if (htmlContentControl is not null)
        {
            htmlContentControl.Visible = false;
            htmlContentControl.SuspendLayout();
            htmlContentControl.DataContext = null;
        }
    }

    public void EndUpdate()
    {
        if (htmlContentControl is not null)
        {
            // Rebinding after BeginUpdate's null reattaches the template to the current property
            // values.
            htmlContentControl.DataContext = this;
            htmlContentControl.ResumeLayout(true);
            htmlContentControl.Visible = true;
        }

        ResumeLayout(true);
    }

    public void RefreshDataContext()
    {
        htmlContentControl.RefreshDataContext();
    }
}
