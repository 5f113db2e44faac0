/*
 * Holds an attachment's binary content keyed by AttachmentId. Null data becomes an empty array,
 * and only code in the same assembly, such as Attachment.AssignBodyData, can replace it.
 */
using Obbenix.Reporting.Application.Domain.Attachments.ValueObjects;

namespace Obbenix.Reporting.Application.Domain.Attachments;

public class AttachmentBody
{
    private byte[] _data = Array.Empty<byte>();

    protected AttachmentBody() { }

    public AttachmentId AttachmentId { get; private set; }

    public static AttachmentBody Create(Guid attachmentId, byte[] data)
    {
        return new AttachmentBody
        {
            AttachmentId = AttachmentId.Of(attachmentId),
            _data = data ?? Array.Empty<byte>()
        };
    }

    internal void UpdateData(byte[] data)
    {
        _data = data ?? Array.Empty<byte>();
    }

    /// <summary>
    /// Copies the bytes into a new array so the clone and the original never share a buffer; for
    /// example, a 3-byte body yields a separate 3-byte copy.
    /// </summary>
    public AttachmentBody CloneTo(AttachmentId attachmentId)
    {
        byte[] dataClone;
        if (_data?.Length > 0)
        {
            dataClone = new byte[_data.Length];
            Array.Copy(_data, dataClone, _data.Length);
        }
        else
        {
            dataClone = Array.Empty<byte>();
        }

        return new AttachmentBody
        {
            AttachmentId = attachmentId,
            _data = dataClone
        };
    }
}
