// Stand-in for DevExpress.Data (sort orders, unbound column types, sort and summary kinds): only what the
// desktop parts call.
namespace DevExpress.Data
{
    public enum ColumnSortOrder { None, Ascending, Descending }

    public enum UnboundColumnType { Bound, Integer, Decimal, DateTime, String, Boolean, Object }

    public enum SummaryItemType { Sum, Min, Max, Count, Average, Custom, None }

}
