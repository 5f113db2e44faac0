/*
 * Builds the eVAT XML export for one saved VAT report of the current tenant. The handler loads the
 * tenant info, the report and the tenant's VAT groups, turns the report's group amounts into eVAT
 * groups and passes them, with tenant and period data, to a declaration builder. The declaration
 * is validated before it is serialized, and a failed validation becomes an exception that gets a
 * title when its error code is known. The result carries the report's period next to the XML text.
 */
namespace Obbenix.Fa.Vats.Application.Application.Features.VatReports;

using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.EVat.Classes;
using Obbenix.Fa.EVat.Localization;
using Obbenix.Fa.EVat.Transformation;
using Obbenix.Fa.EVat.XML;
using Obbenix.Fa.Vats.Application.Application.Features.VatReports.Helpers;
using Obbenix.Fa.Vats.Application.Application.Interfaces;
using Microsoft.Extensions.Localization;
using FluentValidation;

public record VatReporXmltDto(DateOnly DateFrom, DateOnly DateUntil, string Xml);

public sealed class GetVatReportXmlQueryValidator : AbstractValidator<GetVatReportXmlQuery>
{
    public GetVatReportXmlQueryValidator(IStringLocalizer<GetVatReportXmlQuery> localizer)
    {
        // Only the id is checked here. A report that does not exist is handled in the handler,
        // which throws NotFoundException.
        _ = RuleFor(query => query.VatReportId).NotEmpty().WithMessage(_ => localizer["The 'reportId' should not be empty"]);
    }
}

internal sealed class GetVatReportXmlQueryHandler : IRequestHandler<GetVatReportXmlQuery, VatReporXmltDto>
{
    private readonly IExecutionContextAccessor _executionContextAccessor;
    private readonly IVatFinder _vatFinder;
    private readonly IVatReportFinder _vatReportFinder;
    private readonly ITenantService _tenantService;
    private readonly IStringLocalizer<GetVatReportQuery> _localizer;

    public GetVatReportXmlQueryHandler(IExecutionContextAccessor executionContextAccessor, IVatFinder vatFinder, IVatReportFinder vatReportFinder, ITenantService tenantService, IStringLocalizer<GetVatReportQuery> localizer)
    {
        _executionContextAccessor = executionContextAccessor;
        _vatFinder = vatFinder;
        _vatReportFinder = vatReportFinder;
        _tenantService = tenantService;
        _localizer = localizer;
    }

    public async Task<VatReporXmltDto> Handle(GetVatReportXmlQuery request, CancellationToken cancellationToken)
    {
        var tenantId = _executionContextAccessor.TenantId;
        var tenantInfo = await _tenantService.GetTenantInfo(tenantId, cancellationToken);
        // A null result ends the request with NotFoundException before any VAT group or
        // declaration work is done.
        var vatReport = await _vatReportFinder.GetVatReportById(request.VatReportId, tenantId, cancellationToken) ?? throw new NotFoundException("VatReport", request.VatReportId);
        // VAT groups are fetched for the report's DateUntil. MapVatGroups uses them only to look
        // up an ActivityId by code.
        var vatGroups = await _vatFinder.GetVatGroups(tenantId, vatReport.VatReportInfo.DateUntil, cancellationToken);
        var generatingDate = vatReport.VatReportInfo.GenerationDate;
        // Both DateOnly bounds become DateTime values at midnight, which is the form VatSource
        // takes.
        var dateFrom = vatReport.VatReportInfo.DateFrom.ToDateTime(TimeOnly.MinValue);
        var dateUntil = vatReport.VatReportInfo.DateUntil.ToDateTime(TimeOnly.MinValue);
        var vatReportInfo = vatReport.VatReportInfo;
        var groups = VatReportDerivedGroupMapper.PrepareReportGroups(vatReport.GroupAmounts, vatReportInfo.Simplified, tenantInfo.VatSwissRounded);
        // Each message falls back to an English default when the localizer has no resource for its
        // key.
        var localizationMessages = new Dictionary<string, string>
        {
            ["Xml.Export.ActivityId.Empty"] = _localizer["Xml.Export.ActivityId.Empty"] is { ResourceNotFound: false } activityIdEmpty ? activityIdEmpty.Value : "The XML export requires at least one Activity-ID. Configure an Activity-ID in the VAT code settings and try again.",
            ["Xml.Export.Uid.Empty"] = _localizer["Xml.Export.Uid.Empty"] is { ResourceNotFound: false } uidEmpty ? uidEmpty.Value : "UID is required for eVAT V2 declaration. Please provide the UID in Tenant settings.",
            ["Xml.Export.Uid.Invalid"] = _localizer["Xml.Export.Uid.Invalid"] is { ResourceNotFound: false } uidInvalid ? uidInvalid.Value : "The UID format is invalid.",
            ["Xml.Export.ActivityId.Empty.Title"] = _localizer["Xml.Export.ActivityId.Empty.Title"] is { ResourceNotFound: false } activityIdTitle ? activityIdTitle.Value : "Activity-ID required",
            ["Xml.Export.Uid.Title"] = _localizer["Xml.Export.Uid.Title"] is { ResourceNotFound: false } uidTitle ? uidTitle.Value : "Invalid UID",
        };
        var localizer = new Localizer(localizationMessages);
        // The third argument joins the generation time as yyyyMMddhhmmss with the from and until
        // dates as yyyyMMdd, giving a 30-digit string. The VAT number is passed through
        // GetVatCode, so only its digits reach the declaration.
        VatSource vatSource = new(MapVatGroups(groups, vatGroups).ToList(), tenantInfo.Name, generatingDate.ToString("yyyyMMddhhmmss") + dateFrom.ToString("yyyyMMdd") + dateUntil.ToString("yyyyMMdd"), vatReportInfo.Simplified, vatReportInfo.PaymentBased, vatReportInfo.IsReconciliation, tenantInfo.VatSwissRounded, dateFrom, dateUntil, generatingDate, GetVatCode(tenantInfo.VatNumber), "various", localizer);

        var vatDeclaration = new GenericVATDeclarationBuilder().CreateDeclaration(vatSource);
        // Validation gets the same Localizer, so its messages come from the dictionary above.
        var validationResult = vatDeclaration.Validate(localizer);
        if (!validationResult.IsValid)
        {
            // The exception type depends on the error codes; see CreateValidationException.
            throw CreateValidationException(validationResult, localizer);
        }

        var xmlSerializer = new VatDeclarationSerializer(new PropertiesProvider());
        var xml = xmlSerializer.Serialize(vatDeclaration);
        return new VatReporXmltDto(vatReport.VatReportInfo.DateFrom, vatReport.VatReportInfo.DateUntil, xml);
    }

