using System.Data;
using IxtaVik;
using JalraRex;

namespace UnitTests.JalraRex;

/// <summary>The reports over the chart of accounts: which items of the chart's tree a report shows, and under which name.</summary>
public class COAReportTreeTests
{
    private static readonly string TypeColumn = TzAttributProvider.GetName(TzCOATreeViewFilter.eItemType);
    private static readonly string ParentColumn = TzAttributProvider.GetName(TzCOATreeViewFilter.tvFatherID);
    private static readonly string NameColumn = TzAttributProvider.GetName(TzCOATreeViewFilter.Name);
    private static readonly string Name2Column = TzAttributProvider.GetName(TzCOATreeViewFilter.Name2);

    private static DataTable Tree()
    {
        var tree = new DataTable("COATreeView");
        tree.Columns.Add("coaTreeViewID", typeof(int));
        tree.Columns.Add(TypeColumn, typeof(int));
        tree.Columns.Add(ParentColumn, typeof(int));
        tree.Columns.Add(NameColumn, typeof(string));
        tree.Columns.Add(Name2Column, typeof(string));
        tree.Columns.Add("balance", typeof(decimal));
        tree.Columns.Add("prevBalance", typeof(decimal));
        void Add(int id, TzTreeItemType type, int parent, string name, decimal balance, decimal prevBalance = 0m, string name2 = "") =>
            tree.Rows.Add(id, (int)type, parent, name, name2, balance, prevBalance);
        Add(1, TzTreeItemType.AccountGroup, 0, "Liquid assets", 100m);
        Add(2, TzTreeItemType.Account, 1, "Bank", 100m);
        Add(3, TzTreeItemType.Account, 1, "Cash", 0m, prevBalance: 5m);
        Add(4, TzTreeItemType.AccountGroup, 0, "No accounts", 0m);
        Add(5, TzTreeItemType.AccountGroup, 0, "Stock", 0m);
        Add(6, TzTreeItemType.Account, 5, "Goods", 0m);
        Add(7, TzTreeItemType.Result, 0, "Profit", 0m);
        Add(8, TzTreeItemType.Comment, 0, "Notes", 0m);
        Add(9, TzTreeItemType.Account, 1, "Credit card", -40m, name2: "Credit card debt");
        return tree;
    }

    private static DataRow Filter(bool zeroAccount, bool zeroGroup, bool zeroCounter, bool emptyItem)
    {
        var filter = new DataTable("ReportFilter");
        filter.Columns.Add("inclZeroAccount", typeof(bool));
        filter.Columns.Add("inclZeroGroup", typeof(bool));
        filter.Columns.Add("inclZeroCounterResult", typeof(bool));
        filter.Columns.Add("inclEmptyItem", typeof(bool));
        return filter.Rows.Add(zeroAccount, zeroGroup, zeroCounter, emptyItem);
    }

    private static int[] Shown(DataTable tree) => tree.Rows.Cast<DataRow>().Select(r => (int)r["coaTreeViewID"]).ToArray();

    [Theory]
    // Zero accounts and zero groups hidden, zero results kept: the empty group and the group
    // whose only account is zero go; an account zero now but not last year stays.
    [InlineData(false, false, true, false, new[] { 1, 2, 3, 7, 8, 9 })]
    // Zero groups shown: the group with a (zero) account stays, the group with no account at all
    // still goes unless empty items are asked for.
    [InlineData(false, true, true, false, new[] { 1, 2, 3, 5, 7, 8, 9 })]
    [InlineData(true, true, false, true, new[] { 1, 2, 3, 4, 5, 6, 8, 9 })]
    public void RowsTheFilterHidesAreLeftOut(bool zeroAccount, bool zeroGroup, bool zeroCounter, bool emptyItem, int[] expected)
    {
        DataTable tree = Tree();
        TzGLCOABaseReport.RemoveEmptyRows(tree, Filter(zeroAccount, zeroGroup, zeroCounter, emptyItem), new[] { "balance", "prevBalance" });
        Assert.Equal(expected, Shown(tree));
    }

    [Fact]
    public void AnItemWithANegativeAmountShowsItsSecondName()
    {
        DataTable tree = Tree();
        TzGLCOABaseReport.SetReportNames(tree, "balance");
        Assert.Equal("Credit card debt", tree.Rows[8]["reportName"]);
        Assert.Equal("Bank", tree.Rows[1]["reportName"]);
        // Without a second name the name stays.
        tree.Rows[1]["balance"] = -1m;
        TzGLCOABaseReport.SetReportNames(tree, "balance");
        Assert.Equal("Bank", tree.Rows[1]["reportName"]);
    }

    /// <summary>Rows of the chart's tree as the server loads them, all in column 1.</summary>
    private static TzDataTable Layout(params (int id, string code, int group, int previous, int layout)[] rows)
    {
        var tree = new TzDataTable(TzTable.COATreeView);
        foreach (var (id, code, group, previous, layout) in rows)
        {
            var row = tree.NewRow();
            row.ID = id;
            row[TzCOATreeViewFilter.tvCode].Value = code;
            row[TzCOATreeViewFilter.tvFatherID].Value = group;
            row[TzCOATreeViewFilter.tvPreviousID].Value = previous;
            row[TzCOATreeViewFilter.tvFmtID].Value = layout;
            row[TzCOATreeViewFilter.tvColumnID].Value = 1;
            tree.Rows.Add(row);
        }
        return tree;
    }

    [Fact]
    public void TwoRowsNamingEachOtherAsPredecessorAreKeptBesideTheHeadAndReported()
    {
        TzDataTable sorted = CoaTreeBuilder.Sort(Layout((1, "1000", 0, 0, 1), (2, "1010", 0, 3, 1), (3, "1020", 0, 2, 1)), null, out bool errors);
        Assert.True(errors);
        Assert.Equal(3, sorted.Rows.Count);
    }

    [Fact]
    public void ARowWithoutLayoutWhoseGroupIsMissingIsKept()
    {
        TzDataTable sorted = CoaTreeBuilder.Sort(Layout((1, "1000", 0, 0, 1), (4, "2000", 99, 0, -1)), null, out _);
        Assert.Equal(2, sorted.Rows.Count);
    }
}
