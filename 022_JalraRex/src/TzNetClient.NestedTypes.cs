/*
 * Typed row wrappers and comparers nested in TzNetClient. AccountArea and COATreeView expose
 * TzDataRow columns as typed properties. COATreeView also holds in-memory links (parent, next,
 * group, compare, child nodes, COA, area, account) that are not columns, so rows can form a
 * chart-of-accounts tree, and Reset clears the links so a row can be reused. FYSorter orders
 * fiscal-year rows by start date, and X509Certificate2Comparer orders certificates by subject
 * text.
 */
using System;
using System.Collections;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Net.Security;
using System.Security.Authentication;
using System.Security.Cryptography.X509Certificates;
using System.Security.Principal;
using TelbeNix;
using Obbenix.Fa.BuildingBlocks.Application.Authorization;
using ObbenixCommon.Client;
using ObbenixCommon.Defines;
using ObbenixCommon.Types.DTO;
using ObbenixCommonLib.Helper;
using ObbenixCommonLib.Zip;
using ObbenixCore.Application;
using ObbenixCore.Common;
using ObbenixCore.Messages.Events.Authentication;
using ObbenixCore.Messages.Events.Client;
using ObbenixCore.Messages.Events.FiscalYear;
using ObbenixCore.Messages.Events.MergeClient;
using ObbenixCore.Messages.Events.MergeFilter;
using ObbenixCore.Messages.Events.MergeMaster;
using ObbenixCore.Messages.Events.MergeSystem;
using ObbenixCore.Messages.Events.QueryDB;
using ObbenixCore.Messages.Events.QueryOpenItemDB;
using ObbenixCore.Messages.Events.QueryOther;
using ObbenixCore.Messages.Events.QueryOtherDB;
using ObbenixCore.Messages.Events.QueryReportDB;
using ObbenixCore.Messages.Events.QuerySystem;
using ObbenixCore.Messages.Events.QueryTransDB;
using ObbenixCore.Messages.Events.QueryTransDBFilter;
using ObbenixCore.Messages.Events.QueryTransDBHybrid;
using ObbenixCore.Messages.Events.QueryTransDBModule;
using ObbenixCore.Messages.Events.ReplicateTransDB;
using ObbenixCore.Messages.Events.SecureUser;
using ObbenixCore.Messages.Events.Service;
using ObbenixCore.Messages.Events.Sysparams;
using ObbenixCore.Messages.Events.TransDB;
using ObbenixCore.Messages.Events.Transfer;
using ObbenixCore.Messages.Events.UserClient;
using ObbenixCore.Types;
using ObbenixCore.Types.DTO;
using ObbenixFaLegacyTypesShared.ApplicationSettings;
using ObbenixFaLegacyTypesShared.ZOC;
using ObbenixServices;
using JalraRex.Action;
using JalraRex.Action.Chart;
using JalraRex.Action.Report.AnnualReport;
using JalraRex.Action.Reports.Sync;
using JalraRex.Action.Sps;
using JalraRex.Action.VAT;
using JalraRex.MasterDB;
using JalraRex.SqlQueries;
using ObbenixTZ;
using ObbenixTZ.ISystemServices;
using ObbenixTZ.Wrappers;
using ObbenixTZ.Zip;
using ObbenixTZLib.Helper;
using IxtaVik;

