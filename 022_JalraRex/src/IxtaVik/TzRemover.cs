/*
 * Deletes a set of rows from one table after dealing with rows in other tables whose join fields
 * point at its key. Init collects the rows' primary keys in chunks of up to 500. FillDependecies
 * groups the referencing fields by table under their join constraint: Abort, Auto or Resolve.
 * Remove runs in a fixed order: an Abort reference stops the removal, Auto references are removed
 * by a nested remover, Resolve fields are updated, and the rows themselves are deleted last. On
 * failure, the error protocol is added to ds_out as a table. With commitRemove false, only the two
 * checks run.
 */
using System.Collections;
using System.Data;

namespace IxtaVik;

public class TzRemover
{
	private List<TzDataRow> m_rows;

	private TzTableSettingsAttribute m_settings;

	/// <summary>
	/// Maps each TzRemoveConstraint to a Hashtable from table enum to TzRemoveItem; Init creates
	/// all three entries, so AbortItems, ResolveItems and AutoItems always find theirs.
	/// </summary>
	private Hashtable m_constraintHash;

	/// <summary>
	/// List of ArrayList chunks of primary key values, each holding at most 500, used to build
	/// OR-joined IN criteria.
	/// </summary>
	private IList values;

	/// <summary>
	/// Tables already being removed further up a nested removal, including this one;
	/// FillDependecies skips them so recursion does not walk back into them.
	/// </summary>
	private Hashtable m_rootTables;

	private bool m_showTopItem = true;

	private TzErrorProtocol m_errorProtocol;

	private const int maxValuesCount = 500;

	/// <summary>
	/// Entries are matched against both table enums and filter fields; this list is not passed on
	/// to nested removers.
	/// </summary>
	private List<Enum> m_ignoreFilters;

	public bool ShowTopItem
	{
		get
		{
			return m_showTopItem;
		}
		set
		{
			m_showTopItem = value;
		}
	}

	public TzErrorProtocol ErrorProtocol => m_errorProtocol;

	public ICollection AbortItems => ((Hashtable)m_constraintHash[TzRemoveConstraint.Abort]).Values;

	public ICollection ResolveItems => ((Hashtable)m_constraintHash[TzRemoveConstraint.Resolve]).Values;

	public ICollection AutoItems => ((Hashtable)m_constraintHash[TzRemoveConstraint.Auto]).Values;

	public TzRemover(DataTable dataTable)
	{
		Init(dataTable, null);
	}

	public TzRemover(DataTable dataTable, List<Enum> ignoreFilters)
	{
		m_ignoreFilters = ignoreFilters;
		Init(dataTable, null);
	}

	/// <summary>
	/// Used by CheckAutoDelete for nested removals, carrying the root tables forward.
	/// </summary>
	private TzRemover(DataTable dataTable, Hashtable rootTables)
	{
		Init(dataTable, rootTables);
	}

	public TzCommandError Remove(IDBInfo dbInfo, DataSet ds_out)
	{
		return Remove(dbInfo, ds_out, commitRemove: true);
	}

	public TzCommandError Remove(IDBInfo dbInfo, DataSet ds_out, bool commitRemove)
	{
		TzCommandError result = TzCommandError.NoError;
		TzDBManager tzDBManager = new TzDBManager(dbInfo, false)
		{
			CheckLicense = false,
			AutoResetCheckLicense = false
		};
		result = CheckForAbort(tzDBManager, out var itemTable, out var removeItem, commitRemove);
		// A blocking reference also puts the blocking rows, and the own rows they point at, into
		// the error protocol.
		if (result != 0)
		{
			AddNativeItems(tzDBManager, itemTable, removeItem, commitRemove);
			ds_out?.Tables.Add(m_errorProtocol.ToDataTable());
			return result;
		}
		result = CheckAutoDelete(tzDBManager, out itemTable, out removeItem, commitRemove);
		if (result != 0)
		{
			AddNativeItems(tzDBManager, itemTable, removeItem, commitRemove);
			ds_out?.Tables.Add(m_errorProtocol.ToDataTable());
			return result;
		}
		// Resolve and Delete run only when committing; without commit, passing both checks returns
		// NoError and nothing is changed.
		if (commitRemove)
		{
			result = CheckResolve(tzDBManager);
			if (result != 0)
			{
				ds_out?.Tables.Add(m_errorProtocol.ToDataTable());
				return result;
			}
		}
		if (commitRemove)
		{
			result = Delete(tzDBManager);
			if (result != 0)
			{
				ds_out?.Tables.Add(m_errorProtocol.ToDataTable());
				return result;
			}
		}
		return TzCommandError.NoError;
	}

