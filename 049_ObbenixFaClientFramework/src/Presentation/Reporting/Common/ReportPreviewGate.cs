using System.Linq;
using Obbenix.Fa.Rest.Client.Services.Reporting.Reports;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Common;

/// <summary>
/// Entscheidungslogik für das Report-Preview-Verhalten. Bewusst zustandslos und ohne UI-/ReactiveUI-Abhängigkeiten.
/// </summary>
public static class ReportPreviewGate
{
    /// <summary>
    /// Kann eine Vorschau für einen Report/Job erzeugt werden? Ist der Report/Job fehlend
    /// (Missing, z. B. fehlende Abhängigkeit), darf <em>keine</em> Vorschau erzeugt werden. <paramref name="isMissing"/> ist
    /// <c>true</c>, sobald Report oder Job aus diesem Grund nicht generiert werden können.
    /// </summary>
    public static bool CanGenerate(bool isMissing) => !isMissing;

    /// <summary>
    /// Entscheidung für die auto-refresh-Variante. Ein
    /// automatischer Refresh ist nur zulässig, wenn er konfiguriert ist <em>und</em> kein Missing-Zustand vorliegt.
    /// </summary>
    public static bool ShouldAutoPreview(bool isMissing, bool autoRefresh) => !isMissing && autoRefresh;

    /// <summary>
    /// Template choices for an attachment: a blank template (empty id, like TemplateItem.Default)
    /// stays in the list only when allowBlankTemplate is set.
    /// </summary>
    public static IReadOnlyList<ReportDto> FilterTemplateDropdown(IReadOnlyList<ReportDto> templates, bool allowBlankTemplate) =>
        allowBlankTemplate ? templates : templates.Where(t => t.Id != Guid.Empty).ToArray();
}
