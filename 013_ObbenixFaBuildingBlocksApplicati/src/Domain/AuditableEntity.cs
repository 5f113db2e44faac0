namespace Obbenix.Fa.BuildingBlocks.Application.Domain;

/// <summary>
/// Base of entities that carry who created and last changed them, and when.
/// </summary>
public abstract class AuditableEntity
{
    public DateTime Created { get; set; }
    public string? CreatedBy { get; set; }
    public DateTime LastModified { get; set; }
    public string? LastModifiedBy { get; set; }
}
