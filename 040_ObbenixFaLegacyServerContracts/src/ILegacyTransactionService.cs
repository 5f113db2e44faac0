/*
 * Declares an asynchronous contract that deletes the transaction linked to a VAT report and passes
 * along an emittedBy string.
 */
using System;
using System.Threading;
using System.Threading.Tasks;

namespace Obbenix.Fa.LegacyServer.Contracts;

public interface ILegacyTransactionService
{
    Task DeleteVatReportLinkedTransaction(Guid tenantId, Guid vatReportId, string emittedBy, CancellationToken cancellationToken);
}
