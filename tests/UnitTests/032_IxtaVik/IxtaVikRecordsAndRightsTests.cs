using System.Collections;
using IxtaVik;
using Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DirectDebit;
using Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DTA_LSV;
using Obbenix.Fa.Legacy.Types.Shared.PaymentOrders.DTA_LSV.Holder;

namespace UnitTests.IxtaVikTests;

public class PaymentFileRecordTests
{
    [Fact]
    public void A_DTA_ESR_record_is_three_128_character_segments_with_the_reference_zero_filled()
    {
        var record = new TA826PaymentRecord
        {
            ProcessingDate = new NullableDateTime(new DateTime(2024, 3, 15)),
            DataFileSenderID = "ABC12",
            DataFileCreatorID = "ABC12",
            Currency = "CHF",
            Amount = 1234.5,
            ESRReferenceNumber = "2100000000031394714300090",
            ESRCheckDigit = "17",
        };
        record.SetTransactionNumber("123", "5");
        record.AccountFrom.ClearingNumber = "762";
        record.AccountFrom.AccountNumber = "CH9300762011623852957";
        record.AccountTo.AccountNumber = "10001628";

        PaymentDataFactory.generateDTAString(new ArrayList { record }, out string dta);

        // The record is three 128-character segments.
        Assert.Equal(3 * 128, dta.Length);
        Assert.StartsWith("01240315", dta);
        Assert.Equal("0000182600", dta.Substring(43, 10));
        Assert.Equal("ABC12" + "00001230005", dta.Substring(53, 16));
        // The amount is written with a decimal comma and two decimals: 1234.5 gives "1234,50".
        Assert.Equal("CHF1234,50", dta.Substring(99, 10));
        Assert.Equal("02", dta.Substring(128, 2));
        Assert.Equal("03/C/010001628", dta.Substring(256, 14));
        // The 25-digit reference is zero-filled to 27 characters and followed by the check digit.
        Assert.Equal("002100000000031394714300090" + "17", dta.Substring(350, 29));
    }

    [Fact]
    public void An_EZAG_total_in_whole_francs_is_written_in_hundredths()
    {
        var total = new EZAG.CurrencyUnit { IsoCode = "CHF", NumberOfTransactions = "2", Amount = "200" };

        // 200 francs is written as 20000 hundredths: the count in 6 digits, the amount in 13.
        Assert.Equal("CHF" + "000002" + "0000000020000", total.ToString());
    }

    [Fact]
    public void A_direct_debit_order_numbers_its_records_and_totals_them_in_the_closing_record()
    {
        var order = new TzDirectDebitPaymentOrder(new DateTime(2024, 6, 28), 3, "12345");
        foreach (decimal amount in new[] { 100.5m, 20m })
        {
            var record = new TzDirectDebitPostalRecord { Amount = amount, Currency = "CHF", DebtorPostalAccount = "12345678" };
            record.DebtorAddress.LastFirstName = "Muster Hans";
            order.AddRecord(record);
        }

        string file = order.ToString();

        // Every record is 700 characters: the header, two postal records and the total record.
        Assert.Equal(4 * 700, file.Length);
        string[] records = Enumerable.Range(0, 4).Select(i => file.Substring(i * 700, 700)).ToArray();
        Assert.All(records, r => Assert.StartsWith("036240628" + "12345", r));
        // record type and serial number: header 00/0, postal records 47/1 and 47/2, total 97/3
        Assert.Equal(new[] { "00000000", "47000001", "47000002", "97000003" }, records.Select(r => r.Substring(35, 8)));
        // 100.5 is written as 10050 hundredths in 13 digits.
        Assert.Equal("012345678" + "CHF" + "0000000010050", records[1].Substring(50, 25));
        // The total 100.50 + 20 = 120.50 uses 16 digits, not the 13 of a single record.
        Assert.Equal("CHF" + "000002" + "0000000000012050", records[3].Substring(50, 25));
    }
}

public class RecurrentTransactionTests
{
    [Fact]
    public void The_open_share_of_a_deferral_falls_month_by_month_and_flips_the_side()
    {
        var transaction = new TzRecurrentTransaction(new DateTime(2024, 1, 1), new DateTime(2024, 12, 31), new DateTime(2024, 1, 15), 1010, 2020);
        bool isDebit = true;

        // 1200 over the twelve months of 2024 drops 100 a month. Three months are gone by 10
        // March, so 900 stays open, on the opposite side.
        Assert.Equal(900m, transaction.GetAmount(1200m, new DateTime(2024, 3, 10), TzPeriodType.Monthes, ref isDebit));
        Assert.False(isDebit);
        // After the period ends, nothing stays open.
        Assert.Equal(0m, transaction.GetAmount(1200m, new DateTime(2025, 1, 1), TzPeriodType.Monthes, ref isDebit));

        // An end date before the start date is refused at construction.
        var error = Assert.Throws<TzCommandErrorException>(() => new TzRecurrentTransaction(new DateTime(2024, 2, 1), new DateTime(2024, 1, 31), new DateTime(2024, 1, 1), 1, 2));
        Assert.Equal(TzCommandError.RECURRENT_TRANSACTION_END_DATE, error.CommandError);
    }
}

public class UserGroupRightsTests
{
    [Fact]
    public void Power_user_rights_written_to_text_read_back_with_the_same_access()
    {
        string text = new SaR().SetPowerUserRights().SarToString();

        var sar = new SaR(text);
        Assert.True(sar.Access(TzAccessArea.REPORTING, TzAccessMethod.INSERT));
        Assert.False(sar.Access(TzAccessArea.REPORTING, TzAccessMethod.DELETE));
        Assert.False(sar.Access(TzAccessArea.DB_BACKUP));
        Assert.True(sar.Access(TzAccessArea.VAT_REPORT_LOCK));
        Assert.False(sar.Access(TzAccessArea.VAT_REPORT_UNLOCK));
    }

    [Fact]
    public void Rights_stored_before_the_VAT_lock_areas_existed_derive_lock_from_insert_and_unlock_from_delete()
    {
        // This text names no VAT lock areas, and the rights for them are derived from what it
        // holds.
        const string stored = "<SaR><Items>" +
            "<REPORTING><accessValue value=\"3\" /></REPORTING>" +
            "<GENERAL_LEDGER_REPORTS><accessValue value=\"3\" /></GENERAL_LEDGER_REPORTS>" +
            "</Items><ReportItems><GL_VAT_OFFICIAL_SAVED><accessValue value=\"3\" /></GL_VAT_OFFICIAL_SAVED></ReportItems></SaR>";

        var sar = new SaR(stored);

        Assert.True(sar.Access(TzAccessArea.REPORTING, TzAccessMethod.READ));
        // Per this test, the derived lock follows the granted insert right, and unlock follows
        // delete, which is not granted.
        Assert.True(sar.Access(TzAccessArea.VAT_REPORT_LOCK));
        Assert.False(sar.Access(TzAccessArea.VAT_REPORT_UNLOCK));
        // an area the text does not name keeps no right
        Assert.False(sar.Access(TzAccessArea.DB_BACKUP));
    }
}
