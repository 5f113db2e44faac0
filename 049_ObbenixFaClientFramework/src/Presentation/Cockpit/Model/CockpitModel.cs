/*
 * Holds one cockpit entry for display. Its identity, texts, type, default flag and category are
 * fixed at construction. Its favourite, expanded and selected states can change afterwards.
 */
using System;
using System.Reactive;
using ReactiveUI;
using ReactiveUI.Fody.Helpers;
using Obbenix.Fa.Rest.Client.Services.Cockpits;
using Obbenix.Fa.Shared.Dto;

namespace Obbenix.Fa.Client.Framework.Presentation.Cockpit.Model;

public class CockpitModel : ReactiveObject
{
    public Guid Id { get; }
    public string Title { get; }
    public string SubTitle { get; }
    public string Description { get; }
    public CockpitTypes CockpitType { get; }
    public bool IsDefault { get; }
    public Guid CategoryId { get; }
    /// <summary>
    /// This property can be set but is a plain auto-property, so changing it raises no change
    /// notification, unlike Expanded and Selected.
    /// </summary>
    public bool IsFavourite { get; set; }

    /// <summary>
    /// ReactiveUI.Fody weaves change notification into this setter, so bound views see updates.
    /// </summary>
    [Reactive] public bool Expanded { get; set; }

    [Reactive] public bool Selected { get; set; }

    public CockpitModel(Guid id, string title, string subTitle, string description, CockpitTypes cockpitType,
        bool isDefault, Guid categoryId, bool isFavourite)
    {
        Id = id;
        Title = title;
        SubTitle = subTitle;
        Description = description;
        CockpitType = cockpitType;
        IsDefault = isDefault;
        CategoryId = categoryId;
        IsFavourite = isFavourite;
    }
}
