/*
 * Turns VAT control requests from the contracts layer into application queries and maps the
 * results back into contract records. Each public method copies request fields into a query and
 * sends it through the IVatModule with the tenant id. The full control report also sends the user
 * id. The private static mappers form a tree: the section records use MapVatSummary and ToAmounts,
 * each summary uses MapAccountSummary, and the input-tax sub-groups reuse the same summary
 * mapping. The only state is the module kept from construction.
 */
using Obbenix.Fa.Shared.Dto.Vat;
using MediatR;
using Obbenix.Fa.Vats.Application.Application.Interfaces;
using Obbenix.Fa.Vats.Contracts.Interfaces;

namespace Obbenix.Fa.Vats.Application.Application.Features.VatControl.Services;

using Obbenix.Fa.Vats.Contracts.Models;

class VatControlReportProvider : IVatControlReportProvider
{
	/// <summary>
	/// Every query goes through this gateway. The constructor throws on null and the field is
	/// readonly, so it is always set.
	/// </summary>
	readonly IVatModule _module;

	public VatControlReportProvider(IMediator mediator, IVatModule module) =>
		_module = module ?? throw new ArgumentNullException(nameof(module));

	public async Task<GetPostingsResponse> GetVatPostingsAsync(GetPostingsRequest request, CancellationToken cancellationToken = default)
	{
		// Request fields pass straight through into the query, with no defaulting or validation at
		// this level.
		var query = new GetVatPostingsQuery(
			request.DateFrom, request.DateUntil, request.VatIds, request.AccountIds, request.Rate, request.HighlightedMessages);
		var domainResult = await _module.Send(query, request.TenantId, cancellationToken).ConfigureAwait(false);
		// Each domain posting becomes a contract VatPosting with the same fields in the same
		// order. Its messages are copied into a new VatControlMessage list. This is the same copy
		// that MapPosting performs.
		var result = domainResult.Select(x => new VatPosting(
			x.TransactionId, x.PostingId, x.DocumentNumber, x.InvoiceNumber, x.Date,
			x.VatId, x.VatCode, x.AccountId, x.AccountCode, x.Text,
			x.PartyName, x.PartyNumber, x.PartyShortName, x.FreeInvoiceNumber, x.PartyFreeNumber,
			x.DisplayInvoiceNumber, x.DisplayPartyNumber,
			x.NetAmount, x.VatAmount, x.CalculatedVatAmount, x.VatAmountDifference, x.NetFcAmount, x.VatFcAmount, x.CalculatedVatFcAmount, x.VatFcAmountDifference, x.VatRate,
			x.Messages.Select(i => new VatControlMessage(i.Msg, i.Message, i.IsError)).ToList(),
			x.HasHighlightedErrors, x.HasHighlightedWarnings, x.HasDocument, x.ModifyDate, x.PartyNotes
		)).ToList();
		return new GetPostingsResponse(result);
	}

	public async Task<GetDifferencePostingsResponse> GetVatDifferencePostingsAsync(GetDifferencePostingsRequest request, CancellationToken cancellationToken = default)
	{
		var query = new GetVatDifferencePostingsQuery(
			request.FiscalYearDateFrom, request.FiscalYearDateUntil,
			request.SelectedPeriodDateFrom, request.SelectedPeriodDateUntil,
			request.HighlightedMessages);
		var domainResult = await _module.Send(query, request.TenantId, cancellationToken).ConfigureAwait(false);
		// MapPosting does the per-posting copy here, including each posting's message list.
		var postings = domainResult.Postings.Select(MapPosting).ToList();
		// The previous-periods range is optional. When the domain result has none, the response
		// carries null rather than an empty range.
		VatPreviousPeriodsRangeDto? range = domainResult.PreviousPeriodsRange is { } r
			? new VatPreviousPeriodsRangeDto(r.DateFrom, r.DateUntil)
			: null;
		return new GetDifferencePostingsResponse(postings, range);
	}

