/*
 * Turns a VAT report into a general ledger transaction draft and returns the draft with its
 * postings. Handle loads the report through the VAT report service, rejects simplified reports,
 * sums VAT amounts per group code, and passes those sums to the draft builder together with the
 * report's end date and the requested type ids. The builder works through the shared net client,
 * and MapTransaction reads the result from that client's ds_out data set. The mapping must
 * therefore run after the builder call, on the same client.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using MediatR;
using JalraRex;
using IxtaVik;
using Obbenix.Fa.BuildingBlocks.Application.Exceptions;
using Obbenix.Fa.Vats.Contracts.Interfaces;
using Obbenix.Fa.Vats.Contracts.Models;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Gl;

internal sealed class CreateTransactionByVatReportCommandHandler : IRequestHandler<CreateTransactionByVatReportCommand, CreateTransactionByVatReportResultDto>
{

	/// <summary>
	/// The builder writes its draft through this client, and the client's ds_out is where the
	/// result is read back.
	/// </summary>
	private readonly TzNetClient _netClient;
	private readonly IVatReportService _vatReportService;

	public CreateTransactionByVatReportCommandHandler(TzNetClient netClient, IVatReportService vatReportService)
	{
		_netClient = netClient;
		_vatReportService = vatReportService;
	}

	public async Task<CreateTransactionByVatReportResultDto> Handle(CreateTransactionByVatReportCommand request, CancellationToken cancellationToken)
	{
		LegacyVatReportDto report = await GetReport(request.TenantId, request.ReportId, cancellationToken);
		if (report.Simplified)
		{
			throw new ValidationException(nameof(request.ReportId), "Creating transactions from simplified VAT reports is not allowed.");
		}

		// Codes that differ only in letter case are merged. For example, entries "a1" with 10 and
		// "A1" with 5 give one key with 15.
		Dictionary<string, decimal> groupAmounts = report.GroupAmounts
			.GroupBy(x => x.Code, System.StringComparer.OrdinalIgnoreCase)
			.ToDictionary(x => x.Key, x => x.Sum(y => y.VatAmount), System.StringComparer.OrdinalIgnoreCase);

		// Mapping is reached only when the builder reports no error.
		VatReportTransactionDraftBuilder.CreateTransactionDraft(_netClient, report.DateUntil, groupAmounts,
			request.TransactionTypeFid, request.TransactionEditorTypeFid).ThrowExceptionIfError();

		return MapTransaction(request.ReportId, _netClient.ds_out);
	}

	private Task<LegacyVatReportDto> GetReport(Guid tenantId, Guid reportId, CancellationToken cancellationToken)
	{
		return _vatReportService.GetVatReport(tenantId, reportId, cancellationToken);
	}

	private static CreateTransactionByVatReportResultDto MapTransaction(Guid reportId, DataSet dataSet)
	{
		// When the table is missing or empty, the result is null and the exception below is
		// thrown. When there is more than one row, SingleOrDefault throws.
		DataRow? transactionRow = dataSet.Tables["Transaction"]?.Rows.Cast<DataRow>().SingleOrDefault();
		if (transactionRow == null)
		{
			throw new InvalidOperationException("Transaction draft was not created.");
		}

		// When there is no Posting table, the result is an empty list rather than null. Each
		// column is read with its own default (empty Guid, 0, null, false).
		List<CreateTransactionByVatReportPostingDto> postings = dataSet.Tables["Posting"]?.Rows.Cast<DataRow>()
			.Select(x => new CreateTransactionByVatReportPostingDto(
				x.GetSafeValue("postingID", System.Guid.Empty),
				x.GetSafeValue("accountFID", 0),
				x.GetSafeValue("accountCode", (string?)null),
				x.GetSafeValue("isDebit", false),
				x.GetSafeValue("amount", 0m),
				x.GetSafeValue("text", (string?)null)))
			.ToList() ?? [];

		// Converting docDate to DateOnly drops any time of day.
		return new CreateTransactionByVatReportResultDto(
			reportId,
			transactionRow.GetSafeValue("transactionID", System.Guid.Empty),
			DateOnly.FromDateTime(transactionRow.GetSafeValue("docDate", default(DateTime))),
			transactionRow.GetSafeValue("docNum", 0),
			transactionRow.GetSafeValue("docType", (string?)null),
			postings);
	}

}
