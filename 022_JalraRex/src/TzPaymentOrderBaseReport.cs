/*
 * Extends the payment report filter with creator, sender and file path text fields and sorts the
 * payment query by party name. CreateFilter adds these fields to a new filter, while GetFilter
 * adds only the ones a loaded filter row is missing, each starting as an empty string.
 */
using System;
using System.Data;
using System.Linq;

namespace JalraRex
{
	internal abstract class TzPaymentOrderBaseReport : TzPaymentBaseReport
	{
		internal override IxtaVik.TzCommandError CreateFilter(TzNetClient TZ_CI)
		{
			IxtaVik.TzCommandError retval;

			if ((retval = base.CreateFilter(TZ_CI)) != IxtaVik.TzCommandError.NoError)
				return retval;

			// Runs only after the base filter succeeded, so row 0 already exists.
			m_reportFilter.Columns.Add("creator", typeof(string));
			m_reportFilter.Columns.Add("sender", typeof(string));
			m_reportFilter.Columns.Add("filePath", typeof(string));

			DataRow row = m_reportFilter.Rows[0];
			row["creator"] = string.Empty;
			row["sender"] = string.Empty;
			row["filePath"] = string.Empty;


			return IxtaVik.TzCommandError.NoError;
		}

		internal override IxtaVik.TzCommandError GetFilter(TzNetClient TZ_CI, DataTable dtFilter)
		{
			IxtaVik.TzCommandError retval;

			if ((retval = base.GetFilter(TZ_CI, dtFilter)) != IxtaVik.TzCommandError.NoError)
				return retval;

			// Adding only missing columns keeps values that a loaded filter row already holds.
			if (!m_reportFilter.Columns.Contains("creator"))
			{
				m_reportFilter.Columns.Add("creator", typeof(string));
				m_reportFilter.Rows[0]["creator"] = string.Empty;
			}

			if (!m_reportFilter.Columns.Contains("sender"))
			{
				m_reportFilter.Columns.Add("sender", typeof(string));
				m_reportFilter.Rows[0]["sender"] = string.Empty;
			}

			if (!m_reportFilter.Columns.Contains("filePath"))
			{
				m_reportFilter.Columns.Add("filePath", typeof(string));
				m_reportFilter.Rows[0]["filePath"] = string.Empty;
			}

			return retval;
		}

		protected override IxtaVik.TzCommandError OnFillDbManager(TzNetClient TZ_CI, IxtaVik.TzDBManager dbm)
		{
			// The order is added to the same manager GetDataMember then uses for the payment
			// select, so payments come back sorted by party name.
			dbm.Order.Add(IxtaVik.TzPaymentFrnFilter.PartyName);
			return IxtaVik.TzCommandError.NoError;
		}

		internal override bool Singleton => true;
	}
}
