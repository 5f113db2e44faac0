using combit.Reporting;

namespace Obbenix.Fa.ListLabels;

/// <summary>
/// Creates the List &amp; Label engines, unlocked with the licence key from <see cref="LicenseHelper"/>
/// and set to the language of the report.
/// </summary>
public static class ListLabelWrapper
{
    /// <summary>
    /// Set by a server host before any report: there is no desktop, so no engine window gets an
    /// owner window.
    /// </summary>
    public static bool SERVER_MODE;

    /// <summary>
    /// Read once per process: the machine key and the key resource don't change while it runs.
    /// </summary>
    private static readonly Lazy<string> LicenseKey = new(() =>
    {
        LicenseHelper.InitLicense();
        return LicenseHelper.LicenseKey;
    });

    internal static ListLabel Create(int lcId)
    {
        return new ListLabel
        {
            LicensingInfo = LicenseKey.Value,
            Language = ListLabelLanguage.From(lcId)
        };
    }

    internal static void ApplyLanguage(ListLabel ll, int lcId)
    {
        ll.Language = ListLabelLanguage.From(lcId);
    }
}