	/// <summary>
	/// The parameter is fully qualified to take the application-layer VatPosting as input, which is
	/// distinct from the VatPosting this method builds and returns.
	/// </summary>
	static VatPosting MapPosting(Obbenix.Fa.Vats.Application.Application.Features.VatControl.VatPosting x) => new(
		x.TransactionId, x.PostingId, x.DocumentNumber, x.InvoiceNumber, x.Date,
		x.VatId, x.VatCode, x.AccountId, x.AccountCode, x.Text,
		x.PartyName, x.PartyNumber, x.PartyShortName, x.FreeInvoiceNumber, x.PartyFreeNumber,
		x.DisplayInvoiceNumber, x.DisplayPartyNumber,
		x.NetAmount, x.VatAmount, x.CalculatedVatAmount, x.VatAmountDifference,
		x.NetFcAmount, x.VatFcAmount, x.CalculatedVatFcAmount, x.VatFcAmountDifference, x.VatRate,
		x.Messages.Select(i => new VatControlMessage(i.Msg, i.Message, i.IsError)).ToList(),
		x.HasHighlightedErrors, x.HasHighlightedWarnings, x.HasDocument, x.ModifyDate, x.PartyNotes);

	public async Task<VatControlDto?> GetVatControlAsync(VatControlRequest request, CancellationToken cancellationToken = default)
	{
		var query = new GetVatControlQuery(
			request.FiscalYearDateFrom, request.FiscalYearDateUntil,
			request.SelectedPeriodDateFrom, request.SelectedPeriodDateUntil,
			request.CurrencyCode, request.HighlightedMessages, request.SelectedPeriodType);
		// Unlike the two posting queries, this Send overload also passes the user id.
		var domainResult = await _module.Send(query, request.TenantId, request.UserId, cancellationToken).ConfigureAwait(false);
		return MapToContractDto(domainResult);
	}

	/// <summary>
	/// Returns null when the module returned no control data; otherwise it rebuilds the whole
	/// report tree. Totals, AllDateRanges, SelectedPeriod and AvailableCurrencies are read without
	/// null checks, so a non-null source must supply all of them.
	/// </summary>
	VatControlDto? MapToContractDto(Obbenix.Fa.Vats.Application.Application.Features.VatControl.VatControlDto? src)
	{
		if (src is null)
			return null;

		// Each of the four top-level sections is optional and maps to null when the source lacks
		// it.
		var salesSection = src.SalesTaxSection is { } s
			? new SalesTaxSectionDto(s.Name, s.TotalCaption, ToAmounts(s.TotalAmounts),
				s.VatAmounts.Select(MapVatSummary).ToList(), s.HasHighlightedErrors, s.HasHighlightedWarnings)
			: null;

		// The input section also carries four sub-groups, and each is mapped by MapSubGroup with
		// its own totals and VAT summaries.
		var inputSection = src.InputTaxSection is not null
			? new InputTaxSectionDto(src.InputTaxSection.Name, src.InputTaxSection.TotalCaption, ToAmounts(src.InputTaxSection.TotalAmounts),
				src.InputTaxSection.VatAmounts.Select(MapVatSummary).ToList(),
				MapSubGroup(src.InputTaxSection.MaterialAndServiceCostsSection),
				MapSubGroup(src.InputTaxSection.OperatingExpensesSection),
				MapSubGroup(src.InputTaxSection.AdjustmentsAndReductionsSection),
				MapSubGroup(src.InputTaxSection.NoCategorySection),
				src.InputTaxSection.HasHighlightedErrors, src.InputTaxSection.HasHighlightedWarnings)
			: null;

		var acquisitionSection = src.AcquisitionTaxSection is not null
			? new AcquisitionTaxSectionDto(src.AcquisitionTaxSection.Name, src.AcquisitionTaxSection.TotalCaption, ToAmounts(src.AcquisitionTaxSection.TotalAmounts),
				src.AcquisitionTaxSection.VatAmounts.Select(MapVatSummary).ToList(),
				src.AcquisitionTaxSection.HasHighlightedErrors, src.AcquisitionTaxSection.HasHighlightedWarnings)
			: null;

		var noVatSection = src.NoVatSection is not null
			? new NoVatSectionDto(src.NoVatSection.Name, src.NoVatSection.TotalCaption, src.NoVatSection.ItemCaption,
				ToAmounts(src.NoVatSection.TotalAmounts),
				src.NoVatSection.AccountSummaries.Select(MapAccountSummary).ToList(),
				src.NoVatSection.HasHighlightedErrors, src.NoVatSection.HasHighlightedWarnings)
			: null;

		// Totals keep their type, caption and state, but their values shrink to net and VAT
		// amounts only.
		var totals = src.Totals.Select(t => new VatControlTotalDto(t.Type, t.Caption, t.State, ToTotalAmounts(t.Value))).ToList();

		// Every period range of the fiscal year is listed here, and the selected period is also
		// copied separately into its own record below.
		var periodRanges = src.AllDateRanges.Select(r => new VatDateRangeDto(
			r.Number, r.Year, r.PeriodType, r.ShortName, r.Name, r.DateFrom, r.DateUntil)).ToList();

		var selectedPeriod = new VatDateRangeDto(
			src.SelectedPeriod.Number, src.SelectedPeriod.Year, src.SelectedPeriod.PeriodType,
			src.SelectedPeriod.ShortName, src.SelectedPeriod.Name, src.SelectedPeriod.DateFrom, src.SelectedPeriod.DateUntil);

		VatPreviousPeriodsRangeDto? previousRange = src.PreviousPeriodsRange is { } pr
			? new VatPreviousPeriodsRangeDto(pr.DateFrom, pr.DateUntil)
			: null;

		// A null message list becomes an empty list, so the result always holds a collection of
		// message definitions.
		IReadOnlyList<VatControlMessageDefinition> availableMessages =
			src.AvailableMessages?.Select(m => new VatControlMessageDefinition(m.Message, m.Text, m.IsError, !m.IsWarning)).ToList()
			?? [];

		return new VatControlDto(
			salesSection, inputSection, acquisitionSection, noVatSection,
			totals, src.SelectedCurrency, src.AvailableCurrencies.ToList(),
			periodRanges, selectedPeriod, previousRange, availableMessages);
	}

