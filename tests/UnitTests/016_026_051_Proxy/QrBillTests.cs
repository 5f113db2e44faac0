using BelviTor;
using Newtonsoft.Json;
using Obbenix.Scan;
using Obbenix.Scan.DTO;
using Obbenix.Scan.Parsers;
using Obbenix.Scan.Parsers.QrBillData;

namespace UnitTests.Proxy;

public class QrBillTests
{
    private static readonly string[] Lines =
    {
        "SPC", "0200", "1", "CH44 3199 9123 0008 8901 2",
        "S", "Robert Schneider AG", "Rue du Lac", "1268", "2501", "Biel", "CH",
        "", "", "", "", "", "", "",
        "1949.75", "CHF",
        "K", "Pia-Maria Rutschmann-Schnyder", "Grosse Marktgasse 28", "9400 Rorschach", "", "", "CH",
        "QRR", "210000000003139471430009017", "Auftrag vom 15.06.2020", "EPD",
        "//S1/10/10201409/11/200701/20/140.000-53/30/106017086/31/210122/32/7.7:1949.75/40/2:10;0:30",
        "Name AV1: UV;UltraPay005;12345"
    };

    private static string Text(Func<string[], IEnumerable<string>>? change = null) =>
        string.Join("\r\n", change == null ? Lines : change((string[])Lines.Clone()));

    [Fact]
    public void QrBillTextBecomesAnInvoice()
    {
        var text = Text();
        var invoice = new QrBillInvoice(new QrBillMetadata(new QrBillParser().Parse(text), text));
        var bill = invoice.Metadata.QrBill;

        Assert.Equal(InvoiceType.QrBill, invoice.InvoiceType);
        Assert.Equal(text, invoice.Metadata.MetaDataSource);
        Assert.Equal("CH4431999123000889012", bill.Account);
        Assert.Equal(("Robert Schneider AG", "Rue du Lac", "1268", "2501", "Biel"),
            (bill.Creditor!.Name, bill.Creditor.Address!.Street, bill.Creditor.Address.HouseNumber, bill.Creditor.Address.PostalCode, bill.Creditor.Address.City));
        Assert.Equal(1949.75m, bill.Amount);
        Assert.Equal("CHF", bill.Currency);
        Assert.Equal(ReferenceType.QRR, bill.ReferenceType);
        Assert.Equal("210000000003139471430009017", bill.Reference);
        Assert.Equal("Auftrag vom 15.06.2020", bill.UnstructuredMessage);
        Assert.Equal(new[] { "Name AV1: UV;UltraPay005;12345" }, bill.AlternativeSchemes);

        // An unstructured address with "postal code city" in its second line gets both fields.
        Assert.Equal(("9400", "Rorschach", null), (bill.UltimateDebtor!.Address!.PostalCode, bill.UltimateDebtor.Address.City, bill.UltimateDebtor.Address.AddressLine2));

        var billing = bill.BillingInformation!;
        Assert.Equal("10201409", billing.BillNumber);
        Assert.Equal(new DateTime(2020, 7, 1), billing.VaucherDate);
        Assert.Equal("140.000-53", billing.CustomerReference);
        Assert.Equal("106017086", billing.VatNumber);
        Assert.Equal(new[] { new DateTime(2021, 1, 22) }, billing.VatDates);
        Assert.Equal((7.7m, 1949.75m), (billing.VatDetails![0].Rate, billing.VatDetails[0].Amount!.Value));
        Assert.Equal(new[] { (10, 2m), (30, 0m) }, billing.Conditions!.Select(c => (c.Days, c.Discount)));

        // The scan service hands the invoice on as this JSON, which reads back.
        var json = ObbenixObjectSerializer.Serialize(invoice);
        Assert.Contains("\"billNumber\": \"10201409\"", json);
        Assert.Equal(1949.75m, ObbenixObjectSerializer.Deserialize<QrBillInvoice>(json).Metadata.QrBill.Amount);
    }

