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

    [Fact]
    public void New_text_set_for_a_string_id_reaches_its_bound_text_and_stays()
    {
        lock (typeof(ServiceLocator))
            if (!ServiceLocator.Initialized)
                ServiceLocator.Initialize(new NullRuntimePlatform(), new NullLicenseServer(), new NullLocalizationService(), initLogDir: false);
        Assert.True(TzLocalization.Load(TzTypesSettings.ProductLanguageFID));

        using var bound = new TzLocalizationString(284336, "default");
        try
        {
            TzLocalization.SetLocalization(new TzLocalizationInfo(284336, "Rebuild indexes", "Rebuild the indexes"));
            Assert.Equal("Rebuild indexes", bound.Text);
            Assert.Equal("Rebuild the indexes", TzLocalization.GetLocalization(284336).ToolTipText);
        }
        finally
        {
            TzLocalization.SetLocalization(new TzLocalizationInfo(284336, "Rebuild DB Indexes", null));
        }
    }
}
