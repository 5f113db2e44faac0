/*
 * Registers the custom skin, makes it the default look and feel, and then applies a named SVG
 * palette whose colors are synced into AppColors. ApplyDefault must run before PaletteManager is
 * read, and SetPalette must run before GetPaletteProvider, or each throws.
 */
using System.Drawing;
using DevExpress.LookAndFeel;
using DevExpress.Skins;
using DevExpress.UserSkins;
using DevExpress.Utils.Svg;
using DevExpress.XtraSplashScreen;
using Obbenix.Fa.UI.Abstractions;

namespace Obbenix.Fa.Client.Views.Common.Style;

public static class AppStyle
{
    private static PaletteManager? _paletteManager;
    public static IPaletteManager PaletteManager => _paletteManager ?? throw new ArgumentNullException($"{nameof(PaletteManager)} not initialized. Call ApplyDefault");

    public static void ApplyDefault()
    {
        Initialize("Obbenix Skin", "FA_Light");
    }
    static void Initialize(string skinName, string defaultPalette)
    {
        var skinAssembly = typeof(DevExpress.UserSkins.ObneZa).Assembly ;

        // The assembly is registered with the skin manager and the splash screens before the skin
        // is selected by name.
        SkinManager.Default.RegisterAssembly(skinAssembly);
        SplashScreenManager.RegisterUserSkins(skinAssembly);
        UserLookAndFeel.Default.SetSkinStyle(skinName);

        // The manager works on the skin that is now current for the default look and feel.
        _paletteManager = new PaletteManager(CommonSkins.GetSkin(UserLookAndFeel.Default));
        _paletteManager.SetPalette(defaultPalette);
    }




}
class PaletteManager : IPaletteManager
{
    private Skin _skin;
    private IPaletteProvider? _paletteProvider;
    public PaletteManager(Skin skin)
    {
        _skin = skin;
    }
    public IPaletteProvider GetPaletteProvider()
    {
        if (_paletteProvider == null)
            throw new ArgumentException("Palette is not set.");

        return _paletteProvider;
    }
    public void SetPalette(string paletteName)
    {
        var newPalette = _skin.CustomSvgPalettes[paletteName];
        // Applies the chosen custom palette to the skin's default palette.
        _skin.SvgPalettes[Skin.DefaultSkinPaletteName].SetCustomPalette(newPalette, false);
        _paletteProvider = new PaletteProvider(newPalette);
        SplashScreenManager.PaletteName = paletteName;

        // AppColors is synced before the look-and-feel change is raised, so anything reacting to
        // that change reads the new palette's colors.
        AppColors.InitializeColors(newPalette);
        LookAndFeelHelper.ForceDefaultLookAndFeelChanged();
    }

}
class PaletteProvider : IPaletteProvider
{
    public SvgPalette Palette { get; private set; }
    public PaletteProvider(SvgPalette palette)
    {
        Palette = palette;
    }
    public Color GetColor(string colorName)
    {
        // Once SetPalette has run, every AppColors name is in this palette, because
        // InitializeColors adds missing names to the same instance. Any other unknown name throws
        // ArgumentException.
        return (Palette.Colors.FirstOrDefault(c => c.Name == colorName)
               ?? throw new ArgumentException($"Color '{colorName}' not found in palette.")).Value;
    }


}
