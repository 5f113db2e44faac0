/*
 * Receivables payment run report for the client's current fiscal year, using the default payment
 * transaction type. The query is filled from the receivables payment runs data view, whose
 * Confirmed setting is overridden from the report filter only while it fills the manager.
 */
using System;

namespace JalraRex
{
    class TzReceivablesPaymentRunReport:TzPaymentBaseReport
    {
        protected override IxtaVik.TzPersonRole PersonRole
        {
            get {return IxtaVik.TzPersonRole.ReceivablesResponsible;}
        }

        protected override IxtaVik.TzPaymentTransactionType PaymentTransactionType
        {
            get {return IxtaVik.TzPaymentTransactionType.TzPaymentDefault;}
        }

        internal override IxtaVik.TzReportType Type
        {
            get { return IxtaVik.TzReportType.TzReceivablesPaymentRunReport;}
        }

        protected override IxtaVik.TzCommandError OnFillDbManager(TzNetClient TZ_CI, IxtaVik.TzDBManager dbm)
        {
            IxtaVik.TzCommandError err = IxtaVik.TzCommandError.Ok;

            dbm.Criteria.Add(
				IxtaVik.TzPaymentFrnFilter.PaymentFiscalYear,
				IxtaVik.TzSQLOperator.Equal,
				TZ_CI.FiscalYearID,
				true);
            
            TzDBDataViewManager dvm = null;

            err = TzDBDataViewManager.GetInstance(TZ_CI, IxtaVik.TzDataViewEnum.TzReceivablesPaymentRunsDataView, ref dvm);

            if (err != IxtaVik.TzCommandError.Ok)
                return err;

            // The view's current Confirmed value is saved here and written back after
            // FillDBManager, so the override below lasts only for this fill.
            object confirm = (dvm as TzReceivablesPaymentRunsDVManager).Confirmed.SingleValue;

            (dvm as TzReceivablesPaymentRunsDVManager).Confirmed.SingleValue = null;

            // With onlyNotConfirmed set, only unconfirmed runs are requested; otherwise Confirmed
            // stays null for the fill. The cast throws if the filter value is DBNull.
            if ((bool)this.FilterRow["onlyNotConfirmed"])
            {
                (dvm as TzReceivablesPaymentRunsDVManager).Confirmed.SingleValue = false;
            }

            err = dvm.FillDBManager(dbm, false); 

            (dvm as TzReceivablesPaymentRunsDVManager).Confirmed.SingleValue = confirm;

            return err;
        }
    }
}
