/*
 * Category record with Id and Name fixed at construction, plus settable display state.
 */
using System;
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

namespace Obbenix.Fa.Client.Framework.Models.Cockpit;

public record CockpitCategory(
	Guid Id,
	string Name
)
{
	/// <summary>
	/// These settable properties also count in record value equality.
	/// </summary>
	public int Index { get; set; }

	public bool IsSelected { get; set; }
	public bool IsDefault { get; set; }

	public int CockpitCount { get; set; }

	public bool IsDeleted { get; set; }

	public LocalizedString LocalizedString { get; set; }
}
