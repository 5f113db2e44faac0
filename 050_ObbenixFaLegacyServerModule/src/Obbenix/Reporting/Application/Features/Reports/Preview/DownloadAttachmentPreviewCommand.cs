/*
 * Renders a preview of one attachment and returns the generated file's name. The handler first
 * asks the legacy reporting service whether the attachment exists and is visible to the tenant,
 * and throws not-found or forbidden otherwise. It then scopes the net client to the fiscal year of
 * the optional date. Finally it hands generation to TzReportsManager, with a print session id, an
 * export target taken from the MIME type, and the caller's language. A returned error or an
 * unsuccessful result is raised as an exception.
 */
using System.Data;
using FluentValidation;
using MediatR;
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;
using Obbenix.Fa.LegacyServer.Module.Application.Features.Reporting.Services;
using Obbenix.Fa.Reporting.Contracts.Interfaces;
using Obbenix.Fa.Reporting.Contracts.Models;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using JalraRex;
using JalraRex.Services;
using JalraRex.Services.Reporting;
using IxtaVik;

namespace Obbenix.Reporting.Application.Features.Reports.Preview;

/// <summary>
/// The result is the file name. Date, when given, picks the fiscal year the preview runs in.
/// </summary>
public record AttachmentPreviewCommand(Guid TenantId, Guid? PrintSessionId, Guid AttachmentId, IDictionary<string, object> OptionValue, string MimeType, DateOnly? Date = null) : TenantCommandBase<string>(TenantId), INetClientCommand
{
}

public sealed class AttachmentPreviewCommandValidator : AbstractValidator<AttachmentPreviewCommand>
{
    public AttachmentPreviewCommandValidator()
    {
        RuleFor(x => x.AttachmentId).NotEmpty().WithMessage("AttachmentId can't be empty");
    }
}

public sealed class AttachmentPreviewCommandHandler : IRequestHandler<AttachmentPreviewCommand, string>
{
    TzNetClient _netClient;
    IExecutionContextAccessor _executionContextAccessor;
    ILegacyReportingService _reportingService;

    public AttachmentPreviewCommandHandler(TzNetClient netClient, IExecutionContextAccessor executionContextAccessor, ILegacyReportingService reportingService)
    {
        _netClient = netClient;
        _executionContextAccessor = executionContextAccessor;
        _reportingService = reportingService;
    }

    public async Task<string> Handle(AttachmentPreviewCommand request, CancellationToken cancellationToken)
    {
        var availability = await _reportingService.GetAttachmentAvailability(request.TenantId, request.AttachmentId, cancellationToken);
        if (availability == ItemAvailability.NotFound) throw new NotFoundException("Attachment", request.AttachmentId);
        if (availability == ItemAvailability.NotVisibleToTenant) throw ForbiddenException.Forbid(_executionContextAccessor);

        // This runs before generation so the net client works in the fiscal year of Date.
        PreviewFiscalYear.ScopeToFiscalYearOf(_netClient, request.Date);

        DataTableHelper.RemapTypes(CreateTableFromDictionary(request.OptionValue));
        var language = _executionContextAccessor.LocalizationLanguage.FullName;
        // With no PrintSessionId a new Guid is used, so each such call gets its own session. The
        // caller's language fills both language slots of PreviewInfo.
        var (error, res) = await TzReportsManager.GenerateAttachmentFile(_netClient, new TzReportsManager.PreviewInfo(request.TenantId, request.PrintSessionId ?? Guid.NewGuid(), TzReportsManager.ExportTarget.FromMime(request.MimeType), language, language), request.AttachmentId, cancellationToken);
        // The error is thrown before Success is checked. A failed result's Message becomes the
        // exception text.
        error.ThrowExceptionIfError();
        if (!res.Success)
        {
            throw new ObbenixBaseException(res.Message);
        }
        return res.FileName;//final document
    }

    /// <summary>
    /// Builds a single-row table with one object-typed column per key. For example, {a:1, b:null}
    /// gives columns a and b and one row holding 1 and DBNull. An empty dictionary gives no columns
    /// and one empty row.
    /// </summary>
    public static DataTable CreateTableFromDictionary(IDictionary<string, object> dict)
    {
        DataTable dt = new DataTable();
        foreach (var key in dict.Keys)
        {
            dt.Columns.Add(key, typeof(object));
        }

        DataRow row = dt.NewRow();
        foreach (var pair in dict)
        {
            // Nulls are stored as DBNull.Value, the DataTable convention for a missing value.
            row[pair.Key] = pair.Value ?? DBNull.Value;
        }
        dt.Rows.Add(row);
        return dt;
    }
}