    [Fact]
    public void InvoiceJsonNamingATypeTheScanNeverWritesIsRefused()
    {
        Assert.Throws<JsonSerializationException>(() =>
            ObbenixObjectSerializer.Deserialize("{\"$type\": \"System.Text.StringBuilder, System.Private.CoreLib\"}", typeof(object)));
    }

    public static TheoryData<string, Type> Faults => new()
    {
        { Text(l => l.Skip(1).Prepend("BCD")), typeof(InvalidQrTypeException) },
        { Text(l => { l[1] = "0100"; return l; }), typeof(InvalidVersionException) },
        { Text(l => { l[2] = "2"; return l; }), typeof(InvalidCodingTypeException) },
        { Text(l => l.Take(30)), typeof(InvalidLengthException) },
        { Text(l => { l[4] = "X"; return l; }), typeof(InvalidAddressTypeException) },
        { Text(l => { l[27] = "IBAN"; return l; }), typeof(InvalidReferenceType) },
        { Text(l => { l[30] = "END"; return l; }), typeof(MissingTrailerException) },
        { Text(l => l.Append("Name AV2: XY;XYService;54321").Append("AV3")), typeof(InvalidAlternativeSchemesCount) },
    };

    [Theory]
    [MemberData(nameof(Faults))]
    public void FaultyQrBillIsRejected(string text, Type fault)
    {
        Assert.Throws(fault, () => new QrBillParser().Parse(text));
    }

    [Fact]
    public void BillStandsWhenOnlyItsBillingInformationIsUnreadable()
    {
        var bill = new QrBillParser().Parse(Text(l => { l[31] = "//S2/10/1"; return l; }));

        Assert.Null(bill.BillingInformation);
        Assert.Equal("//S2/10/1", bill.BillingInformationString);
        Assert.Equal(1949.75m, bill.Amount);
    }

    [Fact]
    public void PayslipCodeLineIsReadAndItsCheckDigitsChecked()
    {
        var payslip = new PayslipParser().Parse("0100003949753>120000000000234478943216899+ 010001628>");

        Assert.Equal((3949.75m, "CHF", "120000000000234478943216899", "010001628"),
            (payslip.Amount!.Value, payslip.Currency, payslip.ReferenceNumber, payslip.PartyNumber));

        var fault = Assert.Throws<Exception>(() => new PayslipParser().Parse("0100003949753>120000000000234478943216898+ 010001628>"));
        Assert.Equal(nameof(ESRCheckResult.CHECK_DIGIT_INVALID_REFERENCE_NUM), fault.Message);
    }

    [Fact]
    public void CityOfSeveralWordsInTheSecondAddressLineIsKeptWhole()
    {
        var bill = new QrBillParser().Parse(Text(l => { l[23] = "9000 St. Gallen"; return l; }));

        Assert.Equal(("9000", "St. Gallen", null), (bill.UltimateDebtor!.Address!.PostalCode, bill.UltimateDebtor.Address.City, bill.UltimateDebtor.Address.AddressLine2));
    }

    [Fact]
    public void BillingInformationValuesWithSlashesKeepTheFollowingFields()
    {
        var bill = new QrBillParser().Parse(Text(l => { l[31] = @"//S1/10/10201409/2A/11/200701/20/140.000-53\/B/30/106017086"; return l; }));

        var billing = bill.BillingInformation!;
        Assert.Equal(("10201409/2A", (DateTime?)new DateTime(2020, 7, 1), "140.000-53/B", "106017086"),
            (billing.BillNumber, billing.VaucherDate, billing.CustomerReference, billing.VatNumber));
    }

    [Fact]
    public void PayslipCodeLineWithTheAmountMarkerIsRead()
    {
        var payslip = new PayslipParser().Parse("<0100003949753>120000000000234478943216899+ 010001628>");

        Assert.Equal((3949.75m, "CHF", "010001628"), (payslip.Amount!.Value, payslip.Currency, payslip.PartyNumber));
    }
}
