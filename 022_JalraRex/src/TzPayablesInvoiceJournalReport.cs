/*
 * Payables invoice journal report. It reads invoice journal rows for the current client and fiscal
 * year through a data view manager, with every cut-off date set to the moment the report runs.
 */
using System;
using System.Data;
using IxtaVik;

namespace JalraRex
{
	class TzPayablesInvoiceJournalReport : TzPayablesInvoicesBaseReport
	{
		internal override TzReportType Type
		{
			get { return TzReportType.PayablesInvoiceJournal; }
		}
		#region ReportMemberBase
		internal override TzCommandError GetFilter(TzNetClient TZ_CI,DataTable dtFilter)
		{
			return base.GetFilter(TZ_CI,dtFilter);
		}
		#endregion

		/// <summary>
		/// Fills dtInvoice in three steps: it configures dbm, gets the data view manager and lets
		/// it add its criteria to dbm, then has it run the query into dtInvoice. Each step returns
		/// its error at once, leaving dtInvoice untouched.
		/// </summary>
		internal override TzCommandError OnGetInvoiceList(TzNetClient TZ_CI,ref DataTable dtInvoice)
		{
			TzCommandError Err=TzCommandError.Undefined;
			DateTime Today=DateTime.Now;
			TzDBManager dbm=new TzDBManager(TZ_CI,TzTable.InvoiceJournal );
			dbm.SelFlt=dbm.SelFlt.All;
			dbm.FrnFlt=dbm.FrnFlt.All;
			dbm.Criteria.Add(TzInvoiceFilter.PersondomainFID,TzSQLOperator.Equal,TZ_CI.ClientID,true);
			// Until, Until1 and Until2 all receive the same DateTime.Now value, so every cut-off
			// in the journal uses one instant.
			dbm.SetParam(TzFieldParam.Until ,Today);
			dbm.SetParam(TzFieldParam.Until1,Today);
			dbm.SetParam(TzFieldParam.Until2,Today);
			dbm.SetParam(TzFieldParam.FiscalYearFID,TZ_CI.FiscalYearID );


			TzDBDataViewManager dvmgrInvoice=null;
			Err=TzDBDataViewManager.GetInstance(TZ_CI,TzDataViewEnum.InvoicejournalPersonRoleFIDDataView   ,ref dvmgrInvoice);
			if(Err!=TzCommandError.None) return Err;

			Err=dvmgrInvoice.FillDBManager(dbm,false);
			if(Err!=TzCommandError.None) return Err;

			Err=dvmgrInvoice.FillDBTable(dbm,ref dtInvoice);

			return Err;
		}
		/// <summary>
		/// Party payments are not subtracted from the invoices in this report.
		/// </summary>
		protected override bool SubstractPartyPayment { get { return false; } }
	}
}
