/*
 * Gives drop-down buttons whose `ActAsDropDown` is false their own view info; every other link
 * uses the base view info. When a link is horizontal, left-to-right, outside menus and has both
 * content and arrow parts, the arrow area is narrowed. The link grows by the arrow width plus a
 * scaled 4 px gap, the caption area shrinks by the same amount, and the drop-down hit width
 * becomes the arrow plus two left indents.
 */
using DevExpress.XtraBars;
using DevExpress.XtraBars.Utils;
using DevExpress.XtraBars.ViewInfo;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.DPI.Internal;

namespace Obbenix.Fa.Client.Views.Common.Controls;

internal sealed class ObbenixBarManagerHelpers(BarManager manager) : BarManagerHelpers(manager)
{
    public override BarLinkViewInfo CreateLinkViewInfo(BarItemLink link, IScaleDpiProvider dpiProvider = null)
    {
        if (link is BarButtonItemLink { Item: { ButtonStyle: BarButtonStyle.DropDown, ActAsDropDown: false } })
        {
            return new ObbenixSplitButtonLinkViewInfo(PaintStyle.DrawParameters, link, dpiProvider);
        }
        return base.CreateLinkViewInfo(link, dpiProvider);
    }
}

internal sealed class ObbenixSplitButtonLinkViewInfo : BarButtonLinkViewInfo
{
    public ObbenixSplitButtonLinkViewInfo(BarDrawParameters parameters, BarItemLink link, IScaleDpiProvider dpiProvider) : base(parameters, link)
    {
        // When no provider is passed, the base class's default DPI provider stays in place.
        if (dpiProvider is not null)
        {
            ScaleDpiProvider = dpiProvider;
        }
    }
    private int CaptionArrowGap => ScaleUtils.ScaleValue(4, scaleFactor: ScaleFactor);

    // Keep the native drop-down shape, but shrink its hit/draw area so the arrow does not
    // look detached from the caption/icon text.
    private bool UseCompactArrowZone => !IsLinkInMenu &&
        !IsDrawVerticalRotated &&
        !IsRightToLeft &&
        !ActAsMenuItem &&
        DrawParts.HasFlag(BarLinkParts.Arrow) &&
        DrawParts.HasFlag(BarLinkParts.Content);

    /// <summary>
    /// For example, a 60 px link with a 10 px arrow at 100% scale measures 60 + 10 + 4 = 74.
    /// </summary>
    protected override int UpdateLinkSizeByArrow(int size, GraphicsCache cache, object sourceObject)
    {
        if (!UseCompactArrowZone)
        {
            return base.UpdateLinkSizeByArrow(size, cache, sourceObject);
        }
        return size + GetArrowWidth() + CaptionArrowGap;
    }
    protected override Rectangle UpdateBoundsByArrowHorizontal(GraphicsCache cache, object sourceObject, Rectangle r)
    {
        if (!UseCompactArrowZone)
        {
            return base.UpdateBoundsByArrowHorizontal(cache, sourceObject, r);
        }
        // Removes exactly the width that `UpdateLinkSizeByArrow` added, so the content area and
        // the measured size stay consistent.
        r.Width -= GetArrowWidth() + CaptionArrowGap;
        return r;
    }
    protected override int GetDropDownAreaWidth()
    {
        if (!UseCompactArrowZone)
        {
            return base.GetDropDownAreaWidth();
        }
        return GetArrowWidth() + (2 * CalcLinkIndent(BarIndent.LeftIndentValue));
    }
}
