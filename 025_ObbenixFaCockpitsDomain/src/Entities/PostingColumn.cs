/*
 * Holds one user's selection state for a column identified by NameId.
 */
namespace Obbenix.Fa.Cockpits.Domain.Entities;

public class PostingColumn
{
    public Guid Id { get; set; }

    public string UserId { get; set; }

    public int NameId { get; set; }

    public bool IsSelected { get; set; }
}
