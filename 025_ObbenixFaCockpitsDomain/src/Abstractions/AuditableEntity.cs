namespace Obbenix.Fa.Cockpits.Domain.Abstractions;

/// <summary>
/// Entity that CockpitDbContext stamps with who created and last changed it, and when.
/// </summary>
public interface IAuditableEntity
{
    void TrackCreatedEntity(string userId);
    void TrackUpdatedEntity(string userId);
}

/// <summary>
/// Base of the cockpit entities: the key and the audit columns (CreatedBy, CreatedDate,
/// LastModifiedBy, LastModifiedDate) of the cockpit schema.
/// </summary>
public abstract class AuditableEntity<TKey> : IAuditableEntity
{
    public TKey Id { get; set; }
    public string? CreatedBy { get; private set; }
    public DateTime CreatedDate { get; private set; }
    public string? LastModifiedBy { get; private set; }
    public DateTime LastModifiedDate { get; private set; }

    public void TrackCreatedEntity(string userId)
    {
        CreatedBy = userId;
        CreatedDate = DateTime.UtcNow;
    }

    public void TrackUpdatedEntity(string userId)
    {
        LastModifiedBy = userId;
        LastModifiedDate = DateTime.UtcNow;
    }
}
