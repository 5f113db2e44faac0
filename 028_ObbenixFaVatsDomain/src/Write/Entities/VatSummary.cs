/*
 * Keeps a running total of signed VAT posting amounts for one VAT reference, along with the modify
 * date of the last posting that was applied. Create starts an empty summary with a new id, and Of
 * restores one from stored values.
 */
using Obbenix.Fa.Vats.Domain.Common.ValueObjects;

namespace Obbenix.Fa.Vats.Domain.Write.Entities;

public sealed class VatSummary
{
    public VatSummaryId Id { get; init; }
    public VatReference Reference { get; init; }
    public ModifyDate ModifyDate { get; private set; }
    public Amount TotalAmount { get; private set; }

    private VatSummary()
    {
    }

    /// <summary>
    /// A new summary starts with a fresh Guid id, an empty total and the minimum modify date.
    /// </summary>
    private VatSummary(VatReference reference)
    {
        Id = new VatSummaryId(Guid.NewGuid());
        Reference = reference;
        TotalAmount = Amount.Empty;
        ModifyDate = ModifyDate.MinValue;
    }

    public static VatSummary Of(VatSummaryId id, VatReference reference, Amount totalAmount, ModifyDate modifyDate) =>
        new()
        {
            Id = id,
            Reference = reference,
            TotalAmount = totalAmount,
            ModifyDate = modifyDate
        };
    
    /// <summary>
    /// The argument becomes Reference, not Id, because the id is always newly generated.
    /// </summary>
    public static VatSummary Create(VatReference id) => new(id);

    public void AddPosting(VatPosting posting)
    {
        // Whatever the date order, the last posting applied decides ModifyDate.
        TotalAmount += GetSignedAmount(posting);
        ModifyDate = new(posting.ModifyDate.Value);
    }

    public void RemovePosting(VatPosting posting)
    {
        // Subtracts the same signed amount that AddPosting adds, so adding and then removing one
        // posting restores the total.
        TotalAmount -= GetSignedAmount(posting);
        ModifyDate = new(posting.ModifyDate.Value);
    }

    /// <summary>
    /// The sign depends on the posting's DebitCredit through ApplyVatSign.
    /// </summary>
    private static Amount GetSignedAmount(VatPosting posting) => posting.DebitCredit.ApplyVatSign(posting.Amount);
}
