/*
 * Preset for a QR code layout, holding an X offset, a Y offset, a height and a width under the
 * layout JSON path. OnReset sets both offsets to 6 and the size to 25 high by 50 wide.
 */
using Obbenix.Fa.BuildingBlocks.Presets;
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Base;


namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Special;

internal class GlQrcode : BaseReportPresets
{
    [StructuredJsonPath("layout.offsetX")]
    public int OffsetX { get; set; }

    [StructuredJsonPath("layout.offsetY")]
    public int OffsetY { get; set; }

    [StructuredJsonPath("layout.height")]
    public int Height { get; set; }

    [StructuredJsonPath("layout.width")]
    public int Width { get; set; }

    protected override void OnReset(PresetsContext presetsContext)
    {
        base.OnReset(presetsContext);
        OffsetX = 6;
        OffsetY = 6;
        Height = 25;
        Width = 50;
    }
}
