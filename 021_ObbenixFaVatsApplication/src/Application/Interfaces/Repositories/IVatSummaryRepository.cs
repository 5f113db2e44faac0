/*
 * Store for VatSummary entities. Create and Update are synchronous void calls, and GetByReferences
 * loads several summaries in one asynchronous call.
 */
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Write.Entities;

namespace Obbenix.Fa.Vats.Application.Application.Interfaces.Repositories;

/// <summary>
/// Repository for managing <see cref="VatSummary"/> entities.
/// </summary>
internal interface IVatSummaryRepository
{
    public void Update(VatSummary vatSummary);
    public void Create(VatSummary vatSummary);
    /// <summary>
    /// Returns the summaries keyed by VatReference, so callers can look each one up by its
    /// reference instead of scanning.
    /// </summary>
    public Task<Dictionary<VatReference, VatSummary>> GetByReferences(IEnumerable<VatReference> ids, CancellationToken cancellationToken);
}
