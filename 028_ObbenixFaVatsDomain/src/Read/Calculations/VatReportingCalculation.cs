/*
 * Helpers for currency-specific VAT reports: they keep account amounts whose account currency
 * matches the requested one and read a CurrencyAmount's Value or FcValue depending on whether the
 * requested currency is the tenant's.
 */
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Read.ValueObjects;

namespace Obbenix.Fa.Vats.Domain.Read.Calculations;

public static class VatReportingCalculation
{
	public static bool ShouldIncludeAmountForCurrency(VatAccountAmount vatAccountAmount, Currency requestedCurrency)
	{
		return vatAccountAmount.Account.Currency == requestedCurrency;
	}

	public static decimal ProjectAmount(CurrencyAmount amount, Currency requestedCurrency, Currency tenantCurrency)
	{
		// Any requested currency other than the tenant's reads FcValue, while a report in the
		// tenant currency reads Value.
		return requestedCurrency != tenantCurrency ? amount.FcValue : amount.Value;
	}

	public static Amount ProjectAmount(Amount amount, Currency requestedCurrency, Currency tenantCurrency)
	{
		decimal netAmount = ProjectAmount(amount.NetAmount, requestedCurrency, tenantCurrency);
		decimal vatAmount = ProjectAmount(amount.VatAmount, requestedCurrency, tenantCurrency);
		// The chosen figure fills both Value and FcValue, so later code gets the projected number
		// whichever field it reads.
		return new Amount(new CurrencyAmount(netAmount, netAmount), new CurrencyAmount(vatAmount, vatAmount));
	}
}
