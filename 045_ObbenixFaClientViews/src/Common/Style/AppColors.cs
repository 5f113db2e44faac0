/*
 * Holds the application's named colors, each pairing a name with a default color parsed from a hex
 * string when the class is first used. When a palette is applied, InitializeColors uses reflection
 * to walk every public static ApplicationColor property. A name the palette lacks is added to it
 * with the property's current color, and a name the palette already has replaces the property with
 * the palette's color. The palette is thus filled from these defaults, and afterwards the
 * properties mirror the palette. FromHex turns "#RRGGBB" or "#AARRGGBB" text into a Color.
 */
using DevExpress.Utils.Svg;
using System.Drawing;
using System.Reflection;

namespace Obbenix.Fa.Client.Views.Common.Style;
public static class AppColors
{

    #region Colors

    #region UITemplates

    // Backgrounds
    public static ApplicationColor Primary { get; private set; } = new("Primary", FromHex("#0F6CDB"));
    /// <summary>
    /// The string passed first is the key matched against palette color names; the property name
    /// plays no part in the lookup.
    /// </summary>
    public static ApplicationColor Hover { get; private set; } = new("Hover", FromHex("#115EA3"));
    public static ApplicationColor Pressed { get; private set; } = new("Pressed", FromHex("#0C3B5E"));
    public static ApplicationColor Selected { get; private set; } = new("Selected", FromHex("#0F548C"));

    public static ApplicationColor StaticRest { get; private set; } = new("StaticRest", FromHex("#F0F0F0"));
    public static ApplicationColor StaticHover { get; private set; } = new("StaticHover", FromHex("#FAFAFA"));
    public static ApplicationColor StaticPressed { get; private set; } = new("StaticPressed", FromHex("#F5F5F5"));
    public static ApplicationColor StaticSelected { get; private set; } = new("StaticSelected", FromHex("#292929"));

    /// <summary>
    /// From here on the names carry a "color" prefix and the entries above do not; a palette must
    /// use the exact string to override an entry.
    /// </summary>
    public static ApplicationColor NeutralBackground1 { get; private set; } = new("colorNeutralBackground1", FromHex("#FFFFFF"));
    public static ApplicationColor NeutralBackground2 { get; private set; } = new("colorNeutralBackground2", FromHex("#FAFAFA"));
    public static ApplicationColor NeutralBackground3 { get; private set; } = new("colorNeutralBackground3", FromHex("#F5F5F5"));
    public static ApplicationColor NeutralBackground4 { get; private set; } = new("colorNeutralBackground4", FromHex("#F0F0F0"));
    public static ApplicationColor NeutralBackground6 { get; private set; } = new("colorNeutralBackground6", FromHex("#E6E6E6"));

    // Disabled Backgrounds
    public static ApplicationColor NeutralBackgroundDisabled { get; private set; } = new("colorNeutralBackgroundDisabled", FromHex("#F0F0F0"));

    public static ApplicationColor NeutralBackground1Hover { get; private set; } = new("colorNeutralBackground1Hover", FromHex("#F5F5F5"));
    public static ApplicationColor NeutralBackground1Selected { get; private set; } = new("colorNeutralBackground1Selected", FromHex("#EBEBEB"));
    public static ApplicationColor NeutralBackground3Selected { get; private set; } = new("colorNeutralBackground3Selected", FromHex("#E0E0E0"));

    // Links
    public static ApplicationColor BrandForegroundLink { get; private set; } = new("colorBrandForegroundLink", FromHex("#115EA3"));
    public static ApplicationColor BrandForegroundLinkHover { get; private set; } = new("colorBrandForegroundLinkHover", FromHex("#0F548C"));
    public static ApplicationColor BrandForegroundLinkPressed { get; private set; } = new("colorBrandForegroundLinkPressed", FromHex("#0C3B5E"));

    // Neutral Foreground
    public static ApplicationColor NeutralForegroundDisabled { get; private set; } = new("colorNeutralForegroundDisabled", FromHex("#BDBDBD"));
    public static ApplicationColor NeutralForegroundOnBrand { get; private set; } = new("colorNeutralForegroundOnBrand", FromHex("#FFFFFF"));

