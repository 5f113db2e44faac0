/*
 * Styles a toggle switch with a 12-pixel Segoe UI font, a 28-pixel height and a 2:1
 * editor-to-thumb ratio, and moves focus off it after each toggle.
 */
using DevExpress.XtraEditors;
using System.Drawing;
using System.Windows.Forms;

namespace Obbenix.Fa.Client.Views.Common;

public class ObbenixToggleSwitch : ToggleSwitch
{
    public ObbenixToggleSwitch()
    {
        MinimumSize = new Size(0, 28);
        Properties.Appearance.Font = new("Segoe UI", 12F, FontStyle.Regular, GraphicsUnit.Pixel);
        Properties.Appearance.Options.UseFont = true;
        Size = new Size(188, 28);
        Properties.EditorToThumbWidthRatio = 2;

        // Clearing ActiveControl takes focus away from the switch; DoEvents then processes pending
        // window messages before the handler returns.
        Toggled += (s, e) =>
        {
            var f = FindForm();
            if (f is not null)
                f.ActiveControl = null;

            Application.DoEvents();
        };
    }
}
