/*
 * Shared filter setup for payables invoice reports. After the base filter, it sets the person role
 * to payable and reads the client's vendor-order default. It then loads the client's vendors as a
 * party list added to the report filter tables. One TzDBManager serves both selects: its table,
 * select filter and criteria are set again for the second query.
 */
using System;
using System.Data;
using IxtaVik;

namespace JalraRex
{
	abstract class TzPayablesInvoicesBaseReport : TzInvoiceBaseReport
	{
		#region ReportMemberBase
		internal override TzCommandError GetFilter(TzNetClient TZ_CI,DataTable dtFilter)
		{
			// A base error is returned before the next select runs.
			TzCommandError Err=base.GetFilter(TZ_CI,dtFilter);
			if(Err!=TzCommandError.None) return Err;
			m_reportFilter.Rows[0]["personRoleFID"]= (Int32 ) TzPersonRole .Payable;
			TzDBManager db=new TzDBManager(TZ_CI,false,null);
			db.Table=TzTable.InvoiceDefaultValue ;
			db.SelFlt=TzFilter.EmptyFilter | TzIsDefaultFilter.VendorOrder  ;
			db.Criteria.Add(TzIsDefaultFilter.PersondomainFID ,TzSQLOperator.Equal,TZ_CI.ClientID,true);
			TzDataTable liDef=null;
			Err=db.dbSelect(out liDef);
			if(Err!=TzCommandError.None) return Err;
			// Only the first default row is read, and an empty result would fail at this index.
			// The flag chooses whether vendors are ordered by company number or by short name.
			Boolean bVendorOrder=liDef.Rows[0][TzIsDefaultFilter.VendorOrder ].BooleanValue;

			db.Table=TzTable.Party ;
			// Only the party id, name, numbers and the mail, bill and pay party links are
			// selected, and no foreign columns.
			db.SelFlt=db.SelFlt.Empty |
				TzPartyFilter.FID | 
				TzPartyFilter.Name   | 
				TzPartyFilter.No | 
				TzPartyFilter.Shortname |
				TzPartyFilter.CompanyNo | 
				TzPartyFilter.MAILPARTYFID |
				TzPartyFilter.BILLPARTYFID |
				TzPartyFilter.PAYPARTYFID;
			db.FrnFlt=db.FrnFlt.Empty ;

			db.Criteria.Add(TzPartyFrnFilter.IsVendor  ,TzSQLOperator.Equal,true,true);
			db.Criteria.Add(TzPartyFilter.PersondomainFID  ,TzSQLOperator.Equal,TZ_CI.ClientID,true);

			if(bVendorOrder) db.Order.Add(TzPartyFilter.CompanyNo  );
			else 			 db.Order.Add(TzPartyFilter.Shortname   );
		
			TzDataTable liParty=null;
			Err=db.dbSelect(out liParty);
			if(Err!=TzCommandError.None) return Err;
			AddOutReportFilterTable (TZ_CI,liParty);
			return Err;
		}
		#endregion
	}
}
