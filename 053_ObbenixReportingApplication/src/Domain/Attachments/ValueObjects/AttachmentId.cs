/*
 * Guid-valued attachment identifier; Of maps a null Guid to the shared Empty instance, which wraps
 * Guid.Empty.
 */
using Obbenix.Fa.BuildingBlocks.Application;

namespace Obbenix.Reporting.Application.Domain.Attachments.ValueObjects;

public class AttachmentId : ValueObject
{
    public static AttachmentId Empty { get; } = new(Guid.Empty);

    public static AttachmentId Of(Guid? value) => value.HasValue ? new AttachmentId(value.Value) : Empty;

    public AttachmentId(Guid value) => Value = value;

    public Guid Value { get; }
}
