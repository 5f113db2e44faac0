/*
 * Base for payables payment order reports. It fixes the payable role and the invoice payable
 * payment type, turns on combined payments and adds three combine flags to the filter row.
 * CreateFilter adds all three as false once the base succeeds. GetFilter adds only the missing
 * ones after the base load. Either way, row 0 ends up holding all three flags.
 */
using System;
using System.Data;
using IxtaVik;
using ObbenixFunctions;

namespace JalraRex
{
	abstract class TzPayablesOrderReport : TzPaymentOrderBaseReport
	{	
		protected override TzPersonRole PersonRole { get { return TzPersonRole.Payable; } }
		protected override TzPaymentTransactionType  PaymentTransactionType 
		{ get { return TzPaymentTransactionType .InvoicePayablePayment ; } }
		protected override bool CombinePayments { get { return true; } }
 
		#region ReportMemberBase
		internal override TzCommandError CreateFilter(TzNetClient TZ_CI)
		{
			TzCommandError Error = base.CreateFilter (TZ_CI);
			if(Error!=TzCommandError.None)
				return Error;

			// All three flags start false in a newly created filter.
			m_reportFilter.Columns.Add("combineRoterES",typeof(Boolean));
			m_reportFilter.Columns.Add("combineFremdwahrung",typeof(Boolean));
			m_reportFilter.Columns.Add("combineIBAN",typeof(Boolean));
			m_reportFilter.Rows[0]["combineRoterES"]=false;
			m_reportFilter.Rows[0]["combineFremdwahrung"]=false;
			m_reportFilter.Rows[0]["combineIBAN"]=false;

			return Error;
		}
		internal override TzCommandError GetFilter(TzNetClient TZ_CI, DataTable dtFilter)
		{
			TzCommandError Error=base.GetFilter (TZ_CI,dtFilter);
			if(Error!=TzCommandError.None) return Error;
			
			// Each flag is checked separately. A filter holding only some of them gets just the
			// missing ones, each set to false, and existing values are kept.
			if(!m_reportFilter.Columns.Contains("combineFremdwahrung"))
			{
				m_reportFilter.Columns.Add("combineFremdwahrung",typeof(Boolean));
				m_reportFilter.Rows[0]["combineFremdwahrung"]=false;
			}
			if(!m_reportFilter.Columns.Contains("combineRoterES"))
			{
				m_reportFilter.Columns.Add("combineRoterES",typeof(Boolean));
				m_reportFilter.Rows[0]["combineRoterES"]=false;
			}
			if(!m_reportFilter.Columns.Contains("combineIBAN"))
			{
				m_reportFilter.Columns.Add("combineIBAN",typeof(Boolean));
				m_reportFilter.Rows[0]["combineIBAN"]=false;
			}
			return Error;
		}
		#endregion	
	}
}
