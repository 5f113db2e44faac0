/*
 * Party address labels preset with no settings beyond the chart-of-accounts base.
 */
using Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Coas;


namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Special;

internal class PartyAddressLabels : BaseCoaReportPresets;