	/// <summary>
	/// Copies the four amount fields unchanged: net, VAT, calculated VAT and the difference between
	/// them.
	/// </summary>
	static Amounts ToAmounts(Obbenix.Fa.Shared.Dto.Vat.Amounts a) =>
		new(a.NetAmount, a.VatAmount, a.CalculatedVatAmount, a.VatAmountDifference);

	static TotalAmounts ToTotalAmounts(Obbenix.Fa.Shared.Dto.Vat.TotalAmounts t) =>
		new(t.NetAmount, t.VatAmount);

	/// <summary>
	/// Sub-groups carry a state in addition to the fields a section has, and they reuse the same
	/// summary mapping.
	/// </summary>
	static VatSubGroup MapSubGroup(Obbenix.Fa.Shared.Dto.Vat.VatSubGroup s) =>
		new(s.Name, s.TotalCaption, s.State, ToAmounts(s.TotalAmounts), s.VatAmounts.Select(MapVatSummary).ToList(),
			s.HasHighlightedErrors, s.HasHighlightedWarnings);

	/// <summary>
	/// Nesting goes one level further down: each VAT summary maps its account summaries, and each
	/// account summary maps its own messages.
	/// </summary>
	static VatSummary MapVatSummary(Obbenix.Fa.Shared.Dto.Vat.VatSummary v) =>
		new(v.Id, v.Code, v.Description, ToAmounts(v.TotalAmounts), v.AccountSummaries.Select(MapAccountSummary).ToList(),
			v.HasHighlightedErrors, v.HasHighlightedWarnings);

	static AccountSummary MapAccountSummary(Obbenix.Fa.Shared.Dto.Vat.AccountSummary a) =>
		new(a.id, a.Code, a.Name, a.Rate, a.Quote, ToAmounts(a.Amounts),
			a.Messages.Select(m => new Obbenix.Fa.Shared.Dto.Vat.VatControlMessage(m.Msg, m.Message, m.IsError)).ToList(),
			a.HasHighlightedErrors, a.HasHighlightedWarnings);
}
