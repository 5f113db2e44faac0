/*
 * Builds the VAT periods of a fiscal year with localized display names, and looks up the
 * submission deadline of the period that contains a given date.
 */
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Read;
using Obbenix.Fa.Vats.Domain.Read.ValueObjects;
using Microsoft.Extensions.Localization;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatControl.Services;

static class VatPeriodRangesService
{
	public static IReadOnlyList<VatDateRange> GetRangesForFiscalYear(
		bool vatSimplified,
		DateOnly fiscalYearDateFrom,
		DateOnly fiscalYearDateUntil,
		IStringLocalizer localizer)
	{
		var fiscalYear = FiscalYear.Of(new DateRange(fiscalYearDateFrom, fiscalYearDateUntil), vatSimplified);

		return fiscalYear.Periods.Select(period =>
		{
			// Non-reconciliation names come from a key with the period number appended. For
			// example, period 3 reads "VatPeriod.Name.Prefix3", or
			// "VatPeriod.Name.Prefix.Simplified3" when simplified.
			string name = period.IsReconciliation
				? $"{localizer["VatPeriod.Name.Reconciliation"]}"
				: vatSimplified
					? $"{localizer[$"VatPeriod.Name.Prefix.Simplified{period.Number}"]}"
					: $"{localizer[$"VatPeriod.Name.Prefix{period.Number}"]}";

			// Reconciliation periods are shortened to their VAT year number; other periods use a
			// localized prefix followed by the period number.
			string? shortName = period.IsReconciliation
				? $"{period.VatYear.Year}"
				: $"{ (vatSimplified ? localizer["VatPeriod.ShortName.Prefix.Simplified"] : localizer["VatPeriod.ShortName.Prefix"]) }{period.Number}";

			return new VatDateRange(
				period.Number,
				period.DateRange,
				period.LastSubmissionDate,
				period.IsReconciliation,
				period.VatYear.Year,
				name,
				shortName);
		}).ToList();
	}

	public static DateOnly GetLastSubmissionDateFor(bool vatSimplified, DateOnly dateUntil)
	{
		// Uses the calendar year of dateUntil, not the tenant's fiscal year, to locate the period.
		var fiscalYear = FiscalYear.Of(new DateRange(new DateOnly(dateUntil.Year, 1, 1), new DateOnly(dateUntil.Year, 12, 31)), vatSimplified);

		var period = fiscalYear.Periods.FirstOrDefault(x => x.DateRange.Contains(Date.Of(dateUntil)));

		// When no period contains dateUntil, the date itself is returned as the deadline.
		return period?.LastSubmissionDate ?? dateUntil;
	}
}
