using System.Xml.Linq;
using OBBENIX_ISO20022;
using Obbenix.Core.Application.Services.Invoices;
using Invoice = Obbenix.Core.Common.DTO.Invoices.Invoice;

namespace UnitTests.Core;

/// <summary>The payment files the server writes (pain.001, pain.008) and the invoice a payment is matched to.</summary>
public class PaymentFileTests
{
    private static Party Party(string name, string street, string city)
    {
        // Postcode and country are fixed, since only names and streets vary between the tests.
        var party = new Party { Nm = name };
        party.PstlAdr.StrtNm = street;
        party.PstlAdr.PstCd = "8000";
        party.PstlAdr.TwnNm = city;
        party.PstlAdr.Ctry = "CH";
        return party;
    }

    private static XElement Read(string xml, string expectedNamespace)
    {
        var root = XDocument.Parse(xml).Root!;
        // The namespace carries the message version, so a wrong version fails here first.
        Assert.Equal(expectedNamespace, root.Name.NamespaceName);
        return root;
    }

    /// <summary>
    /// Matches on the local name only, in document order, so one list spans the group header and
    /// every payment.
    /// </summary>
    private static IEnumerable<string> Values(XElement root, string name) =>
        root.Descendants().Where(e => e.Name.LocalName == name).Select(e => e.Value);

    [Fact]
    public void A_pain_001_file_holds_each_orders_transfers_with_amounts_and_parties_in_the_version_asked_for()
    {
        var manager = new pain_001_001_09Manager(Party("Sender AG", "Bahnhofstrasse", "Zürich")) { MessageID = "7-20240301", SoftwareName = "Obbenix Finance" };
        foreach (var (order, creditor, amount) in new[] { ("7-20240301-1", "Lieferant A", 120.50M), ("7-20240301-2", "Lieferant B", 80M) })
        {
            var payment = new CreditorPayment { PmtInfId = order, ReqdExctnDt = new DateTime(2024, 3, 4), Tp = CashAccountType.PaymentCurrentAccount };
            payment.Dbtr.Nm = "Sender AG";
            payment.DbtrAcct.IBAN = "CH9300762011623852957";
            payment.Bank.BICFI = "UBSWCHZH80A";
            var detail = new CreditorPaymentDetail { EndToEndId = order + "-1", UETR = UuidHelper.GenerateString(), Amount = amount, CurrencyCode = "CHF", ChrgBr = ChargeBearerTypeCode.SLEV };
            detail.Cdtr.Nm = creditor;
            detail.CdtrAcct.IBAN = "CH4431999123000889012";
            var reference = new StandartRemittanceInformation { CdtrRefInf = new CreditorReferenceInformation { Ref = "210000000003139471430009017" } };
            // A 27-digit reference is typed QRR, as the SCOR test below shows.
            SpecificationHelper.GetSpecification(SpecificationVersion.Pain_001_001_09_ch_03).SetCreditorReferenceInformationType(reference.CdtrRefInf, reference.CdtrRefInf.Ref);
            detail.RmtInf.Strd.Add(reference);
            payment.CdtTrfTxInf.Add(detail);
            manager.AddPayment(payment);
        }

        var root = Read(manager.Serialize(), "urn:iso:std:iso:20022:tech:xsd:pain.001.001.09");

        // The group header counts both transfers, and each payment counts its one.
        Assert.Equal(new[] { "2", "1", "1" }, Values(root, "NbOfTxs"));
        // The header sum is 120.50 + 80 = 200.50. Whole amounts are written with two decimals.
        Assert.Equal(new[] { "200.50", "120.50", "80.00" }, Values(root, "CtrlSum"));
        Assert.Equal(new[] { "120.50", "80.00" }, Values(root, "InstdAmt"));
        // Order: initiating party, then for each payment the debtor followed by its creditor.
        Assert.Equal(new[] { "Sender AG", "Sender AG", "Lieferant A", "Sender AG", "Lieferant B" }, Values(root, "Nm"));
        Assert.Equal(new[] { "QRR", "QRR" }, Values(root, "Prtry"));
        Assert.Equal(new[] { "2024-03-04", "2024-03-04" }, Values(root, "Dt"));
        // Each transfer carries its own UETR.
        Assert.Equal(2, Values(root, "UETR").Count());
    }

