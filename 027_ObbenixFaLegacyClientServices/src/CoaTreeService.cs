/*
 * Builds chart-of-accounts tree views per account area and saves a tree node's default expanded
 * state. GetAccountAreaTrees sends the chart id and the requested area ids as parameter tables.
 * For each area row in the reply, it selects that area's "COATreeView" rows and wraps them as
 * ITreeItem adapters. TreeBuilderService then assembles the hierarchy, which is flattened
 * depth-first into CoaTreeItem records that carry their parent ids.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using IxtaVik;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.Coas;
using Obbenix.Fa.Legacy.Client.Services.Helpers;
using AccountAreaType = Obbenix.Fa.Rest.Client.Services.Coas.AccountAreaType;

namespace Obbenix.Fa.Legacy.Client.Services;

internal class CoaTreeService : ICoaTreeService
{
    private readonly ObbenixManager _manager;

    internal CoaTreeService(ObbenixManager manager)
    {
        _manager = manager;
    }

    public async Task<IReadOnlyList<AccountAreaTree>> GetAccountAreaTrees(int coaId, int[] accountAreaIds, CancellationToken cancellationToken = default)
    {
        using var sendQuery = new TzQuery(this, TzCommand.TZ_COA_READ_ACCOUNTGROUP_COATREE_FILTERED_QUERY);
        var parameter = sendQuery.DS.Tables.Add("COA");
        parameter.Columns.Add("coaID", typeof(int));
        parameter.Rows.Add(coaId);

        // Each requested area id becomes one row, so an empty array sends an empty table.
        var parameterAreas = sendQuery.DS.Tables.Add("AccountArea");
        parameterAreas.Columns.Add("accountAreaId", typeof(int));
        foreach(var accArea in accountAreaIds)
        {
            parameterAreas.Rows.Add(accArea);
        }

        using var q = await _manager.TaskQuery(sendQuery, cancellationToken);
        
        if (!TzIxtaVikHelper.OK(q))
            throw new ApplicationException(q.GetErrorMessage(false));

        var trees = q.DS.Tables["COATreeView"];
        var areas = q.DS.Tables["AccountArea"];
        var results = new List<AccountAreaTree>();

        // The loop follows the reply's "AccountArea" rows, not the requested ids, so the results
        // match the server's order and count. The reply column is read as accAreaId, while the
        // request column is named accountAreaId.
        foreach (DataRow drAccountArea in areas.Rows)
        {
            var nodesByGroup = TreeBuilderService<CoaTreeItemDataRow>.BuildTree(
                trees.AsEnumerable().Where(x => (int)x["accAreaFID"] == (int)drAccountArea["accAreaId"])
                .Select(x => new CoaTreeItemDataRow(x))
            );

            var allItems = MapTreeNodes(nodesByGroup);

            // A true balanceOrNominal maps to Balance and a false one to Nominal.
            results.Add(new(
                (int)drAccountArea["accAreaId"],
                (string)drAccountArea["name"],
                ((bool)drAccountArea["balanceOrNominal"] ? AccountAreaType.Balance : AccountAreaType.Nominal),
                allItems
            ));
        }

        return results;
    }

    public async Task SaveDefaultState(int coaId, int coaTreeItemId, bool expanded, CancellationToken cancellationToken = default)
    {
        using var sendQuery = new TzQuery(this, TzCommand.TZ_COA_SAVE_COA_TREE_VIEW_STATE);
        var parameterState = sendQuery.DS.Tables.Add("COATreeViewState");
        parameterState.Columns.Add("coaTreeViewFID", typeof(int));
        parameterState.Columns.Add("coaFID", typeof(int));
        parameterState.Columns.Add("state", typeof(bool));
        // The Rows.Add values must follow the Columns.Add order above: tree item id, chart id,
        // expanded flag.
        parameterState.Rows.Add(coaTreeItemId, coaId, expanded);
        
        using var q = await _manager.TaskQuery(sendQuery, cancellationToken);

        if (!TzIxtaVikHelper.OK(q))
            throw new ApplicationException(q.GetErrorMessage(false));
    }

    private IReadOnlyList<CoaTreeItem> MapTreeNodes(IEnumerable<TreeNode<CoaTreeItemDataRow>> nodes)
    {
        return nodes
            .SelectMany(item => MapAccountGroupNodes(item))
            .ToList();
    }

    /// <summary>
    /// Emits this node first, then each child's subtree in order, passing this node's coaTreeViewId
    /// as the children's parentId; roots get null. Example: root 10 has children 11 and 12, and 11
    /// has child 13; the output is 10(null), 11(10), 13(11), 12(10). A null isInactiv reads as
    /// false, and an accountFID of -1 becomes null.
    /// </summary>
    private static IEnumerable<CoaTreeItem> MapAccountGroupNodes(TreeNode<CoaTreeItemDataRow> node, int? parentId = null)
    {
        var items = new List<CoaTreeItem>
        {
            new(
                (int)node.Item.DataRow["coaTreeViewId"],
                (string)node.Item.DataRow["code"],
                (string)node.Item.DataRow["name"],
                (CoaTreeItemType)(byte)node.Item.DataRow["type"],
                (int)node.Item.DataRow["groupID"],
                !node.Item.DataRow.IsNull("isInactiv") && (bool)node.Item.DataRow["isInactiv"],
                (int)node.Item.DataRow["accountFID"] == -1 ? null : (int)node.Item.DataRow["accountFID"],
                parentId,
                (bool)node.Item.DataRow["defState"]
            )
        };

        return items.Concat(node.Children.SelectMany(child => MapAccountGroupNodes(child, (int)node.Item.DataRow["coaTreeViewId"])));
    }

    /// <summary>
    /// Exposes a COATreeView row to TreeBuilderService through its id, group and parent columns,
    /// and keeps the row for the later mapping.
    /// </summary>
    private class CoaTreeItemDataRow : ITreeItem
    {
        private DataRow _dr;

        public CoaTreeItemDataRow(DataRow dr)
        {
            _dr = dr;
        }

        public DataRow DataRow => _dr;
        public int Id => (int)_dr["coaTreeViewId"];
        public int GroupId => (int)_dr["groupID"];
        public int ParentId => (int)_dr["parentID"];
    }
}
