/*
 * Each method sends one export query through the module and serializes the result to indented
 * JSON, leaving out null properties. The JSON is written as UTF-8 bytes into a MemoryStream that
 * is rewound to the start and wrapped in the matching response type. All three methods share one
 * static serializer options instance. The IMediator constructor argument is accepted but not kept.
 */
using MediatR;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using Obbenix.Fa.Reporting.Contracts.Interfaces;
using Obbenix.Fa.Reporting.Contracts.Models;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Features.ExportImport;
using Obbenix.Reporting.Application.Features.ReportJobs.ExportImport;

namespace Obbenix.Reporting.Application.Features.Services;

using Microsoft.Extensions.Options;

/// <summary>
/// Cross-module entry point for listing and exporting report material from this Reporting module.
/// </summary>
internal class ReportingProvider : IReportingProvider
{
    /// <summary>
    /// A static options instance is built once and reused by every export, which keeps the output
    /// format identical across the three responses.
    /// </summary>
    private static readonly JsonSerializerOptions _jsonSettings = new()
    {
        DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
        WriteIndented = true
    };

    private readonly IReportingModule _module;

    public ReportingProvider(IMediator mediator, IReportingModule module)
    {
        // A null module fails when the provider is constructed rather than on the first export.
        _module = module ?? throw new ArgumentNullException(nameof(module));
    }

    public async Task<GetAttachmentsResponse> GetAttachmentsAsync(GetAttachmentsRequest request, CancellationToken cancellationToken = default)
    {
        // Only AllTenants is taken from the request; the first two query arguments are always null
        // here.
        var agg = await _module.Send(new GetExportAttachmentDataQuery(null, null, request.AllTenants), cancellationToken).ConfigureAwait(false);
        var content = JsonSerializer.Serialize(agg, _jsonSettings);

        var data = Encoding.UTF8.GetBytes(content);
        var stream = new MemoryStream();
        await stream.WriteAsync(data, 0, data.Length, cancellationToken);
        // Rewinding matters because a reader would otherwise start at the end of the stream and
        // see no data. The stream is not disposed here, so the response object takes ownership of
        // it.
        stream.Position = 0;

        return new GetAttachmentsResponse(stream);
    }

    public async Task<GetCustomReportsResponse> GetCustomReportsAsync(GetCustomReportsRequest request, CancellationToken cancellationToken = default)
    {
        var agg = await _module.Send(new GetExportCustomDataQuery(null, null, request.AllTenants), cancellationToken).ConfigureAwait(false);
        var content = JsonSerializer.Serialize(agg, _jsonSettings);

        var data = Encoding.UTF8.GetBytes(content);
        var stream = new MemoryStream();
        await stream.WriteAsync(data, 0, data.Length, cancellationToken);
        stream.Position = 0;

        return new GetCustomReportsResponse(stream);
    }

    public async Task<GetReportJobsResponse> GetReportJobsAsync(GetReportJobsRequest request, CancellationToken cancellationToken = default)
    {
        // The request's contents are not read; the query always receives true.
        var agg = await _module.Send(new ExportAllReportJobsQuery(true), cancellationToken).ConfigureAwait(false);
        var content = JsonSerializer.Serialize(agg, _jsonSettings);

        var data = Encoding.UTF8.GetBytes(content);
        var stream = new MemoryStream();
        await stream.WriteAsync(data, 0, data.Length, cancellationToken);
        stream.Position = 0;

        return new GetReportJobsResponse(stream);
    }
}
