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

        // The copy is built only from the stored text.
        var copy = new DMSManager(manager.GetDMSManagerSettings());

        Assert.True(copy.IsActive(DMSType.ELO));
        // The login settings' ID is the profile's ID.
        DMSProfileSettings read = copy.GetProfile(login.ID);
        var readLogin = Assert.IsType<EloLoginSettings>(read.GeneralSettings);
        Assert.Equal("http://localhost:9090/rest", readLogin.Url);
        Assert.Equal(profile.GeneralSettings.Name, readLogin.Name);
        Assert.Equal(DMSType.ELO, copy.GetGeneralSettings().Single().DMSSProviderType);
    }

    [Fact]
    public void Unreadable_settings_give_a_manager_without_providers()
    {
        // A type name that cannot be resolved gives an empty manager rather than an exception.
        var manager = new DMSManager("<Settings type=\"No.Such.Type, Nowhere\"/>");
        Assert.Empty(manager.Providers);
        Assert.Equal(DMSType.None, manager.GetProviderTypes());
    }

    [Fact]
    public void A_profile_creates_the_storages_of_its_provider_and_a_list_storage_reads_back_with_its_list()
    {
        var manager = new DMSManager();
        manager.Activate(DMSType.DocuWare);
        manager.Activate(DMSType.Agorum);
        manager.Activate(DMSType.Obbenix);
        DMSProfileSettings docuware = manager.GetProvider(DMSType.DocuWare).AddProfile();
        DMSProfileSettings agorum = manager.GetProvider(DMSType.Agorum).AddProfile();
        DMSProfileSettings obbenix = manager.GetProvider(DMSType.Obbenix).AddProfile();

        // A list DMS files into its lists, under its own file settings type.
        var transactions = Assert.IsType<BaseListTransactionDMSSettings<DocuwareFilesProxySettings>>(docuware.CreateTransactionSettings());
        Assert.Equal(docuware.ID, transactions.ProfileID);
        // The file settings type maps back to its provider through its attribute.
        Assert.Equal(DMSType.DocuWare, FileProxySettingsTypeAttribute.GetType(transactions.GetType().GenericTypeArguments[0]));
        var payables = Assert.IsType<BaseListInvoiceDMSSettings<DocuwareFilesProxySettings>>(docuware.CreatePayablesSettings());
        Assert.Equal(DMSStorageType.Payables, DMSHelper.GetDMSType(payables));
        Assert.Equal(DMSStorageType.Receivables, DMSHelper.GetDMSType(docuware.CreateReceivablesSettings()));
        // Agorum has storages of its own for transactions and invoices only; the Obbenix DMS the plain ones.
        Assert.IsType<AgorumTransactionDMSFileSettings>(agorum.CreateTransactionSettings());
        // Agorum has no report storage of its own, so it gets the plain one.
        Assert.IsType<DMSReportFileSettings>(agorum.CreateReportSettings());
        Assert.IsType<DMSTransactionFileSettings>(obbenix.CreateTransactionSettings());

        transactions.Name = "Bookings";
        transactions.ListID = "7";
        transactions.ListName = "Invoices";
        transactions.ClientFieldName = "Client";
        transactions.SubItems = new[] { new SubListItem { Name = "Folder", Values = new[] { "2025", "2026" }, Value = "2026" } };
        // The list settings are attached to the profile before the manager writes them out.
        docuware.ActivateSettings(transactions);
        DMSProfileSettings read = new DMSManager(manager.GetDMSManagerSettings()).GetProfile(docuware.GeneralSettings.ID);

        var readTransactions = Assert.IsType<BaseListTransactionDMSSettings<DocuwareFilesProxySettings>>(read.TransactionSettings);
        Assert.Equal(("Bookings", "7", "Invoices", "Client"), (readTransactions.Name, readTransactions.ListID, readTransactions.ListName, readTransactions.ClientFieldName));
        // The chosen sub-list value survives the round trip.
        Assert.Equal("2026", readTransactions.SubItems.Single().Value);
        Assert.IsType<DocuwareLoginSettings>(read.GeneralSettings);
    }
}
