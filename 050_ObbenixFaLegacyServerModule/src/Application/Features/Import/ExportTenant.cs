/*
 * Streams a tenant's data out as a downloadable XML file. The GET action sends a
 * GetExportXmlBytesQuery through Module. The handler then opens a net client for the tenant, fills
 * a DataSet through ExportClient, calls DoneSQL, and writes the DataSet with its schema into UTF-8
 * bytes. The optional mandalinkDateUntil value both selects the export kind and supplies the
 * document date.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using System.Data;
using System.Text;
using System.Xml;
using Obbenix.Fa.LegacyServer.Module.Application.Common;
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;
using Obbenix.Fa.LegacyServer.Module.Application.Interfaces;
using TelbeNix;
using JalraRex;
using IxtaVik;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Import;

/// <summary>
/// HTTP-Exportendpunkt für TZ-Mandantendaten als XML-Byte-Array.
/// Ruft ExportClient für den angeforderten Mandanten auf
/// und gibt den XML-Dump zurück.
/// </summary>
[Authorize]
[ApiExplorerSettings(GroupName = "Tenants")]
public class ExportTenantController : ApiControllerBase
{
    [HttpGet("/api/finance/v1/tenants/{tenantId:guid}/import-data")]
    public async Task<IActionResult> Get(Guid tenantId, [FromQuery] DateTime? mandalinkDateUntil, CancellationToken cancellationToken)
    {
        var result = await Module.Send(new GetExportXmlBytesQuery(tenantId, mandalinkDateUntil), cancellationToken);

        // The UTC timestamp is formatted to the second as 14 digits, so two exports of one tenant
        // within the same second get the same file name.
        var fileName = $"tenant-{tenantId}-export-{DateTime.UtcNow:yyyyMMddHHmmss}.xml";
        return File(result, "application/xml", fileName);
    }
}

public record GetExportXmlBytesQuery(Guid TenantId, DateTime? MandalinkDateUntil = null) : TenantQueryBase<byte[]>(TenantId);

internal sealed class GetExportXmlQueryHandler : IRequestHandler<GetExportXmlBytesQuery, byte[]>
{
    private readonly INetClientFactory _netClientFactory;

    public GetExportXmlQueryHandler(INetClientFactory netClientFactory)
    {
        _netClientFactory = netClientFactory;
    }

    public async Task<byte[]> Handle(GetExportXmlBytesQuery request, CancellationToken cancellationToken)
    {
        using var netClient = await _netClientFactory.CreateNetClient(request.Id, request.TenantId, cancellationToken);

        // When a date is given, the export kind includes Mandalink documents up to that date;
        // without one, MandalinkDocDate falls back to DateTime.MinValue and the kind is
        // client-only. User data is not exported by this handler.
        var settings = new TzExportSettings
        {
            WithUserData = false,
            ExportKind = request.MandalinkDateUntil.HasValue ? TzExportKind.TzClientAndMDocOnlyXml : TzExportKind.TzClientOnlyXml,
            MandalinkDocDate = request.MandalinkDateUntil ?? DateTime.MinValue
        };

        using DataSet resultTable = new DataSet();
        var commandError = netClient.ExportClient(resultTable, settings);
        // If this throws, DoneSQL and the serialization below are skipped, while the DataSet and
        // client are still disposed by their using declarations.
        commandError.ThrowExceptionIfError();

        // The export succeeded here, so DoneSQL commits; clearPool is false, so the pooled
        // connection is kept.
        netClient.sqlHelper.DoneSQL(commandError, false);

        byte[] bytes;
        await using (var memory = new MemoryStream())
        {
            var xws = new XmlWriterSettings { Encoding = Encoding.UTF8, Indent = false, OmitXmlDeclaration = false };

            // The writer is disposed before ToArray so its buffered output is flushed into the
            // stream; reading the bytes earlier could yield truncated XML.
            using (var xw = XmlWriter.Create(memory, xws))
            {
                // WriteSchema puts the DataSet's XSD ahead of the data, so a reader can rebuild
                // table and column types from the file alone.
                resultTable.WriteXml(xw, XmlWriteMode.WriteSchema);
            }
            bytes = memory.ToArray();
        }
        return bytes;
    }
}