	/// <summary>
	/// Preview runs (commitRemove false) get the NotCommitable variant of the error.
	/// </summary>
	private TzCommandError GetRemoverProtocolError(bool commitable)
	{
		if (!commitable)
		{
			return TzCommandError.RemoverProtocolNotCommitable;
		}
		return TzCommandError.RemoverProtocol;
	}

	private TzCommandError GetLinkedItemError(bool commitable)
	{
		if (!commitable)
		{
			return TzCommandError.RemoverLinkedItemNotCommitable;
		}
		return TzCommandError.RemoverLinkedItem;
	}

	private TzCommandError GetError(TzDataTable itemTable, TzRemoveItem removeItem, bool commitRemove)
	{
		if (itemTable.Rows.Count == 0)
		{
			return TzCommandError.NoError;
		}
		foreach (TzDataRow row in itemTable.Rows)
		{
			m_errorProtocol.Add(new TzErrorItem(GetLinkedItemError(commitRemove), row));
		}
		return GetRemoverProtocolError(commitRemove);
	}

	/// <summary>
	/// Records each linked row as an error and gathers the distinct values of its dependent fields,
	/// which are key values of this table. It then selects those own rows with their ident fields,
	/// so the protocol can show them when ShowTopItem is set.
	/// </summary>
	private TzCommandError AddNativeItems(TzDBManager dbm, TzDataTable itemTable, TzRemoveItem removeItem, bool commitRemove)
	{
		if (itemTable == null || removeItem == null)
		{
			return TzCommandError.NoError;
		}
		IList list = new ArrayList();
		foreach (TzDataRow row in itemTable.Rows)
		{
			foreach (Enum dependentField in removeItem.dependentFields)
			{
				// At most 500 distinct key values are gathered, the same size as one criteria
				// chunk.
				if (!list.Contains(row[dependentField].Value) && list.Count < 500)
				{
					list.Add(row[dependentField].Value);
				}
			}
			m_errorProtocol.Add(new TzErrorItem(GetLinkedItemError(commitRemove), row));
		}
		dbm.Table = TzTableProvider.Instance.GetTableEnum(m_settings.Name);
		dbm.SelFlt = dbm.SelFlt.Empty;
		object[] identFields = m_settings.IdentFields;
		foreach (Enum item in identFields)
		{
			// Ident fields found in the table's secondary filter set are selected through FrnFlt,
			// the others through SelFlt.
			if (!TzTableProvider.Instance[dbm.Table].FilterSecondary.Contains(item))
			{
				dbm.SelFlt |= item;
			}
			else
			{
				dbm.FrnFlt |= item;
			}
		}
		TzDataTable itemTable2 = null;
		dbm.Criteria.Add(m_settings.KeyEnum, TzSQLOperator.In, list);
		TzCommandError tzCommandError = dbm.dbSelectDistinct(out itemTable2);
		if (tzCommandError != 0)
		{
			return tzCommandError;
		}
		if (ShowTopItem)
		{
			foreach (TzDataRow row2 in itemTable2.Rows)
			{
				m_errorProtocol.Add(new TzErrorItem(GetLinkedItemError(commitRemove), row2));
			}
		}
		return TzCommandError.NoError;
	}

	/// <summary>
	/// Adds one IN clause per dependent field and chunk, OR-joined; 1200 keys in chunks of 500, 500
	/// and 200 with two dependent fields give six clauses.
	/// </summary>
	private void AddCriteria(TzCriteria criteria, TzRemoveItem item)
	{
		foreach (Enum dependentField in item.dependentFields)
		{
			foreach (IList value in values)
			{
				criteria.GroupOperator(TzSQLGroupOperator.OR);
				criteria.Add(dependentField, TzSQLOperator.In, value);
			}
		}
	}

	private void FillDBManager(TzDBManager dbm, TzRemoveItem removeItem)
	{
		dbm.Table = removeItem.tableEnum;
		// Only the primary key column is selected here; the check methods widen this afterwards.
		dbm.SelFlt = dbm.SelFlt.Empty | dbm.DataRow.PKeyEnum;
		AddCriteria(dbm.Criteria, removeItem);
	}

