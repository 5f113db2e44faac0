/*
 * Handles account-area and cost-center commands for a client connection by reading request rows
 * from ds_in and checking them with TzDataManager.CheckInputValues. It then runs selects, updates
 * and deletes through a TzDBManager and puts the resulting tables into the output with
 * AddOutTable. Each handler returns a TzCommandError and stops at the first step that does not
 * return C_OK. Queries are limited to the current ClientID. Cost centers form ordered sibling
 * lists in which each row stores its LeftSiblingID, and 0 means no parent or no left sibling.
 */
using System;
using System.Data;

using IxtaVik;
using TelbeNix;

using Microsoft.Data.SqlClient;
using Microsoft.Extensions.DependencyInjection;
using Obbenix.Core.Application.Services.PendingDocuments;

using SortOrder = IxtaVik.SortOrder;

namespace JalraRex
{
	public partial class TzNetClient : INetClient, IDisposable, IQueryManager, IDBInfo, IObbenixInstanceQueryManager, IDBQueryManager, IDBInfoProvider, IErrorManager
	{
		/// <summary>
		/// Volatile, so reads and writes of these flags from different threads are not cached or
		/// reordered.
		/// </summary>
		protected volatile bool m_running;
		protected volatile bool m_isAlive;
		protected volatile bool m_isAborted;
		protected volatile bool m_isAborting;
		protected TzQuery m_query;
		protected string m_certThumbprint;
		protected string m_serverCertThumbprint;
		private object m_verifyObject;
		private bool m_verifyCancel;

		private bool m_isClosePending;
		private bool m_hideUserClients;
		private bool m_noUserClients;

		private TzCommand m_verifyCmd;
		private SqlCommand m_sqlCmd;
		private TimerEx m_closeTimer;

		public const int MAX_LINE_BEFORE = 20;

		private static string defNumRangeName;
		private static string defNumRangeCode;
		private string _emitterName;
		private const string DEFAULT_EMITTER_NAME = "DefaultEmitter";
		private const string ClientCustomSettingsName = "CustomSettings";

		/// <summary>
		/// Static, so one value is shared by every TzNetClient instance.
		/// </summary>
		private static long currID;

		private string? lastDmsSettings;
		private DMSManager? lastManager;

		internal const int amountTrancate = 2;

		private static readonly IServiceScopeFactory _scopeFactory;
		private static readonly IPendingDocumentService _pendingDocumentService;

		private bool _IsSettingsChanged; 


		internal TzCommandError bllGetAccArea()
		{
			return GetAccAreas();
		}

		/// <summary>
		/// Imports only the first input row, then returns that row so the caller sees the values as
		/// ImportLocalRow left them.
		/// </summary>
		internal TzCommandError bllSaveAccArea()
		{
			TzCommandError code;

			TzDataManager dataManager = new TzDataManager(this, true);

			TzTable table = TzTable.AccountArea;
			// XOR with All drops ClientInstanceID from the checked fields, so every account-area
			// field except the client instance is checked.
			if ((code = TzDataManager.CheckInputValues(this, table, 1, new TzFilter(typeof(TzAccountAreaFilter)).All ^ TzAccountAreaFilter.ClientInstanceID)) != TzCommandError.C_OK)
				return code;

			TzDataRow dr = new TzDataRow(GetDataTableIn(table).Rows[0]);
			if ((code = dataManager.ImportLocalRow(dr)) != TzCommandError.C_OK)
				return code;
			AddOutTable(dr.ExportToDataTable(), null, true);
			return code;
		}

