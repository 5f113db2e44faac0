namespace Obbenix.Fa.Legacy.Client.Services.Helpers;

/// <summary>A row of a tree the server sends as a flat table: its id and its parent's id.</summary>
internal interface ITreeItem
{
    int Id { get; }
    int GroupId { get; }
    int ParentId { get; }
}

internal class TreeNode<T> where T : ITreeItem
{
    public TreeNode(T item)
    {
        Item = item;
    }

    public T Item { get; }

    public List<TreeNode<T>> Children { get; } = new();
}

/// <summary>Builds the tree of flat rows: a row hangs under the row whose id is its parent id.</summary>
internal static class TreeBuilderService<T> where T : ITreeItem
{
    /// <summary>The roots (rows whose parent is no row of the set) with their subtrees, in the rows' order.</summary>
    public static IReadOnlyList<TreeNode<T>> BuildTree(IEnumerable<T> items)
    {
        var nodes = items.Select(item => new TreeNode<T>(item)).ToList();
        var byId = new Dictionary<int, TreeNode<T>>();
        foreach (var node in nodes)
            byId[node.Item.Id] = node;

        var roots = new List<TreeNode<T>>();
        foreach (var node in nodes)
        {
            if (node.Item.ParentId != node.Item.Id && byId.TryGetValue(node.Item.ParentId, out var parent))
                parent.Children.Add(node);
            else
                roots.Add(node);
        }

        return roots;
    }
}
