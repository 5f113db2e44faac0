/*
 * Holds the editable placement and size settings for a QR code printed on a posting report: a left
 * and top offset, a height and a width. Each setting has its own validation object that reacts to
 * every change of that property and checks the allowed range. OnLoadOptions copies the four values
 * out of the shared Options store and OnSaveOptions writes them back under the same keys. No
 * common options are offered.
 */
using System.Collections.Generic;
using System.Reactive.Linq;
using JetBrains.Annotations;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Common.Validations;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.Base.Common;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.ReportOptions.CoaBased.Special;

public class GlQrcodeViewModel : BaseReportOptionsViewModel
{
    /// <summary>
    /// Inclusive bounds shared by the height and width checks and by their error messages. For
    /// example, 12 and 100 pass, while 11 and 101 fail.
    /// </summary>
    private const int minHeight = 12;
    private const int maxHeight = 100;
    private const int minWidth = 12;
    private const int maxWidth = 100;

    [Reactive] public int OffsetX { set; get; }
    [Reactive] public int OffsetY { set; get; }
    [Reactive] public int Height  { set; get; }
    [Reactive] public int Width   { set; get; }

    #region Validation

    public ValidationViewModel OffsetXValidation { get; }
    public ValidationViewModel OffsetYValidation { get; }
    public ValidationViewModel HeightValidation  { get; }
    public ValidationViewModel WidthValidation   { get; }

    #endregion

    public override FCA.DataViews.DataViewTypes.DataViewType DataViewType =>
        FCA.DataViews.DataViewTypes.DataViewType.Posting;

    public GlQrcodeViewModel()
    {
        // Defaults that already pass every validation below, so a fresh instance starts valid.
        OffsetX = 6;
        OffsetY = 6;
        Height  = 25;
        Width   = 50;

        // Offsets only need to be non-negative: 0 passes and -1 shows the left-offset message.
        OffsetXValidation = this.CreateViewModel(() =>
            new ValidationViewModel(
                ReportingLocalization.Offset_left_less_zero,
                this.WhenAnyValue(x => x.OffsetX)
                    .Select(x => x >= 0)));

        OffsetYValidation = this.CreateViewModel(() =>
            new ValidationViewModel(
                ReportingLocalization.Offset_top_less_zero,
                this.WhenAnyValue(x => x.OffsetY)
                    .Select(y => y >= 0)));

        // The message is formatted once here with the fixed bounds, so it always names 12 and 100.
        HeightValidation = this.CreateViewModel(() =>
            new ValidationViewModel(
                string.Format(ReportingLocalization.Height_Is_Out_Off, minHeight, maxHeight),
                this.WhenAnyValue(x => x.Height)
                    .Select(height => height >= minHeight && height <= maxHeight)));

        WidthValidation = this.CreateViewModel(() =>
            new ValidationViewModel(
                string.Format(ReportingLocalization.Width_Is_Out_Off, minWidth, maxWidth),
                this.WhenAnyValue(x => x.Width)
                    .Select(width => width >= minWidth && width <= maxWidth)));
    }

    protected override IEnumerable<CommonOption> BuildCommonOptions()
    {
        // Returns an empty collection rather than extending the base list, so the base common
        // options are not included for this report.
        return [];
    }

    protected override void OnLoadOptions()
    {
        base.OnLoadOptions();
        // The casts assume each key already holds an int; they supply no default if a key is
        // absent or holds another type.
        OffsetX = (int)Options["offsetX"];
        OffsetY = (int)Options["offsetY"];
        Height  = (int)Options["height"];
        Width   = (int)Options["width"];
    }

    protected override void OnSaveOptions()
    {
        base.OnSaveOptions();
        // Keys must match the ones read in OnLoadOptions so that a save and a later load
        // round-trip the values.
        Options["offsetX"] = OffsetX;
        Options["offsetY"] = OffsetY;
        Options["height"]  = Height;
        Options["width"]   = Width;
    }
}
