/*
 * Reads cost centers from one tree-view query and returns them three ways: as a flattened
 * hierarchy, as a flat list, or as a flat list without method-flagged entries. Every method sends
 * the same command, throws ApplicationException with the server's message on a failed status, and
 * drops rows flagged isProject. The tree path wraps rows as ITreeItem adapters and hands them to
 * TreeBuilderService. It then flattens the result depth-first, adding parent ids.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using IxtaVik;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices;
using Obbenix.Fa.Legacy.Client.Services.Helpers;

namespace Obbenix.Fa.Legacy.Client.Services;

public class CostCenterService : ICostCenterService
{
    private readonly ObbenixManager _manager;

    internal CostCenterService(ObbenixManager manager)
    {
        _manager = manager;
    }

    public async Task<IReadOnlyList<CostCenterTreeItem>> GetTree(CancellationToken cancellationToken = default)
    {
        using var sendQuery = new TzQuery(this, TzCommand.TZ_COST_READ_COSTCENTERTREEVIEW_QUERY);
        using var q = await _manager.TaskQuery(sendQuery, cancellationToken);

        if (!TzIxtaVikHelper.OK(q))
            throw new ApplicationException(q.GetErrorMessage(false));

        // Only isProject rows are filtered out here, so group rows and method rows stay in the
        // input to the tree.
        var nodesByGroup = TreeBuilderService<CostCenterTreeItemDataRow>.BuildTree(
            q.DS.Tables["CostCenter"]
            .AsEnumerable()
            .Where(x => !(bool)x["isProject"])
            .Select(x => new CostCenterTreeItemDataRow(x))
        );

        return MapTreeNodes(nodesByGroup);
    }

    private static IReadOnlyList<CostCenterTreeItem> MapTreeNodes(IEnumerable<TreeNode<CostCenterTreeItemDataRow>> nodes)
    {
        return nodes.SelectMany(item => MapCostCenterTreeViewNodes(item)).ToList();
    }

    public async Task<IReadOnlyList<CostCenter>> GetAll(bool withGroups = false, CancellationToken cancellationToken = default)
    {
        using var sendQuery = new TzQuery(this, TzCommand.TZ_COST_READ_COSTCENTERTREEVIEW_QUERY);
        using var q = await _manager.TaskQuery(sendQuery, cancellationToken);
        
        if (!TzIxtaVikHelper.OK(q))
            throw new ApplicationException(q.GetErrorMessage(false));

        // Group rows are dropped by default and kept when withGroups is true. Example: rows
        // (group, not project), (leaf, project) and (leaf, not project) give one result by default
        // and two with withGroups.
        return q.DS.Tables["CostCenter"]
            .AsEnumerable()
            .Where(dr => (withGroups || !(bool)dr["isGroup"]) && !(bool)dr["isProject"])
            .Select(dr => new CostCenter(
                (int)dr["costCenterId"],
                (string)dr["code"],
                (string)dr["name"],
                (string)dr["comment"],
                (bool)dr["isMethod"]))
            .ToList();
    }

    public async Task<IReadOnlyList<CostCenter>> GetWithoutMethod(bool withGroups = false, CancellationToken cancellationToken = default)
    {
        using var sendQuery = new TzQuery(this, TzCommand.TZ_COST_READ_COSTCENTERTREEVIEW_QUERY);
        using var q = await _manager.TaskQuery(sendQuery, cancellationToken);
        
        if (!TzIxtaVikHelper.OK(q))
            throw new ApplicationException(q.GetErrorMessage(false));

        // Uses the same filter as GetAll and also excludes isMethod rows, so each returned
        // CostCenter carries isMethod false.
        return q.DS.Tables["CostCenter"]
            .AsEnumerable()
            .Where(dr => (withGroups || !(bool)dr["isGroup"]) && !(bool)dr["isProject"] && !(bool)dr["isMethod"])
            .Select(dr => new CostCenter(
                (int)dr["costCenterId"],
                (string)dr["code"],
                (string)dr["name"],
                (string)dr["comment"],
                (bool)dr["isMethod"]))
            .ToList();
    }

    /// <summary>
    /// Flattens depth-first: the node comes first, then each child subtree with this node's
    /// costCenterId as its parentId, so roots have a null parent. The last constructor argument is
    /// always null here. A DBNull comment throws on the string cast.
    /// </summary>
    private static IEnumerable<CostCenterTreeItem> MapCostCenterTreeViewNodes(TreeNode<CostCenterTreeItemDataRow> node, int? parentId = null)
    {
        var items = new List<CostCenterTreeItem>
        {
            new(
                (int)node.Item.DataRow["costCenterId"],
                (string)node.Item.DataRow["code"],
                (string)node.Item.DataRow["name"],
                (string)node.Item.DataRow["comment"],
                (bool)node.Item.DataRow["isMethod"],
                (bool)node.Item.DataRow["isGroup"],
                (int)node.Item.DataRow["groupFID"],
                parentId,
                null
            )
        };

        return items.Concat(node.Children.SelectMany(child => MapCostCenterTreeViewNodes(child, 
            (int)node.Item.DataRow["costCenterId"])));
    }

    /// <summary>
    /// Gives TreeBuilderService the id, group and parent columns of a cost center row. The row
    /// itself stays reachable through DataRow for the mapping.
    /// </summary>
    private class CostCenterTreeItemDataRow : ITreeItem
    {
        private DataRow _dr;

        public CostCenterTreeItemDataRow(DataRow dr)
        {
            _dr = dr;
        }

        public DataRow DataRow => _dr;
        public int Id => (int)_dr["costCenterId"];
        public int GroupId => (int)_dr["groupFID"];
        public int ParentId => (int)_dr["parentFID"];
    }
}
