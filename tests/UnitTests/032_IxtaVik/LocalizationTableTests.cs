using IxtaVik;
using Obbenix.Fa.Legacy.Types.Shared.Services;
using Obbenix.Fa.Legacy.Types.Shared.Services.Platforms;

namespace UnitTests.IxtaVikTests;

/// <summary>
/// The product language's string table (032's LocStrings.1.xml) as TzLocalization gives it to a
/// bound text: the table's text and tooltip for a known id, the empty text for an unknown one.
/// </summary>
public class LocalizationTableTests
{
    [Fact]
    public void A_bound_text_takes_the_tables_text_and_tooltip_and_an_unknown_id_the_empty_text()
    {
        lock (typeof(ServiceLocator))
            if (!ServiceLocator.Initialized)
                ServiceLocator.Initialize(new NullRuntimePlatform(), new NullLicenseServer(), new NullLocalizationService(), initLogDir: false);
        Assert.True(TzLocalization.Load(TzTypesSettings.ProductLanguageFID));

        using var known = new TzLocalizationString(284365, "default");
        using var unknown = new TzLocalizationString(999999, "default");
        Assert.Equal("Assign clients", known.Text);
        Assert.Equal("Assign selected users to clients", known.ToolTipText);
        Assert.Equal("", unknown.Text);
    }
}
