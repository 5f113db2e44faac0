/*
 * Carries the inputs the VAT control section calculation reads: settings, requested and tenant
 * currency, saved reports and optional highlighted messages. It also forwards every VAT definition
 * lookup to the resolver it was given.
 */
using System.Collections.Generic;
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Read.ValueObjects;
using Obbenix.Fa.Vats.Domain.VatControls;
using static Obbenix.Fa.Vats.Domain.Read.VatControls.VatControlSections.VatControlSectionCalculation;

namespace Obbenix.Fa.Vats.Domain.Read.VatControls.VatControlSections
{
    public class VatControlSectionContext(VatSettings vatSettings, Currency requestedCurrency, Currency tenantCurrency, IReadOnlyList<SavedVatReport> savedVatReports, VatDefinitionResolver vatDefinitionResolver,
        IReadOnlyCollection<Obbenix.Fa.Vats.Domain.Read.Messages.VatControlMessageType>? highlightedMessages = null)
    {
        private readonly VatDefinitionResolver _vatDefinitionResolver = vatDefinitionResolver;

        public VatSettings VatSettings { get; } = vatSettings;
        public Currency RequestedCurrency { get; } = requestedCurrency;
        public Currency TenantCurrency { get; } = tenantCurrency;
        /// <summary>
        /// True whenever the requested currency differs from the tenant's own currency.
        /// </summary>
        public bool IsForeignCurrency => RequestedCurrency != TenantCurrency;
        public IReadOnlyList<SavedVatReport> SavedVatReports { get; } = savedVatReports;
        /// <summary>
        /// Null unless the caller passes highlighted messages, and passed unchanged to the
        /// highlight filter.
        /// </summary>
        public IReadOnlyCollection<Obbenix.Fa.Vats.Domain.Read.Messages.VatControlMessageType>? HighlightedMessages { get; } = highlightedMessages;

        public bool BelongsToConfiguredGroup(string code, Vat vat, Date date) => _vatDefinitionResolver.BelongsToGroup(code, vat, date);

        public bool BelongsToConfiguredGroup(IEnumerable<string> codes, Vat vat, Date date) => _vatDefinitionResolver.BelongsToGroup(codes, vat, date);

        public Vat ResolveVat(Vat vat, Date date) => _vatDefinitionResolver.ResolveVat(vat, date);

        /// <summary>
        /// Passed to the message lookup for each line, keyed by that line's VAT and date.
        /// </summary>
        public VatDefinitionRate GetEffectiveDefinitionRate(Vat vat, Date date) => _vatDefinitionResolver.GetEffectiveDefinitionRate(vat, date);
    }
}
