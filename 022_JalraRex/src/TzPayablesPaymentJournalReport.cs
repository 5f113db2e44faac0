/*
 * Payables payment journal report. It limits payments to the filter's date range and configures
 * the payables journal data view to require confirmed payments.
 */
using System;
using IxtaVik;

namespace JalraRex
{
	class TzPayablesPaymentJournalReport : TzPaymentJournalBaseReport
	{
		protected override TzPersonRole PersonRole { get { return TzPersonRole.Payable; } }
		internal override TzReportType Type
		{
			get { return TzReportType.PayablesPaymentJournal; }
		}
	
		protected override TzCommandError OnFillDbManager(TzNetClient TZ_CI, TzDBManager dbm)
		{
			TzCommandError Error=TzCommandError.Undefined;

			// Both date bounds are inclusive. The casts need dateFrom and dateUntil in FilterRow
			// to hold DateTime values.
			dbm.Criteria.Add(TzPaymentFrnFilter.Date,TzSQLOperator.GreaterOrEqual,(DateTime) FilterRow["dateFrom"],true);
			dbm.Criteria.Add(TzPaymentFrnFilter.Date,TzSQLOperator.LessOrEqual,(DateTime) FilterRow["dateUntil"],true);

			TzDBDataViewManager dv=null;
			Error=TzDBDataViewManager.GetInstance(TZ_CI,TzDataViewEnum .PayablesPaymentJournalLabelDataView , ref dv);
			if(Error!=TzCommandError.None) return Error;

			(dv as TzPayablesManualPaymentsDVManager ).ResetPaymentType(); 
			(dv as TzPayablesManualPaymentsDVManager ).Confirmed.SingleValue=true;
			// The payment type reset and Confirmed set to true happen on the view manager before
			// this call, so those settings shape the criteria it adds to dbm.
			Error=dv.FillDBManager(dbm ,false);

			return Error;
		}

	}
}