    [Fact]
    public void A_pain_008_file_holds_each_orders_debits_with_amounts_mandates_and_parties_in_the_version_asked_for()
    {
        var manager = SpecificationHelper.GetSpecification(Pain008SpecificationVersion.Pain_008_001_02).CreateSepaManager(Party("Gläubiger GmbH", "Seestrasse", "Zürich"));
        manager.MessageID = "9-20240301";
        foreach (var (order, debtor, amount) in new[] { ("9-20240301-1", "Kunde A", 45.10M), ("9-20240301-2", "Kunde B", 1000M) })
        {
            var payment = new DebtorPayment { PmtInfId = order, ReqdColltnDt = new DateTime(2024, 3, 8), SenderId = "CH12ZZZ00000012345" };
            payment.Cdtr.Nm = "Gläubiger GmbH";
            payment.CdtrAcct.IBAN = "CH9300762011623852957";
            payment.CdtrAgt.BICFI = "UBSWCHZH80A";
            payment.PmtTpInf.LclInstrm = DebtorInstrument.Core;
            var detail = new DebtorPaymentDetail { EndToEndId = order + "-1", Amount = amount, CurrencyCode = "EUR", MndtId = "M-" + debtor, DtOfSgntr = new DateTime(2023, 1, 2) };
            detail.Dbtr.Nm = debtor;
            detail.DbtrAcct.IBAN = "DE89370400440532013000";
            detail.RmtInf.Ustrd.Add("Rechnung " + order);
            payment.DrctDbtTxInf.Add(detail);
            manager.AddPayment(payment);
        }

        var root = Read(manager.Serialize(), "urn:iso:std:iso:20022:tech:xsd:pain.008.001.02");

        // 45.10 + 1000 = 1045.10 in the header, with 1000 written as 1000.00.
        Assert.Equal(new[] { "1045.10", "45.10", "1000.00" }, Values(root, "CtrlSum"));
        Assert.Equal(new[] { "45.10", "1000.00" }, Values(root, "InstdAmt"));
        Assert.Equal(new[] { "EUR", "EUR" }, root.Descendants().Where(e => e.Name.LocalName == "InstdAmt").Select(e => (string)e.Attribute("Ccy")!));
        Assert.Equal(new[] { "M-Kunde A", "M-Kunde B" }, Values(root, "MndtId"));
        Assert.Equal(new[] { "Gläubiger GmbH", "Gläubiger GmbH", "Kunde A", "Gläubiger GmbH", "Kunde B" }, Values(root, "Nm"));
        Assert.Equal(new[] { "CORE", "CORE" }, root.Descendants().Where(e => e.Name.LocalName == "LclInstrm").Select(e => e.Value));
        // Version 02 names the agent's element BIC, although the property is BICFI.
        Assert.Equal(new[] { "UBSWCHZH80A", "UBSWCHZH80A" }, Values(root, "BIC"));
    }

    [Fact]
    public void A_creditor_reference_is_typed_SCOR_when_it_is_an_RF_reference_and_QRR_otherwise()
    {
        var specification = SpecificationHelper.GetSpecification(SpecificationVersion.Pain_001_001_03_ch_02);
        var rf = new CreditorReferenceInformation();
        var qr = new CreditorReferenceInformation();

        // An RF reference gets Cd SCOR, and any other gets Prtry QRR. Only one of the two is ever
        // set.
        specification.SetCreditorReferenceInformationType(rf, "RF18 5390 0754 7034");
        specification.SetCreditorReferenceInformationType(qr, "210000000003139471430009017");

        Assert.Equal(("SCOR", null), (rf.Cd, rf.Prtry));
        Assert.Equal((null, "QRR"), (qr.Cd, qr.Prtry));
    }