		/// <summary>
		/// Removes an account area and the data tied to its accounts. It deletes accounts and their
		/// balance states, updates currency account references, and deletes counters and tree-view
		/// rows. The area row itself goes last, after every step that filters by its ID.
		/// </summary>
		internal TzCommandError bllDeleteAccArea()
		{
			TzCommandError code;
			TzTable table = TzTable.AccountArea;
			string tableName = TzTableProvider.Instance.GetTableName(table);

			if ((code = TzDataManager.CheckInputValues(this, table, 1, TzFilter.EmptyFilter | TzAccountAreaFilter.ID)) != TzCommandError.C_OK)
				return code;

			DataTable dt = ds_in.Tables[tableName];
			TzDataRow dr = new TzDataRow(dt.Rows[0]);
			TzDBManager dbm = new TzDBManager(this, TzTable.AccountArea);
			dbm.Table = TzTable.AccountArea;
			dbm.SelFlt = dbm.SelFlt.Empty | TzAccountAreaFilter.ID;
			dbm.Criteria.Add(TzAccountAreaFilter.ID, TzSQLOperator.EQ, dr.ID);

			DataTable dtLoc;

			// Confirms the area exists before anything is changed; a missing ID yields
			// C_DB_NO_RECORDS_AFFECTED, not an error from a later step.
			if ((code = dbm.dbSelect(out dtLoc)) != TzCommandError.C_OK)
				return code;
			if (dtLoc.Rows.Count == 0)
				return TzCommandError.C_DB_NO_RECORDS_AFFECTED;

			DataTable dtAccs = null;

			// The area's account IDs are selected before the accounts are deleted, so dtAccs still
			// lists them for TzRemover at the end.
			dbm.Table = TzTable.Account;
			dbm.SelFlt = dbm.SelFlt.Empty | TzAccountFilter.ID;
			dbm.Criteria.Add(TzAccountFilter.ID, TzSQLOperator.IN, TzCriteriaFilter.AccountAreaAccounts);
			dbm.SetParam(TzFieldParam.OwnerID, dr.ID);
			dbm.SetParam(TzFieldParam.ClientInstanceID, ClientID);
			if ((code = dbm.dbSelect(out dtAccs)) != TzCommandError.C_OK)
				return code;

			dbm.Table = TzTable.Account;
			dbm.Criteria.Add(TzAccountFilter.ID, TzSQLOperator.IN, TzCriteriaFilter.AccountAreaAccounts);
			dbm.SetParam(TzFieldParam.OwnerID, dr.ID);
			dbm.SetParam(TzFieldParam.ClientInstanceID, ClientID);
			if ((code = dbm.dbDelete()) != TzCommandError.C_OK)
				return code;

			dbm.Table = TzTable.BalanceState;
			dbm.Criteria.Add(TzBalanceFilter.AccBalanceAccountID, TzSQLOperator.IN, TzCriteriaFilter.AccountAreaAccounts);
			dbm.SetParam(TzFieldParam.OwnerID, dr.ID);
			dbm.SetParam(TzFieldParam.ClientInstanceID, ClientID);
			if ((code = dbm.dbDelete()) != TzCommandError.C_OK)
				return code;

			// Currencies whose GenAccID points at one of the area's accounts are updated rather
			// than deleted, with GenAccID added to the update fields.
			dbm.Table = TzTable.Currency;
			dbm.UpdFlt = dbm.UpdFlt | TzCurrencyFilter.GenAccID;
			dbm.Criteria.Add(TzCurrencyFilter.GenAccID, TzSQLOperator.IN, TzCriteriaFilter.AccountAreaAccounts);
			dbm.SetParam(TzFieldParam.OwnerID, dr.ID);
			dbm.SetParam(TzFieldParam.ClientInstanceID, ClientID);
			DataTable dtRes = null;
			if ((code = dbm.dbUpdate(out dtRes)) != TzCommandError.C_OK)
				return code;

			// Same as above for DefAccID; UpdFlt is OR-ed, so GenAccID stays in the update field
			// set as well.
			dbm.Table = TzTable.Currency;
			dbm.UpdFlt = dbm.UpdFlt | TzCurrencyFilter.DefAccID;
			dbm.Criteria.Add(TzCurrencyFilter.DefAccID, TzSQLOperator.IN, TzCriteriaFilter.AccountAreaAccounts);
			dbm.SetParam(TzFieldParam.OwnerID, dr.ID);
			dbm.SetParam(TzFieldParam.ClientInstanceID, ClientID);
			if ((code = dbm.dbUpdate(out dtRes)) != TzCommandError.C_OK)
				return code;

			dbm.Table = TzTable.Counter;
			dbm.Criteria.Add(TzCounterDetailFilter.AccountID, TzSQLOperator.IN, TzCriteriaFilter.AccountAreaCounterAccounts);
			dbm.SetParam(TzFieldParam.AccountType, (byte)3);
			dbm.SetParam(TzFieldParam.OwnerID, dr.ID);
			if ((code = dbm.dbDelete()) != TzCommandError.C_OK)
				return code;

			dbm.Table = TzTable.COATreeView;
			dbm.Criteria.Add(TzCOATreeViewFilter.ItemCode, TzSQLOperator.EQ, dr.ID);
			if ((code = dbm.dbDelete()) != TzCommandError.C_OK)
				return code;

			dbm.Table = TzTable.COATreeViewState;
			dbm.Criteria.Add(TzCOATreeViewStateFrnFilter.COATreeViewID, TzSQLOperator.EQ, dr.ID);
			if ((code = dbm.dbDelete()) != TzCommandError.C_OK)
				return code;

			dbm.Table = TzTable.AccountArea;
			dbm.Criteria.Add(TzAccountAreaFilter.ID, TzSQLOperator.EQ, dr.ID);
			if ((code = dbm.dbDelete()) != TzCommandError.C_OK)
				return code;

			// TzRemover runs only when the area had accounts, and it writes into ds_out.
			if (dtAccs.Rows.Count > 0)
			{
				TzRemover dr_remover = new TzRemover(dtAccs);
				if ((code = dr_remover.Remove(this, ds_out)) != TzCommandError.C_OK)
					return code;
			}

			// Echoes a copy of the input table, so the caller gets back the ID it asked to delete.
			AddOutTable(dt.Copy(), null, true);
			return code;
		}