    //  Strokes (Borders)
    public static ApplicationColor NeutralStroke1 { get; private set; } = new("colorNeutralStroke1", FromHex("#D1D1D1"));
    public static ApplicationColor NeutralStroke2 { get; private set; } = new("colorNeutralStroke2", FromHex("#E0E0E0"));
    #endregion

    #region Fluent2

    // Backgrounds
    public static ApplicationColor BrandBackground { get; private set; } = new("colorBrandBackground", FromHex("#0F6CBD"));
    /// <summary>
    /// This has the same default as BrandBackground but a separate name, so a palette can set the
    /// two apart.
    /// </summary>
    public static ApplicationColor CompoundBrandBackground { get; private set; } = new("colorCompoundBrandBackground", FromHex("#0F6CBD"));
    public static ApplicationColor BrandBackgroundHover { get; private set; } = new("colorBrandBackgroundHover", FromHex("#115EA3"));
    public static ApplicationColor BrandBackgroundPressed { get; private set; } = new("colorBrandBackgroundPressed", FromHex("#0C3B5E"));
    public static ApplicationColor BrandBackgroundSelected { get; private set; } = new("colorBrandBackgroundSelected", FromHex("#0F548C"));
    // Foreground (Icons, etc.)
    public static ApplicationColor BrandForeground1 { get; private set; } = new("colorBrandForeground1", FromHex("#0F6CBD"));

    // Neutral Backgrounds
    public static ApplicationColor NeutralBackground3Hover { get; private set; } = new("colorNeutralBackground3Hover", FromHex("#EBEBEB"));

    // Neutral Foreground
    public static ApplicationColor NeutralForeground1 { get; private set; } = new("colorNeutralForeground1", FromHex("#242424"));
    public static ApplicationColor NeutralForeground2 { get; private set; } = new("colorNeutralForeground2", FromHex("#424242"));
    public static ApplicationColor NeutralForeground3 { get; private set; } = new("colorNeutralForeground3", FromHex("#616161"));
    public static ApplicationColor NeutralForegroundInverted { get; private set; } = new("colorNeutralForegroundInverted", FromHex("#FFFFFF"));

    /// <summary>
    /// Subtle Background (Neutral background contrast to others)
    /// </summary>
    public static ApplicationColor SubtleBackground { get; private set; } = new("colorSubtleBackground", FromHex("#000000"));

    // Status Warning
    public static ApplicationColor StatusWarningBackground1 { get; private set; } = new("colorStatusWarningBackground1", FromHex("#FFF9F5"));

    //Status Danger
    public static ApplicationColor StatusDangerBackground1 { get; private set; } = new("colorStatusDangerBackground1", FromHex("#FDF3F4"));
    /// <summary>
    /// Background3 and Foreground3 share a default here; as separate names, a palette can still
    /// give them different values.
    /// </summary>
    public static ApplicationColor StatusDangerBackground3 { get; private set; } = new("colorStatusDangerBackground3", FromHex("#C50F1F"));
    public static ApplicationColor StatusDangerForeground1 { get; private set; } = new("colorStatusDangerForeground1", FromHex("#B10E1C"));
    public static ApplicationColor StatusDangerForeground3 { get; private set; } = new("colorStatusDangerForeground3", FromHex("#C50F1F"));

    //Presence Away
    public static ApplicationColor PresenceAway { get; private set; } = new("colorPresenceAway", FromHex("#EAA300"));
    #endregion

    #region Obbenix Farben

    // Status
    public static ApplicationColor StatusDangerBackground1Obbenix { get; private set; } = new("colorStatusDangerBackground1Obbenix", FromHex("#FDE7E9"));
    /// <summary>
    /// Hover variants are separate entries, not derived from their base color, so each needs its
    /// own palette entry to change.
    /// </summary>
    public static ApplicationColor StatusDangerBackground1ObbenixHover { get; private set; } = new("colorStatusDangerBackground1ObbenixHover", FromHex("#FEEDEF"));
    public static ApplicationColor StatusWarningBackground1Obbenix { get; private set; } = new("colorStatusWarningBackground1Obbenix", FromHex("#FFF4CE"));
    public static ApplicationColor StatusWarningBackground1ObbenixHover { get; private set; } = new("colorStatusWarningBackground1ObbenixHover", FromHex("#FFF7DA"));

