/*
 * Serves an authorized GET endpoint that forwards a query, scoped to the caller's tenant, through
 * the module and returns the result as the records below.
 */
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Http;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.LegacyServer.Module.Application.Common;


namespace Obbenix.Fa.LegacyServer.Module.Application.Features.ReminderTexts;

[ApiExplorerSettings(GroupName = "General Ledger")]
public class GetReminderTextsController : ApiControllerBase
{
    /// <summary>
    /// The tenant ID comes from the execution context rather than from the request, so a caller
    /// cannot ask for another tenant's texts.
    /// </summary>
    [Authorize]
    [HttpGet("/api/finance/v1/reminder-texts")]
    public Task<ReminderTextsDto> Get(CancellationToken cancellationToken)
        => Module.Send(new GetReminderTextsQuery(ExecutionContextAccessor.TenantId), cancellationToken);
}

/// <summary>
/// The reminder texts and layout settings of the current tenant.
/// </summary>
public record ReminderTextsDto(
    IReadOnlyList<ReminderLanguageDto> Languages,
    IReadOnlyList<int> Levels,
    IReadOnlyList<ReminderMessageDto> Messages,
    IReadOnlyList<ReminderTitleDto> Titles,
    bool InclAddressInReport,
    bool IsLeftPosition);

public record ReminderLanguageDto(int LanguageId, string Code, bool IsDefault);

/// <summary>
/// Each message belongs to one language ID and one level, so one language can have several
/// messages.
/// </summary>
public record ReminderMessageDto(
    int LanguageId,
    int Level,
    string Header,
    string Body,
    string Footer,
    string Salutation);

/// <summary>
/// Holds one set of string fields for each language ID.
/// </summary>
public record ReminderTitleDto
(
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
    string ReminderFee
);
