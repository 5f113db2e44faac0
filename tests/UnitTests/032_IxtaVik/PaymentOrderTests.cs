using IxtaVik;
using IxtaVik.PaymentOrder;
using IxtaVik.Shared.Helpers;
using OBBENIX_ISO20022;
using ObbenixBCL.ISO11649;
using ObbenixCommon.PaymentOrder;

namespace UnitTests.IxtaVikTests;

/// <summary>What the payment orders rest on: their settings, the LSV+ file, and the QR and RF reference rules.</summary>
public class PaymentOrderTests
{
    [Fact]
    public void Stored_order_settings_are_read_back_as_the_settings_of_their_kind()
    {
        // OrderType may be stored by name, as here, or by number, as in the LSV settings.
        var pain001 = PaymentOrderSettingsManager.SettingsFromString(
            "{\"OrderType\":\"otPain001\",\"CombineIBAN\":true,\"IsBatchBooking\":true,\"ChargeBearer\":\"DEBT\"}");
        var lsv = PaymentOrderSettingsManager.SettingsFromString("{\"OrderType\":9,\"SenderID\":\"AB123\",\"CreatorID\":\"XY\",\"IsTest\":true,\"PaymentType\":\"IPI\"}");
        var other = PaymentOrderSettingsManager.SettingsFromString("{\"OrderType\":\"otEZAG\"}");

        // CombineFremdwahrung is missing from the JSON and reads back as false.
        var settings001 = Assert.IsAssignableFrom<IPain001Settings>(pain001);
        Assert.Equal((TzPaymentOrderType.otPain001, true, false, true, ChargeBearerTypeCode.DEBT),
            (settings001.OrderType, settings001.CombineIBAN, settings001.CombineFremdwahrung, settings001.IsBatchBooking, settings001.ChargeBearer));
        var settingsLsv = Assert.IsType<ReceivablesOrderSettings_LSV>(lsv);
        Assert.Equal(("AB123", "XY", true, TzLSVPPaymentType.IPI), (settingsLsv.SenderID, settingsLsv.CreatorID, settingsLsv.IsTest, settingsLsv.PaymentType));
        Assert.Equal(TzPaymentOrderType.otEZAG, other.OrderType);
        // Settings without an OrderType throw FormatException.
        Assert.Throws<FormatException>(() => PaymentOrderSettingsManager.SettingsFromString("{\"IsBatchBooking\":true}"));
    }

    [Fact]
    public void A_bank_account_without_stored_settings_takes_the_latest_versions_and_no_instant_payments()
    {
        // An empty string gives the latest versions, with instant payments unsupported.
        var none = PublicSettingsSerializer.Deserialize("");
        var stored = PublicSettingsSerializer.Deserialize(
            "{\"Pain001Settings\":{\"SpecificationVersion\":\"Pain_001_001_03_ch_02\"},\"InstantPaymentSettings\":{\"Supported\":true,\"AmountLimit\":10000}}");

        Assert.Equal((SpecificationVersion.Pain_001_001_09_ch_03, Pain008SpecificationVersion.Pain_008_001_08, false),
            (none.Pain001Settings.SpecificationVersion, none.Pain008Settings.SpecificationVersion, none.InstantPaymentSettings.Supported));
        // Pain008Settings is missing from the stored JSON and keeps its default version.
        Assert.Equal((SpecificationVersion.Pain_001_001_03_ch_02, Pain008SpecificationVersion.Pain_008_001_08, true, 10000M),
            (stored.Pain001Settings.SpecificationVersion, stored.Pain008Settings.SpecificationVersion, stored.InstantPaymentSettings.Supported, stored.InstantPaymentSettings.AmountLimit));
    }

    [Fact]
    public void The_LSV_order_builder_and_the_postal_direct_debit_are_the_same_kinds_as_their_orders_and_say_whom_they_collect_from()
    {
        // The older names are aliases with the same enum value, so a stored value means the same
        // order under either name.
        Assert.Equal(TzPaymentOrderType.otLSVPlus, TzPaymentOrderType.DTA);
        Assert.Equal(TzPaymentOrderType.otDirectDebit, TzPaymentOrderType.DTAPostal);
        // Pain008 carries the Debitor role and Pain001 the Creditor role.
        Assert.Equal(TzPersonRole.Debitor, TzAttributProvider.GetAttribute<TzPersonRoleAttribute>(TzPaymentOrderType.Pain008)!.PersonRole);
        Assert.Equal(TzPersonRole.Creditor, TzAttributProvider.GetAttribute<TzPersonRoleAttribute>(TzPaymentOrderType.Pain001)!.PersonRole);
    }

    private static TzLSVPlus875Record Debit(int sequence, string debtor, decimal amount, string currency)
    {
        var record = new TzLSVPlus875Record("AB123", "XY", new DateTime(2024, 3, 1), sequence, false)
        {
            Currency = currency, Amount = amount, DueDate = new DateTime(2024, 3, 15), DebtorAccount = "CH9300762011623852957",
            DebtorBankCode = "762", CreditorIBAN = "CH44 3199 9123 0008 8901 2", CreditorBankCode = "31999",
            ReferenceNum = "210000000003139471430009017", EsrPartyNum = "010001628",
        };
        record.DebtorAddress.Name = debtor;
        record.CreditorAddress.Name = "Gläubiger AG";
        record.Message.Message1 = "Rechnung";
        return record;
    }

