/*
 * Immutable record describing a selectable account area by id, name and type.
 */
using Obbenix.Fa.Rest.Client.Services.Coas;

namespace Obbenix.Fa.Client.Framework.Models.Cockpit;

public record CockpitAccountArea(
	int Id,
	string Name,
	bool IsSelected,
	AccountAreaType AccountAreaType
);
