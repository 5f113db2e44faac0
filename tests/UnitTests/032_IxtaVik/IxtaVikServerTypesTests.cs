using System.Data;
using IxtaVik;

namespace UnitTests.IxtaVikTests;

public class LicenseItemTests
{
    /// <summary>
    /// Builds one user-account row. By default the user has no licence flag, is active and logs in
    /// as "u".
    /// </summary>
    private static TzDataRow User(string group, bool desktop = false, bool web = false, bool api = false, bool inactive = false, string login = "u")
    {
        var row = new TzDataRow(TzTable.UserAccount);
        row[TzUserAccountFilter.licenseName].Value = group;
        row[TzUserAccountFilter.isObbenixUser].Value = desktop;
        row[TzUserAccountFilter.isWebUser].Value = web;
        row[TzUserAccountFilter.isAPIUser].Value = api;
        row[TzUserAccountFilter.isInactive].Value = inactive;
        row[TzUserAccountFilter.login].Value = login;
        return row;
    }

    [Fact]
    public void A_licence_holds_the_item_class_its_attribute_names_under_every_spelling_and_licenses_none()
    {
        var licence = new TzLicenseInstance();

        Assert.IsType<TzUserAccountLicenseItem>(licence.AllLicenseItems[TzLicenseItemType.UserAccounts]);
        // The item is filed under each spelling of its type, and every spelling must lead to the
        // same instance, not to an equal copy.
        Assert.Same(licence.AllLicenseItems[TzLicenseItemType.UserAccount], licence.AllLicenseItems[TzLicenseItemType.tz_li_Users]);
        Assert.IsType<TzUserClientLicenseItem>(licence.AllLicenseItems[TzLicenseItemType.MaxUsersClients]);
        Assert.IsType<TzWebUserPackage>(licence.AllLicenseItems[TzLicenseItemType.WebUserPackage]);
        Assert.IsType<TzApiUser>(licence.AllLicenseItems[TzLicenseItemType.ApiUserPackage]);
        Assert.IsType<TzConsolidationLicenseItem>(licence.AllLicenseItems[TzLicenseItemType.ConsolidationIntercompany]);
        var scan = Assert.IsType<TzClientDependentLicenseItem>(licence.AllLicenseItems[TzLicenseItemType.ObbenixScan]);
        Assert.Equal(TzUserClientFilter.useObbenixScan, scan.FieldEnum);
        // A new licence starts with nothing licensed, so every item reports false.
        Assert.All(licence.AllLicenseItems.Values, item => Assert.False(item.Licensed));
        Assert.Equal(0, ((TzWebUserPackage)licence.AllLicenseItems[TzLicenseItemType.WebUsersPackage]).TotalWebUserCount);
    }

    [Fact]
    public void The_user_counts_take_the_active_users_of_the_company_and_api_seats_only_of_non_desktop_users()
    {
        // The second row is spelled "ACME " with capitals and a trailing space but still belongs
        // to acme. The fourth row is inactive and the fifth belongs to another company.
        var users = new[]
        {
            User("acme", desktop: true, web: true), User("ACME ", desktop: true, api: true), User("acme", api: true),
            User("acme", desktop: true, inactive: true), User("other", desktop: true, web: true, api: true),
        };
        var item = new TzUserAccountLicenseItem();

        // The 2 are the first two rows, the active desktop users of acme.
        Assert.Equal(2, item.GetCount("acme", users));
        Assert.Equal(1, item.GetWebUsersCount("acme", users));
        // Only the third row counts. The second also has the API flag but is a desktop user.
        Assert.Equal(1, item.GetApiUsersCount("acme", users));
    }

    [Fact]
    public void The_user_client_count_leaves_out_other_companies_and_inactive_users()
    {
        // Builds one assignment of a user login to a client under a company.
        TzDataRow Assignment(string group, string login)
        {
            var row = new TzDataRow(TzTable.UserClient);
            row[TzUserClientFrnFilter.licenseName].Value = group;
            row[TzUserClientFrnFilter.userLogin].Value = login;
            return row;
        }
        var users = new[] { User("acme", login: "anna"), User("acme", inactive: true, login: "ben") };
        var assignments = new[] { Assignment("acme", "anna"), Assignment("acme", "anna"), Assignment("acme", "ben"), Assignment("other", "anna") };

        // The 2 are anna's two acme assignments, so a repeated assignment counts each time. Ben's
        // row is dropped because he is inactive, and the last row belongs to another company.
        Assert.Equal(2, new TzUserClientLicenseItem(TzLicenseItemType.UserClient).GetCount("acme", assignments, users));
    }

    [Fact]
    public void A_report_of_no_licensed_group_needs_an_item_that_is_never_licensed_and_module_reports_need_other_reports()
    {
        // A report outside every licensed group maps to the NONE item.
        Assert.Equal(TzReportGroup.NONE, TzAttributProvider.GetReport(TzReportType.AccountStatement).Group);
        Assert.Equal(TzLicenseItemType.NONE, TzAttributProvider.GetLicenseItemType(TzReportType.AccountStatement));
        Assert.Equal(TzLicenseItemType.OtherReports, TzAttributProvider.GetAttribute<TzLicenseEnumAttribute>(TzReportGroup.Module).LicenseItem);
    }
}

