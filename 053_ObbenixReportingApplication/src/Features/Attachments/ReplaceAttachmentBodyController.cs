/*
 * Accepts a multipart upload for an attachment, reads it fully into memory and rejects it unless
 * it starts with the PDF header. It then sends ReplaceAttachmentBodyCommand with the caller's
 * tenant from the execution context, the route id, the bytes and the uploaded file name.
 */
using Obbenix.Reporting.Application.Common;
using Obbenix.Reporting.Application.Features.Attachments;

namespace Obbenix.Reporting.Application.Features.Attachments;

[Authorize]
[ApiExplorerSettings(GroupName = "Attachments")]
public class ReplaceAttachmentBodyController : ApiControllerBase
{
    [HttpPost("/api/finance/v1/reporting/attachments/{attachmentId}/body")]
    [Consumes("multipart/form-data")]
    public async Task<IActionResult> Replace(Guid attachmentId, IFormFile file, CancellationToken token)
    {
        // A zero-length upload is refused before copying, so IsPdf never sees an empty array from
        // here.
        if (file is null || file.Length == 0)
        {
            return BadRequest("File is required.");
        }

        using var ms = new MemoryStream();

        await file.CopyToAsync(ms, token);

        var fileBytes = ms.ToArray();

        // Reject non-PDF content early by checking the file signature.
        if (!IsPdf(fileBytes))
        {
            return BadRequest("Invalid PDF file.");
        }

        var fileName = file.FileName;

        // TenantId comes from the execution context, not from the request.
        await Module.Send(new ReplaceAttachmentBodyCommand(
            TenantId: ExecutionContext.TenantId,
            AttachmentId: attachmentId,
            Body: fileBytes,
            FileName: fileName), token);

        return Ok();
    }

    /// <summary>
    /// Requires at least five bytes so the indexed reads stay in range; for example, a 4-byte
    /// upload returns false.
    /// </summary>
    private static bool IsPdf(byte[] fileBytes) =>
            fileBytes.Length >= 5 &&
            fileBytes[0] == 0x25 && // %
            fileBytes[1] == 0x50 && // P
            fileBytes[2] == 0x44 && // D
            fileBytes[3] == 0x46 && // F
            fileBytes[4] == 0x2D; // -
}