    [Fact]
    public void An_LSV_plus_order_writes_each_debit_with_its_amount_and_parties_and_closes_with_their_total()
    {
        var order = new TzLSVPlusOrder("AB123", "XY", new DateTime(2024, 3, 1), false);
        order.AddRecord(Debit(1, "Kunde A", 120.5M, "CHF"));
        order.AddRecord(Debit(2, "Kunde B", 79.5M, "CHF"));

        var file = order.ToString();
        // Each debit record is 588 characters long, and the total record follows the last one.
        var first = file.Substring(0, 588);
        var second = file.Substring(588, 588);
        var total = file.Substring(2 * 588);

        // The sequence number is 7 digits. The amount is 12 characters with a comma as decimal
        // separator, so 120.5 becomes "000000120,50".
        Assert.Equal("8750P20240301AB123XY   0000001CHF000000120,5020240315", first.Substring(0, 53));
        // Names take 35 characters each: the creditor's starts at 92 and the debtor's at 271.
        Assert.Equal("Gläubiger AG", first.Substring(92, 35).TrimEnd());
        Assert.Equal("Kunde A", first.Substring(271, 35).TrimEnd());
        // The last 37 characters are "A", the 27-digit reference and the 9-digit ESR party number.
        Assert.Equal("A210000000003139471430009017010001628", first.Substring(551));
        Assert.Equal("Kunde B", second.Substring(271, 35).TrimEnd());
        // The total record takes the next sequence number, 3. It holds 120.50 + 79.50 =
        // "000000200,00" over "000002" records.
        Assert.Equal("8900P20240301AB123XY   0000003CHF000000200,00000002", total);
        Assert.True(order.IsSameCurrecny());
        // One debit in another currency makes the order mixed.
        order.AddRecord(Debit(3, "Kunde C", 10M, "EUR"));
        Assert.False(order.IsSameCurrecny());
    }

    [Fact]
    public void A_QR_IBAN_takes_only_a_QR_reference_and_any_other_account_no_reference_or_an_RF_reference()
    {
        // The first account is checked as a QR-IBAN, the second as a plain IBAN.
        const string qrIban = "CH44 3199 9123 0008 8901 2";
        const string iban = "CH9300762011623852957";

        // Spaces in a reference are ignored.
        Assert.Equal(TzCommandError.NoError, QrHelper.ValidateQrReference(qrIban, "21 00000 00003 13947 14300 09017", 10M));
        Assert.Equal(TzCommandError.CHECK_DIGIT_INVALID_REFERENCE_NUM, QrHelper.ValidateQrReference(qrIban, "210000000003139471430009018", 10M));
        // A QR-IBAN refuses an RF reference, and a plain IBAN refuses a QR reference.
        Assert.Equal(TzCommandError.ESR_INVALID_REFERENCE_NUM, QrHelper.ValidateQrReference(qrIban, "RF18539007547034", 10M));
        Assert.Equal(TzCommandError.NoError, QrHelper.ValidateQrReference(iban, "RF18 5390 0754 7034", 10M));
        // An empty reference with amount 0 passes on a plain IBAN.
        Assert.Equal(TzCommandError.NoError, QrHelper.ValidateQrReference(iban, "", 0M));
        Assert.Equal(TzCommandError.ESRInputWrongRfPayslipCheckDigit, QrHelper.ValidateQrReference(iban, "RF19539007547034", 10M));
        Assert.Equal(TzCommandError.ESR_INVALID_REFERENCE_NUM, QrHelper.ValidateQrReference(iban, "210000000003139471430009017", 10M));
        // An amount of 1,000,000,000 is rejected even without a reference.
        Assert.Equal(TzCommandError.CHECK_DIGIT_INVALID_AMOUNT, QrHelper.ValidateQrReference(iban, "", 1000000000M));
    }

    [Fact]
    public void An_invoices_RF_reference_carries_check_digits_that_validate_and_a_changed_character_fails()
    {
        // The body is the last argument followed by 42 and 1001, each padded to 10 digits: "1" +
        // "0000000042" + "0000001001". Substring(4) drops "RF" and the two check digits.
        var reference = CreditorReference.CreateInvoiceRfReference(1001, 42, 1);

        Assert.Equal("100000000420000001001", reference.Substring(4));
        Assert.True(CreditorReference.ValidateRfReference(reference));
        // Changing the first body character from 1 to 2 breaks the check digits.
        Assert.False(CreditorReference.ValidateRfReference(reference.Substring(0, 4) + "2" + reference.Substring(5)));
        // A QR reference is not an RF reference.
        Assert.False(CreditorReference.ValidateRfReference("210000000003139471430009017"));
    }
}
