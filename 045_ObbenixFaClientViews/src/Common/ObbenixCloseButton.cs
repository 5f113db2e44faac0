/*
 * A DevExpress SimpleButton drawn as a 32x32 square anchored top-right, with a centred 16px SVG
 * icon, that switches to a danger background while the pointer is over it. The constructor loads
 * one base SVG from the type's resources and derives a normal and a hovered recoloured copy from
 * it. It then applies the resting colours. MouseEnter swaps in the danger colours and the hovered
 * icon, and MouseLeave restores the resting ones. A handler on the shared default look-and-feel
 * rebuilds both icons and the colours when the skin changes, and Dispose removes that handler.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.Utils.Svg;
using DevExpress.LookAndFeel;
using DevExpress.XtraEditors;
using Obbenix.Fa.Client.Views.Common.Style;

namespace Obbenix.Fa.Client.Views.Common;

public class ObbenixCloseButton : SimpleButton
{
    /// <summary>
    /// Never changed after loading; every rebuild clones from it, so recolouring always starts from
    /// the resource image rather than from an earlier recoloured copy.
    /// </summary>
    private readonly SvgImage _baseSvg;
    private SvgImage _normalSvg;
    private SvgImage _hoveredSvg;

    public ObbenixCloseButton()
    {
        var resources = new ComponentResourceManager(typeof(ObbenixCloseButton));
        _baseSvg = (SvgImage)resources.GetObject("svgImage");

        ImageOptions.ImageToTextAlignment = ImageAlignToText.None;
        ImageOptions.Location = ImageLocation.MiddleCenter;
        ImageOptions.SvgImageSize = new Size(16, 16);
        ImageOptions.SvgImageColorizationMode = SvgImageColorizationMode.Fill;

        Size = new Size(32, 32);
        Anchor = AnchorStyles.Top | AnchorStyles.Right;
        Appearance.BorderColor = Color.Transparent;
        Appearance.Options.UseBorderColor = true;
        Appearance.TextOptions.HAlignment = HorzAlignment.Center;
        Appearance.TextOptions.VAlignment = VertAlignment.Center;

        BuildSvgIcons();
        SetColors();

        MouseEnter += (s, e) =>
        {
            Appearance.BackColor = AppColors.StatusDangerBackground3.Color;
            Appearance.ForeColor = AppColors.NeutralForegroundInverted.Color;
            ImageOptions.SvgImage = _hoveredSvg;
        };
        MouseLeave += (s, e) =>
        {
            SetColors();
            ImageOptions.SvgImage = _normalSvg;
        };

        UserLookAndFeel.Default.StyleChanged += OnStyleChanged;
    }

    private void OnStyleChanged(object sender, EventArgs e)
    {
        // Rebuilding also resets the shown image to the normal variant, because BuildSvgIcons
        // assigns it.
        BuildSvgIcons();
        SetColors();
    }

    /// <summary>
    /// Builds the two SVG variants:
    ///  • normal:  NeutralForeground1 fill
    ///  • hovered: NeutralForegroundInverted fill
    /// </summary>
    private void BuildSvgIcons()
    {
        _normalSvg  = WithFillColor(_baseSvg, ToSvgHex(AppColors.NeutralForeground1.Color));
        _hoveredSvg = WithFillColor(_baseSvg, ToSvgHex(AppColors.NeutralForegroundInverted.Color));

        // Start in normal state
        ImageOptions.SvgImage = _normalSvg;
    }

    private void SetColors()
    {
        Appearance.BackColor  = AppColors.SubtleBackground.Color;
        Appearance.Options.UseBackColor = true;

        Appearance.ForeColor  = AppColors.NeutralForeground1.Color;
        Appearance.Options.UseForeColor = true;
    }

    /// <summary>
    /// Returns a copy of the image (via SvgImage.Clone) with the Fill attribute
    /// of every element set to the given colour.
    /// </summary>
    private static SvgImage WithFillColor(SvgImage svg, string color)
    {
        return svg.Clone(
            (_, attrs) =>
            {
                attrs["Fill"] = color;
            }
        );
    }

    /// <summary>
    /// Alpha is dropped: a colour with R 255, G 0 and B 16 gives "#FF0010".
    /// </summary>
    private static string ToSvgHex(Color c) => $"#{c.R:X2}{c.G:X2}{c.B:X2}";

    protected override void Dispose(bool disposing)
    {
        // The handler is attached to a static default object, so unless it is removed here that
        // object keeps a reference to the button after disposal.
        if (disposing)
            UserLookAndFeel.Default.StyleChanged -= OnStyleChanged;

        base.Dispose(disposing);
    }
}
