/*
 * Names which scanner setting a value is for; None is zero.
 */
namespace Fusion.Inscribe.Scanning.Console.Models
{
    public enum ScannerSettingType
    {
        None = 0,
        Dpi = 1,
        Scale = 2,
        PaperSize = 3
    }
}
