using System.Collections.ObjectModel;

namespace Obbenix.Reporting.Application.Common;

/// <summary>
/// The items of one result page, read-only.
/// </summary>
public sealed class PagedQueryResult<T> : ReadOnlyCollection<T>
{
    public PagedQueryResult(IList<T> items) : base(items)
    {
    }
}
