using Obbenix.Fa.BuildingBlocks.Application.Enums;
using Obbenix.Fa.BuildingBlocks.Application.Filters;

namespace Obbenix.Reporting.Application.Api.Attachments.Filters;

/// <summary>
/// The query of the attachment list. Every public property is part of the list's cache key, in
/// this order.
/// </summary>
public class AttachmentQuery
{
    public Guid? AttachmentCategoryId { get; set; }
    public bool IncludeHistory { get; set; }
    public bool OwnerOnly { get; set; }
    public OrderByField OrderBy { get; set; }
    public bool Descending { get; set; } = true;
    public ModifiedQuery ModifiedQuery { get; set; } = new();
}