	private void Init(DataTable dataTable, Hashtable rootTables)
	{
		// An empty table is rejected before any state is built.
		if (dataTable.Rows.Count == 0)
		{
			throw new ArgumentException("Count of deleted items must be at list one");
		}
		m_errorProtocol = new TzErrorProtocol((TzTable)(object)TzTableProvider.Instance.GetTableEnum(dataTable.TableName));
		m_rootTables = new Hashtable();
		if (rootTables != null)
		{
			foreach (TzTable key in rootTables.Keys)
			{
				m_rootTables.Add(key, null);
			}
		}
		m_rows = new List<TzDataRow>();
		values = new ArrayList();
		IList list = new ArrayList();
		values.Add(list);
		foreach (DataRow row in dataTable.Rows)
		{
			// The 501st key starts a new chunk, keeping each IN list at 500 values or fewer.
			if (list.Count >= 500)
			{
				list = new ArrayList();
				values.Add(list);
			}
			TzDataRow tzDataRow = new TzDataRow(row);
			m_rows.Add(tzDataRow);
			list.Add(tzDataRow.PKey.Value);
		}
		m_settings = TzTableProvider.Instance[dataTable.TableName].Settings;
		// The own table is a root too, so its self-referencing fields are not treated as
		// dependents.
		m_rootTables.Add(TzTableProvider.Instance.GetTableEnum(dataTable.TableName), null);
		m_constraintHash = new Hashtable();
		m_constraintHash.Add(TzRemoveConstraint.Resolve, new Hashtable());
		m_constraintHash.Add(TzRemoveConstraint.Auto, new Hashtable());
		m_constraintHash.Add(TzRemoveConstraint.Abort, new Hashtable());
		FillDependecies();
	}

	protected virtual void FillDependecies()
	{
		foreach (TzTableInfo tableInfo in TzTableProvider.Instance.tableInfoList)
		{
			if (m_ignoreFilters != null && m_ignoreFilters.Contains(tableInfo.Table))
			{
				continue;
			}
			if (m_rootTables.Contains(tableInfo.Table))
			{
				continue;
			}
			foreach (Enum value in tableInfo.filterStringEnum.Values)
			{
				if (m_ignoreFilters == null || !m_ignoreFilters.Contains(value))
				{
					TzJoinAttribute joinAttribute = TzAttributProvider.GetJoinAttribute(value);
					// A field counts when its join points at this table's key and its constraint
					// is Abort, Auto or Resolve; fields of one table under one constraint share a
					// single TzRemoveItem.
					if (joinAttribute != null && joinAttribute.GetInfo(m_settings.KeyEnum) != null && joinAttribute.GetInfo(m_settings.KeyEnum).keyEnum.Equals(m_settings.KeyEnum) && m_constraintHash.Contains(joinAttribute.Constraint))
					{
						Hashtable hashtable = m_constraintHash[joinAttribute.Constraint] as Hashtable;
						TzRemoveItem tzRemoveItem = hashtable[tableInfo.Table] as TzRemoveItem;
						if (tzRemoveItem == null)
						{
							tzRemoveItem = new TzRemoveItem(tableInfo.Table);
							hashtable.Add(tableInfo.Table, tzRemoveItem);
						}
						tzRemoveItem.dependentFields.Add(value);
					}
				}
			}
		}
	}

	/// <summary>
	/// Stops at the first Abort table that has a referencing row or whose select fails, and sets
	/// the out values so Remove can report the linked rows.
	/// </summary>
	protected virtual TzCommandError CheckForAbort(TzDBManager dbm, out TzDataTable dtLinkedItems, out TzRemoveItem linkedRemoveItem, bool commitRemove)
	{
		dtLinkedItems = null;
		linkedRemoveItem = null;
		TzCommandError tzCommandError = TzCommandError.NoError;
		foreach (TzRemoveItem abortItem in AbortItems)
		{
			FillDBManager(dbm, abortItem);
			TzTableInfo tzTableInfo = TzTableProvider.Instance[abortItem.tableEnum];
			TzTableSettingsAttribute tzTableSettingsAttribute = TzTableProvider.Instance[abortItem.tableEnum].Settings;
			// Widens the selection to all columns and adds the secondary ident fields as foreign
			// fields, so the linked rows carry their identifying fields.
			dbm.SelFlt = dbm.SelFlt.All;
			dbm.FrnFlt = dbm.FrnFlt.Empty;
			object[] identFields = tzTableSettingsAttribute.IdentFields;
			foreach (Enum item in identFields)
			{
				if (tzTableInfo.FilterSecondary.Contains(item))
				{
					dbm.FrnFlt |= item;
				}
			}
			tzCommandError = dbm.dbSelect(out dtLinkedItems);
			if (tzCommandError != 0 || dtLinkedItems.Rows.Count > 0)
			{
				linkedRemoveItem = abortItem;
				return (tzCommandError == 0) ? GetRemoverProtocolError(commitRemove) : tzCommandError;
			}
		}
		return TzCommandError.NoError;
	}

