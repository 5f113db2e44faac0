/*
 * Owns the custom painting for every bar item link. `OnCustomDrawItem` first adjusts the
 * DPI-scaled layout constants, then paints in a fixed order: background, group separator, glyph,
 * caption, shortcut and arrow. It then marks the event handled. `ApplyControllerSettings` gives
 * the shared controller one item font and the same constants, and it runs from both constructors
 * and again from `EndInit`. A constant change found during paint queues a deferred
 * `LayoutChanged`. `CreateHelpers` plugs in a helper class that swaps the view info for split
 * buttons.
 */
using DevExpress.Skins;
using DevExpress.Utils;
using DevExpress.Utils.DPI.Internal;
using DevExpress.Utils.Drawing;
using DevExpress.XtraBars;
using DevExpress.XtraBars.Utils;
using DevExpress.XtraBars.ViewInfo;
using System.ComponentModel;

namespace Obbenix.Fa.Client.Views.Common.Controls;

/// <summary>
/// Custom BarManager for app styling with a custom item font and custom glyph/shortcut rendering.
/// </summary>
public class ObbenixBarManager : BarManager
{
    /// <summary>
    /// Unscaled gap between a menu caption and its shortcut column; it is scaled before being
    /// written to `SubMenuCaptionIndentShortCut`.
    /// </summary>
    private const int MenuCaptionShortcutIndent = 40;
    /// <summary>
    /// Unscaled distance kept between the right edge of a menu item and the right-aligned shortcut
    /// text.
    /// </summary>
    private const int MenuShortcutRightIndent = 12;
    /// <summary>
    /// One font instance is shared by the controller appearance, the main menu and both
    /// text-drawing paths, and this class disposes it in `Dispose`.
    /// </summary>
    private readonly Font _itemFont = new("Segoe UI", 10.5f);
    /// <summary>
    /// Customization is turned off so users cannot rearrange the bars at run time.
    /// </summary>
    public ObbenixBarManager()
    {
        ApplyControllerSettings();
        AllowCustomization = false;
    }
    public ObbenixBarManager(IContainer container) : base(container)
    {
        ApplyControllerSettings();
        AllowCustomization = false;
    }
    /// <summary>
    /// Returns helpers whose `CreateLinkViewInfo` gives non-drop-down split buttons a view info
    /// with a narrower arrow zone.
    /// </summary>
    protected override BarManagerHelpers CreateHelpers() => new ObbenixBarManagerHelpers(this);
    /// <summary>
    /// Applies the settings again after initialization, so a `Controller` or `MainMenu` assigned
    /// during designer initialization also gets the font and constants. The draw handler is
    /// attached here, once initialization has finished.
    /// </summary>
    public override void EndInit()
    {
        base.EndInit();
        ApplyControllerSettings();
        CustomDrawItem += OnCustomDrawItem;
    }
    /// <summary>
    /// Detaches the draw handler before disposing the shared font, so no later paint reaches a
    /// disposed font.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing)
        {
            CustomDrawItem -= OnCustomDrawItem;
            _itemFont?.Dispose();
        }
        base.Dispose(disposing);
    }
    /// <summary>
    /// Setting `Handled` to true stops the default painting, so every visible part of the link has
    /// to be drawn by the calls above it.
    /// </summary>
    private void OnCustomDrawItem(object? sender, BarItemCustomDrawEventArgs e)
    {
        if (ApplyCustomConstants(e.LinkInfo.DrawConstants))
        {
            RequestLayoutRefresh();
        }
        var state = GetEffectiveState(e);
        DrawBackGround(e, state);
        DrawGlyph(e, state);
        DrawText(e, state);
        e.DrawArrow();
        e.Handled = true;
    }
    /// <summary>
    /// A link with an arrow part that is idle but under the mouse is treated as highlighted, so
    /// hovering shows the hover colors even when the incoming state has no highlight flag.
    /// </summary>
    private static BarLinkState GetEffectiveState(BarItemCustomDrawEventArgs e)
    {
        var state = e.State;
        if (e.LinkInfo is { DrawParts: var parts } &&
            parts.HasFlag(BarLinkParts.Arrow) &&
            !state.HasFlag(BarLinkState.Disabled) &&
            !state.HasFlag(BarLinkState.Pressed) &&
            !state.HasFlag(BarLinkState.Highlighted) &&
            e.Bounds.Contains(e.LinkInfo.MousePosition))
        {
            state |= BarLinkState.Highlighted;
        }
        return state;
    }
    /// <summary>
    /// Writes the four scaled constants and reports whether any of them differed before. At a scale
    /// factor of 2, for example, the values are separator width 50, caption/glyph indent 16, arrow
    /// padding 8 and shortcut indent 80. After one write, the following paints find equal values
    /// and return false, so only one layout refresh is queued.
    /// </summary>
    private static bool ApplyCustomConstants(BarConstants constants)
    {
        var separatorWidth = ScaleUtils.ScaleValue(25, scaleFactor: constants.ScaleFactor);
        var captionGlyphIndent = ScaleUtils.ScaleValue(8, scaleFactor: constants.ScaleFactor);
        var arrowPadding = ScaleUtils.ScaleValue(4, scaleFactor: constants.ScaleFactor);
        var submenuCaptionShortcutIndent = ScaleUtils.ScaleValue(MenuCaptionShortcutIndent, scaleFactor: constants.ScaleFactor);
        var changed = constants.BarSeparatorWidth != separatorWidth
            || constants.BarCaptionGlyphIndent != captionGlyphIndent
            || constants.ArrowPadding != arrowPadding
            || constants.SubMenuCaptionIndentShortCut != submenuCaptionShortcutIndent;
        constants.BarSeparatorWidth = separatorWidth;
        constants.BarCaptionGlyphIndent = captionGlyphIndent;
        constants.ArrowPadding = arrowPadding;
        constants.SubMenuCaptionIndentShortCut = submenuCaptionShortcutIndent;
        return changed;
    }
    /// <summary>
    /// `LayoutChanged` is posted with `BeginInvoke` so the layout is recomputed after the current
    /// paint. The handle check is needed because `BeginInvoke` cannot run before the form handle
    /// exists, so nothing is queued until then.
    /// </summary>
    private void RequestLayoutRefresh()
    {
        if (Form is { IsHandleCreated: true } form)
        {
            form.BeginInvoke(new Action(LayoutChanged));
        }
    }
    /// <summary>
    /// Every state except disabled maps to the same normal color, so only disabled links change
    /// text color. Menu links use `NeutralForeground2`, and bar links use `NeutralForeground1`.
    /// </summary>
    private void DrawText(BarItemCustomDrawEventArgs e, BarLinkState state)
    {
        var isMenuLink = e.LinkInfo?.IsLinkInMenu == true;
        var normalTextColor = isMenuLink
            ? Common.Style.AppColors.NeutralForeground2.Color
            : Common.Style.AppColors.NeutralForeground1.Color;
        var appearance = new AppearanceObject
        {
            ForeColor = ColorForState(state,
                normalTextColor,
                normalTextColor,
                normalTextColor,
                Common.Style.AppColors.NeutralForegroundDisabled.Color,
                normalTextColor),
            Font = _itemFont
        };
        // Shortcut text is handled only for links inside menus. Bar links always take the plain
        // `DrawText` path.
        var shortcut = isMenuLink ? e.LinkInfo.ShortCutDisplayText : null;
        if (string.IsNullOrEmpty(shortcut))
        {
            e.DrawText(appearance);
            return;
        }

        // XtraBars paints keyboard shortcuts in a separate right-aligned block. Hide it so
        // the caption stays vertically centered, then draw the shortcut ourselves.
        e.LinkInfo.ShortCutDisplayText = string.Empty;
        // The `finally` block puts the shortcut text back even if drawing throws, so the link
        // keeps it for layout and later paints.
        try
        {
            e.DrawText(appearance);
        }
        finally
        {
            e.LinkInfo.ShortCutDisplayText = shortcut;
        }
        DrawMenuShortcut(e, state, shortcut);
    }

    /// <summary>
    /// Draws the shortcut right-aligned inside a rectangle that runs from the caption's left edge
    /// to the item's right edge minus the scaled inset. For example, bounds 0–200 at scale 1 with
    /// the caption starting at 30 give the rectangle x=30, width 158.
    /// </summary>
    private void DrawMenuShortcut(BarItemCustomDrawEventArgs e, BarLinkState state, string shortcut)
    {
        var caption = e.LinkInfo.Rects[BarLinkParts.Caption];
        var rightInset = ScaleUtils.ScaleValue(MenuShortcutRightIndent, scaleFactor: e.LinkInfo.DrawConstants.ScaleFactor);
        var rightLimit = e.Bounds.Right - rightInset;
        // Clamping `left` to `rightLimit` keeps the rectangle width at zero or above on very
        // narrow items.
        var left = Math.Min(caption.IsEmpty ? e.Bounds.Left : caption.Left, rightLimit);
        var bounds = new Rectangle(left, e.Bounds.Top, rightLimit - left, e.Bounds.Height);
        var shortcutColor = state.HasFlag(BarLinkState.Disabled)
            ? Common.Style.AppColors.NeutralForegroundDisabled.Color
            : Common.Style.AppColors.NeutralForeground3.Color;
        TextRenderer.DrawText(e.Graphics, shortcut, _itemFont, bounds, shortcutColor,
            TextFormatFlags.Right | TextFormatFlags.VerticalCenter | TextFormatFlags.SingleLine | TextFormatFlags.NoPrefix);
    }
    /// <summary>
    /// Raster images are drawn unchanged by the default glyph painter. SVG images are recolored by
    /// state: brand color normally, hover and pressed variants, and disabled gray.
    /// </summary>
    private void DrawGlyph(BarItemCustomDrawEventArgs e, BarLinkState state)
    {
        if (e.LinkInfo?.Link.ImageOptions.Image is not null)
        {
            e.DrawGlyph();
            return;
        }
        if (e.LinkInfo?.Link.SvgImage is null) return;
        var glyph = e.Glyph;
        if (glyph is null) return;
        var tint = ColorForState(state,
            Common.Style.AppColors.BrandBackground.Color,
            Common.Style.AppColors.BrandBackgroundHover.Color,
            Common.Style.AppColors.BrandBackgroundPressed.Color,
            Common.Style.AppColors.NeutralForegroundDisabled.Color,
            Common.Style.AppColors.BrandBackground.Color);
        var originalWidth = glyph.Width;
        var originalHeight = glyph.Height;
        var targetBounds = e.GlyphBounds;
        // If no glyph bounds were laid out, a box of up to 16×16 is placed 4 px in from the left
        // and centered vertically. For example, bounds 100×24 at (X, Y) give a 16×16 box at (X+4,
        // Y+4).
        if (targetBounds.IsEmpty)
        {
            // Keep normal action buttons consistent; menu glyph columns should collapse when no link uses imagery.
            const int buttonPadding = 4;
            const int desiredGlyph = 16;
            var fallbackWidth = Math.Min(desiredGlyph, Math.Max(0, e.Bounds.Width - buttonPadding * 2));
            var fallbackHeight = Math.Min(desiredGlyph, Math.Max(0, e.Bounds.Height - buttonPadding * 2));
            var x = e.Bounds.X + buttonPadding;
            var y = e.Bounds.Y + (e.Bounds.Height - fallbackHeight) / 2;
            targetBounds = new Rectangle(x, y, fallbackWidth, fallbackHeight);
        }
        // Fits the glyph into at most 16×16 while keeping its proportions. For example, a 32×16
        // image has aspect 2, which exceeds the 16/16 target, so `maxH` becomes round(16/2) = 8
        // and the 16×8 result is centered with a 4 px vertical offset.
        var maxW = Math.Min(targetBounds.Width, 16);
        var maxH = Math.Min(targetBounds.Height, 16);
        // Preserve SVG aspect ratio
        if (originalWidth > 0 && originalHeight > 0 && maxW > 0 && maxH > 0)
        {
            float aspect = (float)originalWidth / originalHeight;
            float targetAspect = (float)maxW / maxH;
            if (aspect > targetAspect)
            {
                maxH = (int)Math.Round(maxW / aspect);
            }
            else
            {
                maxW = (int)Math.Round(maxH * aspect);
            }
        }
        var glyphX = targetBounds.X + (targetBounds.Width - maxW) / 2;
        var glyphY = targetBounds.Y + (targetBounds.Height - maxH) / 2;
        // Width and height are kept at least 1 so `DrawImage` always gets a non-empty destination,
        // even when the target box collapsed to zero.
        var drawBounds = new Rectangle(glyphX, glyphY, Math.Max(1, maxW), Math.Max(1, maxH));
        DrawTintedGlyph(e.Graphics, glyph, drawBounds, tint);
    }
    /// <summary>
    /// Fills the whole item with the base background first, so later layers cover a clean area. It
    /// then draws any group separator and, for enabled links only, a state-colored rounded
    /// rectangle with an unscaled 4 px radius. Disabled links keep the flat fill.
    /// </summary>
    private static void DrawBackGround(BarItemCustomDrawEventArgs e, BarLinkState state)
    {
        using var brush = new SolidBrush(Common.Style.AppColors.NeutralBackground1.Color);
        e.Graphics.FillRectangle(brush, e.Bounds);
        if (e.LinkInfo?.Link?.BeginGroup == true)
        {
            DrawCustomSeparator(e.Graphics, e.Bounds, e.LinkInfo);
        }
        if (!state.HasFlag(BarLinkState.Disabled))
        {
            using var backBrush = new SolidBrush(ColorForState(state,
                Common.Style.AppColors.NeutralBackground1.Color,
                Common.Style.AppColors.NeutralBackground3.Color,
                Common.Style.AppColors.NeutralBackground4.Color,
                Common.Style.AppColors.NeutralBackground1.Color,
                Common.Style.AppColors.NeutralBackground3Selected.Color
            ));
            int cornerRadius = 4;
            using var backgroundPath = CreateRoundedRectanglePath(e.Bounds, cornerRadius);
            e.Graphics.FillPath(backBrush, backgroundPath);
        }
    }
    /// <summary>
    /// With this matrix every output pixel takes the tint's RGB as a fixed offset, while the source
    /// alpha row passes through with factor 1. The glyph's shape and transparency are kept, and all
    /// opaque parts become the single tint color.
    /// </summary>
    public static void DrawTintedGlyph(Graphics g, Image glyph, Rectangle bounds, Color tint)
    {
        float r = tint.R / 255f;
        float gg = tint.G / 255f;
        float b = tint.B / 255f;
        var colorMatrix = new System.Drawing.Imaging.ColorMatrix(new float[][]
        {
            new float[] {0, 0, 0, 0, 0},
            new float[] {0, 0, 0, 0, 0},
            new float[] {0, 0, 0, 0, 0},
            new float[] {0, 0, 0, 1, 0},
            new float[] {r, gg, b, 0, 1}
        });
        using var imgAttr = new System.Drawing.Imaging.ImageAttributes();
        imgAttr.SetColorMatrix(colorMatrix, System.Drawing.Imaging.ColorMatrixFlag.Default, System.Drawing.Imaging.ColorAdjustType.Bitmap);
        var prevSmoothing = g.SmoothingMode;
        // Smoothing is switched off for the image draw and restored afterwards, so the caller's
        // `Graphics` keeps its previous mode.
        g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.None;
        g.DrawImage(glyph, bounds, 0, 0, glyph.Width, glyph.Height, GraphicsUnit.Pixel, imgAttr);
        g.SmoothingMode = prevSmoothing;
    }
    /// <summary>
    /// Flags are checked in priority order: Disabled, then Pressed, then Highlighted, then Checked.
    /// A link that is both pressed and highlighted therefore gets the pressed color.
    /// </summary>
    private static Color ColorForState(BarLinkState state, Color normal, Color highlighted, Color pressed, Color disabled, Color buttonChecked)
    {
        if (state.HasFlag(BarLinkState.Disabled)) return disabled;
        if (state.HasFlag(BarLinkState.Pressed)) return pressed;
        if (state.HasFlag(BarLinkState.Highlighted)) return highlighted;
        if (state.HasFlag(BarLinkState.Checked)) return buttonChecked;
        return normal;
    }
    /// <summary>
    /// Finds this link in its holder and walks backwards to the nearest visible link with non-empty
    /// bounds. Nothing is drawn if the link is not found or no such neighbor exists. A neighbor
    /// that ends above this item means a vertical popup list; otherwise the links sit side by side
    /// on a toolbar.
    /// </summary>
    private static void DrawCustomSeparator(Graphics g, Rectangle itemBounds, BarLinkViewInfo linkInfo)
    {
        var linksHolder = linkInfo.Link?.LinkedObject as BarLinksHolder;
        if (linksHolder is null) return;

        var linksCollection = linksHolder.ItemLinks;
        var prevBounds = Rectangle.Empty;

        for (int i = 0; i < linksCollection.Count; i++)
        {
            if (linksCollection[i] != linkInfo.Link) continue;
            for (int j = i - 1; j >= 0; j--)
            {
                var link = linksCollection[j];
                if (link is null) continue;
                var bounds = link.Bounds;
                if (!link.Visible || bounds.IsEmpty) continue;
                prevBounds = bounds;
                break;
            }
            break;
        }
        if (prevBounds.IsEmpty) return;

        if (prevBounds.Bottom <= itemBounds.Top)
            DrawPopupMenuSeparator(g, itemBounds, prevBounds);
        else
            DrawToolbarSeparator(g, itemBounds, prevBounds, linksHolder);
    }

    /// <summary>
    /// Fills the gap between the previous item's bottom and this item's top and draws a horizontal
    /// line through its middle. For example, a previous bottom of 40 and an item top of 49 give a
    /// gap of 9 and a line at y=44.
    /// </summary>
    private static void DrawPopupMenuSeparator(Graphics g, Rectangle itemBounds, Rectangle prevBounds)
    {
        int gapStart = prevBounds.Bottom;
        int gapHeight = itemBounds.Top - gapStart;
        if (gapHeight <= 0) return;

        var prevState = g.Save();
        // The union extends the clip to the gap outside this item's bounds. The saved state is
        // restored afterwards, so the wider clip does not leak into later drawing.
        g.SetClip(new RectangleF(itemBounds.X, gapStart, itemBounds.Width, gapHeight), System.Drawing.Drawing2D.CombineMode.Union);

        using var bg = new SolidBrush(Common.Style.AppColors.NeutralBackground1.Color);
        g.FillRectangle(bg, itemBounds.X, gapStart, itemBounds.Width, gapHeight);

        int lineY = gapStart + gapHeight / 2;
        int lineLeft = itemBounds.X;
        int lineRight = itemBounds.Right;

        using var pen = new Pen(Common.Style.AppColors.NeutralStroke2.Color, 1);
        g.DrawLine(pen, lineLeft, lineY, lineRight, lineY);

        g.Restore(prevState);
    }

    /// <summary>
    /// Fills the horizontal gap before this item and draws a 20 px vertical line centered in it.
    /// For example, a previous right edge of 100, item X of 110 and height 32 give x=105 and a line
    /// from Y+6 to Y+26.
    /// </summary>
    private static void DrawToolbarSeparator(Graphics g, Rectangle itemBounds, Rectangle prevBounds, BarLinksHolder linksHolder)
    {
        int gapStart = prevBounds.Right;
        if (gapStart <= 0) return;

        int panelStart = linksHolder.ItemLinks.Count > 0 
            ? linksHolder.ItemLinks[0].Bounds.Left 
            : 0;

        int clipStart = Math.Max(gapStart, panelStart);
        int clipWidth = itemBounds.X - clipStart;
        if (clipWidth <= 0 || clipStart < panelStart) return;

        int clipY = itemBounds.Y;
        int clipHeight = itemBounds.Height;

        var prevState = g.Save();
        g.SetClip(new RectangleF(clipStart, clipY, clipWidth, clipHeight), System.Drawing.Drawing2D.CombineMode.Union);

        using var bg = new SolidBrush(Common.Style.AppColors.NeutralBackground1.Color);
        g.FillRectangle(bg, clipStart, clipY, clipWidth, clipHeight);

        int x = clipStart + clipWidth / 2;
        int vMargin = (clipHeight - 20) / 2;
        int y1 = clipY + vMargin;
        int y2 = y1 + 20;

        using var pen = new Pen(Common.Style.AppColors.NeutralStroke2.Color, 1);
        g.DrawLine(pen, x, y1, x, y2);

        g.Restore(prevState);
    }

    private static System.Drawing.Drawing2D.GraphicsPath CreateRoundedRectanglePath(Rectangle bounds, int radius) => GraphicsHelper.CreateRoundedRectanglePath(bounds, radius);
    /// <summary>
    /// Creates a controller if none is set, then applies the shared font, turns off link lighting,
    /// sets a 6 px horizontal indent and writes the scaled constants for the default DPI.
    /// </summary>
    private void ApplyControllerSettings()
    {
        // `??=` keeps a controller already assigned, so settings reapplied from `EndInit` go to
        // the controller actually in use.
        Controller ??= new BarAndDockingController();
        Controller.AppearancesBar.ItemsFont = _itemFont;
        Controller.PropertiesBar.AllowLinkLighting = false;
        if (MainMenu is not null)
        {
            MainMenu.Appearance.Font = _itemFont;
        }
        BarItemHorzIndent = 6;
        ApplyCustomConstants(Controller.PaintStyle.DrawParameters.GetConstants(DpiProvider.Default.DpiScaleFactor));
    }
}
