/*
 * Imports attachments from an uploaded JSON file. The controller passes the upload stream in
 * ImportAttachmentsCommand. The handler deserializes it into AttachmentsDataDto and hands the data
 * to AttachmentImportService, which returns the imported ids. In a tenant context, each imported
 * attachment is then scheduled for assignment to the current tenant. The title, subtitle and
 * description passed along are taken from the attachment entities the DbContext is tracking.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using Obbenix.Fa.BuildingBlocks.Application.Interfaces;
using Obbenix.Reporting.Application.Common.Interfaces.MasterDb;
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Contracts;
using Obbenix.Reporting.Application.Domain.Attachments.ValueObjects;
using Obbenix.Reporting.Application.Features.ExportImport.Services;
using Obbenix.Reporting.Application.Infrastructure.Persistence.MasterDb;
using Obbenix.Reporting.Application.Resources;
using System.Text.Json;

namespace Obbenix.Reporting.Application.Features.ExportImport;

[RequirePermission("reporting.attachments.create")]
public record ImportAttachmentsCommand(Stream DataStream) : CommandBase<Unit>;

public class ImportAttachmentsController : ApiControllerBase
{
    [Authorize(Policy = "AdminOnly")]
    [ApiExplorerSettings(GroupName = "Attachments")]
    [HttpPost("/api/finance/v1/reporting/attachments/migration-data")]
    public async Task<ActionResult> ImportAttachmentData(IFormFile formFile, CancellationToken token)
    {
        // The stream is disposed only after Module.Send has finished, so the handler can read it
        // for the whole import.
        await using var stream = formFile.OpenReadStream();

        await Module.Send(new ImportAttachmentsCommand(stream), token);
        return Ok();
    }
}
internal sealed class ImportAttachmentsHandler : IRequestHandler<ImportAttachmentsCommand, Unit>
{
    private readonly ReportingDbContext _context;
    private readonly IExecutionContextAccessor _executionContextAccessor;
    private readonly IAttachmentVisibilityEventScheduler _scheduler;

    public ImportAttachmentsHandler(
        ReportingDbContext context,
        IExecutionContextAccessor executionContextAccessor,
        IAttachmentVisibilityEventScheduler scheduler)
    {
        _context = context;
        _executionContextAccessor = executionContextAccessor;
        _scheduler = scheduler;
    }

    public async Task<Unit> Handle(ImportAttachmentsCommand request, CancellationToken cancellationToken)
    {
        // A body of literal JSON null deserializes to null. That case becomes an empty attachment
        // list, so the import runs with no items. Malformed JSON makes the deserializer throw.
        var dto = JsonSerializer.Deserialize<AttachmentsDataDto>(request.DataStream)
                   ?? new AttachmentsDataDto(Array.Empty<AttachmentDataDto>());

        var importedIds = await AttachmentImportService.ImportAttachments(dto, _context, cancellationToken);

        // Outside a tenant context the attachments are imported but no assignment is scheduled.
        if (_executionContextAccessor.IsTenantContext)
        {
            foreach (var attachmentId in importedIds)
            {
                // Local searches only entities the DbContext already tracks, such as those added
                // by the import, without querying the database. If no entity matches, the
                // attachment is null.
                var attachment = _context.Attachments.Local.FirstOrDefault(a =>
                    a.Id == AttachmentId.Of(attachmentId));

                // Each attachment is assigned only to the current tenant. A missing attachment
                // gets empty strings for title, subtitle and description.
                _scheduler.ScheduleAssignment(
                    attachmentId,
                    [_executionContextAccessor.TenantId],
                    attachment?.Title ?? string.Empty,
                    attachment?.SubTitle ?? string.Empty,
                    attachment?.Description ?? string.Empty);
            }
        }

        return Unit.Value;
    }
}
