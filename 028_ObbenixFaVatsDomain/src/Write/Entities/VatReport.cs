/*
 * A VAT report for a date range, built from a set of VAT group amounts and several reporting
 * flags. Create takes the group sequence once, gives the report an id and a generation time, and
 * derives IsEmpty from the groups. Import goes through Create and then overwrites the generation
 * date and the linked-transaction state with stored values. Later, the Mark, Clear and query
 * methods change or read the link to one transaction and whether its invoice is paid. Domain
 * events are gathered in a list for the caller to handle.
 */
using Obbenix.Fa.BuildingBlocks.Application.Domain;
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;

namespace Obbenix.Fa.Vats.Domain.Write.Entities;

public class VatReport : IHasDomainEvent
{
    /// <summary>
    /// Create replaces this default with the materialized group list.
    /// </summary>
    private IList<VatGroupAmount> _vatGroups = new List<VatGroupAmount>();
    private DateTime _generationDate;
    private bool _isPaymentBased;
    private bool _isSimplified;
    private bool _subtractPreviousVatReports;
    private Guid? _linkedTransactionId;
    private bool _isLinkedInvoicePaid;

    public VatReportId Id { get; private init; }
    public Date DateFrom { get; private init; }
    public Date DateUntil { get; private init; }
    public bool IsReconciliation { get; private init; }
    public bool IsEmpty { get; private init; }
    public TenantId TenantId { get; private init; }
    public List<DomainEvent> DomainEvents { get; } = [];

    private VatReport()
    {
    }

    public static VatReport Create(Date dateFrom,
        Date dateUntil,
        bool isPaymentBased,
        bool isSimplified,
        bool subtractPreviousVatReports,
        bool isReconciliation,
        TenantId tenantId,
        IEnumerable<VatGroupAmount> vatGroupAmounts,
        Guid? reportId = null)
    {
        // Taking the groups into a list once means that the stored groups and the IsEmpty check
        // both read the same items, even when the input is a lazy sequence.
        var groups = vatGroupAmounts.ToList();

        return new VatReport
        {
            Id = new VatReportId(reportId ?? Guid.NewGuid()),
            _vatGroups = groups,
            _generationDate = DateTime.Now,
            DateFrom = dateFrom,
            DateUntil = dateUntil,
            _isPaymentBased = isPaymentBased,
            _isSimplified = isSimplified,
            _subtractPreviousVatReports = subtractPreviousVatReports,
            IsReconciliation = isReconciliation,
            IsEmpty = groups.All(group => group.Amount.Round() == Amount.Empty),
            TenantId = tenantId
        };
    }

    public static VatReport Import(Date dateFrom,
        Date dateUntil,
        bool isPaymentBased,
        bool isSimplified,
        bool subtractPreviousVatReports,
        bool isReconciliation,
        TenantId tenantId,
        IEnumerable<VatGroupAmount> vatGroupAmounts,
        DateTime generationDate,
        Guid? reportId,
        Guid? linkedTransactionId,
        bool isLinkedInvoicePaid)
    {
        // Goes through Create, so the id, groups and IsEmpty are worked out the same way as for a
        // new report before the stored values are applied.
        var report = Create(dateFrom,
            dateUntil,
            isPaymentBased,
            isSimplified,
            subtractPreviousVatReports,
            isReconciliation,
            tenantId,
            vatGroupAmounts,
            reportId);
        report._generationDate = generationDate;
        report._linkedTransactionId = linkedTransactionId;
        // The paid flag is kept only together with a link. For example, a null linkedTransactionId
        // with isLinkedInvoicePaid true is stored as unpaid.
        report._isLinkedInvoicePaid = linkedTransactionId.HasValue && isLinkedInvoicePaid;
        return report;
    }

    public void AddDomainEvent(DomainEvent @event) => DomainEvents.Add(@event);
    public void MarkLinkedTransaction(Guid transactionId)
    {
        // Marking the same transaction again leaves the paid flag as it is, while a different id
        // resets the flag to unpaid.
        if (_linkedTransactionId == transactionId)
        {
            return;
        }

        _linkedTransactionId = transactionId;
        _isLinkedInvoicePaid = false;
    }

    /// <summary>
    /// Removes the link and also resets the paid flag, so the flag is not left set on this path.
    /// </summary>
    public void ClearLinkedTransaction()
    {
        _linkedTransactionId = null;
        _isLinkedInvoicePaid = false;
    }

    public void MarkLinkedInvoicePaid()
    {
        _isLinkedInvoicePaid = true;
    }

    public void MarkLinkedInvoiceUnpaid()
    {
        _isLinkedInvoicePaid = false;
    }

    public bool HasLinkedTransaction() => _linkedTransactionId.HasValue;

    public Guid? GetLinkedTransactionId() => _linkedTransactionId;

    public bool IsLinkedInvoicePaid() => _isLinkedInvoicePaid;
}