    // Other
    public static ApplicationColor IconForegroundDisabled { get; private set; } = new("IconForegroundDisabled", FromHex("#4A5459"));

    #endregion
    #endregion



    #region Helpers



    /// <summary>
    /// A record with value equality that pairs a palette key with its color; InitializeColor
    /// replaces whole instances instead of changing them.
    /// </summary>
    public record ApplicationColor(string Name, Color Color)
    {
        /// <summary>
        /// Writes alpha first, then red, green and blue, each as two uppercase hex digits. Example:
        /// Color.FromArgb(128, 255, 0, 0) gives "#80FF0000", which FromHex reads back to the same
        /// four bytes.
        /// </summary>
        public string ToHex() => $"#{Color.A:X2}{Color.R:X2}{Color.G:X2}{Color.B:X2}";
    }


    #endregion
    /// <summary>
    /// Syncs every ApplicationColor property with the given palette and can add entries to that
    /// palette. PaletteManager.SetPalette calls it each time a palette is set.
    /// </summary>
    internal static void InitializeColors(SvgPalette palette)
    {
        // Only public static properties whose declared type is exactly ApplicationColor are
        // picked, so declaring a new color like the others is enough to have it synced.
        IEnumerable<PropertyInfo> appColorProperties = typeof(AppColors)
            .GetProperties(BindingFlags.Static | BindingFlags.Public)
            .Where(p => p.PropertyType == typeof(ApplicationColor));

        foreach (PropertyInfo appColorProperty in appColorProperties)
        {
            InitializeColor(palette, appColorProperty);
        }
    }
    private static void InitializeColor(SvgPalette palette, PropertyInfo property)
    {
        // The target is null because the properties are static; every one of them has an
        // initializer, so a value is present.
        var color = (ApplicationColor)property.GetValue(null)!;

        // If the palette holds duplicate names, the first match wins.
        var exist = palette.Colors.FirstOrDefault(c => c.Name == color.Name);
        if (exist == null)
        {
            // The palette gains the property's current color; after an earlier call, that can be
            // the previous palette's value rather than the hard-coded default.
            palette.Colors.Add(new SvgColor(color.Name, color.Color));
        }
        else
        {
            // Keeps the name and takes the palette's color, writing through the private setter by
            // reflection.
            property.SetValue(null, new ApplicationColor(color.Name,exist.Value));
        }
        
    }
    /// <summary>
    /// Parses "#RRGGBB" or "#AARRGGBB". Every leading '#' is removed, and any other length left
    /// over throws ArgumentException.
    /// </summary>
    public static Color FromHex(string hex)
    {
        // Remove the '#' if present
        hex = hex.TrimStart('#');

        // Default alpha to 255 (fully opaque) if the hex string doesn't have alpha component
        byte alpha = 255;
        // Start of the red digits: 0 without alpha, or 2 when the first two digits hold alpha.
        int offset = 0;

        // If the hex string has an alpha value (8 characters), parse it
        if (hex.Length == 8)
        {
            // Example: "#80FF0000" trims to "80FF0000", so alpha is 0x80 = 128, and red, green and
            // blue are read from positions 2, 4 and 6.
            alpha = Convert.ToByte(hex.Substring(0, 2), 16);
            offset = 2;
        }
        // If the hex string has 6 characters, no alpha value, so we treat it as fully opaque
        else if (hex.Length != 6)
        {
            throw new ArgumentException("Invalid color format");
        }

        // Parse red, green, and blue components
        byte red = Convert.ToByte(hex.Substring(offset, 2), 16);
        byte green = Convert.ToByte(hex.Substring(offset + 2, 2), 16);
        byte blue = Convert.ToByte(hex.Substring(offset + 4, 2), 16);

        return Color.FromArgb(alpha, red, green, blue);
    }




}
