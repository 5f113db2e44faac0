/*
 * Tracks a per-tenant position that Create starts at 0 and that Update can only move forward.
 */
using Obbenix.Fa.Cockpits.Utilities.Exceptions;

namespace Obbenix.Fa.Cockpits.Domain.Entities;

public class PostingCheckpoint
{
    public Guid TenantId { get; init; }
    public int Value { get; private set; }

    private PostingCheckpoint() { }

    public static PostingCheckpoint Create(Guid tenantId) => new()
    {
        TenantId = tenantId,
        Value = 0
    };

    /// <summary>
    /// An equal position changes nothing, a lower one throws ValidationException, and a higher one
    /// is stored. With Value 5, Update(3) throws and Update(8) sets 8.
    /// </summary>
    public void Update(int position)
    {
        if (position != Value)
        {
            if (position < Value)
            {
                throw new ValidationException("Checkpoint is ahead of given date!");
            }

            Value = position;
        }
    }
}
