/*
 * Requests deletion of the attachments with the given ids, returning Unit.
 */
using MediatR;
using Obbenix.Reporting.Application.Contracts;

namespace Obbenix.Reporting.Application.Features.Attachments;

public record BulkDeleteAttachmentsCommand(Guid[] AttachmentIds): CommandBase<Unit>;
