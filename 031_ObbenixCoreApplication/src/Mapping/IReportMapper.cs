namespace Obbenix.Core.Application.Mapping
{
    using System.Collections.Generic;
    using Obbenix.Core.Common.DTO.Reports;

    /// <summary>
    /// Provides mapping capabilities for reports.
    /// </summary>
    public interface IReportMapper
    {
        /// <summary>
        /// Converts a service report to DTO representation.
        /// </summary>
        /// <param name="source">The source.</param>
        Report ToDto(Services.Reports.DTO.Report source);
        
        /// <summary>
        /// Converts a collection of reports to a collection of DTOs.
        /// </summary>
        /// <param name="source">The source.</param>
        IEnumerable<Report> ToDtos(IEnumerable<Services.Reports.DTO.Report> source);
        
        /// <summary>
        /// Converts a report dto to report.
        /// </summary>
        /// <param name="source">The source.</param>
        Services.Reports.DTO.Report ToServiceReport(Report source);
    }
}
