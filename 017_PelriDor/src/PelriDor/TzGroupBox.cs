/*
 * Provides a group box whose caption comes from a TzLocalizationString created in the constructor
 * with ID 0 and the current Text. Localized text is applied on the UI thread, the caption bounds
 * are reported as a 10-pixel strip at the top of the box in screen coordinates, and Dispose
 * unsubscribes from and releases the localization string, the tooltip and the components.
 */
namespace PelriDor;

using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IxtaVik;

public class TzGroupBox : GroupBox
{
    private System.ComponentModel.Container components = null;

    private ToolTip tooltip = null;
    private TzLocalizationString m_Text;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public int TextID
    {
        get
        {
            return m_Text.LocalizationID;
        }
        set
        {
            m_Text.LocalizationID = value;
        }
    }

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public FlatStyle FlatStyle
    {
        get
        {
            return base.FlatStyle;
        }
        set
        {
            base.FlatStyle = FlatStyle.Standard;
        }
    }

    public TzGroupBox()
    {
        InitControl();
    }

    private void InitControl()
    {
        InitializeComponent();

        tooltip = new ToolTip();

        // TextID starts at 0 until the designer or caller sets it.
        m_Text = new TzLocalizationString(0, Text, this);
        m_Text.LocalizeString += Text_LocalizeString;
        m_Text.UpdateBoundsRequired += Text_UpdateBoundsRequired;
    }

    private void DoneControl()
    {
        if (tooltip != null)
        {
            tooltip.Dispose();
            tooltip = null;
        }

        if (m_Text != null)
        {
            m_Text.LocalizeString -= Text_LocalizeString;
            m_Text.UpdateBoundsRequired -= Text_UpdateBoundsRequired;

            m_Text.Dispose();
            m_Text = null;
        }

        if (components != null)
        {
            components.Dispose();
        }
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            DoneControl();
        }
        base.Dispose(disposing);
    }


    private void Text_LocalizeString(object sender, TzLocalizeEventArgs args)
    {
        if (InvokeRequired)
        {
            // Localization may arrive on another thread, so the caption is set through
            // BeginInvoke.
            BeginInvoke(new MethodInvoker(() => Text = args.Text));
            return;
        }

        Text = args.Text;
    }

    private void Text_UpdateBoundsRequired(object sender, TzLocalizeEventArgs args)
    {
        // For example, a 200-pixel-wide box yields a 200x10 rectangle starting at the box's
        // top-left corner in screen coordinates.
        args.Bounds = new Rectangle(PointToScreen(Point.Empty), new Size(Width, 10));
    }
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    #region Component Designer generated code

    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container();
    }

    #endregion
}
