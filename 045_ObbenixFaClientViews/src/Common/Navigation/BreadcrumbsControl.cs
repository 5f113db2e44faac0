/*
 * Renders a breadcrumb bar through an HTML content control whose data context is the control
 * itself, so the HTML template binds to its properties such as Links. Hovering the element with id
 * "Home" swaps its picture between the outline and solid SVG images, and clicking it calls Home on
 * the application context. Clicking any other element with an id runs the Callback of the first
 * link whose Id matches it. The background follows the current theme through a static StyleChanged
 * subscription, which Dispose removes.
 */
namespace Obbenix.Fa.Client.Views.Common.Navigation;

public partial class BreadcrumbsControl : XtraUserControl, INotifyPropertyChanged
{
    #region Members

    #endregion

    #region Ctor

    public BreadcrumbsControl()
    {
        InitializeComponent();
        // Keeps the HTML surface from taking keyboard focus when the bar is clicked.
        htmlContentControl.AllowFocus = false;
        htmlContentControl.DataContext = this;

        // In the designer the constructor stops here, so it neither hooks the global theme event
        // nor reads application colors.
        if (this.IsInDesignMode())
        {
            return;
        }

        // Update Style when theme is changed
        UserLookAndFeel.Default.StyleChanged += OnPaletteChanged;
        SetSkinColors();
    }

    #endregion

    #region Events

    public event PropertyChangedEventHandler PropertyChanged
    {
        add { }
        remove { }
    }

    #endregion

    #region Events: Designer Support

    #endregion

    #region Properties

    /// <summary>
    /// Defaults to an empty array, so the click lookup never enumerates null before links are
    /// assigned.
    /// </summary>
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public BreadcrumbsLink[] Links { get; set; } = [];

    #endregion

    #region Events: Control

    // Handle theme changes
    private void OnPaletteChanged(object sender, EventArgs e)
    {
        SetSkinColors();
    }

    // Apply colors from Brandconcept
    private void SetSkinColors()
    {
        Color color = AppColors.NeutralBackground1.Color;
        BackColor = color;
    }

    /// <summary>
    /// Only the element with id "Home" reacts, and only if it is an image; the name given must be a
    /// key in the SVG collection used as HtmlImages.
    /// </summary>
    private static void ChangeImage(DxHtmlElementMouseEventArgs e,
                                    string imageName)
    {
        if ((e != null) && (e.ElementId == "Home"))
        {
            if (e.Element is DxHtmlImageElement img)
            {
                img.Src = imageName;
            }
        }
    }

    private void HtmlContentControl_ElementMouseOut(object sender,
                                                    DxHtmlElementMouseEventArgs e)
    {
        ChangeImage(e, "HomeImage");
    }

    private void HtmlContentControl_ElementMouseOver(object sender,
                                                     DxHtmlElementMouseEventArgs e)
    {
        ChangeImage(e, "HomeImageSolid");
    }

    private void HtmlContentControl_ElementMouseClick(object sender,
                                                      DxHtmlElementMouseEventArgs e)
    {
        // Elements without an id, such as separators or text, are ignored.
        if (string.IsNullOrEmpty(e.Element.Id))
        {
            return;
        }

        if (e.Element.Id == "Home")
        {
            this.GetRequiredService<IApplicationContext>().Home();
            return;
        }

        // The first link whose Id matches wins if ids repeat; with no match nothing happens.
        var link = Links.Where(i => i.Id == e.ElementId)
                        .FirstOrDefault();

        link?.Callback.Invoke();
    }

    #endregion

    #region Public methods

    /// <summary>
    /// Makes the HTML control re-read its bindings, for example after Links is replaced.
    /// </summary>
    public void RefreshDataContext()
    {
        htmlContentControl.RefreshDataContext();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            // UserLookAndFeel.Default is static, so without this the event would keep the disposed
            // control reachable and still receive theme changes.
            UserLookAndFeel.Default.StyleChanged -= OnPaletteChanged;
        }

        if (disposing && (components != null))
        {
            components.Dispose();
        }

        base.Dispose(disposing);
    }

    #endregion
}
