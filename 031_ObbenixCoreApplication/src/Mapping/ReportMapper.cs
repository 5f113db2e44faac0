using Riok.Mapperly.Abstractions;
using System;
using System.Collections.Generic;
using Obbenix.Core.Application.Services.Reports.DTO;

namespace Obbenix.Core.Application.Mapping;

[Mapper]
public partial class ReportMapper : IReportMapper
{
    /// <summary>
    /// Version and ClientManaged have no counterpart on the DTO and are left out.
    /// </summary>
    [MapperIgnoreSource(nameof(Report.Version))]
    [MapperIgnoreSource(nameof(Report.ClientManaged))]
    public partial Common.DTO.Reports.Report ToDto(Services.Reports.DTO.Report source);


    /// <summary>
    /// ClientDependent and ClientManaged on the DTO are written to the same-named properties of the
    /// service report; Version is not set by this mapping.
    /// </summary>
    [MapperIgnoreTarget(nameof(Report.Version))]
    public partial Report ToServiceReport(Common.DTO.Reports.Report source);

    /// <summary>
    /// Exposes the generated list mapping behind an IEnumerable-typed public method.
    /// </summary>
    public IEnumerable<Common.DTO.Reports.Report> ToDtos(IEnumerable<Services.Reports.DTO.Report> source)
    {
        return ToDtoList(source);
    }

    private partial List<Common.DTO.Reports.Report> ToDtoList(IEnumerable<Services.Reports.DTO.Report> source);
}
