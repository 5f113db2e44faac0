namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Common;

/// <summary>
/// Tab-Sichtbarkeits- und First-Selection-Logik der Report-Auswahl als reine,
/// reactive-freie Funktionen.
/// </summary>
public static class ReportTabAvailability
{
    /// <summary>
    /// Sichtbarkeit eines Tabs: "favorites" ist nur sichtbar, wenn es Favoriten gibt,
    /// "custom" nur sichtbar, wenn es custom Reports gibt; alle anderen Tabs sind immer sichtbar.
    /// </summary>
    public static bool IsVisible(string tabName, int favoritesCount, int customReportsCount) => tabName switch
    {
        "favorites" => favoritesCount > 0,
        "custom" => customReportsCount > 0,
        _ => true
    };

    /// <summary>
    /// Erster auszuwaehlender Tab: der erste Name aus <paramref name="priority"/>, der unter
    /// <paramref name="visibleTabNames"/> enthalten ist; gibt es keinen Treffer, der letzte
    /// Name der Prioritaetsliste.
    /// </summary>
    public static string SelectFirstTab(IEnumerable<string> visibleTabNames, params string[] priority)
    {
        // Copied into a set so each priority name is checked in constant time; duplicate visible
        // names collapse.
        HashSet<string> visible = [.. visibleTabNames];
        foreach (string name in priority)
        {
            // The priority order decides, not the order of the visible names.
            if (visible.Contains(name))
            {
                return name;
            }
        }
        // With no match the last priority name is returned even if it is not visible; an empty
        // priority list throws here. Example: visible {"all"}, priority ("favorites","custom")
        // gives "custom".
        return priority[^1];
    }
}