public class ServerSharedTypesTests
{
    [Fact]
    public void An_encrypted_export_reads_back_with_its_pass_phrase_and_a_wrong_one_fails()
    {
        // The temporary file is deleted in the finally block whether the asserts pass or fail.
        string file = Path.GetTempFileName();
        try
        {
            // The umlaut checks that non-ASCII text survives encryption and decryption.
            File.WriteAllText(file, "<Export><Client name=\"Müller AG\"/></Export>");
            Assert.False(TzXMLEncryptor.IsEncrypted(file));

            TzXMLEncryptor.Encrypt(file, "secret");
            Assert.True(TzXMLEncryptor.IsEncrypted(file));
            Assert.DoesNotContain("Müller", File.ReadAllText(file));
            string encrypted = File.ReadAllText(file);
            // A wrong pass phrase fails, mostly at the padding; now and then the padding happens to fit
            // and the text comes out garbled.
            try { TzXMLEncryptor.Decrypt(file, "wrong"); Assert.DoesNotContain("Müller", File.ReadAllText(file)); }
            catch (Exception e) when (e is not Xunit.Sdk.XunitException) { }

            // The wrong-pass-phrase attempt may have overwritten the file with garbled text. The
            // ciphertext is therefore written back before the real decryption.
            File.WriteAllText(file, encrypted);
            TzXMLEncryptor.Decrypt(file, "secret");
            Assert.Equal("<Export><Client name=\"Müller AG\"/></Export>", File.ReadAllText(file));
        }
        finally
        {
            File.Delete(file);
        }
    }

    [Fact]
    public void The_confirmed_filters_of_the_payment_views_are_read_as_flags_under_each_name()
    {
        var run = new TzDataView(typeof(TzPayablesPaymentRunDataView));
        TzCriteriaFieldAttribute confirmed = run[TzPayablesPaymentRunDataView.ConfirmedUnconfirmed].CriteriaField;
        // The payables run's confirmed filter starts as false, while the ESR view's starts as
        // true.
        Assert.Equal(false, confirmed.SingleValue);
        confirmed.SingleValue = true;
        Assert.Equal(true, confirmed.SingleValue);
        Assert.Equal(TzPaymentFrnFilter.isConfirmed, run[TzPayablesPaymentRunDataView.ConfirmedUnconfirmed].TableEnum);

        var esr = new TzDataView(typeof(TzReceivablesESRPaymentDataView));
        Assert.Equal(true, esr[TzReceivablesESRPaymentDataView.Confirmed].CriteriaField.SingleValue);

        var tree = new TzDataView(typeof(TzFRTreeViewDataView));
        // A filter that is not a flag keeps its number as given.
        tree[TzFRTreeViewDataView.TreeFID].CriteriaField.SingleValue = 7;
        Assert.Equal(7, tree[TzFRTreeViewDataView.TreeFID].CriteriaField.SingleValue);
    }

    [Fact]
    public void A_config_sent_as_a_settings_table_reads_back_into_a_new_config()
    {
        var config = new TzCOATreeViewSettingsConfig { compareFIDDefault = 12, debitCreditDefault = true, isModifiable = false };

        DataTable table = TzConfigManager.Serialize(config, "Settings");
        var read = new TzCOATreeViewSettingsConfig();
        TzConfigManager.Deserialize(read, table);

        Assert.Equal("Settings", table.TableName);
        Assert.Equal(12, read.compareFIDDefault);
        Assert.True(read.debitCreditDefault);
        Assert.False(read.isModifiable);
        // keyCurrency is never set and reads back as -1.
        Assert.Equal(-1, read.keyCurrency);
    }

    [Fact]
    public void An_input_box_answer_fills_its_items_in_the_order_sent()
    {
        var box = new TzInputBox();
        var password = new TzInputBoxItem { ReturnResultType = ParamType.ptString, VarType = TzInputBoxType.tspPassword };
        var done = new TzInputBoxItem { ObjectValue = false, ReturnResultType = ParamType.ptBoolean, VarType = TzInputBoxType.tspCheckBox, Visible = false };
        box.Add("Password", password);
        // An item added without a text leaves DBNull in the text column. Answers are therefore
        // matched to items by row order, not by text.
        box.Add(null, done);

        DataTable answer = box.ToDataTable();
        Assert.Equal(new object[] { "Password", DBNull.Value }, answer.Rows.Cast<DataRow>().Select(r => r["text"]).ToArray());
        answer.Rows[0]["value"] = "pw";
        // Answers come back as text and are converted by the item's ReturnResultType, so "True"
        // becomes the boolean true.
        answer.Rows[1]["value"] = "True";
        box.ReadAnswer(answer);

        Assert.Equal("pw", password.ObjectValue);
        Assert.Equal(true, done.ObjectValue);
    }

    [Fact]
    public void A_filtered_import_takes_only_the_fields_of_the_filter()
    {
        var source = new TzDataRow(TzTable.UserAccount);
        source[TzUserAccountFilter.login].Value = "anna";
        source[TzUserAccountFilter.name].Value = "Anna";
        var target = new TzDataRow(TzTable.UserAccount);

        // Only the login bit is added to an empty filter. The name is left out and reads back as
        // an empty string.
        target.Import(source, new TzFilter(typeof(TzUserAccountFilter)).Empty | TzUserAccountFilter.login);

        Assert.Equal("anna", target[TzUserAccountFilter.login].StringTrimValue);
        Assert.Equal(string.Empty, target[TzUserAccountFilter.name].StringTrimValue);
    }
}
