/*
 * Pairs a category name with its localized DTO, and ToString shows only the name.
 */
using Obbenix.Fa.Rest.Client.Common;

namespace Obbenix.Fa.Client.Framework.Models.Common;

public record CategoryInfo(
	string Name,
	LocalizedStringDto Category
)
{
	public override string ToString()
	{
		return Name;
	}
}
