using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Read;
using Obbenix.Fa.Vats.Domain.Read.Calculations;
using Obbenix.Fa.Vats.Domain.Read.Messages;
using Obbenix.Fa.Vats.Domain.Read.ValueObjects;
using Obbenix.Fa.Vats.Domain.Read.VatControls;
using Obbenix.Fa.Vats.Domain.Read.VatReports;

namespace UnitTests.Vats;

/// <summary>The VAT rules of 028: recalculation, rounding, report totals, control messages.</summary>
public class VatCalculationTests
{
    private static readonly Currency Chf = Currency.Of("CHF");
    private static readonly Vat Sales = new(1, "UN81", "Sales 8.1", VatType.SalesTax, new VatRate(8.1m, 100m));
    private static readonly Vat Input = new(2, "VM81", "Input 8.1", VatType.InputTax, new VatRate(8.1m, 100m));
    private static readonly Account Revenue = new(3200, "3200", "Revenue", AccountType.Revenue, 1, Chf);
    private static readonly Account Costs = new(4000, "4000", "Material", AccountType.Costs, 2, Chf);

    /// <summary>
    /// Both parts of each CurrencyAmount get the same value.
    /// </summary>
    private static Amount Chf2(decimal net, decimal vat) => new(new CurrencyAmount(net, net), new CurrencyAmount(vat, vat));

    /// <summary>
    /// 123.45 × 7.7% = 9.50565. Rounded to cents this is 9.51, so the booked 9.50 differs by −0.01.
    /// Swiss rounding gives 9.50 and no difference.
    /// </summary>
    [Theory]
    [InlineData(false, 9.51, -0.01)]
    [InlineData(true, 9.50, 0.00)]
    public void Vat_is_recalculated_from_net_rate_and_quote_and_rounded(bool swiss, double calculated, double difference)
    {
        var result = VatAmountCalculation.Recalculate(Chf2(123.45m, 9.50m), 7.7m, 100m, swiss, simplified: false);

        Assert.Equal((decimal)calculated, result.CalculatedVatAmount.Value);
        Assert.Equal((decimal)difference, result.DifferenceAmount.Value);
    }

    [Fact]
    public void Simplified_vat_keeps_the_booked_amount_and_has_no_difference()
    {
        var result = VatAmountCalculation.Recalculate(Chf2(1000m, 0m), 6.2m, 100m, false, simplified: true);

        Assert.Equal(0m, result.CalculatedVatAmount.Value);
        // The difference is Empty, not zero.
        Assert.Equal(CurrencyAmount.Empty, result.DifferenceAmount);
    }

    [Fact]
    public void Simplified_amount_at_a_zero_rate_has_no_vat()
    {
        var amount = VatReportAmountCalculator.GetAmountForSimplified(Chf2(1000m, 0m), 0m);

        Assert.Equal(1000m, amount.NetAmount.Value);
        Assert.Equal(0m, amount.VatAmount.Value);
    }

    [Theory]
    [InlineData(1.025, 1.05)]
    [InlineData(1.024, 1.00)]
    [InlineData(-1.025, -1.05)]
    public void Swiss_rounding_goes_to_five_rappen_away_from_zero(double value, double expected)
        => Assert.Equal((decimal)expected, SwissRounding.Round((decimal)value));

    [Fact]
    public void Report_derives_sales_input_and_payable_totals_and_splits_a_refund_into_510()
    {
        // Sales 81 minus input 30 leaves 51 payable.
        var payable = VatReport.Create(
            [new VatGroupAmount("g_302", 8.1m, Chf2(1000m, 81m)), new VatGroupAmount("g_400", 8.1m, Chf2(370m, 30m))],
            simplified: false, swissRounding: false);
        // 8.1 − 40.5 = −32.4 is a refund. With use510Group it is shown as 32.4 in group 510, and
        // group 500 is absent.
        var refund = VatReport.Create(
            [new VatGroupAmount("g_302", 8.1m, Chf2(100m, 8.1m)), new VatGroupAmount("g_400", 8.1m, Chf2(500m, 40.5m))],
            simplified: false, swissRounding: false, use510Group: true);

        Assert.Equal(81m, payable.SalesTaxTotal.Amount.VatAmount.Value);
        Assert.Equal(30m, payable.InputTaxTotal.Amount.VatAmount.Value);
        Assert.Equal(51m, payable.FinalVatResult.Amount.VatAmount.Value);
        Assert.False(refund.TryGetGroup(500, out _));
        Assert.Equal(32.4m, refund.GetGroup(510).Amount.VatAmount.Value);
        Assert.Same(refund.Recoverable, refund.FinalVatResult);
    }

