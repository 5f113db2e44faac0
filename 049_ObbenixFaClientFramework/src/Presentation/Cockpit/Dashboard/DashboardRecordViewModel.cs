/*
 * Immutable dashboard row holding document number, date, text, account and nullable amounts.
 */
using System;

namespace Obbenix.Fa.Client.Framework.Presentation.Cockpit.Dashboard;

public record DashboardRecordViewModel(
	string DocNum,
	DateOnly Date,
	string Text,
	decimal? VatCode,
	string Account,
	decimal? Debit,
	decimal? Credit,
	decimal? TaxAccount
)
{
}
