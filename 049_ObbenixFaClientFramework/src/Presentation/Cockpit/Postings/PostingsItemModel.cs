/*
 * Holds an id and a from/until date range for postings.
 */
namespace Obbenix.Fa.Client.Framework.Presentation.Cockpit.Postings;

public class PostingsItemModel
{
    public int AcountId { get; set; }

    public DateTime DateFrom { get; set; }

    public DateTime DateUntil { get; set; }
}