    [Fact]
    public void Control_messages_flag_wrong_account_kinds_rates_and_postings_changed_after_a_saved_report()
    {
        var date = Date.Of(new DateOnly(2025, 2, 10));
        var definition = new VatDefinitionRate(Date.Of(new DateOnly(2024, 1, 1)), new VatRate(8.1m, 100m), VatType.SalesTax);
        var saved = new SavedVatReport(new DateRange(new DateOnly(2025, 1, 1), new DateOnly(2025, 3, 31)), Date.Of(new DateOnly(2025, 4, 1)), []);

        // Three faults at once: a cost account, rate 7.7 against the definition's 8.1, and a
        // change on 5 April to a period already saved on 1 April. Messages come in the asserted
        // order.
        var costOnSales = VatControlMessageService.GetMessages(date, Costs with { RequiredVatId = 0 }, 7.7m, definition,
            Date.Of(new DateOnly(2025, 4, 5)), Sales, [saved], false);
        // The definition starts on 1 March, after the posting date of 10 February.
        var noRateYet = VatControlMessageService.GetMessages(date, Revenue, 8.1m,
            definition with { DateFrom = Date.Of(new DateOnly(2025, 3, 1)) }, date, Sales, [], false);
        var noVat = VatControlMessageService.GetMessages(date, Revenue, 0m, null, date, Vat.None, [], false);
        // The same posting without a VAT yields no message once the account's RequiredVatId is 0.
        var noVatFree = VatControlMessageService.GetMessages(date, Revenue with { RequiredVatId = 0 }, 0m, null, date, Vat.None, [], includeInvisibleMessages: false);

        Assert.Equal([VatControlMessageType.CostAccountAssignedToSalesTax, VatControlMessageType.RateDifferentFromPeriod,
            VatControlMessageType.NotIncludedInClosedPeriod], costOnSales);
        Assert.Equal([VatControlMessageType.NoRateForDate], noRateYet);
        Assert.Equal([VatControlMessageType.VatAssignedToNoVat], noVat);
        Assert.Empty(noVatFree);
    }

    [Fact]
    public void Vat_control_sums_sections_and_highlights_only_the_requested_messages()
    {
        var period = new DateRange(new DateOnly(2025, 1, 1), new DateOnly(2025, 3, 31));
        // No rate definitions are given, so the revenue amount gets NoRateForDate. g_400 holds the
        // input VAT from 1 January.
        var resolver = new VatDefinitionResolver([Sales, Input], new Dictionary<int, IReadOnlyList<VatDefinitionRate>>(),
            new Dictionary<Date, IReadOnlyList<VatGroup>> { [Date.Of(new DateOnly(2025, 1, 1))] = [new VatGroup("g_400", [Input])] });
        var day = Date.Of(new DateOnly(2025, 2, 1));
        VatAccountAmount[] amounts =
        [
            VatAccountAmount.Create(day, Revenue, Chf2(1000m, 81m), Sales.Rate, Sales, day),
            VatAccountAmount.Create(day, Costs, Chf2(-200m, -16m), Input.Rate, Input, day),
        ];
        var settings = new VatSettings(false, false, false, false, Chf, false);

        var control = VatControl.Calculate(settings, [Revenue, Costs], resolver, amounts, [],
            FiscalYear.Of(new DateRange(new DateOnly(2025, 1, 1), new DateOnly(2025, 12, 31)), false),
            period, Chf, isCustomRange: false, highlightedMessages: [VatControlMessageType.NoRateForDate]);

        var input = Assert.Single(control.InputTaxSection.MaterialAndServiceCostsSection.VatAmounts);
        Assert.Equal(81m, control.SalesTaxSection.TotalAmount.VatAmount);
        Assert.Equal(81m, control.SalesTaxSection.TotalAmount.CalcualtedVatAmount);
        // Input is shown positive. −200 × 8.1% gives 16.2 calculated against 16 booked, a
        // difference of −0.2.
        Assert.Equal(16m, input.TotalAmount.VatAmount);
        Assert.Equal(-0.2m, input.TotalAmount.DifferenceAmount);
        // 81 sales minus 16 input = 65.
        Assert.Equal(65m, control.Totals.Single(t => t.Type == VatControlTotalType.GrandTotal).Amount.VatAmount);
        Assert.True(control.SalesTaxSection.HasHighlightedErrors);
        Assert.Equal([VatControlMessageType.NoRateForDate], control.SalesTaxSection.VatAmounts[0].AccountAmounts[0].Messages);
    }
}
