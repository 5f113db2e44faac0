/*
 * Keeps the checkbox state of each group in an account tree in line with its children across
 * repeated Apply calls. Apply first pushes the state of any group the user changed since the last
 * pass down to its whole subtree. It then recomputes every group bottom-up from its children.
 * Finally it records those computed states, so the next pass can tell a user toggle from a value
 * it derived itself. Reset drops the list and all recorded states.
 */
using System.Collections.Generic;
using System.Linq;
using Obbenix.Fa.Client.Framework.Common.Model;

namespace Obbenix.Fa.Client.Framework.Common.ItemsSelection;

public sealed class AccountTreeSelection
{
    private IReadOnlyList<AccountTreeItemModel>? _items;

    /// <summary>
    /// Maps each group id to the state this class last computed for it; IsToggledByUser compares
    /// the current Selected against this value.
    /// </summary>
    private readonly Dictionary<int, bool?> _derivedStates = new();

    public void Reset()
    {
        _items = null;
        _derivedStates.Clear();
    }

    public void Apply(IReadOnlyList<AccountTreeItemModel> items)
    {
        // A different list instance makes the recorded states meaningless, so they are cleared;
        // the same instance keeps them.
        if (!ReferenceEquals(_items, items))
        {
            _items = items;
            _derivedStates.Clear();
        }

        var groups = items
            .Where(x => x.Nodes is { Count: > 0 })
            .ToArray();

        foreach (var group in groups)
        {
            // Toggled groups are pushed down before derivation, so their children already hold the
            // new value when parents are recomputed from them.
            if (IsToggledByUser(group))
                Select(group, group.Selected ?? false);
        }

        var derived = new HashSet<int>();
        foreach (var item in groups)
            Derive(item, derived);

        foreach (var item in groups)
            _derivedStates[item.Id] = item.Selected;
    }

    private bool IsToggledByUser(AccountTreeItemModel group)
    {
        // An indeterminate (null) group never counts as toggled.
        if (group.Selected is not { } selected)
            return false;

        // With no record, a group counts as toggled only when it is true.
        if (!_derivedStates.TryGetValue(group.Id, out var derived))
            return selected;

        // Example: recorded null and now true means toggled; recorded true and now true means not
        // toggled.
        return !(selected == derived);
    }

    private static void Select(AccountTreeItemModel item,
                               bool selected)
    {
        item.Selected = selected;

        if (item.Nodes is null)
            return;

        foreach (var child in item.Nodes)
            Select(child, selected);
    }

    private static void Derive(AccountTreeItemModel group,
                               HashSet<int> derived)
    {
        // Add returns false for an id seen before, so a group reached both from the list and as a
        // child is derived once.
        if (!derived.Add(group.Id))
            return;

        foreach (var child in group.Nodes!.Where(x => x.Nodes is { Count: > 0 }))
            Derive(child, derived);

        // Example: children true,true give true; true,false give null; false,false give false; any
        // null child gives null.
        group.Selected = group.Nodes!.All(x => x.Selected is true)
                         ? true
                         : group.Nodes!.Any(x => x.Selected is not false)
                             ? null
                             : false;
    }
}
