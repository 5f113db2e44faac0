/*
 * Domain event that carries the tenant, report and transaction identifiers, set at construction
 * and read-only afterwards.
 */
using System;

namespace JalraRex.Action.Transaction.DomainEvents
{
    public class ReportTransactionCreatedDomainEvent(Guid tenantId, Guid reportId, Guid transactionId) : Obbenix.Fa.BuildingBlocks.Application.Domain.DomainEvent
    {
        public Guid TenantId { get; } = tenantId;

        public Guid ReportId { get; } = reportId;

        public Guid TransactionId { get; } = transactionId;
    }
}
