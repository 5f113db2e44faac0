/*
 * Carries one postings column choice that the settings view-model lists and saves.
 */
namespace Obbenix.Fa.Client.Framework.Presentation.Cockpit.Postings;

public class PostingsColumnsSettingsItemModel
{
    public int? UserId { get; set; }

    public string? Caption { get; set; }

    public int NameId { get; set; }

    public string? FieldName { get; set; }

    public bool IsSelected { get; set; }
}
