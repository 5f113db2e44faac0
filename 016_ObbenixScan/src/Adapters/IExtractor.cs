/*
 * Asynchronous, cancellable contract that turns a scan context into an invoice.
 */
using Obbenix.Scan.DTO;

namespace Obbenix.Scan.Adapters;

public interface IExtractor
{
    Task<IInvoice> Extract(ScanContext context, CancellationToken cancellationToken);
}
