/*
 * Defines one shared MudBlazor theme with light and dark palettes. The dark palette sets only four
 * colours, so its other entries keep MudBlazor's defaults.
 */
using MudBlazor;

namespace Obbenix.Fa.Admin.Application.Components;

public static class AdminTheme
{
    /// <summary>
    /// Static readonly, so every consumer gets this same instance.
    /// </summary>
    public static readonly MudTheme Theme = new()
    {
        PaletteLight = new PaletteLight
        {
            Primary = "#0F6CBD",
            Secondary = "#115EA3",
            AppbarBackground = "#0F6CBD",
            AppbarText = "#FFFFFF",
            Error = "#C50F1F",
            Warning = "#EAA300",
            TextPrimary = "#242424",
            TextSecondary = "#616161"
        },
        PaletteDark = new PaletteDark
        {
            Primary = "#479EF5",
            Secondary = "#0F6CBD",
            AppbarBackground = "#1F1F1F",
            Warning = "#EAA300"
        }
    };
}
