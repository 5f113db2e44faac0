/*
 * Chart-of-accounts presets that use the CoaReportPresets settings and defaults unchanged.
 */
namespace Obbenix.Reporting.Application.Domain.Reports.ValueObjects.ReportPresets.Coas;

internal class CoaGenericReportPresets: CoaReportPresets
{
}
