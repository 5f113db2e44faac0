/*
 * Positional record bundling a cockpit item's texts, category, favourite and default flags with
 * its parent view model.
 */
using Obbenix.Fa.Client.Framework.Presentation.BaseClasses;

namespace Obbenix.Fa.Client.Framework.Presentation.Cockpit.Settings;

public record CockpitItemViewModel(ViewModelBase ParentModel, Guid Id, string Title, string SubTitle, string Description, string Category, Guid CategoryId, bool IsFavorite, bool IsDefault);
