/*
 * Carries an attachment's body bytes back from the download query.
 */
using System.Numerics;

namespace Obbenix.Reporting.Application.Features.Attachments;

public record AttachmentBodyDto(byte[] Data);
