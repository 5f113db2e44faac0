using System.Drawing;
using Obbenix.Fa.Client.Views.Common.Style;

namespace Obbenix.Fa.Client.Views.Vats.Controls;

/// <summary>
/// Maps the booked-versus-calculated VAT difference of a node to a flag and a text colour.
/// </summary>
public static class DifferenceHelper
{
    // Zentrale Farb-Definitionen
    public static readonly Color PositiveColor = AppColors.PresenceAway.Color;
    /// <summary>
    /// Both signs share one colour, so positive and negative differences look the same on screen.
    /// </summary>
    public static readonly Color NegativeColor = AppColors.PresenceAway.Color;

    // Bestimmt, ob und welche Art von Differenz vorliegt
    public static DifferenceType GetDifferenceType(decimal value)
    {
        // Only an exact zero counts as no difference; 0.001 is already Positive.
        return value switch
        {
            > 0 => DifferenceType.Positive,
            < 0 => DifferenceType.Negative,
            _ => DifferenceType.None,
        };
    }

    // Gibt die passende Farbe für die Differenz zurück
    public static Color GetDifferenceColor(DifferenceType type)
    {
        // Every other value, None included, falls back to black text.
        return type switch
        {
            DifferenceType.Positive => PositiveColor,
            DifferenceType.Negative => NegativeColor,
            _ => Color.Black // Standard-Textfarbe
        };
    }

    // Prüft ob eine Differenz vorliegt
    public static bool HasDifference(DifferenceType type)
    {
        return type != DifferenceType.None;
    }

    // Methode zur Extraktion der Differenz-Information aus Nodes
    public static DifferenceType GetDifferenceInfo(VatTreeNodeDataBase nodeData, ColumnType columnType)
    {
        // Nur für Difference-Spalte wird etwas zurückgegeben
        if (columnType != ColumnType.Difference)
            return DifferenceType.None;

        // Differenz für den jeweiligen Knoten abrufen
        decimal difference = nodeData.VatDifference;

        // Every node type supplies its own difference; separators always return zero and so never
        // show one.
        return GetDifferenceType(difference);
    }
}
