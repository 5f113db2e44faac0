/*
 * Builds immutable VAT report group totals (code, rate, amount), either copied from a stored group
 * amount or derived from account amounts whose VAT belongs to a group. In the derived case,
 * amounts are summed per VAT id, type and line rate, and some subtotals are recalculated for
 * acquisition or simplified reporting. Merge, Negate and ToVatGroupAmount let a collection combine
 * groups sharing a code, subtract one period from another and convert the result back to stored
 * amounts.
 */
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Read.ValueObjects;

namespace Obbenix.Fa.Vats.Domain.Read.VatGroups;

public sealed class VatReportGroup
{
    private VatReportGroup(string code, decimal rate, Amount amount)
    {
        Code = code;
        Rate = rate;
        Amount = amount;
    }

    public string Code { get; }
    public decimal Rate { get; }
    public Amount Amount { get; }

    public static VatReportGroup Create(VatGroupAmount vatGroupAmount)
    {
        return new VatReportGroup(
            vatGroupAmount.Code,
            vatGroupAmount.Rate,
            vatGroupAmount.Amount);
    }

    public static VatReportGroup Create(VatGroup vatGroup, IEnumerable<VatAccountAmount> vatAccountAmounts, bool isSimplified)
    {
        // Materialized because the same filtered set feeds both the amount sum and ResolveRate.
        var vatAccountAmountsArray = vatAccountAmounts
            .Where(vatAccountAmount => vatGroup.ContainsVat(vatAccountAmount.Vat.Id))
            .ToArray();

        // Each subgroup gathers the amounts sharing a VAT id, VAT type and line rate. It is
        // summed, possibly recalculated, and the subtotals are then added together.
        var amount = vatAccountAmountsArray
            .GroupBy(vatAccountAmount => new
            {
                vatAccountAmount.Vat.Id,
                vatAccountAmount.Vat.Type,
                vatAccountAmount.Rate.Rate
            })
            .Select(group =>
            {
                var sum = group.Select(vatAccountAmount => vatAccountAmount.Amount).Aggregate(Amount.Empty, (sum, current) => sum + current);
                // The grouping key guarantees that every entry shares Vat.Type, Vat.Rate and
                // Rate.Rate. The Amount.VatAmount tested in the simplified branch, however, is
                // only that of the first entry.
                var first = group.First();
                // construction amount is correct only when rate is 100%, otherwise use default calculation for sum amounts
                if (first.Vat.Type != VatType.AcquisitionTax
                    && first.Rate.Rate == 100m
                    && !VatReports.VatReportTransactionGroups.IsInputTaxGroup(vatGroup.Code))
                {
                    return Calculations.VatReportAmountCalculator.GetAmountForAcquisition(
                        sum,
                        first.Vat.Rate.Rate);
                }
                // Checked after the acquisition branch, so a subgroup matching both conditions
                // gets the acquisition calculation.
                if (isSimplified && first.Vat.Type != VatType.InputTax && first.Amount.VatAmount == CurrencyAmount.Empty)
                {
                    return Calculations.VatReportAmountCalculator.GetAmountForSimplified(
                        sum,
                        first.Rate.Rate);
                }
                // default computation : sum of all amounts
                return sum;
            })
            .Aggregate(Amount.Empty, (sum, current) => sum + current);


        return new VatReportGroup(
            vatGroup.Code,
            ResolveRate(vatGroup, vatAccountAmountsArray),
            amount);
    }
    public VatReportGroup Merge(VatReportGroup other)
    {
        // Guard so that MergeByCode can only fold groups that share a code.
        if (Code != other.Code)
        {
            throw new ArgumentException(
                "VAT report groups can only be merged when they use the same code.",
                nameof(other));
        }

        var mergedAmount = Amount + other.Amount;

        return new VatReportGroup(
            Code,
            ResolveMergedRate(other, mergedAmount),
            mergedAmount);
    }
    public VatReportGroup Negate()
    {
        return new VatReportGroup(
            Code,
            Rate,
            -Amount);
    }
    public VatGroupAmount ToVatGroupAmount()
    {
        return new VatGroupAmount(Code, Rate, Amount);
    }

    public bool HasSnapshotCode()
    {
        // "g_12" gives true, while "g_" and "g_x1" give false, because int.TryParse fails on an
        // empty or non-numeric suffix.
        return Code.StartsWith("g_") && int.TryParse(Code[2..], out _);
    }
    private static decimal ResolveRate(
        VatGroup vatGroup,
        IReadOnlyCollection<VatAccountAmount> matchingAmounts)
    {
        // With no matching amounts, the group's configured rate is used as is.
        if (matchingAmounts.Count == 0)
        {
            return vatGroup.Rate;
        }

        // A line rate of 100 is replaced by the VAT's own rate. For example, lines with (100, VAT
        // rate 8.1) and (2.6) give [8.1, 2.6], which average to 5.35.
        var rates = matchingAmounts
            .Select(x => x.Rate.Rate == 100m ? x.Vat.Rate.Rate : x.Rate.Rate)
            .ToArray();

        return rates.Length switch
        {
            0 => vatGroup.Rate,
            1 => rates[0],
            _ => rates.Average()
        };
    }
    /// <summary>
    /// The checks run in order: opposite signs keep this rate, equal rates or a zero other rate
    /// keep this rate, and a zero own rate takes the other rate. Otherwise the result is the plain
    /// mean, e.g. 7.7 and 8.1 give 7.9.
    /// </summary>
    private decimal ResolveMergedRate(VatReportGroup other, Amount mergedAmount)
    {
        if (HasOppositeSigns(other))
        {
            return Rate;
        }

        if (Rate == other.Rate || other.Rate == decimal.Zero)
        {
            return Rate;
        }

        if (Rate == decimal.Zero)
        {
            return other.Rate;
        }

        return (Rate + other.Rate) / 2m;
    }
    /// <summary>
    /// Math.Sign of zero is 0, so a zero amount paired with a nonzero one also counts as opposite.
    /// </summary>
    private bool HasOppositeSigns(VatReportGroup other)
    {
        return Math.Sign(Amount.NetAmount.Value) != Math.Sign(other.Amount.NetAmount.Value)
            || Math.Sign(Amount.VatAmount.Value) != Math.Sign(other.Amount.VatAmount.Value);
    }
}
