/*
 * Builds a downloadable VAT control file. It first sends the request's filter values on as a
 * GetVatControlQuery to get the VatControlDto. It then renders that DTO as JSON, XML or CSV,
 * encodes the text as UTF-8 bytes, and returns the bytes with the format's content type and file
 * extension. JSON and XML are built from the same hierarchy mapping, while CSV is built from flat
 * rows.
 */
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Xml.Linq;
using MediatR;
using Obbenix.Fa.Shared.Dto.Vat;
using Obbenix.Fa.Vats.Application.Application.Common.Export;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatControl;

internal sealed class ExportVatControlQueryHandler
    : IRequestHandler<ExportVatControlQuery, VatControlExportFileDto>
{
    private readonly IMediator _mediator;

    public ExportVatControlQueryHandler(IMediator mediator)
    {
        _mediator = mediator;
    }

    public async Task<VatControlExportFileDto> Handle(
        ExportVatControlQuery request,
        CancellationToken cancellationToken)
    {
        // The data is fetched by sending a nested query rather than loaded here. The arguments
        // follow the record's positional order, so currency and highlighted messages come before
        // the period type even though the request lists them in a different order.
        var vatControl = await _mediator.Send(
            new GetVatControlQuery(
                request.FiscalYearDateFrom,
                request.FiscalYearDateUntil,
                request.SelectedPeriodDateFrom,
                request.SelectedPeriodDateUntil,
                request.CurrencyCode,
                request.HighlightedMessages,
                request.SelectedPeriodType),
            cancellationToken);

        var (content, extension) = BuildExportFile(vatControl, request.Format);
        return new VatControlExportFileDto(
            content,
            VatControlExportFormatNegotiator.ContentTypeFor(request.Format),
            extension);
    }

    /// <summary>
    /// An enum value outside the three handled cases, such as an unchecked int cast, throws
    /// ArgumentOutOfRangeException, so no file is returned.
    /// </summary>
    private static (byte[] Content, string Extension) BuildExportFile(
        VatControlDto vatControl,
        VatControlExportFormat format) =>
        format switch
        {
            VatControlExportFormat.Json => BuildJsonExport(vatControl),
            VatControlExportFormat.Xml => BuildXmlExport(vatControl),
            VatControlExportFormat.Csv => BuildCsvExport(vatControl),
            _ => throw new ArgumentOutOfRangeException(nameof(format), format, null)
        };

    private static (byte[] Content, string Extension) BuildJsonExport(VatControlDto vatControl)
    {
        // Null properties are left out of the output instead of being written as null. Decimal
        // values are written by the custom converter added below.
        var options = new JsonSerializerOptions
        {
            WriteIndented = true,
            DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull
        };
        options.Converters.Add(new VatControlExportDecimalJsonConverter());

        var json = JsonSerializer.Serialize(
            VatControlHierarchyExportMapper.ToHierarchyExport(vatControl),
            options);
        return (Encoding.UTF8.GetBytes(json), "json");
    }

    private static (byte[] Content, string Extension) BuildXmlExport(VatControlDto vatControl)
    {
        // This uses the same hierarchy as the JSON export, so both structured formats carry one
        // shape of data.
        var hierarchy = VatControlHierarchyExportMapper.ToHierarchyExport(vatControl);
        var document = new XDocument(
            new XDeclaration("1.0", "utf-8", null),
            VatControlHierarchyExportMapper.ToXml(hierarchy));
        return (Encoding.UTF8.GetBytes(document.ToString()), "xml");
    }

    private static (byte[] Content, string Extension) BuildCsvExport(VatControlDto vatControl)
    {
        var rows = VatControlExportRowMapper.ToExportRows(vatControl);
        var dataSet = ExportDataSet.FromCollection(rows);
        // A comma is the field delimiter. Each mapped row becomes one CSV record.
        var csv = new CsvExportStrategy(",").Generate(dataSet);
        return (Encoding.UTF8.GetBytes(csv), "csv");
    }
}
