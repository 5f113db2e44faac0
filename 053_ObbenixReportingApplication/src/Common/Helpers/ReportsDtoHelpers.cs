/*
 * Reads report export payloads from a JSON stream into DTOs. Report-job exports are returned as
 * deserialized. Default and custom report files are deserialized, and then each report's Body is
 * passed through ByteZipArchive.Unzip, giving a copy of the DTO that holds the unzipped reports.
 * If the stream holds a JSON null, ReadReportJobsExportDto returns null despite the null-forgiving
 * operator, and the other two throw when they read Reports.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

using Obbenix.Fa.BuildingBlocks.Application.Helpers;
using Obbenix.Reporting.Application.Features.ExportImport;
using Obbenix.Reporting.Application.Features.ReportJobs.ExportImport;

#pragma warning disable CA1852 // Type can be sealed because it has no subtypes in its containing assembly and is not externally visible

namespace Obbenix.Reporting.Application.Common.Helpers;

public static class ReportsDtoHelpers
{
    /// <summary>
    /// These members extend Stream, so a caller writes stream.ReadDefaultReportsDto(). Each one
    /// reads the stream from its current position.
    /// </summary>
    extension(Stream bytes)
    {
        public AllReportJobsExportDto ReadReportJobsExportDto()
        {
#pragma warning disable CA1869 // Cache and reuse 'JsonSerializerOptions' instances
            // Default serializer options are used, so JSON property names must match the DTO names
            // case-sensitively.
            var report = JsonSerializer.Deserialize<AllReportJobsExportDto>(bytes);
#pragma warning restore CA1869 // Cache and reuse 'JsonSerializerOptions' instances

            return report!;
        }

        public DefaultReportsDataDto ReadDefaultReportsDto()
        {
#pragma warning disable CA1869 // Cache and reuse 'JsonSerializerOptions' instances
            var dataDto = JsonSerializer.Deserialize<DefaultReportsDataDto>(bytes);
#pragma warning restore CA1869 // Cache and reuse 'JsonSerializerOptions' instances

            var reports = dataDto!
                .Reports
                .Select(UnzipReportDto)
                .ToList();

            // The with expression keeps every other member of the deserialized DTO and replaces
            // only Reports with the unzipped list.
            return dataDto with
            {
                Reports = reports
            };
        }

        public CustomReportsDataDto ReadCustomReportsDto()
        {
#pragma warning disable CA1869 // Cache and reuse 'JsonSerializerOptions' instances
            var dataDto = JsonSerializer.Deserialize<CustomReportsDataDto>(bytes);
#pragma warning restore CA1869 // Cache and reuse 'JsonSerializerOptions' instances

            var reports = dataDto!
                .Reports
                .Select(UnzipReportDto)
                .ToList();

            return dataDto with
            {
                Reports = reports
            };
        }
    }

    /// <summary>
    /// Builds a new report that passes Id, Title, SubTitle, Description, Category and ReportType
    /// through unchanged and swaps Body for its unzipped bytes.
    /// </summary>
    private static ReportDataDto UnzipReportDto(ReportDataDto report)
    {
        return new ReportDataDto(
            report.Id,
            report.Title,
            report.SubTitle,
            report.Description,
            report.Category,
            report.ReportType,
            ByteZipArchive.Unzip(report.Body));
    }
}