	protected virtual TzCommandError CheckAutoDelete(TzDBManager dbm, out TzDataTable dtLinkedItems, out TzRemoveItem linkedRemoveItem, bool commitRemove)
	{
		dtLinkedItems = null;
		linkedRemoveItem = null;
		TzCommandError tzCommandError = TzCommandError.NoError;
		foreach (TzRemoveItem autoItem in AutoItems)
		{
			FillDBManager(dbm, autoItem);
			TzTableInfo tzTableInfo = TzTableProvider.Instance[autoItem.tableEnum];
			TzTableSettingsAttribute tzTableSettingsAttribute = TzTableProvider.Instance[autoItem.tableEnum].Settings;
			dbm.SelFlt = dbm.SelFlt.All;
			dbm.FrnFlt = dbm.FrnFlt.Empty;
			object[] identFields = tzTableSettingsAttribute.IdentFields;
			foreach (Enum item in identFields)
			{
				if (tzTableInfo.FilterSecondary.Contains(item))
				{
					dbm.FrnFlt |= item;
				}
			}
			tzCommandError = dbm.dbSelect(out dtLinkedItems);
			if (tzCommandError != 0)
			{
				return tzCommandError;
			}
			if (dtLinkedItems.Rows.Count > 0)
			{
				// Linked rows are removed by a nested remover that shares the root tables. When
				// committing, it deletes them before this remover's own rows, and on failure its
				// errors are copied into this protocol.
				TzRemover tzRemover = new TzRemover(dtLinkedItems.Export(), m_rootTables);
				tzCommandError = tzRemover.Remove(dbm.DBInfo, null, commitRemove);
				if (tzCommandError != 0)
				{
					foreach (TzErrorItem item2 in tzRemover.ErrorProtocol)
					{
						m_errorProtocol.Add(item2);
					}
					linkedRemoveItem = autoItem;
					return tzCommandError;
				}
			}
		}
		return TzCommandError.NoError;
	}

	/// <summary>
	/// For each Resolve table and field, updates the rows whose field holds one of the removed
	/// keys; the first failing update stops the pass.
	/// </summary>
	protected virtual TzCommandError CheckResolve(TzDBManager dbm)
	{
		TzCommandError tzCommandError = TzCommandError.NoError;
		foreach (TzRemoveItem resolveItem in ResolveItems)
		{
			foreach (Enum dependentField in resolveItem.dependentFields)
			{
				dbm.Table = resolveItem.tableEnum;
				dbm.SelFlt = dbm.SelFlt.Empty;
				foreach (IList value in values)
				{
					dbm.Criteria.GroupOperator(TzSQLGroupOperator.OR);
					dbm.Criteria.Add(dependentField, TzSQLOperator.In, value);
				}
				dbm.UpdFlt |= dependentField;
				tzCommandError = dbm.dbUpdate();
				if (tzCommandError != 0)
				{
					return tzCommandError;
				}
			}
		}
		return TzCommandError.NoError;
	}

	protected virtual TzCommandError Delete(TzDBManager dbm)
	{
		TzCommandError tzCommandError = TzCommandError.NoError;
		// Uses a remove item on the own table with its key as the only dependent field, so the
		// delete matches key IN each chunk.
		TzRemoveItem tzRemoveItem = new TzRemoveItem(TzTableProvider.Instance.GetTableEnum(m_settings.Name));
		tzRemoveItem.dependentFields.Add(m_settings.KeyEnum);
		FillDBManager(dbm, tzRemoveItem);
		tzCommandError = dbm.dbDelete();
		if (tzCommandError != 0)
		{
			return tzCommandError;
		}
		return TzCommandError.NoError;
	}
}
