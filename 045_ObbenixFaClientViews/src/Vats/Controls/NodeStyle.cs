/*
 * Describes how one tree row is painted: its colors, row height, per-column fonts, which content
 * borders to draw and whether it reacts to hover. Static factories build one style per row kind,
 * and they differ mainly in their border flags and row height. All values are init-only, so a
 * style cannot change once it is created.
 */
using System.Drawing;

namespace Obbenix.Fa.Client.Views.Vats.Controls;

public class NodeStyle
{
    public Color BackColor { get; init; }
    public Color ForeColor { get; init; }
    public Color HoveredBackColor { get; init; }
    /// <summary>
    /// -1 serves as the unset value; among the factories, only CreateSeparatorStyle leaves it at
    /// -1.
    /// </summary>
    public int RowHeight { get; init; } = -1;
    /// <summary>
    /// Each instance starts with its own empty dictionary; among the factories, only
    /// CreateGroupHeaderStyle adds an entry, for Category.
    /// </summary>
    public Dictionary<ColumnType, Font> ColumnFonts { get; init; } = new();
    /// <summary>
    /// The group header factory does not set this, so it stays at its default, Regular; the other
    /// factories set Bold or Regular explicitly.
    /// </summary>
    public FontStyle FontStyle { get; init; }
    public Font? DefaultFont { get; init; } = null;

    // Border properties for content area
    public bool HasTopBorder { get; init; } = false;
    public bool HasBottomBorder { get; init; } = false;
    public bool HasLeftBorder { get; init; } = false;
    public bool HasRightBorder { get; init; } = false;
    public Color BorderColor { get; init; }

    // Indicator properties
    public Color IndicatorBackColor { get; init; }

    // Hover properties
    public bool CanBeHovered { get; init; } = false;

    // Factory methods for easier creation
    public static NodeStyle CreateGroupHeaderStyle(Color backColor, Color foreColor, Color borderColor, Font customFont, Font groupCategoryHeaderFont)
    {
        // Opens a group with top, left and right borders but no bottom border.
        // CreateGroupTotalStyle sets the bottom and side borders but not the top, and the row
        // styles in between set only the sides. Together, these flags outline one group as a
        // single box.
        return new NodeStyle
        {
            BackColor = backColor,
            ForeColor = foreColor,
            RowHeight = 42,
            ColumnFonts = new Dictionary<ColumnType, Font>
            {
                { ColumnType.Category, groupCategoryHeaderFont }
            },
            DefaultFont = customFont,
            HasTopBorder = true,
            HasBottomBorder = false,
            HasLeftBorder = true,
            HasRightBorder = true,
            BorderColor = borderColor,
            IndicatorBackColor = backColor
        };
    }

    /// <summary>
    /// The closing row of a group sets the bottom and side borders and uses the same height, 42, as
    /// the group header.
    /// </summary>
    public static NodeStyle CreateGroupTotalStyle(Color backColor, Color foreColor, Color borderColor, Font customFont)
    {
        return new NodeStyle
        {
            BackColor = backColor,
            ForeColor = foreColor,
            FontStyle = FontStyle.Bold,
            RowHeight = 42,
            DefaultFont = customFont,
            HasTopBorder = false,
            HasBottomBorder = true, // Unterer Abschluss
            HasLeftBorder = true,
            HasRightBorder = true,
            BorderColor = borderColor,
            IndicatorBackColor = backColor  // Gruppen-Color für sichtbare Grenzen
        };
    }

    /// <summary>
    /// All four border flags are off here, although borderColor is still stored.
    /// </summary>
    public static NodeStyle CreateFinishGroupTotalStyle(Color backColor, Color foreColor, Color borderColor, Font customFont)
    {
        return new NodeStyle
        {
            BackColor = backColor,
            ForeColor = foreColor,
            FontStyle = FontStyle.Bold,
            RowHeight = 42,
            DefaultFont = customFont,
            HasTopBorder = false,
            HasBottomBorder = false,
            HasLeftBorder = false,
            HasRightBorder = false,
            BorderColor = borderColor,
            IndicatorBackColor = backColor  // Gruppen-Color für sichtbare Grenzen
        };
    }
    
