/*
 * Custom DevExpress form painter that draws the window caption in a fixed large bold font with
 * ellipsis trimming and a configurable horizontal alignment. The second constructor sets that
 * alignment, while the first leaves it at its default value.
 */
using System.Drawing;

using DevExpress.Skins.XtraForm;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;

namespace Obbenix.Fa.Client.Views.Services.WindowsManagers;

/// <summary>
/// Provides functionality to paint the window form decoration.
/// <para>Requires: <see href="https://supportcenter.devexpress.com/ticket/details/a5682/how-to-customize-the-styled-form-s-caption">How to customize the styled form's caption</see></para>
/// </summary>
public class CustomFormPainter : FormPainter
{
    public CustomFormPainter(System.Windows.Forms.Control owner, DevExpress.Skins.ISkinProvider provider)
        : base(owner, provider) { }

    public CustomFormPainter(DevExpress.XtraEditors.XtraForm owner, DevExpress.LookAndFeel.UserLookAndFeel provider, HorzAlignment captionAlignment) 
        : base(owner, provider)
    { 
        CaptionAlignment = captionAlignment;
    }

    public HorzAlignment CaptionAlignment { get; set; }
    
    protected override void DrawText(GraphicsCache cache)
    {
        string text = Text;
        // Nothing is drawn for a null or empty caption, or when the text area has no size.
        if (text == null || text.Length == 0 || TextBounds.IsEmpty) return;
        
        DevExpress.Utils.AppearanceObject paintAppearance =
            new DevExpress.Utils.AppearanceObject(GetDefaultAppearance());
        paintAppearance.Font = new Font("Segoe UI Semibold", 16.0f, FontStyle.Bold, GraphicsUnit.Point, 0); 

        paintAppearance.TextOptions.Trimming = DevExpress.Utils.Trimming.EllipsisCharacter;
        paintAppearance.TextOptions.HAlignment = CaptionAlignment;


        // HTML captions are drawn by the base HTML routine with this appearance, skipping the
        // shadow and centering below.
        if (AllowHtmlDraw)
        {
            DrawHtmlText(cache, paintAppearance);
            return;
        }
        Rectangle modifyBounds = TextBounds;
        // Shrinks the area by 8 pixels on each side, so a 300-pixel-wide area becomes 284.
        modifyBounds.Inflate(-8, 0);
        // Centers a box of the shrunken width and the measured text height vertically in the area.
        Rectangle r = DevExpress.Skins.RectangleHelper.GetCenterBounds(modifyBounds, new Size(modifyBounds.Width, CalcTextHeight(cache, paintAppearance)));
        // The shadow is drawn first so the text is painted over it.
        DrawTextShadow(cache, paintAppearance, r);
        cache.DrawString(text, paintAppearance.Font, paintAppearance.GetForeBrush(cache), r, paintAppearance.GetStringFormat());
    }
}
