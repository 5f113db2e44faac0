namespace Obbenix.Fa.Rest.Client.Services.ReminderTexts;

/// <summary>
/// Header, body, footer and salutation of one reminder level in one language.
/// </summary>
public record ReminderMessageDto(
    int LanguageId,
    int Level,
    string Header,
    string Body,
    string Footer,
    string Salutation);

/// <summary>
/// Column titles for the reminder document, one set per language.
/// </summary>
public record ReminderTitleDto(
    int LanguageId,
    string InvoiceNum,
    string InvoiceFreeNum,
    string InvoiceDate,
    string DueDate,
    string Text,
    string Currency,
    string TotalAmount,
    string Balance,
    string CurrentReminderLevel,
    string CustomerNum,
    string TotalLine,
    string PaymentConsUntil,
    string ReminderFee);

/// <summary>
/// The edited texts, the captions per language and both address options.
/// </summary>
public record SaveReminderTextsDto(
    IReadOnlyList<ReminderMessageDto> Messages,
    IReadOnlyList<ReminderTitleDto> Titles,
    bool InclAddressInReport,
    bool IsLeftPosition);
