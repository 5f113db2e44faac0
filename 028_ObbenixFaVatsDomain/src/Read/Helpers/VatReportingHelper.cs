using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Read.ValueObjects;

namespace Obbenix.Fa.Vats.Domain.Read.Helpers;

public static class VatReportingHelper
{
	/// <summary>
	/// Earlier saved reports are subtracted only when the tenant has that setting on and the
	/// amounts are read in the tenant's key currency.
	/// </summary>
	public static bool ShouldSubtractPreviousVatReports(VatSettings vatSettings, VatPeriod vatPeriod, Currency currency) =>
		vatSettings.SubtractPreviousVatReports && currency == vatSettings.KeyCurrency;
}
