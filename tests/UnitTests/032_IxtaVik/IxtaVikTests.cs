using System.Data;
using System.IO;
using IxtaVik;
using IxtaVik.Features.Notifications;
using IxtaVik.IBAN;
using Newtonsoft.Json;
using Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.ESR;
using Obbenix.Fa.Legacy.Types.Shared.Services;
using Obbenix.Fa.Legacy.Types.Shared.Services.Platforms;

namespace UnitTests.IxtaVikTests;

public class TzQueryWireTests
{
    [Fact]
    public void A_query_written_to_a_stream_reads_back_with_its_command_result_and_data()
    {
        var ds = new DataSet("DS");
        var table = ds.Tables.Add("Account");
        table.Columns.Add("accountID", typeof(int));
        table.Columns.Add("name", typeof(string));
        table.Rows.Add(42, "Bank");
        var sent = new TzQuery(TzCommand.CMD_ERROR, ds) { Result = TzCommandError.CANCEL };

        using var stream = new MemoryStream();
        Assert.True(sent.Send(stream));
        stream.Position = 0;
        var header = new byte[TzQuery.QUERY_HEADER_SIZE];
        stream.Read(header, 0, header.Length);
        Assert.True(TzQuery.IsObbenixHeader(header));
        stream.Position = 0;

        var read = new TzQuery();
        Assert.True(read.Read(stream));
        Assert.Equal(sent.CmdGUID, read.CmdGUID);
        Assert.Equal(TzCommandError.CANCEL, read.Result);
        Assert.Equal(42, read.DS.Tables["Account"].Rows[0]["accountID"]);
        Assert.Equal("Bank", read.DS.Tables["Account"].Rows[0]["name"]);
    }

    [Fact]
    public void A_query_set_to_an_older_version_is_written_and_read_back_in_that_version()
    {
        var sent = new TzQuery(TzCommand.CMD_ERROR, new DataSet("DS")) { Version = 1 };

        using var stream = new MemoryStream();
        Assert.True(sent.Send(stream));
        stream.Position = 0;
        var read = new TzQuery();
        Assert.True(read.Read(stream));
        Assert.Equal(1, read.Version);
        Assert.Equal(sent.CmdGUID, read.CmdGUID);
    }
}

public class PaymentCheckDigitTests
{
    [Fact]
    public void An_IBAN_passes_the_modulo_97_check_and_splits_into_clearing_and_account()
    {
        var iban = new IBANNumber("CH93 0076 2011 6238 5295 7");
        Assert.True(iban.IsCorrect);
        Assert.Equal("CH", iban.CountryCode);
        Assert.Equal("762", iban.ClearingNumber);
        Assert.Equal("11623852957", iban.AccountNumber);

        Assert.Equal(TzCommandError.IBAN_INVALID_IBAN_NUMBER, IBANNumber.CheckIBAN("CH94 0076 2011 6238 5295 7"));
        Assert.False(new IBANNumber("XY93 0076 2011 6238 5295 7").IsCorrect);
    }

    [Fact]
    public void An_ESR_reference_check_digit_is_the_recursive_modulo_10_digit()
    {
        Assert.Equal(7, ESRCheckDigit.GetCheckDigit("21000000000313947143000901", TzCommandError.OK));
        Assert.True(ESRCheckDigit.CheckESR("210000000003139471430009017"));
        Assert.False(ESRCheckDigit.CheckESR("210000000003139471430009018"));
        Assert.Throws<ESRException>(() => ESRCheckDigit.GetCheckDigit("12a4", TzCommandError.ESR_INVALID_REFERENCE_NUM));
    }
}

public class SettingsRoundTripTests
{
    [Fact]
    public void A_SQL_server_setting_written_to_XML_reads_back_its_server_and_login()
    {
        lock (typeof(ServiceLocator))
            if (!ServiceLocator.Initialized)
                ServiceLocator.Initialize(new NullRuntimePlatform(), new NullLicenseServer(), new NullLocalizationService(), initLogDir: false);
        var server = new ObbenixSQLServer { Name = "SQL01\\OBBENIX", Login = "admin", SSPI = false };
        string xml = server.ToXML(TzSettingsKey.toFile);

        var read = new ObbenixSQLServer();
        read.FromXML(xml);
        Assert.Equal("SQL01\\OBBENIX", read.Name);
        Assert.Equal("admin", read.Login);
        Assert.False(read.SSPI);
    }

    [Fact]
    public void An_object_written_by_the_custom_serializer_reads_back_and_a_type_it_never_writes_is_refused()
    {
        var serializer = new ObbenixObjectCustomSerializer();
        string json = serializer.Serialize(new Notification { Caption = "Saved", InfoObject = new List<Notification> { new Notification { Caption = "Inner" } } });

        var read = (Notification)serializer.Deserialize(json, typeof(Notification));
        Assert.Equal("Inner", Assert.Single((List<Notification>)read.InfoObject).Caption);
        Assert.Throws<JsonSerializationException>(() =>
            serializer.Deserialize("{\"$type\": \"System.Text.StringBuilder, System.Private.CoreLib\"}", typeof(object)));
    }
}