    private static Invoice Invoice(int number, decimal outstanding, decimal discount = 0M, string reference = "", string party = "Kunde") =>
        new(Guid.NewGuid(), 1, 100 + number, new DateTime(2024, 1, number), number, outstanding, outstanding, party, reference, false, discount, 0M,
            new DateTime(2024, 2, 1), outstanding, string.Empty);

    [Fact]
    public void The_preferred_invoice_is_the_one_paid_exactly_then_the_one_the_discount_closes_then_the_one_within_the_write_off()
    {
        var finder = new PreferredInvoiceFinder(0M, 1M, 5, false, "CH9300762011623852957", true);
        var older = Invoice(1, 100.40M);
        var discounted = Invoice(2, 102M, discount: 2M);
        var exact = Invoice(3, 100M);

        // An invoice paid exactly wins over ones needing a discount or a write-off.
        Assert.Equal(exact.Id, finder.GetPreferredPaymentDetail(new[] { older, discounted, exact }, "", "", 100M, 0M, false)!.InvoiceId);

        var byDiscount = finder.GetPreferredPaymentDetail(new[] { older, discounted }, "", "", 100M, 0M, false)!;
        // 102 less the 2 discount leaves 100 to pay.
        Assert.Equal((discounted.Id, discounted.PartyId, 2M, 0M, 100M), (byDiscount.InvoiceId, byDiscount.PartyId, byDiscount.Discount, byDiscount.WriteOff, byDiscount.ToPay));

        var byWriteOff = finder.GetPreferredPaymentDetail(new[] { older }, "", "", 100M, 0M, false)!;
        // The 0.40 left on 100.40 is written off.
        Assert.Equal((older.Id, 0M, 0.40M), (byWriteOff.InvoiceId, byWriteOff.Discount, byWriteOff.WriteOff));
    }

    [Fact]
    public void A_payment_known_only_by_its_party_takes_no_invoice_that_does_not_fit_but_a_payslip_takes_its_own_as_part_payment()
    {
        var finder = new PreferredInvoiceFinder(0M, 0M, 0, true, string.Empty, true);
        var first = Invoice(1, 500M, reference: "000000000000000000000000011");
        var named = Invoice(2, 300M, reference: "000000000000000000000000022");

        // Known only by party, a 50 payment fits neither 500 nor 300, so no invoice is taken.
        Assert.Null(finder.GetPreferredPaymentDetail(new[] { first, named }, "", "Kunde", 50M, 0M, false));

        // The reference names the second invoice, and with the last flag set, 50 counts as part
        // payment with no discount or write-off.
        var partPayment = finder.GetPreferredPaymentDetail(new[] { first, named }, "000000000000000000000000022", "", 50M, 0M, true)!;
        Assert.Equal((named.Id, 0M, 0M, 50M), (partPayment.InvoiceId, partPayment.Discount, partPayment.WriteOff, partPayment.ToPay));
    }

    [Fact]
    public void A_discount_granted_by_the_payment_term_counts_rounded_to_five_centimes_when_the_client_rounds_the_Swiss_way()
    {
        var invoice = Invoice(1, 100M, discount: 1.98M);

        // 100 − 1.98 = 98.02, which misses 98.
        Assert.Null(new PreferredInvoiceFinder(0M, 0M, 0, false, string.Empty, true).GetPreferredPaymentDetail(new[] { invoice }, "", "", 98M, 0M, false));
        // When the fourth argument is true, 1.98 rounds to 2.00, so 100 − 2 = 98 fits exactly.
        Assert.Equal(2M, new PreferredInvoiceFinder(0M, 0M, 0, true, string.Empty, true).GetPreferredPaymentDetail(new[] { invoice }, "", "", 98M, 0M, false)!.Discount);
    }
}
