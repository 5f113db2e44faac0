/*
 * Reads a tenant's default-document flags and its report title templates and returns both as one
 * SingleInvoiceOptions. The handler resolves the tenant to a cached client. It then runs a select
 * for five flag columns of the client table and a second select for all columns of that client's
 * report title rows, mapping each row to a ReportTitle. Both selects share one TzDBManager and run
 * in this order.
 */
using MediatR;
using System;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using Obbenix.Fa.LegacyServer.Module.Application.Contracts;
using JalraRex;
using IxtaVik;

namespace Obbenix.Fa.LegacyServer.Module.Application.Features.Reporting;
public record GetSingleInvoiceOptionsQuery(Guid TenantId) : TenantQueryBase<SingleInvoiceOptions>(TenantId), INetClientCommand;

public sealed class GetSingleInvoiceOptionsCommandCommandHandler : IRequestHandler<GetSingleInvoiceOptionsQuery, SingleInvoiceOptions>
{
	private TzNetClient _netClient;
	public GetSingleInvoiceOptionsCommandCommandHandler(TzNetClient netClient)
	{
		_netClient = netClient;
	}

	public Task<SingleInvoiceOptions> Handle(GetSingleInvoiceOptionsQuery request, CancellationToken cancellationToken)
	{
		// One manager serves both selects; setting the table again clears the criteria added for
		// the client table.
		var dbManger = new TzDBManager(_netClient);
		// Both selects below are keyed on this client's ID, not on the tenant Guid.
		var client = _netClient.sqlHelper.ClientCache.FindClient(request.TenantId);

		dbManger.Table = TzTable.Clients;

		//set flags
		dbManger.SelFlt = dbManger.SelFlt.Empty |
				 TzIsDefaultFilter.OfferOptionIsDefault |
				 TzIsDefaultFilter.InvoiceOptionIsDefault |
				 TzIsDefaultFilter.CreditNoteOptionIsDefault |
				 TzIsDefaultFilter.DeliveryNoteIsDefault |
				 TzIsDefaultFilter.StornoTemplateTitleFrn;
		//Set criteria		
		dbManger.Criteria.Add(TzIsDefaultFilter.ID, TzSQLOperator.EqualWith, client.ID);


		TzDataTable clientTable;
		// A failed select is raised here, so no rows are read after an error.
		dbManger.dbSelect(out clientTable).ThrowExceptionIfError();

		dbManger.Table = TzTable.ReportTitle;
		dbManger.SelFlt = dbManger.SelFlt.All;
		dbManger.Criteria.Add(TzReportTitleFrnFilter.clients_ID, TzSQLOperator.EqualWith, client.ID);

		TzDataTable clientTemplateTable;
		dbManger.dbSelect(out clientTemplateTable).ThrowExceptionIfError();


		// Each title row becomes one ReportTitle. Tag is read as an int and every other column is
		// trimmed, and the arguments must stay in the order of ReportTitle's constructor.
		var templates = clientTemplateTable.Rows
			.Select(x =>
			{
				return new ReportTitle(x[TzReportTitleFilter.Tag].IntValue,
								  x[TzReportTitleFilter.LpName].StringTrimValue,
								  x[TzReportTitleFilter.Text1].StringTrimValue,
								  x[TzReportTitleFilter.ExplText].StringTrimValue,
								  x[TzReportTitleFilter.PrinterName].StringTrimValue,
								  x[TzReportTitleFilter.Face].StringTrimValue,
								  x[TzReportTitleFilter.OrgFilename].StringTrimValue,
								  x[TzReportTitleFilter.ResFilename].StringTrimValue,
								  x[TzReportTitleFilter.Title].StringTrimValue,
								  x[TzReportTitleFilter.Subject].StringTrimValue,
								  x[TzReportTitleFilter.ReportType].StringTrimValue,
								  x[TzReportTitleFilter.XReportPath].StringTrimValue,
								  x[TzReportTitleFilter.Text2].StringTrimValue,
								  x[TzReportTitleFilter.DataSource].StringTrimValue,
								  x[TzReportTitleFilter.FileGroup].StringTrimValue,
								  x[TzReportTitleFilter.Expression].StringTrimValue,
								  x[TzReportTitleFilter.ReportId].StringTrimValue
							  );
			}).ToList();


		// Only the first client row is read. The flags are passed in a different order than they
		// were selected: invoice, delivery note, offer, credit note, then storno template. The
		// work runs synchronously, so the returned task is already complete and the token is never
		// checked.
		return Task.FromResult(new SingleInvoiceOptions(clientTable.Rows[0][TzIsDefaultFilter.InvoiceOptionIsDefault].BooleanValue,
												  clientTable.Rows[0][TzIsDefaultFilter.DeliveryNoteIsDefault].BooleanValue,
												  clientTable.Rows[0][TzIsDefaultFilter.OfferOptionIsDefault].BooleanValue,
												  clientTable.Rows[0][TzIsDefaultFilter.CreditNoteOptionIsDefault].BooleanValue,
												  clientTable.Rows[0][TzIsDefaultFilter.StornoTemplateTitleFrn].BooleanValue,
												  templates));
	}
}
