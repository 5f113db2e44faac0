/*
 * Exposes two authorized GET endpoints that send a CreateTransactionByVatReportCommand for the
 * caller's tenant and the given report ID, differing only in the type and editor IDs they pass.
 * The records below define the response shape.
 */
using MediatR;
using Microsoft.AspNetCore.Authorization;
using Microsoft.AspNetCore.Mvc;
using Obbenix.Fa.BuildingBlocks.Application;
using Obbenix.Fa.Reporting.Contracts;
using Obbenix.Fa.LegacyServer.Module.Application.Common;
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Gl;

[ApiExplorerSettings(GroupName = "General Ledger")]
public class CreateTransactionByVatReportController : ApiControllerBase {
	/// <summary>
	/// The compound endpoint passes type 2 with editor 2, and the payable invoice endpoint passes
	/// type 3 with editor 5; these values go into the command unchanged.
	/// </summary>
	private const int CompoundTransactionTypeFid = 2;
	private const int CompoundTransactionEditorTypeFid = 2;
	private const int InvoiceTransactionTypeFid = 3;
	private const int PurchaseInvoiceEditorTypeFid = 5;

	/// <summary>
	/// The tenant comes from the execution context, not from the request, and the route accepts
	/// only a GUID report ID.
	/// </summary>
	[Authorize]
	[HttpGet("/api/finance/v1/transactions/vat-report/compound/{reportId:guid}")]
	public Task<CreateTransactionByVatReportResultDto> CreateCompoundTransaction(
		Guid reportId,
		CancellationToken cancellationToken) =>
		Module.Send(
			new CreateTransactionByVatReportCommand(ExecutionContextAccessor.TenantId, reportId,
				CompoundTransactionTypeFid, CompoundTransactionEditorTypeFid),
			cancellationToken);

	[Authorize]
	[HttpGet("/api/finance/v1/transactions/vat-report/payable-invoice/{reportId:guid}")]
	public Task<CreateTransactionByVatReportResultDto> CreatePayableInvoice(
		Guid reportId,
		CancellationToken cancellationToken) =>
		Module.Send(
			new CreateTransactionByVatReportCommand(ExecutionContextAccessor.TenantId, reportId,
				InvoiceTransactionTypeFid, PurchaseInvoiceEditorTypeFid),
			cancellationToken);
}

public record CreateTransactionByVatReportDto(Guid ReportId);

/// <summary>
/// The response holds the report ID, the transaction ID, the document date, number and group, and
/// one entry per posting with account ID and code, debit flag, amount and text.
/// </summary>
public record CreateTransactionByVatReportResultDto(
	Guid ReportId,
	Guid Id,
	DateOnly DocumentDate,
	int DocumentNumber,
	string DocumentGroup,
	IReadOnlyList<CreateTransactionByVatReportPostingDto> Postings);

public record CreateTransactionByVatReportPostingDto(
	Guid Id,
	int AccountFid,
	string AccountCode,
	bool Debit,
	decimal Amount,
	string Text);
