/*
 * Collects the "id" values of the COA, COATreeView, AccountArea and FiscalYear tables of a DataSet
 * into four lists; FixTag holds three plain integers.
 */
using System.Collections;
using System.Collections.Generic;
using System.Data;
using IxtaVik;
using StringDictionary = System.Collections.Generic.Dictionary<string, object>;

namespace JalraRex
{
	public class TzExportDataFilter
	{
		public ArrayList FiscalYear_IDs = new ArrayList();
		public ArrayList COA_IDs = new ArrayList();
		public ArrayList COATreeView_Types = new ArrayList();
		public ArrayList AccountArea_IDs = new ArrayList();

		/// <summary>
		/// Each list is cleared before it is refilled, and a missing table leaves its list empty
		/// instead of throwing.
		/// </summary>
		public void Fill(DataSet ds)
		{
			DataTable dtCOA = ds.Tables["COA"];
			this.COA_IDs.Clear();

			if (dtCOA != null)
			{
				foreach (DataRow dr in dtCOA.Rows)
					this.COA_IDs.Add(dr["id"]);
			}

			DataTable dtCOATreeView = ds.Tables["COATreeView"];
			this.COATreeView_Types.Clear();

			if (dtCOATreeView != null)
			{
				foreach (DataRow dr in dtCOATreeView.Rows)
					this.COATreeView_Types.Add(dr["id"]);
			}

			DataTable dtAA = ds.Tables["AccountArea"];
			this.AccountArea_IDs.Clear();

			if (dtAA != null)
			{
				foreach (DataRow dr in dtAA.Rows)
					this.AccountArea_IDs.Add(dr["id"]);
			}

			DataTable dtFY = ds.Tables["FiscalYear"];
			this.FiscalYear_IDs.Clear();

			if (dtFY != null)
			{
				foreach (DataRow dr in dtFY.Rows)
					this.FiscalYear_IDs.Add(dr["id"]);
			}
		}
	}

	public class FixTag
	{
		public int intData1;
		public int intData2;
		public int dbID;
	}
}
