namespace Obbenix.Core.Application.Providers.Invoices
{
    using System.Collections.Generic;
    using System.Threading;
    using System.Threading.Tasks;
    using Obbenix.Core.Common.DTO.Invoices;

    /// <summary>
    /// Provides access to invoices.
    /// </summary>
    public interface IInvoicesProvider
    {
        /// <summary>
        /// Finds the invoices.
        /// </summary>
        /// <param name="invoiceFilter">The invoice filter.</param>
        /// <param name="cancellationToken">The cancellationToken.</param>
        Task<IReadOnlyList<Invoice>> FindInvoices(InvoiceFilter invoiceFilter, CancellationToken cancellationToken);
    }
}
