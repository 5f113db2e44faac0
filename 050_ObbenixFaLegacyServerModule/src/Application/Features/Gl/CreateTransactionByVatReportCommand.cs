/*
 * Command carrying the tenant, the VAT report ID and the transaction and editor type IDs, answered
 * with a CreateTransactionByVatReportResultDto.
 */
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;
using Obbenix.Fa.Vats.IntegrationEvents;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Gl;

public record CreateTransactionByVatReportCommand(
	Guid TenantId,
	Guid ReportId,
	int TransactionTypeFid,
	int TransactionEditorTypeFid)
	: TenantCommandBase<CreateTransactionByVatReportResultDto>(TenantId), INetClientCommand;
