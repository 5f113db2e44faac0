/*
 * Supplies the ESR journal variant of the payment report, which selects debitor payments of the
 * ESR transaction type. Its OnFillDbManager hook adds the Esr data view's query settings and a
 * current-fiscal-year restriction to the shared payment query.
 */
using IxtaVik;

namespace JalraRex
{
	internal class TzESRJournalReport : TzPaymentBaseReport
	{
		protected override TzPersonRole PersonRole
		{
			get { return TzPersonRole.Debitor; }
		}

		protected override TzPaymentTransactionType PaymentTransactionType
		{
			get { return TzPaymentTransactionType.ESR; }
		}

		internal override TzReportType Type
		{
			get
			{
				return TzReportType.ESRJournal;
			}
		}

		/// <summary>
		/// Called by GetDataMember after the payment table and full filters are set and before the
		/// unposted, client and role criteria are added; a failing data-view lookup or fill returns
		/// that error and skips the fiscal-year criterion.
		/// </summary>
		protected override TzCommandError OnFillDbManager(TzNetClient TZ_CI, TzDBManager dbm)
		{
			TzCommandError retval = TzCommandError.Fail;

			TzDBDataViewManager dwh = null;
			retval = TzDBDataViewManager.GetInstance(TZ_CI, TzDataViewEnum.Esr, ref dwh);
			if (retval != TzCommandError.NoError)
				return retval;

			retval = dwh.FillDBManager(dbm, false);
			if (retval != TzCommandError.NoError)
				return retval;

			dbm.Criteria.Add(TzPaymentFrnFilter.FiscalYearFID, TzSQLOperator.EqualThan, TZ_CI.FiscalYearID, true);

			return retval;
		}
	}
}
