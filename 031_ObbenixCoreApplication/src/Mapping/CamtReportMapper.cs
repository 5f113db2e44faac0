/*
 * Mapperly generates ToReport, which copies CamtReport into Report by matching property names,
 * writes Id into camtReportId and leaves BankAccount unmapped.
 */
using Riok.Mapperly.Abstractions;
using Obbenix.Core.Common.DTO.CamtReports;
using Obbenix.Core.Server.Domain.CamtReports.DTO;

namespace Obbenix.Core.Application.Mapping;

[Mapper]
public partial class CamtReportMapper : ICamtReportMapper
{
    [MapperIgnoreSource(nameof(CamtReport.BankAccount))]
    [MapProperty(nameof(CamtReport.Id), nameof(Report.camtReportId))]
    public partial Report ToReport(CamtReport source);
}
