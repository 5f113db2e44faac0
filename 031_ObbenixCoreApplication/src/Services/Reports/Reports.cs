using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;

namespace Obbenix.Core.Application.Services.Reports
{
    /// <summary>Report definitions of the current client and their layout files.</summary>
    public interface IReportManager
    {
        Task<IList<DTO.Report>> GetReports(CancellationToken cancellationToken);

        /// <summary>The report with this id; throws when there is none.</summary>
        Task<DTO.Report> GetReport(Guid reportId, CancellationToken cancellationToken);

        Task<string> GetReportFile(Guid reportId, CancellationToken cancellationToken);

        /// <summary>Inserts or updates the report and returns it as stored.</summary>
        Task<DTO.Report> SaveReport(DTO.Report report, CancellationToken cancellationToken);

        Task SaveReportFile(Guid reportId, string content, CancellationToken cancellationToken);

        Task DeleteReport(Guid reportId, CancellationToken cancellationToken);
    }
}

namespace Obbenix.Core.Application.Services.Reports.DTO
{
    /// <summary>A report definition as stored; Version counts the saves of its layout file.</summary>
    public class Report
    {
        public Guid Id { get; set; }
        public int ReportType { get; set; }
        public string Name { get; set; }
        public bool ClientDependent { get; set; }
        public bool ClientManaged { get; set; }
        public bool FiscalYearDependent { get; set; }
        public bool WithoutFrame { get; set; }
        public bool ShowProperties { get; set; }
        public int Version { get; set; }
    }
}