		/// <summary>
		/// Lists this client's account areas with ID, Name and Code, ordered by Code and then by
		/// Name.
		/// </summary>
		internal TzCommandError GetAccAreas()
		{
			TzCommandError code = TzCommandError.C_OK;
			TzDBManager dbm = new TzDBManager(this, TzTable.AccountArea);
			dbm.SelFlt = dbm.SelFlt.Empty | TzAccountAreaFilter.ID | TzAccountAreaFilter.Name | TzAccountAreaFilter.Code;
			dbm.Criteria.Add(TzAccountAreaFilter.ClientInstanceID, TzSQLOperator.EQ, ClientID);
			dbm.Order.Add(TzAccountAreaFilter.Code, SortOrder.None);
			dbm.Order.Add(TzAccountAreaFilter.Name);

			DataTable dtAccArea;
			if ((code = dbm.dbSelect(out dtAccArea)) != TzCommandError.C_OK)
				return code;
			AddOutTable(dtAccArea, null, true);
			return code;
		}

		/// <summary>
		/// Returns every non-deleted cost center of this client, with all columns and the foreign
		/// ID filter set.
		/// </summary>
		internal TzCommandError bllGetCCTreeItems()
		{
			TzDBManager dbm = new TzDBManager(this, false, null);
			dbm.Table = TzTable.CostCenter;
			dbm.SelFlt = dbm.SelFlt.All;
			dbm.FrnFlt = dbm.FrnFlt.Empty | TzCostCenterFrnFilter.ID;
			dbm.Criteria.Add(TzCostCenterFilter.IsDeleted, TzSQLOperator.EQ, false);
			dbm.Criteria.Add(TzCostCenterFilter.ClientInstanceID, TzSQLOperator.EQ, ClientID);
			TzDataTable dt = null;
			TzCommandError code = dbm.dbSelect(out dt);
			if (code != TzCommandError.C_OK)
				return code;
			AddOutTable(dt);
			return code;
		}

