/*
 * Report is a data row over TzTable.Report. Its ID and Type come from TzReportFilter columns,
 * while Name comes from a TzReportFrnFilter column. CreateReportFilter looks up the attribute
 * registered for the report's Type and uses its settings type to choose which filter class to
 * create. The filter classes are COM-visible property bags, and their constructors set the
 * defaults a new filter starts with. ReportJob is a separate row over TzTable.ReportJob that is
 * keyed by TzReportCollectionFilter columns.
 */
using System;
using System.Runtime.InteropServices;

using IxtaVik;
using ObbenixLogicLayer;

namespace DradaVel
{
	#region Report

	[Guid("7F1EF599-2BB3-4BE8-82EF-8057EBA50385")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class Report : TzDataRow, IReport
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public Report():base(TzTable.Report){}

		public Guid ID
		{
			get{ return this[TzReportFilter.ID].GuidValue;}
			set{ this[TzReportFilter.ID].Value = value;}
		}
		public String Name
		{
			get{ return this[TzReportFrnFilter.Name].StringTrimValue;}
			set{ this[TzReportFrnFilter.Name].Value = value;}
		}
		public int Type
		{
			get{ return this[TzReportFilter.ReportType].IntValue;}
			set{ this[TzReportFilter.ReportType].Value = value;}
		}

				
		/// <summary>
		/// Casts the stored integer Type to TzReportType to fetch its TzReportAttribute. With no
		/// attribute, or with a settings type not listed in the switch, the result is a plain
		/// ReportFilter. For example, a ProfitLoss settings type yields a COABasedReportFilter and
		/// AccountsExtended yields a COAGenericReportFilter.
		/// </summary>
		public IReportFilter CreateReportFilter()
		{
			TzReportAttribute reportAttribut = TzAttributProvider.GetAttribute<TzReportAttribute>((TzReportType)this.Type);
			if ( reportAttribut == null ) return new ReportFilter();
			switch (reportAttribut.ReportSettingsType)
			{
					#region balance sheet etc
				// These ten settings types all share the COA-based filter and its defaults.
				case TzReportSettingsType.BalanceSheet:
				case TzReportSettingsType.AnnualPreschedule:
				case TzReportSettingsType.ProfitLoss:
				case TzReportSettingsType.BSCombined:
				case TzReportSettingsType.TrialBalance:
				case TzReportSettingsType.ProfitCenter:
				case TzReportSettingsType.ShiftMap:
				case TzReportSettingsType.TimesheetCollection:
				case TzReportSettingsType.ProjectExpense:
				case TzReportSettingsType.ProjectResult:
					return new COABasedReportFilter();
					#endregion
				case TzReportSettingsType.AccountsExtended:
					return new COAGenericReportFilter();
				case TzReportSettingsType.AccountStatement:
					return new AccountStatementReportFilter();
				case TzReportSettingsType.AccountStatementCostCenter:
					return new AccountStatementCostCenterReportFilter();
				case TzReportSettingsType.AccountStatementBudget:
					return new AccountStatementBudgetReportFilter();
				case TzReportSettingsType.VATControl:
					return new VATControlReportFilter();
				case TzReportSettingsType.EUVatDeclaration:
					return new VATOfficialReportFilter();
				case TzReportSettingsType.TransactionList:
					return new TransactionListReportFilter();
				default:
					return new ReportFilter();
			}
		}
	}
	#endregion

	#region Filter

	#region COABased

	[Guid("D91D7380-E393-4715-A634-F38B743C40CE")]
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class COABasedReportFilter : ReportFilter, ICOABasedReportFilter
	{
		/// <summary>
		/// Date ranges start fully open, from DateTime.MinValue to DateTime.MaxValue, for both the
		/// current and the previous period. The chart, view, area and budget references start at
		/// -1. Only the first "before" title flag is on, while all five "after" flags are on.
		/// WholeProject and UseForPreviousYear are not set here and keep false.
		/// </summary>
		public COABasedReportFilter():base()
		{
			DateFrom = DateTime.MinValue;
			DateUntil = DateTime.MaxValue;
			
			PrevDateFrom = DateTime.MinValue;
			PrevDateUntil = DateTime.MaxValue;

			InclEmptyItem = false;
			InclAccountCode = true;
			InclInvisibleItem = false;
			ShowAccPercentage = true;

			InclZeroAccount = false;
			IncludeInactive = false;
			InclZeroCounterResult = true;
			InclZeroGroup = true;
			

			TitleBefore1 = true;
			TitleBefore2 = false;
			TitleBefore3 = false;
			TitleBefore4 = false;
			TitleBefore5 = false;

			TitleAfter1 = true;
			TitleAfter2 = true;
			TitleAfter3 = true;
			TitleAfter4 = true;
			TitleAfter5 = true;

			CoaFID = -1;
			CoaViewFID = -1;
			AccAreaFID = -1;

			BudgetDateFrom = DateTime.MinValue;
			BudgetDateUntil = DateTime.MaxValue;
			BudgetFID = -1;
		}
		#region Report Filter Part
		public DateTime DateFrom {get;set;}
		public DateTime DateUntil {get;set;}

		public DateTime PrevDateFrom {get;set;}
		public DateTime PrevDateUntil {get;set;}
		
		public bool WholeProject {get;set;}
		#endregion

		#region Filter Part
		public bool InclAccountCode {get;set;}
		public bool InclZeroGroup {get;set;}
		public bool InclEmptyItem {get;set;}
		public bool InclZeroAccount {get;set;}
		public bool InclZeroCounterResult {get;set;}
		public bool InclInvisibleItem {get;set;}
		public bool ShowAccPercentage {get;set;}
		public bool UseForPreviousYear {get;set;}
		public bool IncludeInactive{get;set;}
		#endregion
		#region Title Part

		public bool TitleBefore1 { get; set;	}
		public bool TitleBefore2 { get; set;	}
		public bool TitleBefore3 { get; set;	}
		public bool TitleBefore4 { get; set;	}
		public bool TitleBefore5 { get; set;	}

		public bool TitleAfter1 { get; set;	}
		public bool TitleAfter2 { get; set;	}
		public bool TitleAfter3 { get; set;	}
		public bool TitleAfter4 { get; set;	}
		public bool TitleAfter5 { get; set;	}
		
		#endregion 
		public int CoaFID{get;set;}
		public int CoaViewFID{get;set;}
		public int AccAreaFID{get;set;}

		#region Budget
		public DateTime BudgetDateFrom {get;set;}
		public DateTime BudgetDateUntil {get;set;}
		public int BudgetFID{get;set;}
		#endregion
	}
	#endregion

