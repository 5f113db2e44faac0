/*
 * One VAT filing period with its status, its kind and the details of any saved report, plus rules
 * for locking and unlocking it. Periods are created as planned or saved, and Activate returns an
 * Active copy. SetStandardSequence chains standard periods so that locking moves forward and
 * unlocking moves backward. A standard period can lock only once its predecessor is saved, and can
 * unlock only while its successor is not saved.
 */
using Obbenix.Fa.Vats.Domain.Read.ValueObjects;

namespace Obbenix.Fa.Vats.Domain.Read.VatReportLists;

public sealed class VatFilingPeriod
{
    private VatFilingPeriod? _previousStandardPeriod;
    private VatFilingPeriod? _nextStandardPeriod;

    public VatPeriod VatPeriod { get; }

    public VatFilingPeriodStatus Status { get; }

    public VatFilingPeriodKind Kind { get; }

    public Guid? SavedReportId { get; }

    public Guid? TransactionId { get; }

    public bool IsInvoicePaid { get; }

    public bool IsEmpty { get; }

    /// <summary>
    /// Reconciliation takes priority over the year's simplified flag. Otherwise a simplified year
    /// files by semester and any other year files by quarter.
    /// </summary>
    public VatFilingPeriodType PeriodType =>
        VatPeriod.IsReconciliation
            ? VatFilingPeriodType.Reconciliation
            : VatPeriod.VatYear.IsSimplified
                ? VatFilingPeriodType.Semester
                : VatFilingPeriodType.Quarter;

    public bool IsCurrent => Status == VatFilingPeriodStatus.Active;

    public bool IsSaved => Status == VatFilingPeriodStatus.Saved;

    /// <summary>
    /// Custom periods never lock here. A standard period with no predecessor link, such as the
    /// first in the chain or one never sequenced, can lock as long as it is not already saved.
    /// </summary>
    public bool CanLock =>
        Kind == VatFilingPeriodKind.Standard &&
        Status != VatFilingPeriodStatus.Saved &&
        (_previousStandardPeriod is null || _previousStandardPeriod.Status == VatFilingPeriodStatus.Saved);

    /// <summary>
    /// Custom periods ignore the chain and can unlock whenever they are saved.
    /// </summary>
    public bool CanUnlock =>
        Kind switch
        {
            VatFilingPeriodKind.Custom => Status == VatFilingPeriodStatus.Saved,
            _ => Status == VatFilingPeriodStatus.Saved &&
                 (_nextStandardPeriod is null || _nextStandardPeriod.Status != VatFilingPeriodStatus.Saved)
        };

    private VatFilingPeriod(
        VatPeriod vatPeriod,
        VatFilingPeriodStatus status,
        VatFilingPeriodKind kind,
        Guid? savedReportId = null,
        Guid? transactionId = null,
        bool isInvoicePaid = false,
        bool isEmpty = false)
    {
        VatPeriod = vatPeriod;
        Status = status;
        Kind = kind;
        SavedReportId = savedReportId;
        TransactionId = transactionId;
        IsInvoicePaid = isInvoicePaid;
        IsEmpty = isEmpty;
    }

    public static VatFilingPeriod CreatePlanned(VatPeriod vatPeriod) =>
        new(vatPeriod, VatFilingPeriodStatus.Future, VatFilingPeriodKind.Standard);

    public static VatFilingPeriod CreateSaved(
        VatPeriod vatPeriod,
        SavedVatReportInfo savedReportInfo,
        VatFilingPeriodKind kind) =>
        new(
            vatPeriod,
            VatFilingPeriodStatus.Saved,
            kind,
            savedReportInfo.VatReportId,
            savedReportInfo.LinkedTransactionId,
            savedReportInfo.IsLinkedInvoicePaid,
            savedReportInfo.IsEmpty);

    /// <summary>
    /// This builds a new instance, so the chain links set on this one are not copied and must be
    /// set again on the result.
    /// </summary>
    public VatFilingPeriod Activate()
        => new(VatPeriod, VatFilingPeriodStatus.Active, Kind, SavedReportId, TransactionId, IsInvoicePaid, IsEmpty);

    public bool Matches(DateRange range) => VatPeriod.DateRange == range;

    internal void SetStandardSequence(VatFilingPeriod? previousStandardPeriod, VatFilingPeriod? nextStandardPeriod)
    {
        _previousStandardPeriod = previousStandardPeriod;
        _nextStandardPeriod = nextStandardPeriod;
    }
}

/// <summary>
/// The three statuses are shared instances of a private nested record that holds an id and a name,
/// and VatFilingPeriod compares statuses against these instances.
/// </summary>
public abstract record VatFilingPeriodStatus
{
    public static VatFilingPeriodStatus Future { get; } = new VatFilingPeriodStatusImpl(1, nameof(Future));
    public static VatFilingPeriodStatus Active { get; } = new VatFilingPeriodStatusImpl(2, nameof(Active));
    public static VatFilingPeriodStatus Saved { get; } = new VatFilingPeriodStatusImpl(3, nameof(Saved));

    private sealed record VatFilingPeriodStatusImpl(int Id, string Name) : VatFilingPeriodStatus;
}
