/*
 * Defines the command that builds the preview file for a whole report job, with its validator and
 * handler. The handler scopes the TzNetClient to the fiscal year of the optional date and maps the
 * Accept-derived MIME type to an export target. It then has TzReportsManager.GenerateReportJobFile
 * produce the file and returns its file name. Unlike the item preview, it runs no availability or
 * tenant-visibility check before generating.
 */
using FluentValidation;
using MediatR;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;
using Obbenix.Fa.LegacyServer.Module.Application.Features.Reporting.Services;
using JalraRex;
using JalraRex.Services.Reporting;
using IxtaVik;
using static JalraRex.TzReportsManager;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Reporting;

public record ReportJobPreviewCommand(Guid TenantId, Guid? PrintSessionId, Guid ReportJobId, string MimeType, DateOnly? Date = null) : TenantCommandBase<string>(TenantId), INetClientCommand;

public sealed class ReportJobPreviewCommandValidator : AbstractValidator<ReportJobPreviewCommand>
{
    public ReportJobPreviewCommandValidator()
    {
        RuleFor(x => x.ReportJobId).NotEmpty().WithMessage("ReportJobId can't be empty");
    }
}

public sealed class ReportJobPreviewCommandHandler : IRequestHandler<ReportJobPreviewCommand, string>
{
    private TzNetClient netClient;
    private IExecutionContextAccessor executionContextAccessor;

    public ReportJobPreviewCommandHandler(TzNetClient netClient, IExecutionContextAccessor executionContextAccessor)
    {
        this.netClient = netClient;
        this.executionContextAccessor = executionContextAccessor;
    }

    public async Task<string> Handle(ReportJobPreviewCommand request, CancellationToken cancellationToken)
    {
        // The scoping must come before generation, because both calls share the same netClient
        // instance.
        PreviewFiscalYear.ScopeToFiscalYearOf(netClient, request.Date);
        
        var language = executionContextAccessor.LocalizationLanguage.FullName;
        
        var exportTarget = ExportTarget.FromMime(request.MimeType);

        // A missing print session id becomes a fresh Guid. The language is passed for both
        // language parameters of PreviewInfo.
        var (error, result) = await TzReportsManager.GenerateReportJobFile(netClient, new PreviewInfo(request.TenantId, request.PrintSessionId ?? Guid.NewGuid(), exportTarget, language, language), request.ReportJobId, cancellationToken);
        error.ThrowExceptionIfError();
        // A result that reports failure without raising an error still becomes an
        // ObbenixBaseException carrying its message.
        if (!result.Success) throw new ObbenixBaseException(result.Message);

        return result.FileName;
    }
}
