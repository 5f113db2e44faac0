/*
 * A PDF-type report adds PDF content, PDF path, header-flag and footer columns to the base filter,
 * and supplies an empty data table. CreateFilter stops at any error from the base version before
 * changing the filter.
 */
using System.Data;
using JalraRex.Interface;
using JalraRex.Base;
using IxtaVik;

namespace JalraRex.Action.Reports.Document
{
    class TzPdfDocumentReport : TzReportBase
    {
        internal override TzReportType Type => TzReportType.PDF;

        internal override TzCommandError CreateFilter(TzNetClient TZ_CI)
        {
            var ret = base.CreateFilter(TZ_CI);

            if (ret != TzCommandError.NotError)
                return ret;

            m_reportFilter.Columns.Add("pdf", typeof(byte[]));
            m_reportFilter.Columns.Add("pdfPath", typeof(string));

            m_reportFilter.Columns.Add("showHeader", typeof(bool));

            // The footer column is added only when the base filter lacks it, so an existing footer
            // value is kept. A new column gets an empty string in the first row instead of DBNull.
            if (!m_reportFilter.Columns.Contains("footer"))
            {
                m_reportFilter.Columns.Add("footer", typeof(string));
                m_reportFilter.Rows[0]["footer"] = string.Empty;
            }

            FilterRow["showHeader"] = false;

            return TzCommandError.NotError;
        }

        internal override TzCommandError GetDataMember(TzNetClient TZ_CI)
        {
            // No data rows are produced: the data member is an empty table named Empty.
            m_dataMember = new DataTable("Empty");
            return TzCommandError.NotError;
        }

    }
}
