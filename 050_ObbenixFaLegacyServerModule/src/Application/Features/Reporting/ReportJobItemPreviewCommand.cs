/*
 * Defines the command that builds the preview file for one item of a report job, together with its
 * validator and its handler. The handler first asks ILegacyReportingService whether the item
 * exists and whether this tenant may see it. After that it scopes the TzNetClient to the fiscal
 * year of the requested date and maps the MIME type to an export target. It then asks
 * TzReportsManager to generate the file and returns the generated file name, which the caller uses
 * to serve the download.
 */
using FluentValidation;
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;
using Obbenix.Fa.LegacyServer.Module.Application.Features.Reporting.Services;
using Obbenix.Fa.Reporting.Contracts.Interfaces;
using Obbenix.Fa.Reporting.Contracts.Models;
using JalraRex;
using JalraRex.Services.Reporting;
using IxtaVik;
using static JalraRex.TzReportsManager;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Reporting;

/// <summary>
/// MimeType holds the raw Accept header text. Date is optional and only used to pick the fiscal
/// year.
/// </summary>
public record ReportJobItemPreviewCommand(Guid TenantId, Guid? PrintSessionId, Guid ReportJobId, Guid ItemId, string MimeType, DateOnly? Date = null) : TenantCommandBase<string>(TenantId), INetClientCommand;

public sealed class ReportJobItemPreviewCommandValidator : AbstractValidator<ReportJobItemPreviewCommand>
{
    public ReportJobItemPreviewCommandValidator()
    {
        // NotEmpty on a Guid rejects Guid.Empty, so an all-zero id fails before the handler runs.
        RuleFor(x => x.ReportJobId).NotEmpty().WithMessage("ReportJobId can't be empty");
        RuleFor(x => x.ItemId).NotEmpty().WithMessage("ItemId can't be empty");
    }
}

public sealed class ReportJobItemPreviewCommandHandler : IRequestHandler<ReportJobItemPreviewCommand, string>
{
    private TzNetClient netClient;
    private IExecutionContextAccessor executionContextAccessor;
    private ILegacyReportingService reportingService;


    public ReportJobItemPreviewCommandHandler(TzNetClient netClient, IExecutionContextAccessor executionContextAccessor, ILegacyReportingService reportingService)
    {
        this.netClient = netClient;
        this.executionContextAccessor = executionContextAccessor;
        this.reportingService = reportingService;
    }

    public async Task<string> Handle(ReportJobItemPreviewCommand request, CancellationToken cancellationToken)
    {
        // This check runs before any fiscal-year scoping or generation. A missing item therefore
        // gives NotFound and another tenant's item gives Forbidden, and no report work is done for
        // either.
        var availability = await reportingService.GetReportJobItemAvailability(request.TenantId, request.ReportJobId, request.ItemId, cancellationToken);

        if (availability == ItemAvailability.NotFound)
        {
            throw new NotFoundException("ReportJobItem", request.ItemId);
        }
        if (availability == ItemAvailability.NotVisibleToTenant)
        {
            throw ForbiddenException.Forbid(executionContextAccessor);
        }
                
        // This changes state on the shared netClient, so it must happen before
        // GenerateReportJobItemFile, which uses the same client.
        PreviewFiscalYear.ScopeToFiscalYearOf(netClient, request.Date);
        
        var language = executionContextAccessor.LocalizationLanguage.FullName;
        
        var exportTarget = TzReportsManager.ExportTarget.FromMime(request.MimeType);

        // If no print session is given, a new Guid is made, so each such request gets its own
        // session. The localization language fills both language slots of PreviewInfo.
        var (error, result) = await TzReportsManager.GenerateReportJobItemFile(netClient, new PreviewInfo(request.TenantId, request.PrintSessionId ?? Guid.NewGuid(), exportTarget, language, language), request.ReportJobId, request.ItemId, cancellationToken);
        // Transport or client errors surface first. Only after that is the result's own Success
        // flag checked, and a false flag is turned into an ObbenixBaseException carrying
        // result.Message.
        error.ThrowExceptionIfError();
        if (!result.Success) throw new ObbenixBaseException(result.Message);

        return result.FileName;
    }
}
