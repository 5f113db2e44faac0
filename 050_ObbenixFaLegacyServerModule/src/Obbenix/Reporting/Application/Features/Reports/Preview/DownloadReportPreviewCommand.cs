/*
 * Renders a preview of one report and returns the generated file's name. First the legacy
 * reporting service confirms that the report exists and is visible to the tenant, and the net
 * client is scoped to the fiscal year of the optional date. Next the option values are converted
 * into legacy preview options by the same service, and a report filter is built from them.
 * TzReportsManager then generates the file, and a returned error or an unsuccessful result becomes
 * an exception.
 */
using FluentValidation;
using MediatR;
using System.Text.Json;
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;
using Obbenix.Fa.LegacyServer.Module.Application.Features.Reporting.Services;
using Obbenix.Fa.Reporting.Contracts.Interfaces;
using Obbenix.Fa.Reporting.Contracts.Models;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using JalraRex;
using JalraRex.Services.Reporting;
using IxtaVik;

namespace Obbenix.Reporting.Application.Features.Reports.Preview;

public record ReportPreviewCommand(Guid TenantId, Guid? PrintSessionId, Guid ReportId, IDictionary<string, object> OptionValue, string MimeType, DateOnly? Date = null) : TenantCommandBase<string>(TenantId), INetClientCommand
{
}

public sealed class ReportPreviewCommandValidator : AbstractValidator<ReportPreviewCommand>
{
    public ReportPreviewCommandValidator()
    {
        RuleFor(x => x.ReportId).NotEmpty().WithMessage("ReportId can't be empty");
    }
}

public sealed class ReportPreviewCommandHandler : IRequestHandler<ReportPreviewCommand, string>
{
    TzNetClient _netClient;
    IExecutionContextAccessor _executionContextAccessor;
    ILegacyReportingService _reportingService;

    public ReportPreviewCommandHandler(TzNetClient netClient, IExecutionContextAccessor executionContextAccessor, ILegacyReportingService reportingService)
    {
        _netClient = netClient;
        _executionContextAccessor = executionContextAccessor;
        _reportingService = reportingService;
    }

    public async Task<string> Handle(ReportPreviewCommand request, CancellationToken cancellationToken)
    {
        var availability = await _reportingService.GetReportAvailability(request.TenantId, request.ReportId, cancellationToken);
        if (availability == ItemAvailability.NotFound) throw new NotFoundException("Report", request.ReportId);
        if (availability == ItemAvailability.NotVisibleToTenant) throw ForbiddenException.Forbid(_executionContextAccessor);

        PreviewFiscalYear.ScopeToFiscalYearOf(_netClient, request.Date);

        // With no option values the service call is skipped, and an empty JSON object builds the
        // filter.
        var options = "{}";
        if (request.OptionValue.Count > 0)
        {
            options = await GetPreviewOptions(request.TenantId, request.ReportId, request.OptionValue, cancellationToken);
        }
        var reportFilter = TzReportsManager.CreateReportFilterFromOptions(options);

        // A language set in the filter wins, and otherwise the caller's localization language is
        // used. The caller's language is always the second language in PreviewInfo.
        var language = TzReportsManager.GetReportLanguage(reportFilter)?.RegionalCode ?? _executionContextAccessor.LocalizationLanguage.FullName;

        // Only this one report is generated, passed as a one-element collection.
        var (error, res) = await TzReportsManager.GenerateReportFile(_netClient, new TzReportsManager.PreviewInfo(request.TenantId, request.PrintSessionId ?? Guid.NewGuid(), TzReportsManager.ExportTarget.FromMime(request.MimeType), language, _executionContextAccessor.LocalizationLanguage.FullName), [request.ReportId], reportFilter, cancellationToken);
        error.ThrowExceptionIfError();
        if (!res.Success)
        {
            throw new ObbenixBaseException(res.Message);
        }
        return res.FileName;//final document
    }

    internal Task<string> GetPreviewOptions(Guid tenantId, Guid reportId, IDictionary<string, object> optionValue, CancellationToken cancellationToken)
    {
        // The option values are sent as one JSON object string; for example, {"x":1} is sent as
        // that text.
        return _reportingService.GetLegacyPreviewOptions(tenantId, reportId, JsonSerializer.Serialize(optionValue), cancellationToken);
    }
}
