/*
 * Collects postings that carry no VAT although their account requires one, and reports them per
 * account rather than per VAT. It does not resolve an effective VAT and does not derive from the
 * shared section base.
 */
using System.Linq;

using Obbenix.Fa.Vats.Domain.Common.ValueObjects;
using Obbenix.Fa.Vats.Domain.Read.ValueObjects;

namespace Obbenix.Fa.Vats.Domain.Read.VatControls.VatControlSections;

public class NoVatSection
{
    public NoVatSection(IEnumerable<VatAccountAmount> vatAccountAmounts, VatControlSectionContext context)
    {
        var sectionAmounts = vatAccountAmounts.Where(BelongsToSection).ToArray();

        // Accounts whose computed amount equals Empty are dropped, so HasAmounts, State and the
        // total count only accounts with a non-empty amount.
        AccountAmounts = sectionAmounts
            .GroupBy(vatAccountAmount => vatAccountAmount.Account)
            .Select(accountGroup => VatControlSectionCalculation.ToNoVatControlAccountAmount(accountGroup, context))
            .Where(accountAmount => accountAmount.Amount != Domain.VatControls.VatControlAmount.Empty)
            .ToArray();
        TotalAmount = VatControlSectionCalculation.SumAmounts(AccountAmounts.Select(x => x.Amount));
        State = VatControlVisibilityState.Of(HasAmounts);


        // Matches amounts booked with the none VAT on an account whose RequiredVatId is above
        // zero.
        static bool BelongsToSection(VatAccountAmount vatAccountAmount) =>
            vatAccountAmount.Vat.Id == Vat.None.Id &&
            vatAccountAmount.Account.RequiredVatId > 0;
    }

    public IReadOnlyList<VatControlAccountAmount> AccountAmounts { get; }
    public Domain.VatControls.VatControlAmount TotalAmount { get; }
    public VatControlVisibilityState State { get; }
    public bool HasAmounts => AccountAmounts.Count > 0;
    public bool HasHighlightedErrors => AccountAmounts.Any(x => x.HasHighlightedErrors);
    public bool HasHighlightedWarnings => AccountAmounts.Any(x => x.HasHighlightedWarnings);
}