namespace JalraRex
{
	public partial class TzNetClient : INetClient, IDisposable, IQueryManager, IDBInfo, IObbenixInstanceQueryManager, IDBQueryManager, IDBInfoProvider, IErrorManager
	{
		public partial class AccountArea : TzDataRow
		{
			/// <summary>
			/// The getter reads through StringTrimValue, while the setter stores the value exactly
			/// as given.
			/// </summary>
			public string Name { get => this[TzAccountAreaFilter.Name].StringTrimValue; set { this[TzAccountAreaFilter.Name].Value = value; } }
		}
		public class COATreeView : TzDataRow
		{
			public int CoaFID { get => this[TzCOATreeViewFilter.CoaFID].IntValue; set { this[TzCOATreeViewFilter.CoaFID].Value = value; } }
			public int AccAreaFID { get => this[TzCOATreeViewFilter.AccAreaFID].IntValue; set { this[TzCOATreeViewFilter.AccAreaFID].Value = value; } }
			public int AccountFID { get => this[TzCOATreeViewFilter.AccountFID].IntValue; set { this[TzCOATreeViewFilter.AccountFID].Value = value; } }
			/// <summary>
			/// AccTypeFID, BalanceOrNominal and the balance properties below use
			/// TzCOATreeViewFrnFilter columns, not TzCOATreeViewFilter like the rest.
			/// </summary>
			public int AccTypeFID { get => this[TzCOATreeViewFrnFilter.AccTypeFID].IntValue; set { this[TzCOATreeViewFrnFilter.AccTypeFID].Value = value; } }
			public bool BalanceOrNominal { get => this[TzCOATreeViewFrnFilter.BalanceOrNominal].BooleanValue; set { this[TzCOATreeViewFrnFilter.BalanceOrNominal].Value = value; } }
			public int ParentID { get => this[TzCOATreeViewFilter.ParentID].IntValue; set { this[TzCOATreeViewFilter.ParentID].Value = value; } }
			public int GroupID { get => this[TzCOATreeViewFilter.GroupID].IntValue; set { this[TzCOATreeViewFilter.GroupID].Value = value; } }
			public int CompareFID { get => this[TzCOATreeViewFilter.CompareFID].IntValue; set { this[TzCOATreeViewFilter.CompareFID].Value = value; } }
			public int Type { get => this[TzCOATreeViewFilter.Type].IntValue; set { this[TzCOATreeViewFilter.Type].Value = value; } }
			public string Code { get => this[TzCOATreeViewFilter.Code].StringTrimValue; set { this[TzCOATreeViewFilter.Code].Value = value; } }
			public string Name { get => this[TzCOATreeViewFilter.Name].StringTrimValue; set { this[TzCOATreeViewFilter.Name].Value = value; } }
			public string Name2 { get => this[TzCOATreeViewFilter.Name2].StringTrimValue; set { this[TzCOATreeViewFilter.Name2].Value = value; } }
			public string Remarks { get => this[TzCOATreeViewFilter.Remarks].StringTrimValue; set { this[TzCOATreeViewFilter.Remarks].Value = value; } }
			public bool isCredit { get => this[TzCOATreeViewFilter.isCredit].BooleanValue; set { this[TzCOATreeViewFilter.isCredit].Value = value; } }
			/// <summary>
			/// These link fields are not backed by row columns and are filled in by code outside
			/// this class.
			/// </summary>
			internal COATreeView parent;
			internal COATreeView next;
			internal COATreeView group;
			internal COATreeView compare;
			/// <summary>
			/// The list is created with the row, so Nodes is never null, and Reset empties this
			/// same list instance instead of replacing it.
			/// </summary>
			internal List<COATreeView> nodeList = new List<COATreeView>();
			internal COA coa;
			internal AccountArea accArea;
			internal SqlQueries.Account account;
			public COATreeView() : base(TzTable.COATreeView)
			{ }
			/// <summary>
			/// Clears the column values through the base class, then drops the tree links. The coa,
			/// accArea, account and Level values keep whatever they held.
			/// </summary>
			public override void Reset()
			{
				base.Reset();
				parent = null;
				next = null;
				group = null;
				compare = null;
				nodeList.Clear();
			}
			public COATreeView Parent { get => parent; set => parent = value; }
			public COATreeView Next { get => next; set => next = value; }
			public COATreeView Group { get => group; set => group = value; }
			/// <summary>
			/// Compare has no setter, so it changes only through the internal compare field.
			/// </summary>
			public COATreeView Compare => compare;
			public List<COATreeView> Nodes => nodeList;
			public COA COA => coa;
			/// <summary>
			/// Balance, BalanceCF and Budget are read-only views of row columns.
			/// </summary>
			public decimal Balance => this[TzCOATreeViewFrnFilter.Balance].DecimalValue;
			public decimal BalanceCF => this[TzCOATreeViewFrnFilter.BalanceCF].DecimalValue;
			public decimal Budget => this[TzCOATreeViewFrnFilter.Budget].DecimalValue;
			/// <summary>
			/// Level is an ordinary auto-property with no column behind it, and Reset does not
			/// clear it.
			/// </summary>
			public int Level { get; set; }
			public string Key => GetKey(Code);
			/// <summary>
			/// Builds the key as Type, a dot, and a discriminator. For Nominal rows it is the
			/// BalanceOrNominal flag, so every Nominal row with the same flag gets the same key.
			/// For Extra rows it is Name. Otherwise it is the code, or Name when Code is empty.
			/// Example: Type 3 with Code "1000" gives "3.1000", and Type 3 with an empty Code and
			/// Name "Cash" gives "3.Cash".
			/// </summary>
			string GetKey(string code)
			{
				if (Type == (int)TzAccArea.Nominal) return Type + "." + BalanceOrNominal;
				if (Type == (int)TzAccArea.Extra) return Type + "." + Name;
				// The emptiness test reads the Code property but returns the code argument. Key
				// passes Code, so both are the same there.
				return Type + "." + (String.IsNullOrEmpty(Code) ? Name : code);
			}
			public override string ToString() { return Code + " - " + Name; }
		}
		internal class FYSorter : IComparer<TzDataRow>
		{
			public int Compare(TzDataRow x, TzDataRow y)
			{
				// Sorts in ascending order, so the fiscal year with the earliest StartDate comes
				// first. Rows with equal dates compare as 0.
				return DateTime.Compare(x[TzFiscalYearFilter.StartDate].DateValue, y[TzFiscalYearFilter.StartDate].DateValue);
			}
		}
		public class X509Certificate2Comparer : IComparer<X509Certificate2>
		{
			public int Compare(X509Certificate2 x, X509Certificate2 y)
			{
				// Uses string.CompareTo, which compares subjects with culture-sensitive rules
				// rather than ordinal ones. A null x certificate would throw before any
				// comparison.
				return x.Subject.CompareTo(y.Subject);
			}
		}
	}
}
