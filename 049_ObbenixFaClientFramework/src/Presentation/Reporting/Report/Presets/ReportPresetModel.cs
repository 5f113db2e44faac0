/*
 * Holds one report preset as a record of id, localized name and default flag. It also carries
 * settable UI state: selection, position, a new-item marker and a free-form tag.
 */
using Obbenix.Fa.Client.Framework.Common.Extensions;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;
using Obbenix.Fa.Client.Framework.Presentation.Reporting.Localization;

namespace Obbenix.Fa.Client.Framework.Presentation.Reporting.Report.Presets;

public record ReportPresetModel(Guid Id, LocalizedString Name, bool IsDefault)
{
    private const string DefaultString = "Default_preset";

    /// <summary>
    /// Each read builds a new instance with an empty Guid, the resource-localized default name and
    /// IsDefault set.
    /// </summary>
    public static ReportPresetModel Default => new(Guid.Empty, DefaultString.GetLocalizedStringFromResource(ReportingLocalization.ResourceManager), true);

    public object? Tag
    {
        get;
        set;
    }

    public int Index
    {
        get;
        set;
    }

    public bool IsSelected
    {
        get;
        set;
    }

    public bool IsNew
    {
        get;
        set;
    }

    /// <summary>
    /// The default preset's name is never offered for translation.
    /// </summary>
    public bool CanTranslate => !IsDefault;
}
