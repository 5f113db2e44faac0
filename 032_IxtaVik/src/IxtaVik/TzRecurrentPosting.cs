/*
 * Wraps one template posting row with typed accessors. GetPostingDataRow exports the row, renames
 * the exported table to the Posting table's name and imports its first row into a new Posting row.
 * It then copies this row's Guid, so the result keeps the template's Guid.
 */
namespace IxtaVik
{
	using System.Data;

	internal class TzRecurrentPosting: TzRecurrentPostingDataRow
	{
		public TzRecurrentPosting(TzDataRow drPosting)
		{
			Import(drPosting);
		}

		public Boolean IsDebit => this[TzRecurrentPostingFilter.isDebit].BooleanValue;

		public decimal Amount => this[TzRecurrentPostingFilter.amount].DecimalValue;

		public decimal FCAmount => this[TzRecurrentPostingFilter.fcAmount].DecimalValue;

		public Int32 AccountFID => this[TzRecurrentPostingFilter.accountFID].IntValue;

		public TzDataRow GetPostingDataRow()
		{
			TzDataRow dr = new TzDataRow(TzTable.Posting);
			DataTable dt = ExportToDataTable();
			dt.TableName = TzTableProvider.Instance.GetTableName(TzTable.Posting);
			dr.Import(dt.Rows[0], false);
			dr.Guid = this.Guid;
			return dr;
		}
	}
}
