/*
 * Builds the filter row for payable payment order reports. CreateFilter adds a payment id column
 * and an only-not-confirmed flag with their defaults. GetFilter selects the payment default values
 * for this client, the payable role and the invoice payable payment type, hands them to
 * AddOutReportFilterTable, then makes sure both columns exist. Both methods call the base method
 * first and stop on its error. Both write into row 0 of m_reportFilter, so that row must already
 * exist.
 */
using System;
using System.Data;
using IxtaVik;


namespace JalraRex
{
	abstract class TzOrderReportBase : TzPayblesBaseReport
	{
		protected TzPersonRole PersonRole
		{
			get { return TzPersonRole.Payable; }
		}
		protected TzPaymentTransactionType PaymentTransactionType
		{
			get { return TzPaymentTransactionType.InvoicePayablePayment; }
		}

		#region ReportMemberBase
		internal override TzCommandError CreateFilter(TzNetClient TZ_CI)
		{
			TzCommandError Error = base.CreateFilter(TZ_CI);
			if(Error!=TzCommandError.None)
				return Error;

			m_reportFilter.Columns.Add("paymentFID",typeof(Guid));
			m_reportFilter.Columns.Add("onlyNotConfirmed",typeof(Boolean));

			m_reportFilter.Rows[0]["paymentFID"]=Guid.Empty;
			m_reportFilter.Rows[0]["onlyNotConfirmed"]=true;
	
			return Error;
		}
		internal override TzCommandError GetFilter(TzNetClient TZ_CI,DataTable dtFilter)
		{
			TzCommandError Error = base.GetFilter(TZ_CI,dtFilter);
			if(Error!=TzCommandError.None)
				return Error;

			DataTable dtDefValues=null;
			TzDBManager dbm=new TzDBManager(TZ_CI,false,null);
			dbm.Table=TzTable.PaymentDefaultValue;
			dbm.SelFlt=dbm.SelFlt.All;
			dbm.FrnFlt=dbm.FrnFlt.All;
			// The criteria narrow the default values to this client, the payable role, the invoice
			// payable payment type and entries whose transport-only flag is false. The enum
			// properties are passed as Int32.
			dbm.Criteria.Add(TzPaymentFrnFilter.PersondomainFID,TzSQLOperator.Equal,TZ_CI.ClientID,true);
			dbm.Criteria.Add(TzPaymentFilter.PersonRoleFID,TzSQLOperator.Equal,(Int32)PersonRole ,true);
			dbm.Criteria.Add(TzPaymentFilter.PaymentTransactionTypeFID,TzSQLOperator.Equal,(Int32)PaymentTransactionType ,true);
			dbm.Criteria.Add(TzPaymentFrnFilter.Onlyfortransport ,TzSQLOperator.Equal,false ,true);

			Error=dbm.dbSelect(out dtDefValues);
			if(Error!=TzCommandError.None)
				return Error;
			AddOutReportFilterTable(TZ_CI,dtDefValues);

			// If m_reportFilter still lacks these columns after the base call, they are added with
			// the same defaults CreateFilter uses, Guid.Empty and true. This lets later reads of
			// row 0 find them.
			if(!m_reportFilter.Columns.Contains("paymentFID"))
			{
				m_reportFilter.Columns.Add("paymentFID",typeof(Guid));
				m_reportFilter.Rows[0]["paymentFID"]=Guid.Empty;
			}
			if(!m_reportFilter.Columns.Contains("onlyNotConfirmed"))
			{
				m_reportFilter.Columns.Add("onlyNotConfirmed",typeof(Boolean));
				m_reportFilter.Rows[0]["onlyNotConfirmed"]=true;
			}
			return Error;
		}
		#endregion

	}
}