    /// <summary>
    /// Only the top border flag is set, unlike the other total styles.
    /// </summary>
    public static NodeStyle CreateFinishMainGroupTotalStyle(Color backColor, Color foreColor, Color borderColor, Font customFont)
    {
        return new NodeStyle
        {
            BackColor = backColor,
            ForeColor = foreColor,
            FontStyle = FontStyle.Bold,
            RowHeight = 42,
            DefaultFont = customFont,
            HasTopBorder = true,
            HasBottomBorder = false,
            HasLeftBorder = false,
            HasRightBorder = false,
            BorderColor = borderColor,
            IndicatorBackColor = backColor  // Gruppen-Color für sichtbare Grenzen
        };
    }
    
    /// <summary>
    /// hasBottomBorder defaults to false, so a subgroup total has a bottom border only when the
    /// caller passes true. Its height of 38 matches the subgroup header.
    /// </summary>
    public static NodeStyle CreateSubGroupTotalStyle(Color backColor, Color foreColor, Color borderColor, Font customFont, bool hasBottomBorder = false)
    {
        return new NodeStyle
        {
            BackColor = backColor,
            ForeColor = foreColor,
            FontStyle = FontStyle.Bold,
            RowHeight = 38,
            DefaultFont = customFont,
            HasTopBorder = false,
            HasBottomBorder = hasBottomBorder,
            HasLeftBorder = true,
            HasRightBorder = true,
            BorderColor = borderColor,
            IndicatorBackColor = backColor  // Gruppen-Color für sichtbare Grenzen
        };
    }
    
    /// <summary>
    /// Sets only the side borders, so the subgroup header continues the sides opened by the group
    /// header without any horizontal line of its own.
    /// </summary>
    public static NodeStyle CreateSubGroupHeaderStyle(Color backColor, Color foreColor, Color borderColor, Font customFont)
    {
        return new NodeStyle
        {
            BackColor = backColor,
            ForeColor = foreColor,
            FontStyle = FontStyle.Bold,
            RowHeight = 38,
            DefaultFont = customFont,
            HasTopBorder = false,
            HasBottomBorder = false,
            HasLeftBorder = true,
            HasRightBorder = true,
            BorderColor = borderColor,
            IndicatorBackColor = backColor  // Gruppen-Color für sichtbare Grenzen
        };
    }

    /// <summary>
    /// This and CreateAccountStyle are the only factories that set CanBeHovered and
    /// HoveredBackColor; in the other styles, HoveredBackColor stays the default empty Color.
    /// </summary>
    public static NodeStyle CreateVatGroupStyle(Color backColor, Color foreColor, Color borderColor, Color hoveredBackColor, Font customFont)
    {
        return new NodeStyle
        {
            BackColor = backColor,
            ForeColor = foreColor,
            FontStyle = FontStyle.Bold,
            RowHeight = 36,
            DefaultFont = customFont,
            HasTopBorder = false,
            HasBottomBorder = false,
            HasLeftBorder = true,
            HasRightBorder = true,
            BorderColor = borderColor,
            IndicatorBackColor = backColor,  // Gruppen-Color für sichtbare Grenzen
            CanBeHovered = true,  // Enable hover highlighting
            HoveredBackColor = hoveredBackColor
        };
    }

    /// <summary>
    /// Has the same layout and height as the VAT row style, but uses Regular text instead of Bold.
    /// </summary>
    public static NodeStyle CreateAccountStyle(Color backColor, Color foreColor, Color borderColor, Color hoveredBackColor, Font customFont)
    {
        return new NodeStyle
        {
            BackColor = backColor,
            ForeColor = foreColor,
            FontStyle = FontStyle.Regular,
            RowHeight = 36,
            DefaultFont = customFont,
            HasTopBorder = false,
            HasBottomBorder = false,
            HasLeftBorder = true,
            HasRightBorder = true,
            BorderColor = borderColor,
            IndicatorBackColor = backColor,  // Gruppen-Color für sichtbare Grenzen
            CanBeHovered = true,  // Enable hover highlighting
            HoveredBackColor = hoveredBackColor
        };
    }

    /// <summary>
    /// RowHeight is not set and stays -1, and BorderColor is Transparent whatever borderColor is
    /// passed. DefaultFont is null and all border flags are off.
    /// </summary>
    public static NodeStyle CreateSeparatorStyle(Color backColor, Color foreColor, Color borderColor)
    {
        return new NodeStyle
        {
            BackColor = backColor,
            ForeColor = foreColor,
            FontStyle = FontStyle.Regular,
            DefaultFont = null,
            HasTopBorder = false,
            HasBottomBorder = false,
            HasLeftBorder = false,
            HasRightBorder = false,
            BorderColor = Color.Transparent,
            IndicatorBackColor = backColor
        };
    }
}
