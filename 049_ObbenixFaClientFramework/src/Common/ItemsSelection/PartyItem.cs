/*
 * Immutable party row for a selection list, mapped from a Party, with a Selected flag that raises
 * SelectedChanged when it really changes.
 */
namespace Obbenix.Fa.Client.Framework.Common.ItemsSelection;

using Obbenix.Fa.Client.Framework.Framework.LegacyServices;

public class PartyItem(
	int partyId,
	int partyNum,
	string? freePartyNum,
	string? partyName,
	string? shortName,
	bool isActive) : ISelectableItem<int>
{
	public static PartyItem Map(Party p)
	{
		return new PartyItem(
			p.Id,
			p.Number,
			p.FreeNumber,
			p.Name,
			p.ShortName,
			p.IsActive);
	}

	public int PartyId { get; } = partyId;

	public int PartyNum { get; } = partyNum;

	public string? FreePartyNum { get; } = freePartyNum;

	public string? PartyName { get; } = partyName;

	public string? ShortName { get; } = shortName;

	public bool IsActive { get; } = isActive;

	private bool? _selected;

	/// <summary>
	/// The selection key is PartyNum, not PartyId, so any IDs read from selected items are party
	/// numbers.
	/// </summary>
	public int ItemId => PartyNum;

	public bool? Selected
	{
		get => _selected;
		set
		{
			// Assigning the same value again raises no event; null, true and false are three
			// separate states.
			if (_selected == value) return;

			_selected = value;
			SelectedChanged?.Invoke(this, System.EventArgs.Empty);
		}
	}

	public event System.EventHandler? SelectedChanged;

	/// <summary>
	/// Falls back from PartyName to ShortName to the number, e.g. an empty name and short name with
	/// PartyNum 42 give "#42".
	/// </summary>
	public string DisplayName => string.IsNullOrEmpty(PartyName)
		? string.IsNullOrEmpty(ShortName)
			? $"#{PartyNum}"
			: ShortName!
		: PartyName!;

	/// <summary>
	/// Sets the flag in place, which can raise SelectedChanged, and returns the same instance so
	/// calls can chain, for example after Map.
	/// </summary>
	public PartyItem WithSelected(bool selected)
	{
		Selected = selected;
		return this;
	}
}
