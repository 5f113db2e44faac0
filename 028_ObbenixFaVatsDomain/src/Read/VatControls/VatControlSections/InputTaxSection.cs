/*
 * Splits input-tax amounts into a parent section and four subsections, all built from the same
 * amount list and context. The parent keeps every amount whose effective VAT is input tax. Three
 * subsections also require the amount's VAT and date to belong to a configured group looked up by
 * code. The no-category subsection takes the input-tax amounts that match none of the three
 * groups. Subsections show only outside foreign currency and only when they hold amounts, while
 * the parent exposes its per-VAT rows only in foreign currency.
 */
using Obbenix.Fa.Vats.Domain.Read.ValueObjects;

namespace Obbenix.Fa.Vats.Domain.Read.VatControls.VatControlSections;

/// <summary>
/// Group codes passed to the context's configured-group check. Each array serves one subsection and
/// is also used to keep that subsection's amounts out of the no-category subsection.
/// </summary>
internal static class InputTaxGroupCodes
{
    public static readonly string[] MaterialAndServiceCosts = ["g_400"];
    public static readonly string[] OperatingExpenses = ["g_405"];
    public static readonly string[] AdjustmentsAndReductions = ["g_410", "g_415", "g_420"];
}

public class InputTaxSection : VatControlSectionBase
{
    public InputTaxSection(
        IEnumerable<VatAccountAmount> vatAccountAmounts,
        VatControlSectionContext context)
        : base(vatAccountAmounts, context)
    {
        // Each subsection filters the full input list again on its own, so an amount counted by
        // the parent is separately placed in whichever subsections accept it.
        MaterialAndServiceCostsSection = new MaterialAndServiceCostsSection(vatAccountAmounts, context);
        OperatingExpensesSection = new OperatingExpensesSection(vatAccountAmounts, context);
        AdjustmentsAndReductionsSection = new AdjustmentsAndReductionsSection(vatAccountAmounts, context);
        NoCategorySection = new NoCategorySection(vatAccountAmounts, context);
    }

    public MaterialAndServiceCostsSection MaterialAndServiceCostsSection { get; }
    public OperatingExpensesSection OperatingExpensesSection { get; }
    public AdjustmentsAndReductionsSection AdjustmentsAndReductionsSection { get; }
    public NoCategorySection NoCategorySection { get; }

    /// <summary>
    /// In domestic currency the parent shows no per-VAT rows, because the subsection breakdown is
    /// visible there. In foreign currency the subsections are hidden and the parent's rows are
    /// shown instead.
    /// </summary>
    public IReadOnlyList<VatControlVatAmount> DisplayVatAmounts =>
        Context.IsForeignCurrency
            ? VatAmounts
            : [];

    protected override bool BelongsToSection(VatAccountAmount vatAccountAmount, Vat effectiveVat) =>
        effectiveVat.Type == VatType.InputTax;

    /// <summary>
    /// Shown when it has amounts, and shown even when empty if VAT settings are not simplified and
    /// the currency is domestic. Example: simplified settings with no input tax gives Excluded,
    /// while non-simplified domestic settings with no input tax gives Included.
    /// </summary>
    protected override VatControlVisibilityState ResolveState() =>
        VatControlVisibilityState.Of(HasAmounts || (!Context.VatSettings.Simplified && !Context.IsForeignCurrency));
}

public class MaterialAndServiceCostsSection(
    IEnumerable<VatAccountAmount> vatAccountAmounts,
    VatControlSectionContext context)
    : VatControlSectionBase(vatAccountAmounts, context)
{
    protected override bool BelongsToSection(VatAccountAmount vatAccountAmount, Vat effectiveVat) =>
        effectiveVat.Type == VatType.InputTax &&
        Context.BelongsToConfiguredGroup(InputTaxGroupCodes.MaterialAndServiceCosts, vatAccountAmount.Vat, vatAccountAmount.Date);

    /// <summary>
    /// Every subsection uses this rule: it is hidden in foreign currency even when it holds
    /// amounts, and hidden whenever it is empty.
    /// </summary>
    protected override VatControlVisibilityState ResolveState() =>
        VatControlVisibilityState.Of(!Context.IsForeignCurrency && HasAmounts);
}

public class OperatingExpensesSection(
    IEnumerable<VatAccountAmount> vatAccountAmounts,
    VatControlSectionContext context)
    : VatControlSectionBase(vatAccountAmounts, context)
{
    protected override bool BelongsToSection(VatAccountAmount vatAccountAmount, Vat effectiveVat) =>
        effectiveVat.Type == VatType.InputTax &&
        Context.BelongsToConfiguredGroup(InputTaxGroupCodes.OperatingExpenses, vatAccountAmount.Vat, vatAccountAmount.Date);

    protected override VatControlVisibilityState ResolveState() =>
        VatControlVisibilityState.Of(!Context.IsForeignCurrency && HasAmounts);
}

public class NoCategorySection(
    IEnumerable<VatAccountAmount> vatAccountAmounts,
    VatControlSectionContext context)
    : VatControlSectionBase(vatAccountAmounts, context)
{
    /// <summary>
    /// Catches input-tax amounts outside all three configured groups, so together the four
    /// subsections cover every input-tax amount the parent holds.
    /// </summary>
    protected override bool BelongsToSection(VatAccountAmount vatAccountAmount, Vat effectiveVat) =>
        effectiveVat.Type == VatType.InputTax &&
        !Context.BelongsToConfiguredGroup(InputTaxGroupCodes.MaterialAndServiceCosts, vatAccountAmount.Vat, vatAccountAmount.Date) &&
        !Context.BelongsToConfiguredGroup(InputTaxGroupCodes.OperatingExpenses, vatAccountAmount.Vat, vatAccountAmount.Date) &&
        !Context.BelongsToConfiguredGroup(InputTaxGroupCodes.AdjustmentsAndReductions, vatAccountAmount.Vat, vatAccountAmount.Date);

    protected override VatControlVisibilityState ResolveState() =>
        VatControlVisibilityState.Of(!Context.IsForeignCurrency && HasAmounts);
}

public class AdjustmentsAndReductionsSection(
    IEnumerable<VatAccountAmount> vatAccountAmounts,
    VatControlSectionContext context)
    : VatControlSectionBase(vatAccountAmounts, context)
{
    protected override bool BelongsToSection(VatAccountAmount vatAccountAmount, Vat effectiveVat) =>
        effectiveVat.Type == VatType.InputTax &&
        Context.BelongsToConfiguredGroup(InputTaxGroupCodes.AdjustmentsAndReductions, vatAccountAmount.Vat, vatAccountAmount.Date);

    protected override VatControlVisibilityState ResolveState() =>
        VatControlVisibilityState.Of(!Context.IsForeignCurrency && HasAmounts);
}
