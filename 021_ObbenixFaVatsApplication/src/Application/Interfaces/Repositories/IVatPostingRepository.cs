/*
 * Store for VatPosting entities. Create and Delete are synchronous void calls, while
 * GetPostingsForInvoices loads postings asynchronously.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Write.Entities;

namespace Obbenix.Fa.Vats.Application.Application.Interfaces.Repositories;

/// <summary>
/// Repository for managing <see cref="VatPosting"/> entities.
/// </summary>
internal interface IVatPostingRepository
{
    public void Create(VatPosting vatPosting);
    public void Delete(VatPosting vatPosting);
    /// <summary>
    /// Accepts any sequence of invoice VAT summary references and returns the matching postings as
    /// a mutable List.
    /// </summary>
    public Task<List<VatPosting>> GetPostingsForInvoices(IEnumerable<InvoiceVatSummaryReference> invoiceIds, CancellationToken cancellationToken);
}
