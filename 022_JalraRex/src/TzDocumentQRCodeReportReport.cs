/*
 * Lists documented postings of the current fiscal year as document number, date and trimmed
 * booking text, for a report whose filter also holds offsets, a size and a demo switch.
 * GetDataMember chooses postings by an explicit list of transaction IDs, by demo mode or by the
 * posting search view, in that order of priority.
 */
using System;
using System.Collections;
using System.Data;
using System.Linq;

using IxtaVik;

namespace JalraRex
{
	internal class TzDocumentQRCodeReportReport : TzGLReport
	{

		protected override bool HasAdditionalTitle
		{
			get
			{
				return false;
			}
		}


		internal override TzReportType Type
		{
			get
			{
				return TzReportType.DocumentQRCode;
			}
		}


		internal override TzCommandError CreateFilter(TzNetClient TZ_CI)
		{
			TzCommandError tzResult = base.CreateFilter(TZ_CI);
			if (tzResult != 0)
				return tzResult;

			// Sets default values for the filter's layout numbers, and demo mode starts switched
			// on.
			m_reportFilter.Columns.Add("offsetX", typeof (int));
			m_reportFilter.Columns.Add("offsetY", typeof (int));
			m_reportFilter.Columns.Add("height", typeof (int));
			m_reportFilter.Columns.Add("width", typeof (int));
			m_reportFilter.Columns.Add("demoMode", typeof (bool));


			DataRow drFilter = m_reportFilter.Rows[0];
			drFilter["offsetX"] = 6;
			drFilter["offsetY"] = 6;
			drFilter["height"] = 25;
			drFilter["width"] = 50;
			drFilter["demoMode"] = true;

			return tzResult;
		}

		private bool DemoMode
		{
			get
			{
				// Gives false when the column is missing or null, so filters without demoMode
				// don't fail here.
				return
					m_reportFilter.Columns.Contains("demoMode") &&
					!m_reportFilter.Rows[0].IsNull("demoMode") &&
					(bool)m_reportFilter.Rows[0]["demoMode"];
			}
		}

		internal override TzCommandError GetDataMember(TzNetClient TZ_CI)
		{
			TzCommandError tzResult = TzCommandError.eNone;

			ArrayList cTransactionIDs = null;
			if (m_reportFilter.Columns.Contains("transactionIDs"))
			{
				// Takes comma-separated values, skips any that don't parse as a Guid, and removes
				// Guid.Empty; for example "x,<valid>,<empty>" yields one ID.
				cTransactionIDs = new ArrayList(m_reportFilter.Rows[0]["transactionIDs"].ToString().Split(",").Where(x =>
				{
					Guid tmp;
					return Guid.TryParse(x, out tmp);
				}).Select(Guid.Parse).Where(x => x != Guid.Empty).ToList());
			}

			TzDataTable dtPostings;
			TzDBDataViewManager dataView = null;
			tzResult = TzDBDataViewManager.GetInstance(TZ_CI, TzDataViewEnum.PostingSearchView, ref dataView);
			if (tzResult != 0)
				return tzResult;

			TzDBManager dbManager = new TzDBManager(TZ_CI, TzTable.Posting);
			dbManager.Criteria.Add(TzPostingFrnFilter.FiscalYearFID, TzSQLOperator.Equal, TZ_CI.FiscalYearID, true);
			dbManager.Criteria.Add(TzPostingFilter.DocStateFID, TzSQLOperator.Equal, (int) TzDocStateFilter.DocStates.Documentated,
				true);
			// A non-empty ID list wins. Demo mode then returns only the latest posting by posting
			// index, and otherwise the search view sets the selection.
			if (cTransactionIDs != null && cTransactionIDs.Count > 0)
				dbManager.Criteria.Add(TzPostingFilter.TransactionID, TzSQLOperator.In,
					cTransactionIDs, true);
			else if (DemoMode)
			{
				dbManager.Order.Add(TzPostingFrnFilter.PostingIndex, SortOrder.Descending);
				dbManager.TopValue = 1;
			}
			else
			{
				tzResult = dataView.FillDBManager(dbManager, false);
				if(tzResult != 0)
					return tzResult;
			}

			dbManager.SelFlt = dbManager.SelFlt.Empty |
				TzPostingFilter.BookingText;
			dbManager.FrnFlt = dbManager.FrnFlt.Empty |
				TzPostingFrnFilter.DocNum |
				TzPostingFrnFilter.DocDate;
			tzResult = dbManager.dbSelect(out dtPostings);
			if (tzResult != 0)
				return tzResult;

			// Adds one output row per returned posting row.
			m_dataMember = new DataTable("Transaction");
			m_dataMember.Columns.Add("docNum", typeof (int));
			m_dataMember.Columns.Add("docDate", typeof (DateTime));
			m_dataMember.Columns.Add("text", typeof (string));
			foreach (TzDataRow drPosting in dtPostings.Rows)
			{
				DataRow dr = m_dataMember.NewRow();
				m_dataMember.Rows.Add(dr);
				dr["docNum"] = drPosting[TzPostingFrnFilter.DocNum].IntValue;
				dr["docDate"] = drPosting[TzPostingFrnFilter.DocDate].DateValue;
				dr["text"] = drPosting[TzPostingFilter.BookingText].StringTrimValue;
			}

			return tzResult;
		}
	}
}
