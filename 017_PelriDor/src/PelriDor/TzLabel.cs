/*
 * Provides a label whose text and tooltip come from a TzLocalizationString, with auto-size turned
 * off and overflow shown as an ellipsis. Hovering shows the localized tooltip, leaving removes it,
 * and Dispose unsubscribes from and releases the string, the tooltip and the components. The
 * localization handler is virtual, so subclasses such as TzParamLabel can reshape the text.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using IxtaVik;

namespace PelriDor;

public class TzLabel : Label
{
    private System.ComponentModel.Container components = null;

    protected ToolTip tooltip = null;
    protected TzLocalizationString m_Text;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string TooltipText
    {
        get
        {
            return m_Text.ToolTipText;
        }
        set
        {
            m_Text.ToolTipText = value;
        }
    }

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

    public TzLabel()
    {
        InitControl();
    }

    protected virtual void InitControl()
    {
        InitializeComponent();

        tooltip = new ToolTip();

        // A fixed size with an ellipsis keeps longer translations from resizing the layout.
        AutoSize = false;
        AutoEllipsis = true;

        // The current Text is wrapped with ID 0 until TextID is set.
        m_Text = new TzLocalizationString(0, Text, this);
        m_Text.LocalizeString += Text_LocalizeString;
        m_Text.UpdateBoundsRequired += Text_UpdateBoundsRequired;
    }

    protected virtual void DoneControl()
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
            components = null;
        }
    }

    public void SetTooltip(string text)
    {
        tooltip.SetToolTip(this, text);
    }

    public void DelTooltip()
    {
        tooltip.RemoveAll();
    }

    protected override void OnMouseEnter(EventArgs e)
    {
        base.OnMouseEnter(e);

        SetTooltip(m_Text.ToolTipText);
    }

    protected override void OnMouseLeave(EventArgs e)
    {
        base.OnMouseLeave(e);

        DelTooltip();
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            DoneControl();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Sets Text directly without marshalling to the UI thread; overridden by TzParamLabel to
    /// append its parameter.
    /// </summary>
    protected virtual void Text_LocalizeString(object sender, TzLocalizeEventArgs args)
    {
        Text = args.Text;
    }

    private void Text_UpdateBoundsRequired(object sender, TzLocalizeEventArgs args)
    {
        // Reports the whole label, in screen coordinates, as the text's bounds.
        args.Bounds = new Rectangle(PointToScreen(System.Drawing.Point.Empty), Size);
    }

    #region Component Designer generated code
    /// <summary>
    /// Required method for Designer support - do not modify
    /// the contents of this method with the code editor.
    /// </summary>
    private void InitializeComponent()
    {
        components = new System.ComponentModel.Container ();
    }
    #endregion
}
