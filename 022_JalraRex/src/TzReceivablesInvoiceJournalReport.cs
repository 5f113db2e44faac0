/*
 * Provides the receivables invoice journal, loading the client's invoices for the current fiscal
 * year through the InvoiceJournal data view and not subtracting party payments. GetFilter adds
 * nothing beyond the base behaviour.
 */
using System;
using System.Data;

using IxtaVik;

namespace JalraRex
{
	internal class TzReceivablesInvoiceJournalReport : TzReceivablesInvoicesBaseReport
	{
		internal override TzReportType Type => TzReportType.InvoiceJournalReceivables;
		internal override TzCommandError GetFilter(TzNetClient TZ_CI, DataTable dtFilter)
		{
			return base.GetFilter(TZ_CI, dtFilter);
		}

		internal override TzCommandError OnGetInvoiceList(TzNetClient TZ_CI, ref DataTable dtInvoice)
		{
			TzCommandError retval = TzCommandError.Fail;

			// The same instant is used as comparison, start and end date, so every date-based
			// value refers to the moment of the call.
			DateTime compDate = DateTime.Now;

			TzDBManager dbm = new TzDBManager(TZ_CI, TzTable.Invoice);
			dbm.SelFlt = dbm.SelFlt.All;
			dbm.FrnFlt = dbm.FrnFlt.All;
			dbm.Criteria.Add(TzInvoiceFilter.UserFID, TzSQLOperator.EqualThan, TZ_CI.ClientID, true);
			dbm.SetParam(TzFieldParam.CompDate, compDate);
			dbm.SetParam(TzFieldParam.StartDate, compDate);
			dbm.SetParam(TzFieldParam.EndDate, compDate);
			dbm.SetParam(TzFieldParam.FiscalYear, TZ_CI.FiscalYearID);

			TzDBDataViewManager dwh = null;
			// The data view adds its own settings to the already prepared criteria and then fills
			// dtInvoice; an error at either step is returned unchanged.
			retval = TzDBDataViewManager.GetInstance(TZ_CI, TzDataViewEnum.InvoiceJournal, ref dwh);
			if (retval != TzCommandError.NoError)
				return retval;

			retval = dwh.FillDBManager(dbm, false);
			if (retval != TzCommandError.NoError)
				return retval;

			retval = dwh.FillDBTable(dbm, ref dtInvoice);

			return retval;
		}

		protected override bool SubstractPartyPayment => false;
	}
}
