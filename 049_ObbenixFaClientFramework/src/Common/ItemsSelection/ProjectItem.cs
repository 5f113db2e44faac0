/*
 * Immutable project row for a selection list, mapped from a Project, keyed by ProjectId, with a
 * Selected flag that raises SelectedChanged on a real change.
 */
namespace Obbenix.Fa.Client.Framework.Common.ItemsSelection;

using Obbenix.Fa.Client.Framework.Framework.LegacyServices;

public class ProjectItem(
	int projectId,
	string code,
	string name,
	string? comment,
	System.DateTime startDate,
	System.DateTime endDate,
	bool isInactive) : ISelectableItem<int>
{
	public static ProjectItem Map(Project p)
	{
		return new ProjectItem(
			p.Id,
			p.Code,
			p.Name,
			p.Comment,
			p.StartDate,
			p.EndDate,
			p.IsInactive);
	}

	public int ProjectId { get; } = projectId;

	public string Code { get; } = code;

	public string Name { get; } = name;

	public string? Comment { get; } = comment;

	public System.DateTime StartDate { get; } = startDate;

	public System.DateTime EndDate { get; } = endDate;

	public bool IsInactive { get; } = isInactive;

	/// <summary>
	/// Inverts IsInactive, so it matches the IsActive shape the other selectable items have.
	/// </summary>
	public bool IsActive => !IsInactive;

	private bool? _selected;

	public int ItemId => ProjectId;

	public bool? Selected
	{
		get => _selected;
		set
		{
			// The early return keeps a repeated assignment from raising SelectedChanged.
			if (_selected == value) return;

			_selected = value;
			SelectedChanged?.Invoke(this, System.EventArgs.Empty);
		}
	}

	/// <summary>
	/// Always joins code and name, e.g. code "P01" and name "Audit" give "P01 - Audit", even when
	/// Name is empty.
	/// </summary>
	public string DisplayName => Code + " - " + Name;
	public event System.EventHandler? SelectedChanged;
}
