using combit.Reporting;

namespace Obbenix.Fa.ListLabels.PrintItems;
internal interface IPrintItem
{
    string Title { get; }
    void Design(ListLabel ll, nint ownerHandler, CancellationToken cancellationToken);
    /// <summary>
    /// Returns the path of the first exported file.
    /// </summary>
    Task<string> Export(ListLabel ll, LlExportTarget exportTarget, CancellationToken cancellationToken);
    /// <summary>
    /// Prints the item using the provided ListLabel instance and pages information.
    /// </summary>
    /// <returns>Print file path.</returns>
    Task<string> Print(ListLabel ll, PagesInfo? pagesInfo, CancellationToken cancellationToken);
}
