/*
 * Holds a VAT amount with its rate. Create gives the amount its sign from the debit/credit side
 * and the VAT type. CalculateAmounts recalculates the VAT and returns it beside the posted amount
 * and its difference.
 */
using System;
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Read.Calculations;
using Obbenix.Fa.Vats.Domain.Read.ValueObjects;

namespace Obbenix.Fa.Vats.Domain.Read;

public record VatPosting(Amount Amount, VatRate VatRate)
{
    public static VatPosting Create(Amount amount, VatRate vatRate, DebitCredit debitCredit, Vat vat)
    {
        var vatAmount = debitCredit.ApplyVatSign(amount);

        // A VAT type with IsSignReversed negates the already signed amount once more, so a side
        // that yields +100 posts -100 for such a type.
        return new VatPosting(vat.Type.IsSignReversed ? -vatAmount : vatAmount, vatRate);
    }

    public VatPostingAmounts CalculateAmounts(bool swissRounded)
    {
        var recalculation = VatAmountCalculation.Recalculate(
            Amount,
            VatRate.Rate,
            VatRate.Quote,
            swissRounded,
            false);

        return new(Amount, recalculation.CalculatedVatAmount, recalculation.DifferenceAmount);
    }
}

public record VatPostingAmounts(
    Amount Amount,
    CurrencyAmount CalculatedVatAmount,
    CurrencyAmount DifferenceAmount);
