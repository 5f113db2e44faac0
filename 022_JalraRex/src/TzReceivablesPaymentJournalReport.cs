/*
 * Receivables payment journal report that limits payments to the filter's date range and fills the
 * rest of the query from the receivables manual payments data view. Before the view fills the
 * passed manager, its payment type is reset and only confirmed payments are requested. If the data
 * view cannot be obtained, its error is returned and the date criteria stay on the manager.
 */
using System;

namespace JalraRex
{
    class TzReceivablesPaymentJournalReport:TzPaymentJournalBaseReport
    {
        protected override IxtaVik.TzCommandError OnFillDbManager(TzNetClient TZ_CI, IxtaVik.TzDBManager dbm)
        {
            IxtaVik.TzCommandError err = IxtaVik.TzCommandError.Ok;

            // Both bounds are inclusive. The casts throw if dateFrom or dateUntil is DBNull.
            dbm.Criteria.Add(
				IxtaVik.TzPaymentFrnFilter.FDate,
				IxtaVik.TzSQLOperator.GreaterThanOrEquals,
				(DateTime)this.FilterRow["dateFrom"],
				true);

            dbm.Criteria.Add(
				IxtaVik.TzPaymentFrnFilter.FDate,
				IxtaVik.TzSQLOperator.LessThanOrEquals,
				(DateTime)this.FilterRow["dateUntil"],
				true);

            TzDBDataViewManager dvm = null;

            err = TzDBDataViewManager.GetInstance(TZ_CI, IxtaVik.TzDataViewEnum.TzReceivablesManualPaymentsDataView, ref dvm);

            if (err != IxtaVik.TzCommandError.Ok)
                return err;
            
            // Reset payment type
            (dvm as TzReceivablesManualPaymentsDVManager).ResetPaymentType();

            (dvm as TzReceivablesManualPaymentsDVManager).Confirmed.SingleValue = true;

            // The view adds its criteria to the same manager that already holds the two date
            // criteria, and its error is returned unchanged.
            err = dvm.FillDBManager(dbm, false);

            return err;
        }

        /// <summary>
        /// role for selecting the bank account
        /// </summary>
        protected override IxtaVik.TzPersonRole PersonRole
        {
            get {return IxtaVik.TzPersonRole.ReceivablesResponsible;}
        }

        internal override IxtaVik.TzReportType Type
        {
            get { return IxtaVik.TzReportType.TzReceivablesPaymentJournalReport; }
        }
    }
}