		/// <summary>
		/// Checks where a new cost center would go. A nonzero parent must be one live row of this
		/// client. A nonzero left sibling must also be one live row and must share that parent. The
		/// result then comes from GetAllCostCenters with the input row's ID.
		/// </summary>
		internal TzCommandError bllNewCCTreeItem()
		{
			TzCommandError code = TzDataManager.CheckInputValues(this, TzTable.CostCenter, 1, TzFilter.EmptyFilter | TzCostCenterFilter.ParentID | TzCostCenterFilter.LeftSiblingID);
			if (code != TzCommandError.C_OK)
				return code;
			TzDataRow dr = new TzDataTable(TzTable.CostCenter, ds_in).Rows[0];
			int parentID = dr[TzCostCenterFilter.ParentID].IntValue;
			int leftSiblingID = dr[TzCostCenterFilter.LeftSiblingID].IntValue;

			TzDBManager dbm = new TzDBManager(this, false, null);
			TzDataTable dt = null;
			if (parentID != 0)
			{ // Check parent
				dbm.Table = TzTable.CostCenter;
				dbm.SelFlt = dbm.SelFlt.Empty | TzCostCenterFilter.ID;
				dbm.Criteria.Add(TzCostCenterFilter.ID, TzSQLOperator.EQ, parentID);
				dbm.Criteria.Add(TzCostCenterFilter.IsDeleted, TzSQLOperator.EQ, false);
				dbm.Criteria.Add(TzCostCenterFilter.ClientInstanceID, TzSQLOperator.EQ, ClientID);
				dt = null;
				if ((code = dbm.dbSelect(out dt)) != TzCommandError.C_OK)
					return code;
				if (dt.Rows.Count != 1)
					return TzCommandError.C_INVALID_INPUT_DATAROW;
			}
			if (leftSiblingID != 0)
			{ // Check left sibling
				dbm.Table = TzTable.CostCenter;
				dbm.SelFlt = dbm.SelFlt.Empty | TzCostCenterFilter.ID | TzCostCenterFilter.ParentID;
				dbm.Criteria.Add(TzCostCenterFilter.ID, TzSQLOperator.EQ, leftSiblingID);
				dbm.Criteria.Add(TzCostCenterFilter.IsDeleted, TzSQLOperator.EQ, false);
				dbm.Criteria.Add(TzCostCenterFilter.ClientInstanceID, TzSQLOperator.EQ, ClientID);
				dt = null;
				if ((code = dbm.dbSelect(out dt)) != TzCommandError.C_OK)
					return code;
				if (dt.Rows.Count != 1)
					return TzCommandError.C_INVALID_INPUT_DATAROW;
				// A left sibling under another parent would link lists of two different parents,
				// so it is rejected.
				if (dt.Rows[0][TzCostCenterFilter.ParentID].IntValue != parentID)
					return TzCommandError.C_INVALID_INPUT_DATAROW;
			}

			code = GetAllCostCenters(dr.ID);
			return code;
		}

