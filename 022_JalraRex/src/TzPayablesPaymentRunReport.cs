/*
 * Payables payment run report. It restricts payments to the current fiscal year and, when
 * onlyNotConfirmed is set in the filter, to unconfirmed runs.
 */
using System;
using IxtaVik;

namespace JalraRex
{
	class TzPayablesPaymentRunReport : TzPaymentBaseReport
	{
		protected override TzPersonRole PersonRole { get { return TzPersonRole.Payable; } }
		protected override TzPaymentTransactionType  PaymentTransactionType { get { return TzPaymentTransactionType.InvoicePayablePayment; } }

		internal override TzReportType Type { get { return TzReportType.PayablesPaymentRun; } }

		protected override TzCommandError OnFillDbManager(TzNetClient TZ_CI, TzDBManager dbm)
		{
			TzCommandError Error = TzCommandError.Undefined;
			dbm.Criteria.Add(TzPaymentFrnFilter.FiscalYearFID,TzSQLOperator.Equal,TZ_CI.FiscalYearID,true);
			TzDBDataViewManager dv=null;
			Error=TzDBDataViewManager.GetInstance(TZ_CI,TzDataViewEnum .PayablesPaymentRunDataView   , ref dv);
			if(Error!=TzCommandError.None) return Error;
			// Confirmed on the view manager is saved, changed for this fill and restored
			// afterwards. Later users of the same instance then see the old value again.
			Object oldConfirm =(dv as TzPayablesPaymentRunsDVManager).Confirmed.SingleValue;
			(dv as TzPayablesPaymentRunsDVManager).Confirmed.SingleValue=null;
			// With onlyNotConfirmed true, Confirmed is false during the fill. With false, it stays
			// null. The cast needs a non-null Boolean in FilterRow.
			if((Boolean)FilterRow["onlyNotConfirmed"] == true)
				(dv as TzPayablesPaymentRunsDVManager).Confirmed.SingleValue=false;
			Error=dv.FillDBManager(dbm ,false);
			(dv as TzPayablesPaymentRunsDVManager).Confirmed.SingleValue=oldConfirm;
			return Error;
		}


	}
}
