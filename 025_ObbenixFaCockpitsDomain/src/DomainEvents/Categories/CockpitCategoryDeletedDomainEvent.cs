/*
 * Domain event carrying the Guid of a deleted cockpit category. Unlike the balance events,
 * CategoryId has a public setter.
 */
namespace Obbenix.Fa.Cockpits.Domain.DomainEvents.Categories;

using Obbenix.Fa.BuildingBlocks.Application.Domain;
using System;

public class CockpitCategoryDeletedDomainEvent : DomainEvent
{
    public Guid CategoryId { get; set; }

    public CockpitCategoryDeletedDomainEvent(Guid categoryId)
    {
        CategoryId = categoryId;
    }
}
