namespace Obbenix.Fa.Rest.Client.Services.Vats;

/// <summary>
/// VAT report status.
/// </summary>
public record VatReportItem(
    Guid? VatReportId,
    string Name,
    string ShortName,
    int Quater,
    int Year,
    DateOnly DateFrom,
    DateOnly DateUntil,
    DateOnly LastSubmissionDate,
    bool IsCustom,
    bool IsReconciliation,
    bool IsSimplified,
    bool IsLocked,
    bool IsActive,
    bool CanLock,
    bool CanUnlock,
    string Description,
    string Subtitle,
    bool CanDelete,
    string DeleteMessage,
    Guid? TransactionId,
    bool IsEmpty);