		/// <summary>
		/// Moves a cost center to a new parent and left sibling by unlinking it from its current
		/// sibling chain and then linking it into the new one. Example: siblings A (left 0), B
		/// (left A), C (left B) under P, with input ID=B, parent P, left sibling C. C is relinked
		/// to left A. No row has parent P and left C. B is saved with left C, giving A, C, B.
		/// Output is [B, C].
		/// </summary>
		internal TzCommandError bllMoveCCTreeItem()
		{
			// ID is required here in addition to the placement fields, since the stored row is
			// reloaded by it.
			TzCommandError code = TzDataManager.CheckInputValues(this, TzTable.CostCenter, 1, TzFilter.EmptyFilter | TzCostCenterFilter.ID | TzCostCenterFilter.ParentID | TzCostCenterFilter.LeftSiblingID);
			if (code != TzCommandError.C_OK)
				return code;
			TzDataRow dr = new TzDataTable(TzTable.CostCenter, ds_in).Rows[0];
			int parentID = dr[TzCostCenterFilter.ParentID].IntValue;
			int leftSiblingID = dr[TzCostCenterFilter.LeftSiblingID].IntValue;

			TzDataTable dt = new TzDataTable(TzTable.CostCenter);
			TzDataTable dtLoc = null;
			TzDBManager dbm = new TzDBManager(this, false, null);
			dbm.Table = TzTable.CostCenter;
			dbm.SelFlt = dbm.SelFlt.All;
			dbm.Criteria.Add(TzCostCenterFilter.ID, TzSQLOperator.EQ, dr.ID);
			dbm.Criteria.Add(TzCostCenterFilter.IsDeleted, TzSQLOperator.EQ, false);
			dbm.Criteria.Add(TzCostCenterFilter.ClientInstanceID, TzSQLOperator.EQ, ClientID);
			dtLoc = null;
			if ((code = dbm.dbSelect(out dtLoc)) != TzCommandError.C_OK)
				return code;
			if (dtLoc.Rows.Count != 1)
				return TzCommandError.C_DB_RECORD_NOT_FOUND;
			// From here dr is the stored row, not the input row, so its old LeftSiblingID is read
			// from the database.
			dr = dtLoc.Rows[0];

			if (parentID != 0)
			{ // Check parent
				dbm.Table = TzTable.CostCenter;
				dbm.SelFlt = dbm.SelFlt.Empty | TzCostCenterFilter.ID;
				dbm.Criteria.Add(TzCostCenterFilter.ID, TzSQLOperator.EQ, parentID);
				dbm.Criteria.Add(TzCostCenterFilter.IsDeleted, TzSQLOperator.EQ, false);
				dbm.Criteria.Add(TzCostCenterFilter.ClientInstanceID, TzSQLOperator.EQ, ClientID);
				dtLoc = null;
				if ((code = dbm.dbSelect(out dtLoc)) != TzCommandError.C_OK)
					return code;
				if (dtLoc.Rows.Count != 1)
					return TzCommandError.C_INVALID_INPUT_DATAROW;
			}
			if (leftSiblingID != 0)
			{ // Check left sibling
				dbm.Table = TzTable.CostCenter;
				dbm.SelFlt = dbm.SelFlt.Empty | TzCostCenterFilter.ID | TzCostCenterFilter.ParentID;
				dbm.Criteria.Add(TzCostCenterFilter.ID, TzSQLOperator.EQ, leftSiblingID);
				dbm.Criteria.Add(TzCostCenterFilter.IsDeleted, TzSQLOperator.EQ, false);
				dbm.Criteria.Add(TzCostCenterFilter.ClientInstanceID, TzSQLOperator.EQ, ClientID);
				dtLoc = null;
				if ((code = dbm.dbSelect(out dtLoc)) != TzCommandError.C_OK)
					return code;
				if (dtLoc.Rows.Count != 1)
					return TzCommandError.C_INVALID_INPUT_DATAROW;
				if (dtLoc.Rows[0][TzCostCenterFilter.ParentID].IntValue != parentID)
					return TzCommandError.C_INVALID_INPUT_DATAROW;
			}

			// Saved before any update, because this old value is handed to the right-hand
			// neighbour to close the gap.
			int leftSibling_OldID = dr[TzCostCenterFilter.LeftSiblingID].IntValue;
			dbm.Table = TzTable.CostCenter;
			dbm.SelFlt = dbm.SelFlt.Empty | TzCostCenterFilter.ID;
			dbm.Criteria.Add(TzCostCenterFilter.LeftSiblingID, TzSQLOperator.EQ, dr.ID);
			dbm.Criteria.Add(TzCostCenterFilter.IsDeleted, TzSQLOperator.EQ, false);
			dbm.Criteria.Add(TzCostCenterFilter.ClientInstanceID, TzSQLOperator.EQ, ClientID);
			dtLoc = null;
			if ((code = dbm.dbSelect(out dtLoc)) != TzCommandError.C_OK)
				return code;
			// More than one live row naming this item as its left sibling means the chain is
			// broken, so the move is refused.
			if (dtLoc.Rows.Count > 1)
				return TzCommandError.C_INVALID_INPUT_DATAROW;
			// The row that followed the moved item now takes over its old left sibling, for
			// example C's left becomes A when B leaves.
			if (dtLoc.Rows.Count == 1)
			{
				int oldNeighbour = dtLoc.Rows[0].ID;
				dbm.Table = TzTable.CostCenter;
				dbm.SelFlt = dbm.SelFlt.All;
				dbm.UpdFlt = dbm.UpdFlt.Empty | TzCostCenterFilter.LeftSiblingID;
				dbm.DataRow[TzCostCenterFilter.LeftSiblingID].Value = leftSibling_OldID;
				dbm.Criteria.Add(TzCostCenterFilter.ID, TzSQLOperator.EQ, oldNeighbour);
				dtLoc = null;
				if ((code = dbm.dbUpdate(out dtLoc)) != TzCommandError.C_OK)
					return code;
				// Each changed neighbour is collected so the caller receives every row whose links
				// changed.
				dt.Rows.Add(dtLoc.Rows[0]);
			}

			// Finds the row currently sitting right after the target position, meaning same parent
			// and left sibling equal to the requested one, or the first child when leftSiblingID
			// is 0.
			dbm.Table = TzTable.CostCenter;
			dbm.SelFlt = dbm.SelFlt.Empty | TzCostCenterFilter.ID;
			dbm.Criteria.Add(TzCostCenterFilter.ParentID, TzSQLOperator.EQ, parentID);
			dbm.Criteria.Add(TzCostCenterFilter.LeftSiblingID, TzSQLOperator.EQ, leftSiblingID);
			dbm.Criteria.Add(TzCostCenterFilter.IsDeleted, TzSQLOperator.EQ, false);
			dbm.Criteria.Add(TzCostCenterFilter.ClientInstanceID, TzSQLOperator.EQ, ClientID);
			dtLoc = null;
			if ((code = dbm.dbSelect(out dtLoc)) != TzCommandError.C_OK)
				return code;
			if (dtLoc.Rows.Count > 1)
				return TzCommandError.C_INVALID_INPUT_DATAROW;
			if (dtLoc.Rows.Count == 1)
			{
				int newNeighbour = dtLoc.Rows[0].ID;
				dbm.Table = TzTable.CostCenter;
				dbm.SelFlt = dbm.SelFlt.All;
				dbm.FrnFlt = dbm.FrnFlt.Empty | TzCostCenterFrnFilter.ID;
				dbm.UpdFlt = dbm.UpdFlt.Empty | TzCostCenterFilter.LeftSiblingID;
				// That row now points at the moved item, inserting it just before the row.
				dbm.DataRow[TzCostCenterFilter.LeftSiblingID].Value = dr.ID;
				dbm.Criteria.Add(TzCostCenterFilter.ID, TzSQLOperator.EQ, newNeighbour);
				dtLoc = null;
				if ((code = dbm.dbUpdate(out dtLoc)) != TzCommandError.C_OK)
					return code;
				dt.Rows.Add(dtLoc.Rows[0]);
			}

			// The stored row gets the new parent and left sibling; UpdFlt limits the write to
			// these two fields.
			dr[TzCostCenterFilter.ParentID].Value = parentID;
			dr[TzCostCenterFilter.LeftSiblingID].Value = leftSiblingID;
			dbm.DataRow = dr;
			dbm.SelFlt = dbm.SelFlt.All;
			dbm.FrnFlt = dbm.FrnFlt.Empty | TzCostCenterFrnFilter.ID;
			dbm.UpdFlt = dbm.UpdFlt.Empty | TzCostCenterFilter.LeftSiblingID | TzCostCenterFilter.ParentID;
			dbm.Criteria.Add(TzCostCenterFilter.ID, TzSQLOperator.EQ, dr.ID);
			dtLoc = null;
			if ((code = dbm.dbUpdate(out dtLoc)) != TzCommandError.C_OK)
				return code;
			if (dtLoc.Rows.Count != 1)
				return TzCommandError.C_INVALID_INPUT_DATAROW;
			dr = dtLoc.Rows[0];
			// The moved row is placed first in the output, ahead of the neighbours updated above.
			dt.Rows.Insert(0, dr);
			AddOutTable(dt);
			return code;
		}
	}
}
