/*
 * Holds the state that every cockpit type shares: localized texts, cockpit type, tenant, an
 * optional chart-of-accounts id and the owning category.
 */
using Obbenix.Fa.Cockpits.Domain.Abstractions;
using Obbenix.Fa.Rest.Client.Services.Cockpits;
using Obbenix.Fa.Cockpits.Utilities.Localization;

namespace Obbenix.Fa.Cockpits.Domain.Entities;

[Serializable]
public abstract class Cockpit : AuditableEntity<Guid>
{
    public LocalizedString Title { get; set; }

    public LocalizedString SubTitle { get; set; }

    public LocalizedString Description { get; set; }

    public CockpitTypes CockpitType { get; set; }

    /// <summary>
    /// The protected setter means only derived classes, for example through their Create or Update,
    /// can change whether a cockpit is the default.
    /// </summary>
    public bool IsDefault { get; protected set; }

    public Guid TenantId { get; set; }
    public int? ChartOfAccountId { get; set; }

    public Guid CategoryId { get; set; }

    public Category Category { get; protected set; }

    protected Cockpit() { }
}