	#region AccountExtented
	[Guid("0C25C6A5-FE0A-40F9-A249-D6186EC00DF8")]
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class COAGenericReportFilter : COABasedReportFilter, ICOAGenericReportFilter
	{
		/// <summary>
		/// The base constructor runs first, so every COA default above applies before these three
		/// flags are set to false.
		/// </summary>
		public COAGenericReportFilter():base()
		{
			UseForBudget = false;
			UseForDifference = false;
			UseForFC = false;
		}
		public bool UseForBudget {get;set;}
		public bool UseForDifference {get;set;}
		public bool UseForFC {get;set;}

	}
	#endregion

	#region AccountBase

	/// <summary>
	/// Abstract, so it is never created directly.
	/// </summary>
	[Guid("2b5c443e-6f95-40ea-b93d-928e64e6d177")]
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public abstract class AccountStatementBaseReportFilter : ReportFilter, IAccountStatementBaseReportFilter
	{
		public AccountStatementBaseReportFilter():base()
		{
			// Bounds come from SqlDateTime rather than DateTime. DateTime.MinValue and
			// DateTime.MaxValue lie outside the SQL Server datetime range, whereas these bounds
			// can be passed to it. Taking .Date drops the time part, so the upper bound is
			// midnight at the start of SqlDateTime's last day.
			DateFrom = System.Data.SqlTypes.SqlDateTime.MinValue.Value.Date;
			DateUntil = System.Data.SqlTypes.SqlDateTime.MaxValue.Value.Date;
	
			NewPagePerAccount = false;
			IncludeEmptyItem = false;
			SuppressDetail = false;
			SuppressInvisible = false;
			IncludeInactive = false;
			UseDCPresentation = false;

			// The chained assignment sets both code bounds to empty strings rather than leaving
			// them null.
			AccCodeFrom = AccCodeTo = string.Empty;
			CoaFID = -1;
		}
		#region Report Filter Part
		public DateTime DateFrom {get;set;}
		public DateTime DateUntil {get;set;}
		#endregion

		#region Filter Part
		public bool NewPagePerAccount {get;set;}
		public bool IncludeEmptyItem {get;set;}
		public bool SuppressDetail {get;set;}
		public bool SuppressInvisible {get;set;}
		public bool IncludeInactive {get;set;}
		public bool UseDCPresentation {get;set;}
		#endregion

		#region Extended Filter Part
		public string AccCodeFrom{get;set;}
		public string AccCodeTo{get;set;}
		public int CoaFID{get;set;}
		#endregion

	}
	#endregion

	#region VATControl

	#region VATOfficial
	[Guid("6963156A-B681-4779-9667-875E807C9E5B")]
	[ComVisible(true)]
	[ClassInterface(ClassInterfaceType.None)]
	public class VATOfficialReportFilter : ReportFilter, IVATOfficialReportFilter
	{
		/// <summary>
		/// The constructor assigns nothing, so every property keeps its type default: dates are
		/// DateTime.MinValue, ExchangeRate and the integers are 0, and the strings are null.
		/// </summary>
		public bool EmptyBlank {get;set;}
		public bool IsReconciliation {get;set;}
		public bool IsRatePreprinted {get;set;}
		public bool DeductPreviousReports{get;set;}
		public int OffsetTop {get;set;}
		public int OffsetLeft {get;set;}
		public int CurrencyFID{get;set;}
		public decimal ExchangeRate{get;set;}
		public string CreatorDetails{get;set;}
		public DateTime DateFrom {get;set;}
		public DateTime DateUntil{get;set;}
		public VATOfficialReportFilter()
		{
		}
	}
	#endregion
	#endregion
	#endregion

	#region ReportJob

	/// <summary>
	/// Stored in TzTable.ReportJob but read through TzReportCollectionFilter keys. The integer ID
	/// is exposed only through IReportJob.
	/// </summary>
	[Guid("4F6B67C4-DD5D-425C-A881-0E912B26DBB2")]
	[ClassInterface(ClassInterfaceType.None)]
	[ComVisible(true)]
	public class ReportJob : TzDataRow, IReportJob
	{
		public ReportJob():base(TzTable.ReportJob){}

		#region IReportJob

		int IReportJob.ID
		{
			get {return this[TzReportCollectionFilter.CollectionID].IntValue;}
			set {this[TzReportCollectionFilter.CollectionID].Value = value;}
		}

		public string Name
		{
			get {return this[TzReportCollectionFilter.Name].StringTrimValue;}
			set {this[TzReportCollectionFilter.Name].Value = value;}
		}
		#endregion
	}

	#endregion
}
