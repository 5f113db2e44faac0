using System.Linq;
using TelbeNix;

namespace UnitTests.IxtaVikTests;

/// <summary>The DMS configuration that a client stores (DMSInfo) and the server reads back.</summary>
public class DMSManagerTests
{
    [Fact]
    public void A_provider_profile_stored_as_text_reads_back_with_its_login_and_settings()
    {
        var manager = new DMSManager();
        manager.Activate(DMSType.ELO);
        DMSProfileSettings profile = manager.GetProvider(DMSType.ELO).AddProfile();
        var login = (EloLoginSettings)profile.GeneralSettings;
        login.Url = "http://localhost:9090/rest";
        login.UserName = "archivist";

        var copy = new DMSManager(manager.GetDMSManagerSettings());

        Assert.True(copy.IsActive(DMSType.ELO));
        DMSProfileSettings read = copy.GetProfile(login.ID);
        var readLogin = Assert.IsType<EloLoginSettings>(read.GeneralSettings);
        Assert.Equal("http://localhost:9090/rest", readLogin.Url);
        Assert.Equal(profile.GeneralSettings.Name, readLogin.Name);
        Assert.Equal(DMSType.ELO, copy.GetGeneralSettings().Single().DMSSProviderType);
    }

    [Fact]
    public void Unreadable_settings_give_a_manager_without_providers()
    {
        var manager = new DMSManager("<Settings type=\"No.Such.Type, Nowhere\"/>");
        Assert.Empty(manager.Providers);
        Assert.Equal(DMSType.None, manager.GetProviderTypes());
    }
}
