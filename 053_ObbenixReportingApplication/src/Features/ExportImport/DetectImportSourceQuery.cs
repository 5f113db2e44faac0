/*
 * Query asking which import source an uploaded data stream comes from.
 */
using Obbenix.Reporting.Application.Contracts;

namespace Obbenix.Reporting.Application.Features.ExportImport;

public record DetectImportSourceQuery(Stream DataStream) : QueryBase<ImportSourceDetectionResult>;