    /// <summary>
    /// Yields one eVAT group per group amount. The iterator is lazy, and the ToList call in Handle
    /// runs it. A code made of "g_" followed by digits becomes that number, so "g_302" gives 302.
    /// Codes without the prefix, or with a non-numeric tail, give 0. ActivityId is looked up by the
    /// full code and is null when no VAT group has that code.
    /// </summary>
    private IEnumerable<Obbenix.Fa.EVat.Transformation.VatGroup> MapVatGroups(IEnumerable<Obbenix.Fa.Vats.Domain.Common.ValueObjects.VatGroupAmount> groupAmounts, IReadOnlyList<Obbenix.Fa.Vats.Application.Application.Interfaces.VatGroup> vatGroups)
    {
        // ToDictionary throws if two VAT groups share a Code.
        Dictionary<string, Obbenix.Fa.Vats.Application.Application.Interfaces.VatGroup> vatGroupByCode = vatGroups.ToDictionary(vatGroup => vatGroup.Code);

        foreach (var groupAmount in groupAmounts)
        {
            var numericGroup = 0;
            if (groupAmount.Code.StartsWith("g_") && !int.TryParse(groupAmount.Code[2..], out numericGroup))
            {
                numericGroup = 0;
            }

            var rowCode = groupAmount.Code ?? string.Empty;
            vatGroupByCode.TryGetValue(rowCode, out var rowVatGroup);

            yield return new Obbenix.Fa.EVat.Transformation.VatGroup
            {
                Code         = numericGroup,
                NetAmount    = groupAmount.Amount.NetAmount.Value,
                Amount       = groupAmount.Amount.VatAmount.Value,
                Rate         = groupAmount.Rate,
                Description  = string.Empty,
                ActivityId   = rowVatGroup?.ActivityId,
            };
        }
    }

    /// <summary>
    /// Each error code is mapped to a title key. ActivityId errors get one title and both UID
    /// errors share another, and the first error with a known code decides the title. If no error
    /// has a known code, the result is a plain ApplicationException. In both cases the message is
    /// result.ToString(), which lists every error.
    /// </summary>
    private static Exception CreateValidationException(FluentValidation.Results.ValidationResult result, ILocalizer localizer)
    {
        var titleKey = result.Errors
            .Select(error => error.ErrorCode switch
            {
                "Xml.Export.ActivityId.Empty" => "Xml.Export.ActivityId.Empty.Title",
                "Xml.Export.Uid.Empty" or "Xml.Export.Uid.Invalid" => "Xml.Export.Uid.Title",
                _ => null,
            })
            .FirstOrDefault(key => key is not null);

        if (titleKey is not null)
        {
            return new TitledBusinessException(localizer.Localize(titleKey), result.ToString());
        }

        return new ApplicationException(result.ToString());
    }

    private string GetVatCode(string vatCode)
    {
        // Keeps only the characters char.IsDigit accepts. For example, "CHE-123.456.789 MWST"
        // gives "123456789".
        return string.Join(string.Empty, vatCode.ToCharArray().Where(c => char.IsDigit(c)).ToArray());
    }
}
