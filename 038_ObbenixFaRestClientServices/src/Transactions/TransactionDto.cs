namespace Obbenix.Fa.Rest.Client.Services.Transactions;

/// <summary>
/// A booking read back from the journal, with its postings.
/// </summary>
public record TransactionDto(
    Guid Id,
    DateOnly DocumentDate,
    int DocumentNumber,
    string DocumentGroup,
    IReadOnlyList<PostingDto> Postings);

/// <summary>
/// The draft of a booking built from a saved VAT report (compound or payable invoice).
/// </summary>
public record CreateTransactionByVatReportResultDto(
    Guid ReportId,
    Guid Id,
    DateOnly DocumentDate,
    int DocumentNumber,
    string DocumentGroup,
    IReadOnlyList<CreateTransactionByVatReportPostingDto> Postings);

/// <summary>
/// One line of a VAT report booking draft; Debit picks the side.
/// </summary>
public record CreateTransactionByVatReportPostingDto(
    Guid Id,
    int AccountFid,
    string AccountCode,
    bool Debit,
    decimal Amount,
    string Text);

/// <summary>
/// A booking of one amount from a debit to a credit account, optionally tied to a VAT report.
/// </summary>
public record SimpleTransaction(
    DateOnly DocDate,
    string Text,
    string DebitAccount,
    string CreditAccount,
    decimal Amount,
    Guid? ReportId = null);
