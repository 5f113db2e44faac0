namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Common;

/// <summary>
/// Names of the images in the views' SVG image collections (e.g. TileControlView, NavigationView),
/// by which a view model picks a tile's or page's image.
/// </summary>
public static class IconNames
{
    public const string ReportDocument = nameof(ReportDocument);
    public const string ReportCustom = nameof(ReportCustom);
    public const string ReportAttachment = nameof(ReportAttachment);
}
