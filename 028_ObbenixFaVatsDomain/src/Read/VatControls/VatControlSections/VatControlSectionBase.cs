/*
 * Base for VAT-control sections. The constructor pairs each amount with the VAT the context
 * resolves for its VAT and date, and keeps the pairs the subclass's BelongsToSection accepts. It
 * then builds per-VAT amounts from those pairs, sums their totals, and finally sets visibility
 * through ResolveState.
 */
using System.Linq;

using Obbenix.Fa.Vats.Domain.Read.ValueObjects;

namespace Obbenix.Fa.Vats.Domain.Read.VatControls.VatControlSections;

public abstract class VatControlSectionBase
{
    protected abstract bool BelongsToSection(VatAccountAmount vatAccountAmount, Vat effectiveVat);

    protected VatControlSectionBase(IEnumerable<VatAccountAmount> vatAccountAmounts, VatControlSectionContext context)
    {
        // Assigned before filtering, because the BelongsToSection and ResolveState overrides run
        // from this constructor before any subclass constructor body, and they read Context.
        Context = context;
        var sectionAmounts = vatAccountAmounts
            .Select(vatAccountAmount => new VatControlSectionCalculation.VatControlSectionAmount(
                vatAccountAmount,
                context.ResolveVat(vatAccountAmount.Vat, vatAccountAmount.Date)))
            .Where(sectionAmount => BelongsToSection(sectionAmount.Source, sectionAmount.EffectiveVat))
            .ToArray();

        VatAmounts = VatControlSectionCalculation.BuildVatAmounts(sectionAmounts, context);
        TotalAmount = VatControlSectionCalculation.SumAmounts(VatAmounts.Select(x => x.TotalAmount));
        // Runs last because overrides read HasAmounts, which depends on VatAmounts having been
        // built first.
        State = ResolveState();
    }

    protected VatControlSectionContext Context { get; }
    public IReadOnlyList<VatControlVatAmount> VatAmounts { get; }
    public Domain.VatControls.VatControlAmount TotalAmount { get; }
    public VatControlVisibilityState State { get; }
    public bool HasAmounts => VatAmounts.Count > 0;
    public bool HasHighlightedErrors => VatAmounts.Any(x => x.HasHighlightedErrors);
    public bool HasHighlightedWarnings => VatAmounts.Any(x => x.HasHighlightedWarnings);

    protected virtual VatControlVisibilityState ResolveState() => VatControlVisibilityState.Of(HasAmounts);
}
