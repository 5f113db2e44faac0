/*
 * Header or footer text in left, center and right slots, with font, font size and an optional
 * coloured divider line. It implements ICloneable, so one instance can be copied for use
 * elsewhere.
 */
using System;
using System.ComponentModel;
using IronSoftware.Drawing;

namespace Iron.BarCode.Extensions
{
    [Browsable(false)]
    [Bindable(false)]
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal interface ITextHeaderFooter : ICloneable
    {
        string CenterText { get; set; }
        bool DrawDividerLine { get; set; }
        Color DividerLineColor { get; set; }
        double FontSize { get; set; }
        string LeftText { get; set; }
        string RightText { get; set; }
        dobukt Font { get; set; }
    }
}
