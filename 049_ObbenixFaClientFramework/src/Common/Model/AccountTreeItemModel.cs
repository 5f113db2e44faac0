/*
 * Holds one selectable node of an account tree, with a parent link in ParentNode and children in
 * Nodes. Listeners on SelectedChanged are notified only when the nullable Selected value actually
 * changes.
 */
using System;
using System.Collections.Generic;
using Obbenix.Fa.Client.Framework.Common.ItemsSelection;
using Obbenix.Fa.Client.Framework.Framework.LegacyServices.Coas;
using Obbenix.Fa.Rest.Client.Services.Coas;

namespace Obbenix.Fa.Client.Framework.Common.Model;

public record AccountTreeItemModel : ISelectableItem<string>
{
    public int Id { get; init; }
    /// <summary>
    /// A null Code yields an empty string, so the selection key is never null.
    /// </summary>
    public string ItemId => Code ?? string.Empty;
    public string? Code { get; init; }
    public required string Name { get; init; }
    public CoaTreeItemType? Type { get; init; }
    public AccountAreaType Category { get; init; }

    public int GroupId { get; init; }
    public bool IsInactive { get; set; }
    public int? ParentId { get; init; }
    public string Label { get => string.IsNullOrWhiteSpace(Code) ? Name : Code + " - " + Name; }
    public int? AccountId { get; init; }

    public event EventHandler? SelectedChanged;

    private bool? _selected = false;
    public bool? Selected
    {
        get => _selected;
        set
        {
            // Assigning the current value, including null over null, raises no event.
            if (_selected != value)
            {
                _selected = value;
                SelectedChanged?.Invoke(this, EventArgs.Empty);
            }
        }
    }
    public AccountTreeItemModel? ParentNode { get; set; }
    public List<AccountTreeItemModel>? Nodes { get; set; }
}
