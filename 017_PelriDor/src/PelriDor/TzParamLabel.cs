/*
 * Appends a parameter to the label's localized text, re-composing the text when the parameter
 * changes and on each localization.
 */
using System.ComponentModel;
using System.Windows.Forms;
using IxtaVik;

namespace PelriDor;
public class TzParamLabel : TzLabel
{
    private string param;

    [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
    public string Param
    {
        get
        {
            return param;
        }
        set
        {
            param = value;
            OnLocalizeString(m_Text.Text);
        }
    }

    private void OnLocalizeString(string text)
    {
        if (string.IsNullOrEmpty(param))
        {
            Text = text;
            return;
        }

        // For example, text "Count" with param "5" gives "Count 5"; with an empty param only the
        // text is shown.
        Text = string.Format("{0} {1}", text, param);
    }

    protected override void Text_LocalizeString(object sender, TzLocalizeEventArgs args)
    {
        OnLocalizeString(args.Text);
    }
}
