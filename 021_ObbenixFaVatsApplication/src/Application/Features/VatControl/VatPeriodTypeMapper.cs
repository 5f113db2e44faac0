/*
 * Picks the DTO period type from two flags: reconciliation wins over semester, and with neither
 * flag set the period is a quarter.
 */
#nullable enable

using Vat = Obbenix.Fa.Shared.Dto.Vat;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatControl;

static class VatPeriodTypeMapper
{
	public static Vat.VatPeriodType ToDtoPeriodType(bool isReconciliation, bool isSemester)
		=> isReconciliation ? Vat.VatPeriodType.Reconciliation
			: isSemester ? Vat.VatPeriodType.Semester
			: Vat.VatPeriodType.Quarter;
}
